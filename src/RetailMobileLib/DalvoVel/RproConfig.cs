/*
 * Keeps every store setting as a private field behind a public get/set property, with each default
 * set in the field initializer, so a new instance and a partly loaded one hold the same starting
 * values. The JSON and XML readers both build the object through the parameterless constructor and
 * then assign only the properties they find in the input, so any setting missing from a file keeps
 * its initializer value. The path overloads open or create the file themselves and dispose it when
 * done. The stream overloads never close the caller's stream, and the XML ones log any serializer
 * failure before rethrowing it.
 */
using log4net;
using Newtonsoft.Json;
using RetailMobileLib.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace RetailMobileLib.DalvoVel
{
	/// <summary>
	/// Defines all the options that can be set in RetailMobileRproConfig
	/// </summary>
	[Serializable]
	[XmlRoot("RetailMobileRproConfig")]
	public class RproConfig
	{
		/// <summary>
		/// Log4Net logger
		/// </summary>
		public readonly static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

		/// <summary>
		/// Available item image fields
		/// </summary>
		public enum ItemImageFields
		{
			/// <summary>
			/// Product_Item.ImageItem1
			/// </summary>
			ItemImage1,

			/// <summary>
			/// Product_Item.ImageItem2
			/// </summary>
			ItemImage2,

			/// <summary>
			/// Product_Item.ImageItem3
			/// </summary>
			ItemImage3,

			/// <summary>
			/// Product_Item.ImageItem4
			/// </summary>
			ItemImage4,

			/// <summary>
			/// Product_Item.ImageItem5
			/// </summary>
			ItemImage5,

			/// <summary>
			/// Product_Item.ImageItem6
			/// </summary>
			ItemImage6,

			/// <summary>
			/// Product_Item.ImageItem7
			/// </summary>
			ItemImage7,

			/// <summary>
			/// Product_Item.ImageItem8
			/// </summary>
			ItemImage8,

			/// <summary>
			/// Product_Item.ImageItem9
			/// </summary>
			ItemImage9,

			/// <summary>
			/// Product_Item.ImageItem10
			/// </summary>
			ItemImage10,

			/// <summary>
			/// Product_Style.ImageStyle
			/// </summary>
			StyleImage,

			/// <summary>
			/// Don't show item or style images
			/// </summary>
			NoImage,

			/// <summary>
			/// Custom image path
			/// </summary>
			Custom
		}

		/// <summary>
		/// Starts at -1 and keeps that value when a loaded file leaves it out, because
		/// deserialization only assigns the members present in the input.
		/// </summary>
		private int sbsNo = -1;

		/// <summary>
		/// The database number
		/// </summary>
		public int SbsNo
		{
			get { return sbsNo; }
			set { sbsNo = value; }
		}

		/// <summary>
		/// Also starts at -1 and changes only when a loaded file or a caller sets it.
		/// </summary>
		private int storeNo = -1;

		/// <summary>
		/// The store number
		/// </summary>
		public int StoreNo
		{
			get { return storeNo; }
			set { storeNo = value; }
		}

		/// <summary>
		/// Starts at -1 like SbsNo and StoreNo.
		/// </summary>
		private int workstationNo = -1;

		/// <summary>
		/// The workstation number
		/// </summary>
		public int WorkstationNo
		{
			get { return workstationNo; }
			set { workstationNo = value; }
		}

		/// <summary>
		/// Defaults to 1 and ItemDescription2Field to 2, so with no loaded value the two
		/// descriptions point at different field numbers.
		/// </summary>
		private int itemDescription1Field = 1;

		/// <summary>
		/// The field the System Processor should use for Item Description 1.
		/// </summary>
		public int ItemDescription1Field
		{
			get { return itemDescription1Field; }
			set { itemDescription1Field = value; }
		}

		private int itemDescription2Field = 2;

		/// <summary>
		/// The field the System Processor should use for Item Description 2
		/// </summary>
		public int ItemDescription2Field
		{
			get { return itemDescription2Field; }
			set { itemDescription2Field = value; }
		}

		/// <summary>
		/// Both vendor search flags start false, so vendor ALU and vendor UPC searching stay off
		/// unless a file turns them on.
		/// </summary>
		private bool useVendorAlu = false;

		/// <summary>
		/// Search Vendor ALU
		/// </summary>
		public bool UseVendorAlu
		{
			get { return useVendorAlu; }
			set { useVendorAlu = value; }
		}

		private bool useVendorUpc = false;

		/// <summary>
		/// Search Vendor UPC
		/// </summary>
		public bool UseVendorUpc
		{
			get { return useVendorUpc; }
			set { useVendorUpc = value; }
		}

		private bool useSerialNumbers = false;

		/// <summary>
		/// Check serial number available in DalvoVel when processing a Sale or Return transaction when the item is flagged to use Serial Numbers.
		/// Also use AccuMark to time, print, and validate serial numbers.
		/// </summary>
		public bool UseSerialNumbers
		{
			get { return useSerialNumbers; }
			set { useSerialNumbers = value; }
		}

		private bool useInactiveItems = false;

		/// <summary>
		/// Allow inactive items to be processed.
		/// </summary>
		public bool UseInactiveItems
		{
			get { return useInactiveItems; }
			set { useInactiveItems = value; }
		}

		/// <summary>
		/// Unlike the other boolean switches this one starts true, so a file that omits it shows
		/// styles.
		/// </summary>
		private bool useStyles = true;

		/// <summary>
		/// Show Styles instead of Items
		/// </summary>
		public bool UseStyles
		{
			get { return useStyles; }
			set { useStyles = value; }
		}

		/// <summary>
		/// Has no initializer, so it is null until set, like the other price level strings and the
		/// tax area strings below, and readers must allow for null.
		/// </summary>
		private string priceLevel;

		/// <summary>
		/// Store's default price level used for new sale or return rings.
		/// Note: if "Compare price levels" is checked, this must be either 1 or 2.
		/// </summary>
		public string PriceLevel
		{
			get { return priceLevel; }
			set { priceLevel = value; }
		}

		private string origPriceLevel;

		/// <summary>
		/// Store's default price level used for return rings to calculate discounts when "Compare price levels" is checked.
		/// </summary>
		public string OrigPriceLevel
		{
			get { return origPriceLevel; }
			set { origPriceLevel = value; }
		}

		private string basePriceLevel;

		/// <summary>
		/// Store's price level used as the basis for discounts when "Compare price levels" is checked.
		/// </summary>
		public string BasePriceLevel
		{
			get { return basePriceLevel; }
			set { basePriceLevel = value; }
		}

		private string comparePriceLevel;

		/// <summary>
		/// Store's price level to compare "Base price level" to when calculating discounts.
		/// When "Compare price levels" is not checked this is ignored.
		/// </summary>
		public string ComparePriceLevel
		{
			get { return comparePriceLevel; }
			set { comparePriceLevel = value; }
		}

		private string taxArea1Id;

		/// <summary>
		/// Tax Area 1 Id
		/// </summary>
		public string TaxArea1Id
		{
			get { return taxArea1Id; }
			set { taxArea1Id = value; }
		}

		private string taxArea1Name;

		/// <summary>
		/// Tax Area 1 Name
		/// </summary>
		public string TaxArea1Name
		{
			get { return taxArea1Name; }
			set { taxArea1Name = value; }
		}

		private string taxArea2Id;

		/// <summary>
		/// Tax Area 2 Id
		/// </summary>
		public string TaxArea2Id
		{
			get { return taxArea2Id; }
			set { taxArea2Id = value; }
		}

		private string taxArea2Name;

		/// <summary>
		/// Tax Area 2 Name
		/// </summary>
		public string TaxArea2Name
		{
			get { return taxArea2Name; }
			set { taxArea2Name = value; }
		}

		private string controller;

		/// <summary>
		/// Controller SoftId
		/// </summary>
		public string Controller
		{
			get { return controller; }
			set { controller = value; }
		}

		/// <summary>
		/// Has no initializer, so it holds the enum's zero value until a file or caller sets it.
		/// </summary>
		private RproTax.TaxMethods taxMethod;

		/// <summary>
		/// Tax method.
		/// SalesTax = 0,
		/// SalesTaxWithRtn = 1,
		/// JournalTax = 2,
		/// JournalTaxWithRtn = 3
		/// </summary>
		public RproTax.TaxMethods TaxMethod
		{
			get { return taxMethod; }
			set { taxMethod = value; }
		}

		/// <summary>
		/// Each character picks one lookup field as listed in the summary on LookupOrder, so the
		/// default "0" selects only [Code].
		/// </summary>
		private string lookupOrder = "0";

		/// <summary>
		/// Item lookup fields.  Results in listbox being displayed.
		/// Character '0' = [Code]
		/// Character '1' = [Description 1]
		/// Character '2' = [ALU]
		/// Character '3' = [Vendor ALU]
		/// Character '4' = [UPC]
		/// Character '5' = [Vendor UPC]
		/// Character '6' = [Serialized item]
		/// Character '7' = [EAN]
		/// </summary>
		public string LookupOrder
		{
			get { return lookupOrder; }
			set { lookupOrder = value; }
		}

		/// <summary>
		/// Starts at 2 like the tax and cost counts, and each of the three is set on its own.
		/// </summary>
		private int priceDecCt = 2;

		/// <summary>
		/// Price decimal count
		/// </summary>
		public int PriceDecCt
		{
			get { return priceDecCt; }
			set { priceDecCt = value; }
		}

		private int taxDecCt = 2;

		/// <summary>
		/// Tax decimal count
		/// </summary>
		public int TaxDecCt
		{
			get { return taxDecCt; }
			set { taxDecCt = value; }
		}

		private int costDecCt = 2;

		/// <summary>
		/// Cost decimal count
		/// </summary>
		public int CostDecCt
		{
			get { return costDecCt; }
			set { costDecCt = value; }
		}

		/// <summary>
		/// Starts as the literal "DOLLARS" and is kept as a free string, so nothing here checks the
		/// value against a currency list.
		/// </summary>
		private string prefBaseCurrency = "DOLLARS";

		/// <summary>
		/// US Dollars/Your Domestic Currency
		/// </summary>
		public string PrefBaseCurrency
		{
			get { return prefBaseCurrency; }
			set { prefBaseCurrency = value; }
		}

		/// <summary>
		/// Stored as an int rather than a bool, starting at 0, and serialized as a number in both
		/// formats.
		/// </summary>
		private int prefUpdateAddressAfterZipChange = 0;

		/// <summary>
		/// Lookup address city and state after each Zip is entered.
		/// </summary>
		public int PrefUpdateAddressAfterZipChange
		{
			get { return prefUpdateAddressAfterZipChange; }
			set { prefUpdateAddressAfterZipChange = value; }
		}

		/// <summary>
		/// Starts at ItemImage1. Json.NET writes enum values as their numbers by default, so
		/// inserting or reordering ItemImageFields members changes the meaning of existing JSON
		/// files, while XML stores the member names.
		/// </summary>
		private RproConfig.ItemImageFields itemImageField = ItemImageFields.ItemImage1;

		/// <summary>
		/// Field to use from Product_Item record when displaying image.
		/// </summary>
		public RproConfig.ItemImageFields ItemImageField
		{
			get { return itemImageField; }
			set { itemImageField = value; }
		}

		/// <summary>
		/// Stays null unless the input holds the list, so callers must check for null before
		/// iterating.
		/// </summary>
		private List<ChoiceList> choiceLists = null;

		/// <summary>
		/// Price level descriptions
		/// </summary>
		public List<ChoiceList> ChoiceLists
		{
			get { return choiceLists; }
			set { choiceLists = value; }
		}

		/// <summary>
		/// Each of the three PosFlag defaults starts at -1 and is set on its own.
		/// </summary>
		private int posFlag1Default = -1;

		/// <summary>
		/// Default PosFlag1
		/// </summary>
		public int PosFlag1Default
		{
			get { return posFlag1Default; }
			set { posFlag1Default = value; }
		}

		private int posFlag2Default = -1;

		/// <summary>
		/// Default PosFlag2
		/// </summary>
		public int PosFlag2Default
		{
			get { return posFlag2Default; }
			set { posFlag2Default = value; }
		}

		private int posFlag3Default = -1;

		/// <summary>
		/// Default PosFlag3
		/// </summary>
		public int PosFlag3Default
		{
			get { return posFlag3Default; }
			set { posFlag3Default = value; }
		}

		/// <summary>
		/// Starts at 0, which by the summary's scale means No.
		/// </summary>
		private int _promptForZeroPriceItems;

		/// <summary>
		/// (Temporary implementation) 1 = Yes, 0 = No.
		/// The standard implementation requires an entry called "PromptForZeroPriceItems" in the SNAPSHOT table:
		/// RECORD_TP,KEY_IDENT,REC_DATA
		/// PromptForZeroPriceItems=[1 = Yes, 0 = No]
		/// </summary>
		public int PromptForZeroPriceItems
		{
			get { return _promptForZeroPriceItems; }
			set { _promptForZeroPriceItems = value; }
		}

		/// <summary>
		/// The three order types each pair a minimum deposit percent with a requirement code, and
		/// all six values start at 0.
		/// </summary>
		private decimal customerOrderMinDepPerc;

		/// <summary>
		/// The Customer Order minimum deposit percent.
		/// </summary>
		public decimal CustomerOrderMinDepPerc
		{
			get { return customerOrderMinDepPerc; }
			set { customerOrderMinDepPerc = value; }
		}

		private int customerOrderDepReq;

		/// <summary>
		/// Customer Order deposit requirement: 0=none, 1=optional, 2=required.
		/// </summary>
		public int CustomerOrderDepReq
		{
			get { return customerOrderDepReq; }
			set { customerOrderDepReq = value; }
		}

		private decimal specialOrderMinDepPerc;

		/// <summary>
		/// The Special Order minimum deposit percent.
		/// </summary>
		public decimal SpecialOrderMinDepPerc
		{
			get { return specialOrderMinDepPerc; }
			set { specialOrderMinDepPerc = value; }
		}

		private int specialOrderDepReq;

		/// <summary>
		/// Special Order deposit requirement: 0=none, 1=optional, 2=required.
		/// </summary>
		public int SpecialOrderDepReq
		{
			get { return specialOrderDepReq; }
			set { specialOrderDepReq = value; }
		}

		private decimal layawayOrderMinDepPerc;

		/// <summary>
		/// The Layaway Order minimum deposit percent.
		/// </summary>
		public decimal LayawayOrderMinDepPerc
		{
			get { return layawayOrderMinDepPerc; }
			set { layawayOrderMinDepPerc = value; }
		}

		private int layawayOrderDepReq;

		/// <summary>
		/// Layaway Order deposit requirement: 0=none, 1=optional, 2=required.
		/// </summary>
		public int LayawayOrderDepReq
		{
			get { return layawayOrderDepReq; }
			set { layawayOrderDepReq = value; }
		}

		/// <summary>
		/// This value and the three global discount settings after it are ints that start at 0.
		/// </summary>
		private int _automaticallySpreadGlobalDiscountsOnReceipts;

		/// <summary>
		/// Automatically spread global discounts on receipts
		/// </summary>
		public int AutomaticallySpreadGlobalDiscountsOnReceipts
		{
			get { return _automaticallySpreadGlobalDiscountsOnReceipts; }
			set { _automaticallySpreadGlobalDiscountsOnReceipts = value; }
		}

		private int _promptToSpreadGlobalDiscountsWhenTenderingReceipt;

		/// <summary>
		/// Prompt to spread global discounts when tendering a receipt
		/// </summary>
		public int PromptToSpreadGlobalDiscountsWhenTenderingReceipt
		{
			get { return _promptToSpreadGlobalDiscountsWhenTenderingReceipt; }
			set { _promptToSpreadGlobalDiscountsWhenTenderingReceipt = value; }
		}

		private int _automaticallySpreadGlobalDiscountsOnSos;

		/// <summary>
		/// Automatically spread global discounts on SOs
		/// </summary>
		public int AutomaticallySpreadGlobalDiscountsOnSos
		{
			get { return _automaticallySpreadGlobalDiscountsOnSos; }
			set { _automaticallySpreadGlobalDiscountsOnSos = value; }
		}

		private int _promptToSpreadGlobalDiscountsWhenSavingSos;

		/// <summary>
		/// Prompt to spread global discounts when saving an SO
		/// </summary>
		public int PromptToSpreadGlobalDiscountsWhenSavingSos
		{
			get { return _promptToSpreadGlobalDiscountsWhenSavingSos; }
			set { _promptToSpreadGlobalDiscountsWhenSavingSos = value; }
		}

		/// <summary>
		/// The explicit 0 matches the int default, so leaving the initializer out would not change
		/// behaviour.
		/// </summary>
		private int _usePackageItemTaxCode = 0;

		/// <summary>
		/// Use the component item's TaxCode for tax calculations: 1=yes, 0=no.
		/// </summary>
		public int UsePackageItemTaxCode
		{
			get { return _usePackageItemTaxCode; }
			set { _usePackageItemTaxCode = value; }
		}

		private int _useAccumulatedDiscounting;

		/// <summary>
		/// Use accumulated discounting
		/// </summary>
		public int UseAccumulatedDiscounting
		{
			get { return _useAccumulatedDiscounting; }
			set { _useAccumulatedDiscounting = value; }
		}

		private int _itemDiscountsNotToExceedSpreadableGlobalDiscountPercentage;

		/// <summary>
		/// Sale or Return item discounts not to exceed global discount percentage
		/// </summary>
		public int ItemDiscountsNotToExceedSpreadableGlobalDiscountPercentage
		{
			get { return _itemDiscountsNotToExceedSpreadableGlobalDiscountPercentage; }
			set { _itemDiscountsNotToExceedSpreadableGlobalDiscountPercentage = value; }
		}

		/// <summary>
		/// Null until the input holds the list, the same as TenderConfigs and ChoiceLists.
		/// </summary>
		private List<FieldList> _requiredFieldLists;

		/// <summary>
		/// Required field lists -- currently only used for Points and Extras in a Style
		/// </summary>
		public List<FieldList> RequiredFieldLists
		{
			get { return _requiredFieldLists; }
			set { _requiredFieldLists = value; }
		}

		/// <summary>
		/// Null unless a loaded file or a caller supplies the list.
		/// </summary>
		private List<TenderConfig> _tenderConfigs;

		/// <summary>
		/// Additional tender options in tender modules
		/// </summary>
		public List<TenderConfig> TenderConfigs
		{
			get { return _tenderConfigs; }
			set { _tenderConfigs = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public RproConfig()
		{
		}

		public void CreateDefaults()
		{
		}

		/// <summary>
		/// Read RproConfig from a file
		/// </summary>
		/// <param name="path">Full path to file</param>
		/// <returns>RproConfig instance</returns>
		public static RproConfig ReadJson(string path)
		{
			// Load the JSON file
			using (JsonTextReader rdr = new JsonTextReader(new StreamReader(path, Encoding.UTF8)))
			{
				// Convert the JSON into an RproConfig object
				return new JsonSerializer().Deserialize<RproConfig>(rdr);
			}
		}

		/// <summary>
		/// Read RproConfig from a stream
		/// </summary>
		/// <param name="stream">Stream to read from</param>
		/// <returns>RproConfig instance</returns>
		public static RproConfig ReadJson(Stream stream)
		{
			// Load the JSON file
			StreamReader sr = new StreamReader(stream, Encoding.UTF8);
			// Neither reader is disposed, so the caller's stream stays open and the caller still
			// owns it and must close it.
			JsonTextReader rdr = new JsonTextReader(sr);
			// Convert the JSON into an RproConfig object
			return new JsonSerializer().Deserialize<RproConfig>(rdr);
		}

		/// <summary>
		/// Write this instance to a JSON file
		/// </summary>
		/// <param name="path">Path to file to write to</param>
		public void WriteJson(string path)
		{
			// Write the config object to the file as Json
			using (JsonWriter writer = new JsonTextWriter(new StreamWriter(path, false, Encoding.UTF8)))
			{
				// Serialize this instance
				new JsonSerializer().Serialize(writer, this);
			}
		}

		/// <summary>
		/// Write this object to a JSON stream
		/// </summary>
		/// <param name="stream">The stream to write to</param>
		public void WriteJson(Stream stream)
		{
			// Write the config object to the stream as Json
			StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
			// Serialize this instance
			new JsonSerializer().Serialize(sw, this);
			// The StreamWriter buffers its output and is never disposed, so without this flush the
			// serialized JSON could stay in its buffer and never reach the stream. Leaving it
			// undisposed also keeps the caller's stream open.
			sw.Flush();
		}

		/// <summary>
		/// Read RproConfig from a file
		/// </summary>
		/// <param name="path">Full path to file</param>
		/// <returns>RproConfig instance</returns>
		public static RproConfig ReadXml(string path)
		{
			// Logged before the file is opened, so the path appears in the log even when opening
			// fails.
			log.Info("Loading RproConfig from " + path + ".");
			// File.OpenRead runs outside the try in the stream overload, so a missing or locked
			// file throws here without the error log entry. The using block still disposes the
			// stream if deserialization throws.
			using (Stream stream = File.OpenRead(path))
			{
				// Hands off to the stream overload, so any serializer error is logged once there.
				RproConfig options = ReadXml(stream);
				stream.Close();
				return options;
			}
		}

		/// <summary>
		/// Read RproConfig from a stream
		/// </summary>
		/// <param name="stream">Stream to read from</param>
		/// <returns>RproConfig instance</returns>
		public static RproConfig ReadXml(Stream stream)
		{
			try
			{
				// The serializer is built for RproConfig itself and expects the root element
				// RetailMobileRproConfig named by XmlRoot.
				XmlSerializer serializer = new XmlSerializer(typeof(RproConfig));
				// Reads from the stream's current position. Input whose root element does not
				// match makes Deserialize throw, and the catch below handles that.
				return (RproConfig)serializer.Deserialize(stream);
			}
			catch (Exception ex)
			{
				// Logs the failure, then rethrows, so callers still see the exception and must
				// handle it.
				log.Error("Exception caught reading options.", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Write RproConfig to a file
		/// </summary>
		/// <param name="path">Full path to file</param>
		public void WriteXml(string path)
		{
			// Logged before the file is created, so the path is recorded even when creation fails.
			log.Info("Writing options to " + path + ".");
			// File.Create creates the file or truncates an existing one, so a failure during
			// serialization leaves the file incomplete rather than as it was before.
			using (Stream stream = File.Create(path))
			{
				// The using block disposes the file stream after the write returns or throws.
				WriteXml(stream);
			}
		}

		/// <summary>
		/// Write RproConfig to a stream
		/// </summary>
		/// <param name="stream">The stream to write to</param>
		public void WriteXml(Stream stream)
		{
			try
			{
				// Uses the runtime type, while ReadXml uses typeof(RproConfig), so an instance of
				// a derived type is written with that type's members.
				XmlSerializer serializer = new XmlSerializer(GetType());
				// Writes only public read/write instance members, so the static log field is never
				// written, and the stream is left open for the caller.
				serializer.Serialize(stream, this);
			}
			catch (Exception ex)
			{
				// Logs the failure and rethrows, so a failed write still reaches the caller.
				log.Error("Exception caught writing options.", ex);
				throw ex;
			}
		}
	}	
}
