/*
 * Loads the purchase-order list from po.csv under the base directory into one shared PO object.
 * That object keeps each record in both an ordered list and a table keyed by order number.
 * GetInstance loads lazily and, after a failed load, builds and reads again on every call.
 * UpdatePO forces a reload and passes failures to its caller. ProcessFile turns each CSV line into
 * a POItemRecord field by field and stores it through AddItem, so both collections are filled
 * together.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class PO
    {
        public static string FileName = GlobalConfig.BaseDirectoryName + @"\Database\po.csv";
        private static PO _po = null;
        /// <summary>
        /// Set while the last load failed, which makes the next GetInstance discard the object and
        /// read the file again.
        /// </summary>
        private static bool _previousError = false;

        private ArrayList _items;
        private Hashtable _poNoHash;
        /// <summary>
        /// Selected record kept for callers; loading and clearing never change it, so it can refer
        /// to a record no longer in the list.
        /// </summary>
        private POItemRecord _current;

        public POItemRecord Current
        {
            get { return _current; }
            set { this._current = value; }
        }

        #region Singleton

        public static PO GetInstance()
        {
            // On failure the message box appears on each retrying call, and the new object is
            // still returned, holding whatever lines were added before the error.
            if (_po == null || _previousError)
            {
                _po = new PO();

                try
                {
                    _po.ProcessFile(FileName);
                    _previousError = false;
                }
                catch (Exception ex)
                {
                    _previousError = true;
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Retail Mobile Suite");
                }
            }

            return _po;
        }

        public static PO UpdatePO()
        {
            try
            {
                // The flag is raised before reading, so any failure leaves GetInstance set to
                // rebuild from the file.
                _previousError = true;

                if (_po == null)
                {
                    _po = new PO();
                }
                else
                {
                    // Reuses the existing object, so references already handed out see the new
                    // contents.
                    _po.ClearAll();
                }
                _po.ProcessFile(FileName);
                _previousError = false;
            }
            catch (Exception ex)
            {
                _previousError = true;
                throw ex;
            }

            return _po;
        }
        #endregion

        public PO()
        {
            _items = new ArrayList();
            _poNoHash = new Hashtable();
        }

        public ArrayList Items
        {
            get { return _items; }
        }

        public void AddItem( POItemRecord item )
        {
            _items.Add( item );
            // Hashtable.Add throws when the order number is already present, so a file with the
            // same order number on two lines fails on the second of them.
            _poNoHash.Add(item.PoNo, item);
        }

        public void ClearAll()
        {
            _items.Clear();
            _poNoHash.Clear();
        }

        public void RemoveItem( POItemRecord item )
        {
            _items.Remove( item );
            _poNoHash.Remove(item.PoNo);
        }

        /// <summary>
        /// Returns null when the number is absent; a null key, which makes the Hashtable throw, is
        /// caught and also yields null.
        /// </summary>
        public POItemRecord FindItemByPONo(string poNo)
        {
            POItemRecord item = null;
            try
            {
                item = (POItemRecord)_poNoHash[poNo];
            }
            catch
            {
                item = null;
            }
            return item;
        }

        public void ProcessFile( string fileName )
        {
            CSVReader csv = null;

            try
            {
                // If the reader cannot be created, the method returns without clearing anything,
                // so the existing contents are kept.
                csv = new CSVReader(fileName);
            }
            catch 
            {
                csv = null;
            }

            if (csv == null)
                return;

            String[] testLine;
            int lineNo = 0;

            try
            {
                try
                {
                    // Empties the list before the first line is read; records added before a
                    // failing line stay loaded.
                    _po.ClearAll();

                    while ((testLine = csv.GetCSVLine()) != null)
                    {
                        lineNo++;

                        POItemRecord item = new POItemRecord();
                        int fieldNo = 0;

                        // Column position decides the field: column 0 must be the record type "5",
                        // columns 1 to 10 fill the record, and extra columns are ignored. Missing
                        // trailing columns leave the constructor defaults.
                        foreach (String s in testLine)
                        {
                            switch (fieldNo)
                            {
                                case 0: // 5 = PO record
                                    if (!s.Equals("5") )
                                    {
                                        throw new ApplicationException("Type is not recognized: " + s + ".  Version Error for PO List?");
                                    }
                                    break;
                                case 1: // PONo
                                    item.PoNo = s;
                                    break;
                                case 2: // PODate
                                    // Convert.ToDateTime parses with the current culture, so the
                                    // date text must match the device's regional format.
                                    item.PoDate = System.Convert.ToDateTime(s);
                                    break;
                                case 3: // PoStartShipDate
                                    item.PoStartShipDate = System.Convert.ToDateTime(s);
                                    break;
                                case 4: // PoCancelDate
                                    item.PoCancelDate = System.Convert.ToDateTime(s);
                                    break;
                                case 5: // VendorCode
                                    item.VendorCode = s;
                                    break;
                                case 6: // VendorName
                                    item.VendorName = s;
                                    break;
                                case 7: // QtyOrdered
                                    // Convert.ToInt32 throws FormatException on an empty or
                                    // non-numeric cell, and that ends the whole read at this line.
                                    item.QtyOrdered = System.Convert.ToInt32(s);
                                    break;
                                case 8: // NumItems
                                    item.NumItems = System.Convert.ToInt32(s);
                                    break;
                                case 9: // TotalReceived
                                    item.TotalReceived = System.Convert.ToInt32(s);
                                    break;
                                case 10: // TotalDue
                                    item.TotalDue = System.Convert.ToInt32(s);
                                    break;
                            }
                            fieldNo++;
                        }
                        _po.AddItem(item);
                    }
                }
                catch (Exception ex)
                {
                    // Every read or parse error is rewrapped with the one-based line count; for
                    // example a type "4" on the third line gives "Error reading line: 3. Error:
                    // Type is not recognized: 4.  Version Error for PO List?".
                    string msg = "Error reading line: " + lineNo + ". Error: " + ex.Message;
                    throw new ApplicationException(msg);
                }
            }
            finally
            {
                // The reader is disposed whether the file reads fully or fails.
                if (csv != null)
                {
                    csv.Dispose();
                }
            }
         }
    }
}
