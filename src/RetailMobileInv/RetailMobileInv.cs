/*
 * Session status and session type codes; the SessionType numbers 0 to 6 are fixed explicitly.
 */
namespace RetailMobileInv
{

  public enum SessionStatus
  {
    New,
    Updated,
    Sent,
    Deleted,
    ReadyToSend,
    Held
  }

  public enum SessionType
  {
    Undefined = 0,
    PI = 1,
    Receiving = 2,
    TransferOut = 3,
    TransferIn = 4,
    SO = 5,
    PO = 6
  }
}
