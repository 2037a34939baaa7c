/*
 * Status and option codes for devices, printers, logins, payments, tax and permissions. Enums
 * without explicit values number from 0, so a new field of such a type starts at its first member,
 * for example DeviceStatus.Disabled.
 */
namespace RetailMobileLib.Services
{
  public enum DeviceStatus
  {
    Disabled,
    Enabled
  }

  public enum PrinterStatus
  {
    Disabled,
    Enabled
  }

  public enum PaymentTerminalStatus
  {
    Disabled,
    Enabled,
  }

  public enum LoginStatus
  {
    LoggedOut,
    LoggedIn
  }

  public enum ServerStatus
  {
    Disabled,
    Enabled
  }

  public enum PurgePolicy
  {
    OnLogout,
    PurgeAfter
  }

  public enum HeldReceiptType
  {
    /// <summary>
    /// -1 lies outside the 0-based codes, so Unsupported cannot collide with SO, HeldReceipt or
    /// LineBuster.
    /// </summary>
    Unsupported = -1,
    SO = 0,
    HeldReceipt = 1,
    LineBuster = 2
  }

  public enum NotificationStyle
  {
    Information,
    Warning,
    Error
  }

  public enum TaxMethod
  {
    SALES = 0,
    SALES_MULTI = 1,
    SALES_MULTI_INCL = 2,
    VAT = 3,
    ICM = 4
  }

  public enum Status
  {
    /// <summary>
    /// OK, NotModifed and DisplayMessage take 0, 1 and 2; the remaining codes are grouped by
    /// hundreds: 100s for rejected requests, 200s for server-side states and 300 for communication.
    /// </summary>
    OK,
    NotModifed,
    DisplayMessage,
    RequestInvalid = 100,
    RequestDenied = 101,
    DeviceInvalid = 102,
    LicenseInvalid = 103,
    LoginInvalid = 104,
    ConcurrencyError = 105,
    InternalServerError = 200,
    NotImplemented = 201,
    ServiceStarting = 202,
    CommunicationError = 300
   }

  public enum PaymentProcessorId
  {
    /// <summary>
    /// Values are explicit and 6 is unassigned, so a stored 6 casts to no named member.
    /// </summary>
    None = 0,
    Mercury = 1,
    Shift4 = 2,
    Cayan = 3,
    PayPlaza = 4,
    YesPay = 5,
    WorldPay = 7
  }

  public enum PaymentTranType
  {
    /// <summary>
    /// Only Sale is numbered; the rest follow on, so Return is 1 and Identify is 10.
    /// </summary>
    Sale = 0,
    Return,
    Cancel,
    Issue,
    Balance,
    AddSignature,
    AddValue,
    GetDetails,
    Deactivate,
    Reactivate,
    Identify
  }

  public enum PaymentType
  {
    Auto = 0,
    Credit,
    Debit,
    GiftCard
  }

  public enum PaymentCaptureMethod
  {
    Swipe = 0,
    Keyed,
    Contactless
  }

  public enum PaymentTrackEncryption
  {
    None,
    MagneSafe,
    IDTech,
    Hex
  }

  public enum PaymentStatus
  {
    OK,
    Partial,
    Retry,
    Call,
    Duplicate,
    Confiscate,
    Decline,
    UserCancel,
    Error,
    SignatureRequired,
    Expired,
    InvalidAvs,
    InvalidCvv2,
    New,
    Timeout,
    NotSupported,
    InsufficientFunds,
    AlreadyActivated,
    NotActivated,
  }

  public enum PaymentAVSStatus
  {
    OK,
    Bad
  }

  public enum PaymentCVVStatus
  {
    OK,
    Bad
  }

  public enum PermissionLevel
  {
    /// <summary>
    /// Execute 1, Read 2, Write 4 and Override 8 are single bits, and every other name is their
    /// sum, e.g. ReadWrite 0x06 = 2 + 4 and All 0x0F = all four.
    /// </summary>
    None = 0x00,
    Execute = 0x01,
    Read = 0x02,
    ExecRead = 0x03,
    Write = 0x04,
    ExecWrite = 0x05,
    ReadWrite = 0x06,
    ExecReadWrite = 0x07,
    Override = 0x08,
    ExecOver = 0x09,
    ReadOver = 0x0A,
    ExecReadOver = 0x0B,
    WriteOver = 0x0C,
    ExecWriteOver = 0x0D,
    ReadWriteOver = 0x0E,
    All = 0x0F
  }

  public enum HeldReceiptPreviewButton
  {
    Cancel,
    Prev,
    Next
  }

  public enum FollowUp
  {
    None,
    Login,
    Retry,
    Abort
  }

}
