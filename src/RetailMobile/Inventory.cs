/*
 * The inventory cache: the inventory database under the storage folder's Database folder, where
 * items are looked up by item number, ALU or UPC in the configured lookup order. UpdateInventory
 * opens it, applying the newest downloaded update; ReloadInventory does the same after a sync;
 * ClearInventory empties it.
 */
using System.Collections.Generic;
using RetailMobileLib.Data;
using RetailMobileLib.DalvoVel;

namespace RetailMobile
{
    public class Inventory
    {
        public const string InventoryDbName = "inventory";

        private static Inventory instance;

        private readonly InventoryDb inventoryDb = new InventoryDb();
        private readonly object lockObj = new object();

        public static Inventory Instance
        {
            get
            {
                if (instance == null)
                    instance = new Inventory();
                return instance;
            }
        }

        public InventoryDb InventoryDb
        {
            get { return inventoryDb; }
        }

        public void UpdateInventory()
        {
            lock (lockObj)
            {
                inventoryDb.Init(Database2.DatabaseDir, InventoryDbName);
            }
        }

        public void ReloadInventory()
        {
            UpdateInventory();
        }

        public void ClearInventory()
        {
            lock (lockObj)
            {
                inventoryDb.Clear(Database2.DatabaseDir, InventoryDbName);
                inventoryDb.Open(inventoryDb.FileName);
            }
        }

        /// <summary>
        /// The items whose item number, ALU or UPC (or vendor ALU/UPC, serial number) is the id.
        /// </summary>
        public List<RproItem> FindItem(string id)
        {
            lock (lockObj)
            {
                string whichId;
                return inventoryDb.SelectItemById(id, GlobalConfig.Instance.ItemLookupOrder, out whichId);
            }
        }
    }
}
