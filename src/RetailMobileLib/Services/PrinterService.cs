/*
 * Request and reply contracts for managing printers. Each request derives from TransactionRequest
 * with its reply class as the type argument, which ties every save, delete, find and print request
 * to the one response type it returns. Save and find carry lists of Printer, delete carries string
 * ids, and print carries a printer id, a template name and a map of named values.
 */
using System.Collections.Generic;
using RetailMobileLib;

namespace RetailMobileLib.Services
{
  public class PrinterSaveRequest : TransactionRequest<PrinterSaveResponse>
  {
    private List<Printer> printers;

    /// <summary>
    /// The list is created here so callers can add printers at once, though the setter still
    /// accepts null.
    /// </summary>
    public PrinterSaveRequest()
    {
      this.Printers = new List<Printer>();
    }

    public List<Printer> Printers { get => printers; set => printers = value; }
  }

  public class PrinterSaveResponse : TransactionResponse
  {
    private List<Printer> printers;

    public PrinterSaveResponse()
    {
      this.Printers = new List<Printer>();
    }

    public List<Printer> Printers { get => printers; set => printers = value; }
  }

  public class PrinterDeleteRequest : TransactionRequest<PrinterDeleteResponse>
  {
    /// <summary>
    /// Unlike the save and find lists, ids has no initializer and stays null until a list is
    /// assigned.
    /// </summary>
    private List<string> ids;

    public List<string> Ids { get => ids; set => ids = value; }
  }

  public class PrinterDeleteResponse : TransactionResponse
  {
  }

  public class PrinterFindRequest : TransactionRequest<PrinterFindResponse>
  {
  }

  public class PrinterFindResponse : TransactionResponse
  {
    private List<Printer> printers;

    public PrinterFindResponse()
    {
      this.Printers = new List<Printer>();
    }

    public List<Printer> Printers { get => printers; set => printers = value; }
  }

  public class PrinterPrintRequest : TransactionRequest<PrinterPrintResponse>
  {
    private string printerId;
    private string templateName;
    private Dictionary<string, object> values;

    public PrinterPrintRequest()
    {
      this.Values = new Dictionary<string, object>();
    }

    public string PrinterId { get => printerId; set => printerId = value; }
    public string TemplateName { get => templateName; set => templateName = value; }
    public Dictionary<string, object> Values { get => values; set => values = value; }
  }

  public class PrinterPrintResponse : TransactionResponse
  {
    private string output;

    public string Output { get => output; set => output = value; }
  }
}
