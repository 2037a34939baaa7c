/*
 * Save, delete and find contracts for payment terminals, built like the printer ones: each request
 * names its reply type through TransactionRequest, and the save and find replies carry a list of
 * PaymentTerminal.
 */
using System.Collections.Generic;
using RetailMobileLib;

namespace RetailMobileLib.Services
{
  public class PaymentTerminalSaveRequest : TransactionRequest<PaymentTerminalSaveResponse>
  {
    private List<PaymentTerminal> paymentTerminals;

    /// <summary>
    /// The list is created here so an empty save request holds zero terminals rather than null.
    /// </summary>
    public PaymentTerminalSaveRequest()
    {
      this.PaymentTerminals = new List<PaymentTerminal>();
    }

    public List<PaymentTerminal> PaymentTerminals { get => paymentTerminals; set => paymentTerminals = value; }
  }

  public class PaymentTerminalSaveResponse : TransactionResponse
  {
    private List<PaymentTerminal> paymentTerminals;

    public PaymentTerminalSaveResponse()
    {
      this.PaymentTerminals = new List<PaymentTerminal>();
    }

    public List<PaymentTerminal> PaymentTerminals { get => paymentTerminals; set => paymentTerminals = value; }
  }

  public class PaymentTerminalDeleteRequest : TransactionRequest<PaymentTerminalDeleteResponse>
  {
    /// <summary>
    /// No constructor sets this, so Ids is null until assigned, and a delete request sent as is
    /// carries no list at all.
    /// </summary>
    private List<string> ids;

    public List<string> Ids { get => ids; set => ids = value; }
  }

  public class PaymentTerminalDeleteResponse : TransactionResponse
  {
  }

  public class PaymentTerminalFindRequest : TransactionRequest<PaymentTerminalFindResponse>
  {
  }

  public class PaymentTerminalFindResponse : TransactionResponse
  {
    private List<PaymentTerminal> paymentTerminals;

    public PaymentTerminalFindResponse()
    {
      this.PaymentTerminals = new List<PaymentTerminal>();
    }

    public List<PaymentTerminal> PaymentTerminals { get => paymentTerminals; set => paymentTerminals = value; }
  }
}
