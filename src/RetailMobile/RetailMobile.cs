/*
 * Screen and session interfaces let app logic drive forms without knowing their concrete classes:
 * the logic reads and writes fields through properties and calls ShowDialog, Activate, Refresh and
 * Close. Most field properties are strings, so prices, counts and timeouts travel as text and are
 * parsed by whoever uses them. ProgressCallback lets long jobs report progress and check for a
 * stop request, and the session interfaces load, send, print and purge scan items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib.Util;
using RetailMobileInv;
using RetailMobileLib.Services;
using RetailMobileLib.DalvoVel;

/// <summary>
/// Declared in the global namespace, so the bare name Dictionary means this class, while
/// Dictionary&lt;string, int&gt; still resolves to the generic collection because the type arity
/// differs.
/// </summary>
internal class Dictionary {
  /// <summary>
  /// Has no initializer, so it is null until some code assigns it.
  /// </summary>
  internal static Dictionary<string, int> specialismNames;
}

namespace RetailMobile
{	
	/// <summary>
	/// Unlicensed is the first member and so the default value of a LicenseStatus field.
	/// </summary>
	public enum LicenseStatus { Unlicensed, Licensed, Unknown }

	internal interface ConfigForm
	{
		// Functions

		DialogResult ShowDialog();
		void Close();
		void Refresh();

		// Properties

		int ScannerPrefixCode { get; set; }
		int ScannerSuffixCode { get; set; }
		char ScannerPrefixChar { get; set; }
		char ScannerSuffixChar { get; set; }
		bool ConsolidateCounts { get; set; }
		bool BlindPI { get; set; }
		bool AllowUnknownItems { get; set; }
		string UseStorageCardName { get; set; }
		bool UseRetailMobileWebService { get; set; }
		string RetailMobileWebServiceHost { get; set; }
		/// <summary>
		/// Port, refresh frequency and the timeouts below are strings, so the form hands back raw
		/// text and any numeric check happens outside this interface.
		/// </summary>
		string RetailMobileWebServicePort { get; set; }
		string RefreshFrequency { get; set; }
		string Language { get; set; }
		bool UseScanKeys { get; set; }
		List<int> ScanKeys { get; set; }
		int ItemLookupOrder { get; set; }
		string ServerTotalTimeout { get; set; }
		string ServerResponseTimeout { get; set; }
		bool TrimItemNoLeadingZeros { get; set; }
		bool TrimAluLeadingZeros { get; set; }
		string DeviceName { get; set; }
		string DeviceId { get; set; }
		LicenseStatus Licensed { get; set; }
	}

  public interface InventoryCheckForm
  {
    // Functions

    DialogResult ShowDialog();
    void Activate();
    void Close();
    void Refresh();
    void ItemNoFocus();

    // Properties

    string ItemNo { get; set; }
    string ALU { get; set; }
    string UPC { get; set; }
    string Price { get; set; }
    string OrigPrice { get; set; }
    string ComparePrice { get; set; }
    string BasePrice { get; set; }
    string Desc1 { get; set; }
    string Desc2 { get; set; }
    string Attribute { get; set; }
    string ItemSize { get; set; }
    string Quantity { get; set; }
    string DcsCode { get; set; }
    bool IsQuickPrintOn { get; set; }
  }

	internal interface MainForm
	{

		// Functions

		void Close();
		void Refresh();
		void Activate();

	}

	public interface ProgressCallback
	{

		/// <summary>
		/// Two Begin overloads: one fixes the minimum and maximum up front, the other takes no
		/// range, and SetRange can set one separately.
		/// </summary>
		void Begin(int minimum, int maximum);
		void Begin();
		void SetRange(int minimum, int maximum);

		void SetText(string text);

		void StepTo(int val);
		void Increment(int val);

		/// <summary>
		/// Read-only, so the reporting side can only poll it; a long job learns of a stop request
		/// by checking this between steps.
		/// </summary>
		bool IsAborting { get; }

		void End();

	}

  public interface ScanForm
  {
    // Functions

    DialogResult ShowDialog();
    DialogResult DialogResult { get; set; }
    void Activate();
    void Close();
    void Refresh();

    // Properties

    string ItemNo { get; set; }
    string ALU { get; set; }
    string UPC { get; set; }
    string Count { get; set; }
    string Total { get; set; }
    string Price { get; set; }
    string Cost { get; set; }
    string SystemTotal { get; set; }
    string Desc1 { get; set; }
    string Desc2 { get; set; }
    string SerialNo { get; set; }
    string Attribute { get; set; }
    string ItemSize { get; set; }
    string NumScans { get; set; }
    string NumItemNos { get; set; }
    string NumItems { get; set; }
    string ScanName { get; set; }
    string Title { get; set; }
    bool Blind { get; set; }
    bool IsQuickPrintOn { get; set; }

    void SetCountAndFocus(string count);
    void ItemNoFocus();
    /// <summary>
    /// Exposes the list's ScrollBar so callers can read or move its position directly.
    /// </summary>
    ScrollBar getItemScrollBar();
  }

	internal interface ScanHistorySession
	{

		string GetStatus();
		string GetName();
		string GetDescription();
		DateTime GetUpdatedDate();
		DateTime GetCreatedDate();
		void RestoreSession();
		void PurgeSession();
	}

  public interface ScanItemDetailControl
  {
    // Properties

    ScanItemRecord ScanItemRecord { get; set; }
    TextBox TotalTextBox { get; }
    int Count { get; set; }

    // Functions

    void UpdateDisplay();
    bool Visible { get; set; }
  }

  public interface ScanSession
  {

    void AddItem(ScanSessionItem item);
    /// <summary>
    /// Returns a non-generic ArrayList, so callers must cast each element themselves.
    /// </summary>
    System.Collections.ArrayList GetAllItemsFromDB();

    System.Collections.ArrayList GetHistoricalItemsFromDB();
    void DeleteItem(ScanSessionItem item);
    void SendItem(ScanSessionItem item);
    void Print(ScanSessionItem item);

    void PurgeHistory();
  }

  public interface ScanSessionForm
  {
    // Functions

    DialogResult ShowDialog();
    void Activate();
    void Close();
    void Refresh();

    // Properties

    string Text { get; set; }
    ListView.ListViewItemCollection ScanListItems{ get; }
    List<int> ScanListSelectedIndices { get; }
    List<int> ScanListCheckedIndices { get; }
    string NewScanName { get; set; }
  }
}
