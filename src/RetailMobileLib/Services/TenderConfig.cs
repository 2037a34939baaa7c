/*
 * A serializable holder for one tender's settings, whose constructor fills in defaults so a new
 * instance is usable at once.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
   [Serializable]
   public class TenderConfig
   {
      public TenderConfig()
      {
         AllowSale = true;
         AllowChange = true;
         AllowReturn = true;
         AllowDeposit = true;
         // Each list is created separately, so adding a field name to one use's list leaves the
         // other three unchanged. The lists start empty rather than null, though the public
         // setters can still replace them.
         ChangeCustomerRequiredFields = new List<string>();
         SaleCustomerRequiredFields = new List<string>();
         ReturnCustomerRequiredFields = new List<string>();
         DepositCustomerRequiredFields = new List<string>();
      }

      public string Name { get; set; }
      public string Type { get; set; }
      public string ShortName { get; set; }

      /// <summary>
      /// Each Allow flag is paired with the list after it, which names the customer fields for that
      /// use.
      /// </summary>
      public bool AllowSale { get; set; }
      public List<string> SaleCustomerRequiredFields { get; set; }
      public bool AllowChange { get; set; }
      public List<string> ChangeCustomerRequiredFields { get; set; }
      public bool AllowReturn { get; set; }
      public List<string> ReturnCustomerRequiredFields { get; set; }
      public bool AllowDeposit { get; set; }
      public List<string> DepositCustomerRequiredFields { get; set; }
   }
}
