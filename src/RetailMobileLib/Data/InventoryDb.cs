/*
 * Keeps a local SQLite store of inventory data and answers lookups against it. The store covers
 * items, package components, extra vendor ALU and UPC codes, serial numbers, taxes, vendors, DCS
 * codes, stores and unique descriptions. The ObjectDb overrides create the tables, the reusable
 * parameterized commands held in the fields, and the indexes. Write methods fill one command's
 * parameters and run it under the shared transaction field. Read methods fill parameters and turn
 * each reader row into an Rpro object through ReadItem, ReadStyle or another Read helper. Filtered
 * style listings copy a stored command's SQL text and splice vendor and DCS IN clauses into it by
 * plain text replacement.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;

using RetailMobileLib.Util;
using RetailMobileLib.DalvoVel;
using System.Linq;

namespace RetailMobileLib.Data
{
    /// <summary>
    /// Each command field is built once and reused on every call, so state carries between calls in
    /// its parameter values. Each public method therefore sets every parameter its command uses
    /// before running it, including the LIMIT and OFFSET values that two SelectItemByStyle
    /// overloads share. Every column is stored as text, so prices, quantities and flags go in and
    /// come out as strings, and parsing is left to the Rpro objects' users.
    /// </summary>
    public class InventoryDb : ObjectDb
    {
        #region Member Variables
        /// <summary>
        /// Built without a connection, unlike most other commands here, so InsertItem assigns
        /// Connection and Transaction on every call before executing it.
        /// </summary>
        protected SQLiteCommand insertItemCmd;
        protected SQLiteCommand insertComponentItemCmd;
        /// <summary>
        /// Pages items whose first or second description contains a text. Each description is
        /// tested with its own LIKE parameter.
        /// </summary>
        protected SQLiteCommand selectItemContainsCmd;
        protected SQLiteCommand selectItemsCmd;
        /// <summary>
        /// Returns one row per STYLE_SID and DESCRIPTION1 pair for a search text.
        /// SelectStylesContaining also copies its SQL text as the base for filtered variants, which
        /// it edits by replacing the word "group".
        /// </summary>
        protected SQLiteCommand selectStylesContainingCmd;
        /// <summary>
        /// Unfiltered style list grouped by description and style. SelectStyles copies its SQL text
        /// and edits it by replacing the word "group", so that word must appear in it exactly once.
        /// </summary>
        protected SQLiteCommand selectStylesCmd;
        protected SQLiteCommand selectItemBySidCmd;
        /// <summary>
        /// Joins VEND_ALU to ITEM with select distinct, so an item that holds the same vendor ALU
        /// twice still comes back once.
        /// </summary>
        protected SQLiteCommand selectItemByVendAluCmd;
        /// <summary>
        /// Joins VEND_UPC to ITEM with select distinct, for the same reason as the vendor ALU
        /// command above.
        /// </summary>
        protected SQLiteCommand selectItemByVendUpcCmd;
        protected SQLiteCommand selectItemByAluCmd;
        protected SQLiteCommand selectItemByUpcCmd;
        protected SQLiteCommand selectItemByItemNoCmd;
        protected SQLiteCommand selectItemStyleOfCmd;
        /// <summary>
        /// Shared by both SelectItemByStyle overloads. The first sets OFFSET 0 and LIMIT -1, and
        /// the second sets the caller's paging values, so neither overload depends on values left
        /// by the other.
        /// </summary>
        protected SQLiteCommand selectItemByStyleCmd;
        protected SQLiteCommand selectItemBySerialNoCmd;
        /// <summary>
        /// Returns one row per matching item, not per style, carrying STYLE_SID and both
        /// descriptions. SelectItemStylesContaining edits a copy of its SQL text by replacing the
        /// word "limit".
        /// </summary>
        protected SQLiteCommand selectItemStylesContainingCmd;
        protected SQLiteCommand selectItemStylesCmd;
        /// <summary>
        /// Returns every ITEM row joined to its PKG_ITEM row for one package, with the component
        /// columns appended after the item columns.
        /// </summary>
        protected SQLiteCommand selectComponentItemsByPkgSidCmd;
        protected SQLiteCommand selectComponentItemByPkgAndCmpntSidsCmd;
        /// <summary>
        /// Only used to learn whether one serial number and item pair exists. CheckSerialNo reads
        /// HasRows and none of the columns.
        /// </summary>
        protected SQLiteCommand checkSerialNoCmd;
        protected SQLiteCommand selectItemPriceCmd;
        /// <summary>
        /// An insert-or-ignore against the NOCASE primary key of DESCRIPTION. A description already
        /// present in any ASCII case is skipped without an error.
        /// </summary>
        protected SQLiteCommand upsertDescriptionCmd;
        protected SQLiteCommand upsertTaxCmd;
        protected SQLiteCommand selectTaxByIdCmd;
        protected SQLiteCommand upsertVendorCmd;
        protected SQLiteCommand selectVendors;
        protected SQLiteCommand upsertDcsCmd;
        protected SQLiteCommand selectDcss;
        protected SQLiteCommand upsertStoreCmd;
        protected SQLiteCommand selectStores;
        /// <summary>
        /// Plain insert into VEND_ALU, which has no unique key, so repeated calls with the same
        /// pair store repeated rows.
        /// </summary>
        protected SQLiteCommand insertVendAluCmd;
        protected SQLiteCommand insertVendUpcCmd;
        /// <summary>
        /// Plain insert into SERIAL_NO. A pair already present violates the composite primary key
        /// and makes the insert fail.
        /// </summary>
        protected SQLiteCommand insertSerialNoCmd;
        #endregion

        #region Constructors
        public InventoryDb()
            : base()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Create all tables.
        /// </summary>
        protected override void CreateTables()
        {
            // Every create statement uses "if not exists", so running this on an existing database
            // leaves present tables and their rows alone. Only the ITEM and DCS builders also pass
            // columns to SafeAddColumn.
            CreateVendorTable();
            CreateDcsTable();
            CreateTaxTable();
            CreateDescriptionTable();
            CreateItemTable();
            CreateComponentItemTable();
            CreateStoreTable();
            CreateVendAluTable();
            CreateVendUpcTable();
            CreateSerialNoTable();
        }

        /// <summary>
        /// Create all SQLiteCommand objects.
        /// </summary>
        protected override void CreateCommands()
        {
            // Builds the command fields that the public read and write methods reuse. When these
            // commands run, ITEM and DCS must hold every column they name, including those passed
            // to SafeAddColumn in CreateItemTable and CreateDcsTable.
            CreateInsertItemCmd();
            CreateSelectItemCmds();
            CreateSelectComponentItemCmds();
            CreateInsertComponentItemCmd();
            CreateSelectStyleCmds();
            CreateUpsertDescriptionCmd();
            CreateUpsertTaxCmd();
            CreateSelectTaxCmds();
            CreateUpsertVendorCmd();
            CreateSelectVendorCmds();
            CreateUpsertDcsCmd();
            CreateSelectDcsCmds();
            CreateUpsertStoreCmd();
            CreateSelectStoreCmds();
            CreateInsertVendAluCmd();
            CreateInsertVendUpcCmd();
            CreateInsertSerialNoCmd();
            CreateSelectPriceCmds();
        }

        protected override void CreateIndexes()
        {
            // CreateItemIndexes also indexes VEND_ALU, VEND_UPC, SERIAL_NO and PKG_ITEM. This step
            // therefore needs all of those tables to exist, not just ITEM.
            CreateItemIndexes();
        }

        /// <summary>
        /// Create the SQLite item table.
        /// </summary>
        public void CreateItemTable()
        {
            // NVARCHAR2 contains "CHAR", which gives every column SQLite text affinity, so numeric
            // values such as PRICE or QTY are kept as text. NOCASE columns compare and sort
            // ignoring ASCII case, so '=' lookups on ALU, DCS_CODE and VEND_CODE match "ab12"
            // against "AB12", while UPC, ITEM_NO and ITEM_SID compare exactly. ITEM_SID is not
            // declared as a key here; its uniqueness comes from the ITEM_PK index.
            String createTableQuery = "create table if not exists ITEM ("
                            + "  ITEM_SID         NVARCHAR2" 
                            + ",  UPC              NVARCHAR2" 
                            + ",  ALU              NVARCHAR2 COLLATE NOCASE" 
                            + ",  ITEM_NO          NVARCHAR2"
                            + ",  DCS_CODE         NVARCHAR2 COLLATE NOCASE"  
                            + ",  VEND_CODE        NVARCHAR2 COLLATE NOCASE" 
                            + ",  STYLE_SID        NVARCHAR2" 
                            + ",  DESCRIPTION1     NVARCHAR2 COLLATE NOCASE" 
                            + ",  DESCRIPTION2     NVARCHAR2 COLLATE NOCASE"
                            + ",  DESCRIPTION3     NVARCHAR2 COLLATE NOCASE"
                            + ",  DESCRIPTION4     NVARCHAR2 COLLATE NOCASE"
                            + ",  DESC1_2          NVARCHAR2 COLLATE NOCASE" 
                            + ",  ATTR             NVARCHAR2 COLLATE NOCASE" 
                            + ",  SIZ              NVARCHAR2 COLLATE NOCASE" 
                            + ",  PRICE            NVARCHAR2" 
                            + ",  ORIG_PRICE       NVARCHAR2" 
                            + ",  BASE_PRICE       NVARCHAR2" 
                            + ",  COMPARE_PRICE    NVARCHAR2" 
                            + ",  QTY              NVARCHAR2" 
                            + ",  COST             NVARCHAR2" 
                            + ",  TAX1_CODE        NVARCHAR2" 
                            + ",  TAX2_CODE        NVARCHAR2" 
                            + ",  COMM_CODE        NVARCHAR2" 
                            + ",  SERIAL_METHOD    NVARCHAR2" 
                            + ",  HAS_IMAGE        NVARCHAR2" 
                            + ",  KIT_TYPE         NVARCHAR2"
                            + ",  SCHED_NO         NVARCHAR2"
                            + ",  MAX_DISC_PERC1   NVARCHAR2"
                            + ",  MAX_DISC_PERC2   NVARCHAR2"
                            + ",  QTY_DECIMALS     NVARCHAR2)";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                // Runs the create statement once and disposes the temporary command at the end of
                // the using block.
                createCmd.ExecuteNonQuery();
            }
            // "create table if not exists" leaves an existing ITEM table with whatever columns it
            // was first built with. These calls name each column that an older table may lack and
            // that the insert and select commands now use.
            SafeAddColumn("ITEM","SERIAL_METHOD","NVARCHAR2");
            SafeAddColumn("ITEM", "HAS_IMAGE", "NVARCHAR2");
            SafeAddColumn("ITEM", "ORIG_PRICE", "NVARCHAR2");
            SafeAddColumn("ITEM", "KIT_TYPE", "NVARCHAR2");
            SafeAddColumn("ITEM", "SCHED_NO", "NVARCHAR2");
            SafeAddColumn("ITEM", "DESCRIPTION3", "NVARCHAR2");
            SafeAddColumn("ITEM", "DESCRIPTION4", "NVARCHAR2");
            SafeAddColumn("ITEM", "MAX_DISC_PERC1", "NVARCHAR2");
            SafeAddColumn("ITEM", "MAX_DISC_PERC2", "NVARCHAR2");
            SafeAddColumn("ITEM", "QTY_DECIMALS", "NVARCHAR2");
        }
        
        /// <summary>
        /// Create the SQlite component item table.
        /// </summary>
        public void CreateComponentItemTable()
        {
            // One row per component of a package. PKG_ITEM_SID is the package item and
            // CMPNT_ITEM_SID the component item, and both are matched against ITEM.ITEM_SID. No
            // key is declared, so nothing stops the same package and component pair from being
            // inserted twice.
            String createTableQuery = "create table if not exists PKG_ITEM (" 
                            + "    PKG_ITEM_SID        NVARCHAR2  "
                            + ", CMPNT_ITEM_SID      NVARCHAR2  "
                            + ", CMPNT_NAME          NVARCHAR2  "
                            + ", CMPNT_QTY           NVARCHAR2  "
                            + ", ALLOW_SUB           NVARCHAR2  "
                            + ", PRINT_PRICE         NVARCHAR2  "
                            + ", PRINT_ITEM          NVARCHAR2)";

            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                // Creates PKG_ITEM only when absent. Unlike ITEM and DCS, no columns are passed to
                // SafeAddColumn afterwards.
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the SQlite vendor alu table.
        /// </summary>
        public void CreateVendAluTable()
        {
            // Maps extra ALU codes to items. With no key, one ALU may point at several items and
            // one item may hold several ALUs. ALU uses NOCASE like ITEM.ALU, so vendor ALU lookups
            // also ignore ASCII case.
            String createTableQuery = 
                "create table if not exists VEND_ALU(" +  
                "   ALU              NVARCHAR2 COLLATE NOCASE"  +
                "  ,ITEM_SID         NVARCHAR2)";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the SQlite vendor upc table.
        /// </summary>
        public void CreateVendUpcTable()
        {
            // Maps extra UPC codes to items. UPC carries no NOCASE collation, so matching is
            // exact, and the UPC lookups first run the scanned id through Upc.ToUpcA.
            String createTableQuery =
                "create table if not exists VEND_UPC(" +
                "   UPC              NVARCHAR2" +
                "  ,ITEM_SID         NVARCHAR2)";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Create the SQlite serial no table.
        /// </summary>
        public void CreateSerialNoTable()
        {
            // The composite primary key lets one serial number belong to several items but rejects
            // the same serial twice for one item. Because SERIAL_NO is NOCASE, the key treats
            // "ab1" and "AB1" as the same serial for that item.
            String createTableQuery =
                "create table if not exists SERIAL_NO(" +
                "  SERIAL_NO        NVARCHAR2 COLLATE NOCASE" +
                ",  ITEM_SID         NVARCHAR2" +
                ",  PRIMARY KEY (SERIAL_NO, ITEM_SID))";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create new indexes on the Item table.
        /// </summary>
        public void CreateItemIndexes()
        {
            // One command object is reused for every statement by swapping CommandText and
            // executing again. Each statement uses "if not exists", so running this on an already
            // indexed database creates nothing new.
            using (SQLiteCommand createCmd = new SQLiteCommand())
            {
                createCmd.Connection = this.connection;

                // ITEM_PK is the only unique index on ITEM, so a second row with an existing
                // ITEM_SID fails on insert. The UPC, ALU and ITEM_NO indexes are not unique, and
                // several items may share a code, which is why the lookups fill lists rather than
                // return one item.
                createCmd.CommandText = "create unique index if not exists ITEM_PK on ITEM (ITEM_SID);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_AK01 on ITEM (UPC);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_AK02 on ITEM (ALU);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_AK03 on ITEM (ITEM_NO);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_NX01 on ITEM (DCS_CODE);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_NX02 on ITEM (VEND_CODE);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists ITEM_NX03 on ITEM (STYLE_SID);";
                createCmd.ExecuteNonQuery();

                // Indexes the "DESCRIPTION1|DESCRIPTION2" value that InsertItem writes into
                // DESC1_2 and that the style searches match with LIKE.
                createCmd.CommandText = "create index if not exists ITEM_NX06 on ITEM (DESC1_2);";
                createCmd.ExecuteNonQuery();

                // The vendor code indexes are not unique, so the same code and item pair can be
                // stored more than once. The vendor lookups use select distinct, which returns
                // each matching item once.
                createCmd.CommandText = "create index if not exists VEND_ALU_PK on VEND_ALU (ALU);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create index if not exists VEND_UPC_PK on VEND_UPC (UPC);";
                createCmd.ExecuteNonQuery();

                createCmd.CommandText = "create unique index if not exists SERIAL_NO_PK on SERIAL_NO (SERIAL_NO, ITEM_SID);";
                createCmd.ExecuteNonQuery();

                // Indexes PKG_ITEM_SID, the column both component selects filter on.
                createCmd.CommandText = "create index if not exists PKG_ITEM_PK on PKG_ITEM (PKG_ITEM_SID);";
                createCmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Create the SQLite description table.
        /// </summary>
        public void CreateDescriptionTable()
        {
            // A single NOCASE primary key column, so "Shirt" and "SHIRT" count as the same
            // description. Together with insert or ignore, the first spelling stored is the one
            // kept.
            String createTableQuery = "create table if not exists DESCRIPTION("
                            +"  DESCRIPTION          NVARCHAR2 COLLATE NOCASE PRIMARY KEY)";

            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the SQLite insert item command.
        /// </summary>
        protected void CreateInsertItemCmd()
        {
            // The column list and the @value list must stay in the same order and length: 30 of
            // each, from ITEM_SID to QTY_DECIMALS. Values bind by position between the two lists
            // and by name to the Parameters added below, which InsertItem then sets by name.
            insertItemCmd = new SQLiteCommand("insert into ITEM ("
            + "ITEM_SID"
            + ",UPC"
            + ",ALU"
            + ",ITEM_NO"
            + ",DCS_CODE"
            + ",VEND_CODE"
            + ",STYLE_SID"
            + ",DESCRIPTION1"
            + ",DESCRIPTION2"
            + ",DESCRIPTION3"
            + ",DESCRIPTION4"
            + ",DESC1_2"
            + ",ATTR"
            + ",SIZ"
            + ",PRICE"
            + ",ORIG_PRICE"
            + ",BASE_PRICE"
            + ",COMPARE_PRICE"
            + ",QTY"
            + ",COST"
            + ",TAX1_CODE"
            + ",TAX2_CODE"
            + ",COMM_CODE"
            + ",SERIAL_METHOD"
            + ",HAS_IMAGE"
            + ",KIT_TYPE"
            + ",SCHED_NO"
            + ",MAX_DISC_PERC1"
            + ",MAX_DISC_PERC2"
            + ",QTY_DECIMALS"
            + ") values ("
             + "@ITEM_SID"
            + ",@UPC"
            + ",@ALU"
            + ",@ITEM_NO"
            + ",@DCS_CODE"
            + ",@VEND_CODE"
            + ",@STYLE_SID"
            + ",@DESCRIPTION1"
            + ",@DESCRIPTION2"
            + ",@DESCRIPTION3"
            + ",@DESCRIPTION4"
            + ",@DESC1_2"
            + ",@ATTR"
            + ",@SIZ"
            + ",@PRICE"
            + ",@ORIG_PRICE"
            + ",@BASE_PRICE"
            + ",@COMPARE_PRICE"
            + ",@QTY"
            + ",@COST"
            + ",@TAX1_CODE"
            + ",@TAX2_CODE"
            + ",@COMM_CODE"
            + ",@SERIAL_METHOD"
            + ",@HAS_IMAGE"
            + ",@KIT_TYPE"
            + ",@SCHED_NO"
            + ",@MAX_DISC_PERC1"
            + ",@MAX_DISC_PERC2"
            + ",@QTY_DECIMALS"
            +")");
            // Every parameter is typed DbType.String, matching the text affinity of the ITEM
            // columns.
            insertItemCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@UPC", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@ALU", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@ITEM_NO", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DCS_CODE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@VEND_CODE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@STYLE_SID", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION1", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION2", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION3", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION4", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@DESC1_2", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@ATTR", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@SIZ", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@PRICE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@ORIG_PRICE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@BASE_PRICE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@COMPARE_PRICE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@QTY", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@COST", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@TAX1_CODE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@TAX2_CODE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@COMM_CODE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@SERIAL_METHOD", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@HAS_IMAGE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@KIT_TYPE", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@SCHED_NO", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@MAX_DISC_PERC1", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@MAX_DISC_PERC2", DbType.String));
            insertItemCmd.Parameters.Add(new SQLiteParameter("@QTY_DECIMALS", DbType.String));

            SqLiteCommands.Add(insertItemCmd);
        }
        
        /// <summary>
        /// Create the SQLite insert component item command.
        /// </summary>
        protected void CreateInsertComponentItemCmd()
        {
            // PRINT_ITEM is listed before PRINT_PRICE here, the reverse of the table's declared
            // order. That works because values bind to the columns named in this list, not to
            // table position.
            insertComponentItemCmd = new SQLiteCommand("insert into PKG_ITEM ("
               + "  PKG_ITEM_SID"
               + ", CMPNT_ITEM_SID"
               + ", CMPNT_NAME"
               + ", CMPNT_QTY"
               + ", ALLOW_SUB"
               + ", PRINT_ITEM"
               + ", PRINT_PRICE"
               + ") values ("
               + "  @PKG_ITEM_SID"
               + ", @CMPNT_ITEM_SID"
               + ", @CMPNT_NAME"
               + ", @CMPNT_QTY"
               + ", @ALLOW_SUB"
               + ", @PRINT_ITEM"
               + ", @PRINT_PRICE"
               + ")", connection);
            // InsertComponentItem sets these parameters by the same names. Parameters without a
            // value are bound as NULL by the provider.
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@PKG_ITEM_SID", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@CMPNT_ITEM_SID", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@CMPNT_NAME", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@CMPNT_QTY", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@ALLOW_SUB", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@PRINT_ITEM", DbType.String));
            insertComponentItemCmd.Parameters.Add(new SQLiteParameter("@PRINT_PRICE", DbType.String));

            SqLiteCommands.Add(insertComponentItemCmd);
        }

        /// <summary>
        /// Create the SQLite upsert(insert or ignore) description command.
        /// </summary>
        protected void CreateUpsertDescriptionCmd()
        {
            // "insert or ignore" means a description that already exists under the NOCASE primary
            // key leaves the table unchanged instead of raising a constraint error.
            upsertDescriptionCmd = new SQLiteCommand("insert or ignore into DESCRIPTION ("
               + "DESCRIPTION"
               + ") values ("
               + "@DESCRIPTION"
               + ")", connection);
            upsertDescriptionCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION", DbType.String));
            SqLiteCommands.Add(upsertDescriptionCmd);
        }
        
        /// <summary>
        /// Create the ITEM table select commands.
        /// </summary>
        protected void CreateSelectItemCmds()
        {
            // ReadItem reads this same set of column names from every item select built below.
            // DESC1_2 is left out because it is only searched, never read back.
            String ITEMcolls = "i.ITEM_SID"
                    + ",i.UPC"
                    + ",i.ALU"
                    + ",i.ITEM_NO"
                    + ",i.DCS_CODE"
                    + ",i.VEND_CODE"
                    + ",i.STYLE_SID"
                    + ",i.DESCRIPTION1"
                    + ",i.DESCRIPTION2"
                    + ",i.DESCRIPTION3"
                    + ",i.DESCRIPTION4"
                    + ",i.ATTR"
                    + ",i.SIZ"
                    + ",i.PRICE"
                    + ",i.ORIG_PRICE"
                    + ",i.BASE_PRICE"
                    + ",i.COMPARE_PRICE"
                    + ",i.QTY"
                    + ",i.COST"
                    + ",i.TAX1_CODE"
                    + ",i.TAX2_CODE"
                    + ",i.COMM_CODE"
                    + ",i.SERIAL_METHOD"
                    + ",i.HAS_IMAGE"
                    + ",i.KIT_TYPE"
                    + ",i.SCHED_NO"
                    + ",i.MAX_DISC_PERC1"
                    + ",i.MAX_DISC_PERC2"
                    + ",i.QTY_DECIMALS";
            // Two prefixes share the column list: the plain one for single-table selects, and the
            // distinct one for joins through the vendor code tables, where repeated mapping rows
            // would otherwise repeat items.
            String dItemcolls = "select " + ITEMcolls;
            String diItemcolls = "select distinct " + ITEMcolls;
 
            // Sorted by DESCRIPTION1 under its NOCASE collation, so paging walks items in
            // case-insensitive description order. A LIMIT of 50 with OFFSET 100 returns the 101st
            // to 150th rows of that order.
            string selectAll = dItemcolls + " from ITEM i ORDER by i.DESCRIPTION1 LIMIT @LIMIT OFFSET  @OFFSET";
            selectItemsCmd = new SQLiteCommand(selectAll, this.connection);
            selectItemsCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            selectItemsCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            SqLiteCommands.Add(selectItemsCmd);

            // An item matches when either description contains the text. SelectItemContains passes
            // the same "%text%" pattern to both parameters, and SQLite's LIKE ignores ASCII case
            // by default.
            string selectWhere = dItemcolls + " from ITEM i where ( i.DESCRIPTION1 like @DESCRIPTION1 or "
                                + " i.DESCRIPTION2 like @DESCRIPTION2 ) order by i.DESCRIPTION1, i.DESCRIPTION2 limit @LIMIT offset @OFFSET"; 

            selectItemContainsCmd = new SQLiteCommand(selectWhere, this.connection);
            selectItemContainsCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION1", DbType.String));
            selectItemContainsCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION2", DbType.String));
            selectItemContainsCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            selectItemContainsCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            SqLiteCommands.Add(selectItemContainsCmd);

            // ITEM_PK makes ITEM_SID unique, so this returns at most one row.
            String selectNumber = dItemcolls +" from ITEM i where i.ITEM_SID = @ITEM_SID";
            selectItemBySidCmd = new SQLiteCommand(selectNumber, this.connection);
            selectItemBySidCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(selectItemBySidCmd);

            // UPC has no NOCASE collation, so this is an exact text match on the already converted
            // UPC.
            String selectUpc = dItemcolls + " from ITEM i where i.UPC = @UPC";
            selectItemByUpcCmd = new SQLiteCommand(selectUpc, this.connection);
            selectItemByUpcCmd.Parameters.Add(new SQLiteParameter("@UPC", DbType.String));
            SqLiteCommands.Add(selectItemByUpcCmd);

            // Joins VEND_UPC to ITEM. If VEND_UPC holds the pair ("012345678905", "S1") twice, the
            // join yields S1 twice, and distinct reduces that to one row.
            string sql = diItemcolls + " from ITEM i "
                    + "join VEND_UPC v on i.ITEM_SID = v.ITEM_SID "
                    + "where v.UPC = @UPC";
            selectItemByVendUpcCmd = new SQLiteCommand(sql, this.connection);
            selectItemByVendUpcCmd.Parameters.Add(new SQLiteParameter("@UPC", DbType.String));
            SqLiteCommands.Add(selectItemByVendUpcCmd);

            // ALU is NOCASE, so "ab12" finds an item stored as "AB12".
            String selectAlu = dItemcolls + " from ITEM i where i.ALU = @ALU";
            selectItemByAluCmd = new SQLiteCommand(selectAlu, this.connection);
            selectItemByAluCmd.Parameters.Add(new SQLiteParameter("@ALU", DbType.String));
            SqLiteCommands.Add(selectItemByAluCmd);

            sql = diItemcolls + " from ITEM i "
                    + "join VEND_ALU v on i.ITEM_SID = v.ITEM_SID "
                    + "where v.ALU = @ALU";
            selectItemByVendAluCmd = new SQLiteCommand(sql, this.connection);
            selectItemByVendAluCmd.Parameters.Add(new SQLiteParameter("@ALU", DbType.String));
            SqLiteCommands.Add(selectItemByVendAluCmd);

            // A plain select is enough here because SERIAL_NO's primary key on (SERIAL_NO,
            // ITEM_SID) keeps each serial and item pair once, so each matching item appears once.
            sql = dItemcolls + " from ITEM i "
                    + "join SERIAL_NO s on i.ITEM_SID = s.ITEM_SID "
                    + "where s.SERIAL_NO = @SERIAL_NO";
            selectItemBySerialNoCmd = new SQLiteCommand(sql, this.connection);
            selectItemBySerialNoCmd.Parameters.Add(new SQLiteParameter("@SERIAL_NO", DbType.String));
            SqLiteCommands.Add(selectItemBySerialNoCmd);

            // The equality on SERIAL_NO uses its NOCASE collation, so the existence test ignores
            // ASCII case in the serial number.
            sql = "select * from SERIAL_NO s where s.SERIAL_NO = @SERIAL_NO and s.ITEM_SID = @ITEM_SID";
            checkSerialNoCmd = new SQLiteCommand(sql, this.connection);
            checkSerialNoCmd.Parameters.Add(new SQLiteParameter("@SERIAL_NO", DbType.String));
            checkSerialNoCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(checkSerialNoCmd);

            // ITEM_NO compares exactly. SelectItemByItemNo retries with leading zeros stripped
            // when this finds nothing.
            String selectItemNo = dItemcolls + " from ITEM i where i.ITEM_NO = @ITEM_NO";
            selectItemByItemNoCmd = new SQLiteCommand(selectItemNo, this.connection);
            selectItemByItemNoCmd.Parameters.Add(new SQLiteParameter("@ITEM_NO", DbType.String));
            SqLiteCommands.Add(selectItemByItemNoCmd);

            // The subquery picks the STYLE_SID of the given item, and the outer query returns
            // every item sharing it, including that item. If the item is missing or its STYLE_SID
            // is NULL, the comparison with NULL is never true, so the result is empty.
            String selectStyleOf = dItemcolls + " from ITEM i where i.STYLE_SID = (select STYLE_SID from ITEM where ITEM_SID = @ITEM_SID)";
            selectItemStyleOfCmd = new SQLiteCommand(selectStyleOf, this.connection);
            selectItemStyleOfCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(selectItemStyleOfCmd);

            // Rows come back in whatever order SQLite produces, since there is no ORDER BY.
            // Callers page through with LIMIT and OFFSET, and a LIMIT of -1 returns every row.
            String selectItemStyle = dItemcolls + " from ITEM i where i.STYLE_SID = @STYLE_SID limit @LIMIT offset @OFFSET";
            selectItemByStyleCmd = new SQLiteCommand(selectItemStyle, this.connection);
            selectItemByStyleCmd.Parameters.Add(new SQLiteParameter("@STYLE_SID", DbType.String));
            selectItemByStyleCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            selectItemByStyleCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            SqLiteCommands.Add(selectItemByStyleCmd);

            // The three columns ReadStyle reads: style id and the two descriptions.
            String ITEMDescColls = "i.STYLE_SID,i.DESCRIPTION1,i.DESCRIPTION2";
            String dItemDescColl = "select " + ITEMDescColls;

            // LIMIT and OFFSET act inside the subquery before sorting, so the ORDER BY only
            // arranges the rows of the page already taken. The description pattern matches
            // DESC1_2. @ID is applied with LIKE and is filled with p + "%" by
            // SelectItemStylesContaining, so a UPC, ALU or item number that starts with the search
            // text, or equals it, matches. SelectItemStylesContaining inserts vendor and DCS
            // filters in front of the word "limit", which occurs once here.
            selectItemStylesContainingCmd = new SQLiteCommand("select * from ("+ dItemDescColl+" from ITEM i " 
                                        + " where " 
                                        + " (i.DESC1_2 like @DESCRIPTION "
                                        + "or i.UPC like @ID "
                                        + "or i.ALU like @ID "
                                        + "or i.ITEM_NO like @ID) "
                                        +"limit @LIMIT "
                                        +"offset @OFFSET)"
                                        +" order by DESCRIPTION1, DESCRIPTION2 " ,this.connection);
            selectItemStylesContainingCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION", DbType.String));
            selectItemStylesContainingCmd.Parameters.Add(new SQLiteParameter("@ID", DbType.String));
            selectItemStylesContainingCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            selectItemStylesContainingCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            SqLiteCommands.Add(selectItemStylesContainingCmd);

            // Has no WHERE clause. SelectItemStyles adds " where 1=1" in front of the word "limit"
            // before splicing in its IN clauses, so "limit" must occur only once in this text.
            selectItemStylesCmd = new SQLiteCommand("select i.STYLE_SID, i.DESCRIPTION1, i.DESCRIPTION2 from ITEM i "
                                                     + " limit @LIMIT offset @OFFSET" ,this.connection);
            selectItemStylesCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            selectItemStylesCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            SqLiteCommands.Add(selectItemStylesCmd);
        }

        /// <summary>
        /// Create component item table select commands.
        /// </summary>
        protected void CreateSelectComponentItemCmds()
        {
            // The ITEM columns ReadItem expects, followed by the PKG_ITEM columns that the
            // component methods read separately after calling ReadItem.
            String ITEMcolls = "select i.ITEM_SID"
                    + ",i.UPC"
                    + ",i.ALU"
                    + ",i.ITEM_NO"
                    + ",i.DCS_CODE"
                    + ",i.VEND_CODE"
                    + ",i.STYLE_SID"
                    + ",i.DESCRIPTION1"
                    + ",i.DESCRIPTION2"
                    + ",i.DESCRIPTION3"
                    + ",i.DESCRIPTION4"
                    + ",i.ATTR"
                    + ",i.SIZ"
                    + ",i.PRICE"
                    + ",i.ORIG_PRICE"
                    + ",i.BASE_PRICE"
                    + ",i.COMPARE_PRICE"
                    + ",i.QTY"
                    + ",i.COST"
                    + ",i.TAX1_CODE"
                    + ",i.TAX2_CODE"
                    + ",i.COMM_CODE"
                    + ",i.SERIAL_METHOD"
                    + ",i.HAS_IMAGE"
                    + ",i.KIT_TYPE"
                    + ",i.SCHED_NO"
                    + ",i.MAX_DISC_PERC1"
                    + ",i.MAX_DISC_PERC2"
                    + ",i.QTY_DECIMALS"
                    + ",p.CMPNT_QTY"
                    + ",p.CMPNT_NAME"
                    + ",p.ALLOW_SUB"
                    + ",p.PRINT_ITEM"
                    + ",p.PRINT_PRICE";

            // The inner join drops any PKG_ITEM row whose CMPNT_ITEM_SID has no matching ITEM row,
            // so only components present in ITEM are returned.
            string selectAll = ITEMcolls + " from ITEM i " +
                "join PKG_ITEM p on p.CMPNT_ITEM_SID = i.ITEM_SID " +
                "where p.PKG_ITEM_SID = @PKG_ITEM_SID";

            selectComponentItemsByPkgSidCmd = new SQLiteCommand(selectAll, this.connection);
            selectComponentItemsByPkgSidCmd.Parameters.Add(new SQLiteParameter("@PKG_ITEM_SID", DbType.String));

            // Same join narrowed to one package and component pair.
            // SelectComponentItemByPkgAndCmpntSids reads only the first row.
            String selectAll1 = ITEMcolls + " from ITEM i " +
                "join PKG_ITEM p on p.CMPNT_ITEM_SID = i.ITEM_SID " +
                "where p.PKG_ITEM_SID = @PKG_ITEM_SID and p.CMPNT_ITEM_SID = @CMPNT_ITEM_SID";

            selectComponentItemByPkgAndCmpntSidsCmd = new SQLiteCommand(selectAll1, connection);
            selectComponentItemByPkgAndCmpntSidsCmd.Parameters.Add(new SQLiteParameter("@PKG_ITEM_SID", DbType.String));
            selectComponentItemByPkgAndCmpntSidsCmd.Parameters.Add(new SQLiteParameter("@CMPNT_ITEM_SID", DbType.String));
        }

        /// <summary>
        /// Create item price select commands
        /// </summary>
        protected void CreateSelectPriceCmds()
        {
            // Reads only PRICE for one ITEM_SID. SelectItemPrice returns it as stored text.
            String ITEMcolls = "select i.PRICE" ;
            string selectAll = ITEMcolls + " from ITEM i where i.ITEM_SID=@ITEM_SID";
            
            selectItemPriceCmd = new SQLiteCommand(selectAll, this.connection);
            selectItemPriceCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(selectItemPriceCmd);
        }

        /// <summary>
        /// Create item  table commands for Mixed Retoure
        /// </summary>
        protected void CreateSelectStyleCmds()
        {
            // The literal null DESCRIPTION2 keeps the three-column shape ReadStyle reads, while
            // grouping uses only STYLE_SID and DESCRIPTION1, giving one row per pair.
            String ITEMcolls = "select i.STYLE_SID,i.DESCRIPTION1,null DESCRIPTION2";
                    
            // @ID is the raw search text and @IDPRE is that text plus "%". For "123", a UPC of
            // "12345" matches, but a UPC of exactly "123" does not match through the code tests,
            // because the != excludes the exact value; it can still match through the description
            // test. Grouping happens before LIMIT/OFFSET inside the subquery, and the outer ORDER
            // BY sorts only the page taken. SelectStylesContaining splices vendor and DCS filters
            // in front of "group".
            string selectWhere = @"select * from (" + ITEMcolls + " from ITEM i "
                                        + " where "
                                        + " (i.DESC1_2 like @DESCRIPTION "
                                        + "or (i.UPC != @ID and i.UPC like @IDPRE) "
                                        + "or (i.ALU != @ID and i.ALU like @IDPRE) "
                                        + "or (i.ITEM_NO != @ID and i.ITEM_NO like @IDPRE)) "
                                        + "group by i.STYLE_SID, i.DESCRIPTION1 "
                                        + "limit @LIMIT "
                                        + "offset @OFFSET) "
                                        + " order by DESCRIPTION1 ";
            selectStylesContainingCmd = new SQLiteCommand(selectWhere, this.connection);
            selectStylesContainingCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION", DbType.String));
            selectStylesContainingCmd.Parameters.Add(new SQLiteParameter("@ID", DbType.String));
            selectStylesContainingCmd.Parameters.Add(new SQLiteParameter("@IDPRE", DbType.String));
            selectStylesContainingCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            selectStylesContainingCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            SqLiteCommands.Add(selectStylesContainingCmd);

            // SelectStyles rewrites a copy of this text, first inserting " where 1=1" before
            // "group" and then adding IN clauses there, so "group" must appear only once.
            selectStylesCmd = new SQLiteCommand("select i.STYLE_SID, i.DESCRIPTION1, null DESCRIPTION2 from ITEM i "
                                                     + " group by i.DESCRIPTION1, i.STYLE_SID "
                                                     + " limit @LIMIT offset @OFFSET", this.connection);
            selectStylesCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
            selectStylesCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
            SqLiteCommands.Add(selectStylesCmd);
        }
        
        /// <summary>
        /// Insert an item.
        /// </summary>
        /// <param name="itemSid"></param>
        /// <param name="upc"></param>
        /// <param name="alu"></param>
        /// <param name="itemNo"></param>
        /// <param name="dcsCode"></param>
        /// <param name="vendCode"></param>
        /// <param name="styleSid"></param>
        /// <param name="description1"></param>
        /// <param name="description2"></param>
        /// <param name="description3"></param>
        /// <param name="description4"></param>
        /// <param name="attr"></param>
        /// <param name="siz"></param>
        /// <param name="price"></param>
        /// <param name="origPrice"></param>
        /// <param name="basePrice"></param>
        /// <param name="comparePrice"></param>
        /// <param name="qty"></param>
        /// <param name="cost"></param>
        /// <param name="tax1Code"></param>
        /// <param name="tax2Code"></param>
        /// <param name="commCode"></param>
        /// <param name="serialMethod"></param>
        /// <param name="hasImage"></param>
        /// <param name="kitType"></param>
        /// <param name="schedNo"></param>
        /// <param name="maxDiscPerc1"></param>
        /// <param name="maxDiscPerc2"></param>
        /// <param name="qtyDecimals"></param>
        public void InsertItem(String itemSid, string upc, string alu, string itemNo, string dcsCode
                                    , String vendCode, String styleSid, String description1, String description2,String description3
                                    , String description4,String attr, String siz, String price
                                    , String origPrice, string basePrice, String comparePrice, String qty, String cost, String tax1Code
                                    , String tax2Code, String commCode, RproItemSerialMethod serialMethod, bool hasImage
                                    , string kitType, string schedNo, string maxDiscPerc1, string maxDiscPerc2, string qtyDecimals)
        {
            // Every parameter is overwritten on each call, so no value from the previous insert
            // carries over.
            insertItemCmd.Parameters["@ITEM_SID"].Value = itemSid;
            insertItemCmd.Parameters["@UPC"].Value = upc;
            insertItemCmd.Parameters["@ALU"].Value = alu;
            insertItemCmd.Parameters["@ITEM_NO"].Value = itemNo;
            insertItemCmd.Parameters["@DCS_CODE"].Value = dcsCode;
            insertItemCmd.Parameters["@VEND_CODE"].Value = vendCode;
            insertItemCmd.Parameters["@STYLE_SID"].Value = styleSid;
            insertItemCmd.Parameters["@DESCRIPTION1"].Value = description1;
            insertItemCmd.Parameters["@DESCRIPTION2"].Value = description2;
            insertItemCmd.Parameters["@DESCRIPTION3"].Value = description3;
            insertItemCmd.Parameters["@DESCRIPTION4"].Value = description4;
            // Joins the two descriptions with "|" for the style searches. "Blue Shirt" and "Large"
            // become "Blue Shirt|Large". A null description joins as empty text, so (null,
            // "Large") gives "|Large".
            insertItemCmd.Parameters["@DESC1_2"].Value = (description1 + "|" + description2);
            insertItemCmd.Parameters["@ATTR"].Value = attr;
            insertItemCmd.Parameters["@SIZ"].Value = siz;
            insertItemCmd.Parameters["@PRICE"].Value = price;
            insertItemCmd.Parameters["@ORIG_PRICE"].Value = origPrice;
            insertItemCmd.Parameters["@BASE_PRICE"].Value = basePrice;
            insertItemCmd.Parameters["@COMPARE_PRICE"].Value = comparePrice;
            insertItemCmd.Parameters["@QTY"].Value = qty;
            insertItemCmd.Parameters["@COST"].Value = cost;
            insertItemCmd.Parameters["@TAX1_CODE"].Value = tax1Code;
            insertItemCmd.Parameters["@TAX2_CODE"].Value = tax2Code;
            insertItemCmd.Parameters["@COMM_CODE"].Value = commCode;
            // The enum value is stored as given. ReadItem later turns the text back into the enum
            // with Enum.Parse, which accepts either a member name or its numeric text, ignoring
            // case.
            insertItemCmd.Parameters["@SERIAL_METHOD"].Value = serialMethod;
            // Stored as "1" or "0". ReadItem treats exactly "1" as true.
            insertItemCmd.Parameters["@HAS_IMAGE"].Value = hasImage ? "1" : "0";
            insertItemCmd.Parameters["@KIT_TYPE"].Value = kitType;
            insertItemCmd.Parameters["@SCHED_NO"].Value = schedNo;
            insertItemCmd.Parameters["@MAX_DISC_PERC1"].Value = maxDiscPerc1;
            insertItemCmd.Parameters["@MAX_DISC_PERC2"].Value = maxDiscPerc2;
            insertItemCmd.Parameters["@QTY_DECIMALS"].Value = qtyDecimals;


            // insertItemCmd was created without a connection, so it is attached here together with
            // the current shared transaction.
            insertItemCmd.Connection = this.connection;
            insertItemCmd.Transaction = transaction;
            // The unique ITEM_PK index makes a repeated ITEM_SID fail with a constraint error.
            // There is no replace path for items.
            insertItemCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Select items by style id.
        /// </summary>
        /// <param name="id">Item Id.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByStyle(String id, List<RproItem> items, out string whichId)
        {
            // whichId is set before the lookup, so it reads "StyleSid" even when nothing is found.
            // The other SelectItemByX methods follow the same pattern.
            whichId = "StyleSid";
            // A negative limit is no limit: every item of the style is selected.
            selectItemByStyleCmd.Parameters["@OFFSET"].Value = 0;
            selectItemByStyleCmd.Parameters["@LIMIT"].Value = -1;
            return SelectItemByParam(selectItemByStyleCmd,"@STYLE_SID", id,items);
        }
        /// <summary>
        /// Select items by UPC.
        /// </summary>
        /// <param name="id">Item Id. Assumed to be the last part of the UPC. </param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByUpc(String id, List<RproItem> items, out string whichId)
        {
            // Set before either query runs, so the caller sees "Upc" whether the match came from
            // ITEM.UPC, from VEND_UPC, or from neither.
            whichId = "Upc";
            // The id is converted through Upc.ToUpcA before matching. The short-circuit || only
            // runs the vendor UPC query when ITEM.UPC found nothing, so items come from one source
            // at most.
            return SelectItemByParam(selectItemByUpcCmd, "@UPC", Upc.ToUpcA(id), items)
                || SelectItemByParam(selectItemByVendUpcCmd, "@UPC", Upc.ToUpcA(id), items);
        }
        /// <summary>
        /// Select items by ALU.
        /// </summary>
        /// <param name="id">Item Id.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByAlu(String id, List<RproItem> items, out string whichId)
        {
            // Tries ITEM.ALU, then VEND_ALU, then both again with leading zeros removed. A failed
            // query adds nothing to the list, so the list only ever holds the rows of the query
            // that succeeded.
            whichId = "Alu";
            if (!SelectItemByParam(selectItemByAluCmd, "@ALU", id, items)
                && !SelectItemByParam(selectItemByVendAluCmd, "@ALU", id, items))
            {
                // Example: "000123" becomes "123" and is retried. "123" is unchanged, so the
                // method returns false. "0000" trims to empty text, which is never queried, so it
                // also returns false.
                string shortAlu = id.TrimStart(new char[] { '0' });
                if (shortAlu.Length != id.Length && shortAlu.Length > 0)
                {
                    return SelectItemByParam(selectItemByAluCmd, "@ALU", shortAlu, items)
                        || SelectItemByParam(selectItemByVendAluCmd, "@ALU", shortAlu, items);
                }
                else
                    return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Select items by vendor UPC.
        /// </summary>
        /// <param name="id">Item Id.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByVendUpc(String id, List<RproItem> items, out string whichId)
        {
            // Only consults VEND_UPC, after the same Upc.ToUpcA conversion SelectItemByUpc uses.
            whichId = "VendUpc";
            return SelectItemByParam(selectItemByVendUpcCmd, "@UPC", Upc.ToUpcA(id), items);
        }
        /// <summary>
        /// Select items by vendor ALU.
        /// </summary>
        /// <param name="id">Item Id.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByVendAlu(String id, List<RproItem> items, out string whichId)
        {
            // Same leading-zero retry as SelectItemByAlu, limited to VEND_ALU. "0042" is retried
            // as "42".
            whichId = "VendAlu";
            if (!SelectItemByParam(selectItemByVendAluCmd, "@ALU", id, items))
            {
                string shortAlu = id.TrimStart(new char[] { '0' });
                if (shortAlu.Length != id.Length && shortAlu.Length > 0)
                {
                    return SelectItemByParam(selectItemByVendAluCmd, "@ALU", shortAlu, items);
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Select items by serial no.
        /// </summary>
        /// <param name="id">Serial no.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemBySerialNo(String id, List<RproItem> items, out string whichId)
        {
            // Matches SERIAL_NO with NOCASE, so "sn9" finds "SN9". One serial shared by several
            // items returns all of them.
            whichId = "SerialNo";
            return SelectItemByParam(selectItemBySerialNoCmd, "@SERIAL_NO", id, items);
        }

        /// <summary>
        /// Check existance of SerialNo for Item
        /// </summary>
        /// <param name="serialNo"></param>
        /// <param name="itemSid"></param>
        /// <returns></returns>
        public bool CheckSerialNo(String serialNo, string itemSid)
        {
            // Does not set Transaction, so it runs without the shared transaction field.
            checkSerialNoCmd.Parameters["@SERIAL_NO"].Value = serialNo;
            checkSerialNoCmd.Parameters["@ITEM_SID"].Value = itemSid;
            checkSerialNoCmd.Connection = this.connection;
            // SingleRow is enough because only the presence of a row matters. HasRows is true when
            // the serial and item pair exists, ignoring ASCII case in the serial.
            using (SQLiteDataReader reader = checkSerialNoCmd.ExecuteReader(CommandBehavior.SingleRow))
            {
                return reader.HasRows;
            }
        }

        /// <summary>
        /// Select items by item no.
        /// </summary>
        /// <param name="id">Item No.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByItemNo(String id, List<RproItem> items, out string whichId)
        {
            // ITEM_NO has no NOCASE collation, so the first try is an exact match. On a miss,
            // leading zeros are stripped and the lookup retried, so "00042" finds item number
            // "42". An all-zero id trims to empty text and is not retried.
            whichId = "ItemNo";
            if (!SelectItemByParam(selectItemByItemNoCmd, "@ITEM_NO", id, items))
            {
                string shortNo = id.TrimStart(new char[] { '0' });
                if (shortNo.Length != id.Length && shortNo.Length > 0)
                {
                    return SelectItemByParam(selectItemByItemNoCmd, "@ITEM_NO", shortNo, items);
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Select items by given parameter.
        /// </summary>
        /// <param name="selectCmd">Select command.</param>
        /// <param name="paramName">Parameter name.</param>
        /// <param name="id">Parameter value.</param>
        /// <param name="items">List of items matching Id.</param>
        public bool SelectItemByParam(SQLiteCommand selectCmd, String paramName, String id, List<RproItem> items)
        {
            // Only the named parameter is set here. Any other parameters the command has, such as
            // LIMIT and OFFSET, must be set by the caller beforehand.
            selectCmd.Parameters[paramName].Value = id;
            selectCmd.Connection = this.connection;
            using (SQLiteDataReader reader = selectCmd.ExecuteReader())
            {
                // Returns false without touching the list when nothing matches. The chained
                // lookups rely on this, so a failed attempt leaves the list empty for the next
                // one.
                if (!reader.HasRows)
                    return false;
                // Appends every matching row, so an id shared by several items yields several
                // entries.
                while (reader.Read())
                {
                    RproItem item = ReadItem(reader);
                    items.Add(item);
                }
            }
            return true;
        }

        /// <summary>
        /// Create the "and field in (...)" part of an SQL select query.
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="repl"></param>
        /// <param name="field"></param>
        /// <param name="vals"></param>
        /// <returns></returns>
        protected String CreateInClause(String cmd,String repl, string field,List<string> vals)
        {
            // Returns repl unchanged when there are no values, making the caller's Replace a
            // no-op. The cmd argument is not read.
            if (vals == null || vals.Count == 0)
                return repl;
            // Only an initial capacity guess. The builder grows as needed for longer values.
            StringBuilder sb = new StringBuilder(6 * vals.Count);
            sb.Append("and " + field + " in (");
            // sep starts as a lone quote and then becomes "', '", so values ["V1","V2"] build "and
            // i.VEND_CODE in ('V1', 'V2') group" when repl is "group".
            String sep = @"'";
            foreach (string s in vals)
            {
                // Doubles single quotes so a value stays within its quoted literal: "O'Neil"
                // becomes 'O''Neil'. A null entry becomes an empty literal ''.
                sb.Append(sep).Append((s ?? string.Empty).Replace("'", "''"));
                sep = @"', '";
            }
            sb.Append("') " + repl);
            return sb.ToString();
        }

        /// <summary>
        /// Select list of all styles.
        /// </summary>
        /// <param name="vendorCodes"></param>
        /// <param name="dcsCodes"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectStyles(List<String> vendorCodes,List<string> dcsCodes, int limit, int offset)
        {
            // Builds a one-off command when vendor or DCS filters are given, otherwise reuses
            // selectStylesCmd. Either way ReadStyle maps each row, so only STYLE_SID and the two
            // descriptions are filled.
            List<RproItem> items = new List<RproItem>();
            if ((vendorCodes != null && vendorCodes.Count > 0) || (dcsCodes != null && dcsCodes.Count > 0))
            {
                string clause = selectStylesCmd.CommandText;
                // The stored text has no WHERE clause, so " where 1=1" is inserted first, giving
                // the later "and ..." clauses something to attach to. With vendorCodes ["V1"], the
                // final text reads "... from ITEM i  where 1=1 and i.VEND_CODE in ('V1') group by
                // ...".
                clause = clause.Replace("group", " where 1=1 group");
                string repl = CreateInClause(clause, "group", "i.VEND_CODE", vendorCodes);
                clause = clause.Replace("group", repl);
                // A null or empty DCS list returns "group" unchanged, so the Replace leaves the
                // text as it is.
                string repl2 = CreateInClause(clause, "group", "i.DCS_CODE", dcsCodes);
                clause = clause.Replace("group", repl2);
                // The spliced command is created without a connection and disposed after use.
                // Connection is assigned below, and both paging parameters are added because the
                // copied text still refers to them.
                using (SQLiteCommand selectCmd = new SQLiteCommand(clause))
                {
                    selectCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
                    selectCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
                    selectCmd.Parameters["@OFFSET"].Value = offset;
                    selectCmd.Parameters["@LIMIT"].Value = limit;
                    selectCmd.Connection = this.connection;
                    using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                RproItem item = ReadStyle(reader);
                                items.Add(item);
                            }
                        }
                    }
                }
            }
            else
            {
                // The shared command keeps these values until the next call overwrites them.
                selectStylesCmd.Parameters["@OFFSET"].Value = offset;
                selectStylesCmd.Parameters["@LIMIT"].Value = limit;
                selectStylesCmd.Connection = this.connection;
                using (SQLiteDataReader reader = selectStylesCmd.ExecuteReader())
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            RproItem item = ReadStyle(reader);
                            items.Add(item);
                        }
                }
            }
            return items;
        }
        
        /// <summary>
        /// Select items by description or Sid with [p] ALU, Item No.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="vendorCodes"></param>
        /// <param name="dcsCodes"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectStylesContaining(string p,List<string> vendorCodes,List<string> dcsCodes, int limit, int offset)
        {
            // With filters, the copied text already has a WHERE clause, so the IN clauses are
            // inserted directly before "group". The result reads "... i.ITEM_NO like @IDPRE)) and
            // i.VEND_CODE in ('V1') group by ...".
            List<RproItem> items = new List<RproItem>();
            if ((vendorCodes !=null && vendorCodes.Count > 0) || (dcsCodes!=null && dcsCodes.Count > 0))
            {
                string clause = selectStylesContainingCmd.CommandText;
                string repl = CreateInClause(clause, "group", "i.VEND_CODE", vendorCodes);
                clause = clause.Replace("group", repl);
                string repl2 = CreateInClause(clause, "group", "i.DCS_CODE", dcsCodes);
                clause = clause.Replace("group", repl2);


                using (SQLiteCommand selectCmd = new SQLiteCommand(clause))
                {
                    selectCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION", DbType.String));
                    selectCmd.Parameters.Add(new SQLiteParameter("@ID", DbType.String));
                    selectCmd.Parameters.Add(new SQLiteParameter("@IDPRE", DbType.String));
                    selectCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
                    selectCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));

                    // Same three patterns as the unfiltered branch. For p = "12", DESCRIPTION is
                    // "%12%", ID is "12" and IDPRE is "12%".
                    selectCmd.Parameters["@DESCRIPTION"].Value = "%" + p + "%";
                    selectCmd.Parameters["@ID"].Value = p;
                    selectCmd.Parameters["@IDPRE"].Value = p + "%";
                    selectCmd.Parameters["@LIMIT"].Value = limit;
                    selectCmd.Parameters["@OFFSET"].Value = offset;
                    selectCmd.Connection = this.connection;
                    using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                RproItem item = ReadStyle(reader);
                                items.Add(item);
                            }
                    }
                }
            }
            else
            {
                // This branch reuses the stored command without setting Connection, so it runs on
                // the connection the command was created with.
                selectStylesContainingCmd.Parameters["@DESCRIPTION"].Value = "%" + p + "%";
                selectStylesContainingCmd.Parameters["@IDPRE"].Value = p + "%";
                selectStylesContainingCmd.Parameters["@ID"].Value = p;
                selectStylesContainingCmd.Parameters["@LIMIT"].Value = limit;
                selectStylesContainingCmd.Parameters["@OFFSET"].Value = offset;

                using (SQLiteDataReader reader = selectStylesContainingCmd.ExecuteReader())
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            RproItem item = ReadStyle(reader);
                            items.Add(item);
                        }
                }
            }
            return items;
        }

        /// <summary>
        /// Select items by there description.
        /// </summary>
        /// <param name="contains">Description.</param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectItemContains(string contains, int limit, int offset)
        {
            List<RproItem> items = new List<RproItem>();
            // Both description parameters get the same "%text%" pattern. A null text concatenates
            // as empty, giving "%%", which matches every non-null description.
            selectItemContainsCmd.Parameters["@DESCRIPTION1"].Value = "%" + contains + "%";
            selectItemContainsCmd.Parameters["@DESCRIPTION2"].Value = "%" + contains + "%";
            selectItemContainsCmd.Parameters["@LIMIT"].Value = limit;
            selectItemContainsCmd.Parameters["@OFFSET"].Value = offset;
            // Runs on the connection given when selectItemContainsCmd was created. No Connection
            // or Transaction is assigned here.
            using (SQLiteDataReader reader = selectItemContainsCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        items.Add(item);
                    }
            }

            return items;
        }

        /// <summary>
        /// Select items and sort by description.
        /// </summary>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectItems(int limit, int offset)
        {
            List<RproItem> items = new List<RproItem>();
            // A limit of -1 returns every item, because SQLite treats a negative LIMIT as no
            // limit.
            selectItemsCmd.Parameters["@LIMIT"].Value = limit;
            selectItemsCmd.Parameters["@OFFSET"].Value = offset;
            using (SQLiteDataReader reader = selectItemsCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        items.Add(item);
                    }
            }
            
            return items;
        }

        /// <summary>
        /// Select list of style items.
        /// </summary>
        /// <param name="vendorCodes"></param>
        /// <param name="dcsCodes"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectItemStyles(List<String> vendorCodes,List<string>dcsCodes, int limit, int offset)
        {
            // Mirrors SelectStyles but anchors on "limit" and returns one row per item rather than
            // per style and description pair. With dcsCodes ["A1"] the text becomes "... from ITEM
            // i   where 1=1 and i.DCS_CODE in ('A1') limit @LIMIT offset @OFFSET".
            List<RproItem> items = new List<RproItem>();
            if (vendorCodes != null && vendorCodes.Count > 0 || (dcsCodes!=null && dcsCodes.Count>0))
            {
                string clause = selectItemStylesCmd.CommandText;
                clause = clause.Replace("limit", " where 1=1 limit");
                string repl = CreateInClause(clause, "limit", "i.VEND_CODE", vendorCodes);
                clause = clause.Replace("limit", repl);
                string repl2 = CreateInClause(clause, "limit", "i.DCS_CODE", dcsCodes);
                clause = clause.Replace("limit", repl2);
                // The one-off command is created without a connection and disposed at the end of
                // the using block. Its parameters are re-declared because only the SQL text was
                // copied.
                using (SQLiteCommand selectCmd = new SQLiteCommand(clause))
                {
                    selectCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));
                    selectCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
                    selectCmd.Parameters["@OFFSET"].Value = offset;
                    selectCmd.Parameters["@LIMIT"].Value = limit;
                    selectCmd.Connection = this.connection;
                    using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                RproItem item = ReadStyle(reader);
                                items.Add(item);
                            }
                    }
                }
            }
            else
            {
                // The shared command keeps these paging values until the next call.
                selectItemStylesCmd.Parameters["@OFFSET"].Value = offset;
                selectItemStylesCmd.Parameters["@LIMIT"].Value = limit;
                selectItemStylesCmd.Connection = this.connection;
                using (SQLiteDataReader reader = selectItemStylesCmd.ExecuteReader())
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            RproItem item = ReadStyle(reader);
                            items.Add(item);
                        }
                }
            }
            return items;
        }

        /// <summary>
        /// Select list of style items by description or Sid with [p] ALU, Item No.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="vendorCodes"></param>
        /// <param name="dcsCodes"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectItemStylesContaining(string p, List<string> vendorCodes,List<string> dcsCodes, int limit, int offset)
        {
            List<RproItem> items = new List<RproItem>();
            if (vendorCodes != null && vendorCodes.Count > 0 || (dcsCodes!=null && dcsCodes.Count>0))
            {
                // The copied text already has a WHERE clause, so the IN clauses go straight in
                // front of "limit" inside the subquery. Filtering therefore happens before the
                // page is cut.
                string clause = selectItemStylesContainingCmd.CommandText;
                string repl = CreateInClause(clause, "limit", "i.VEND_CODE", vendorCodes);
                clause = clause.Replace("limit", repl);
                string repl2 = CreateInClause(clause, "limit", "i.DCS_CODE", dcsCodes);
                clause = clause.Replace("limit", repl2);

                using (SQLiteCommand selectCmd = new SQLiteCommand(clause))
                {
                    selectCmd.Parameters.Add(new SQLiteParameter("@DESCRIPTION", DbType.String));
                    selectCmd.Parameters.Add(new SQLiteParameter("@ID", DbType.String));
                    selectCmd.Parameters.Add(new SQLiteParameter("@LIMIT", DbType.Int32));
                    selectCmd.Parameters.Add(new SQLiteParameter("@OFFSET", DbType.Int32));

                    selectCmd.Parameters["@DESCRIPTION"].Value = "%" + p + "%";
                    // Unlike SelectStylesContaining, @ID is a prefix pattern here. For p = "12", a
                    // UPC, ALU or item number of exactly "12" matches as well as "123".
                    selectCmd.Parameters["@ID"].Value = p + "%";
                    selectCmd.Parameters["@LIMIT"].Value = limit;
                    selectCmd.Parameters["@OFFSET"].Value = offset;
                    selectCmd.Connection = this.connection;
                    using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                RproItem item = ReadStyle(reader);
                                items.Add(item);
                            }
                    }
                }
            }
            else
            {
                selectItemStylesContainingCmd.Parameters["@DESCRIPTION"].Value = "%" + p + "%";
                selectItemStylesContainingCmd.Parameters["@ID"].Value = p + "%";
                selectItemStylesContainingCmd.Parameters["@LIMIT"].Value = limit;
                selectItemStylesContainingCmd.Parameters["@OFFSET"].Value = offset;

                // Unfiltered branch: reuses the stored command on the connection it was created
                // with.
                using (SQLiteDataReader reader = selectItemStylesContainingCmd.ExecuteReader())
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            RproItem item = ReadStyle(reader);
                            items.Add(item);
                        }
                }
            }
            return items;
        }

        /// <summary>
        /// Read all columns of ITEM table select into an RproItem object.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproItem ReadItem(SQLiteDataReader r)
        {
            // Maps each ITEM column by name, so the select must include every column read here.
            // The component selects satisfy this by starting with the same item column list.
            RproItem item = new RproItem();
            item.ItemSid = GetString(r,"ITEM_SID");
            item.ItemNo = GetString(r,"ITEM_NO");
            item.Alu = GetString(r,"ALU");
            item.Upc = GetString(r,"UPC");
            item.Desc1 = GetString(r,"DESCRIPTION1");
            item.Desc2 = GetString(r,"DESCRIPTION2");
            item.Desc3 = GetString(r,"DESCRIPTION3");
            item.Desc4 = GetString(r,"DESCRIPTION4");
            item.Attrib = GetString(r,"ATTR");
            item.Size = GetString(r,"SIZ");
            item.Price = GetString(r,"PRICE");
            item.Qty = GetString(r,"QTY");
            item.Cost = GetString(r,"COST");
            item.TaxCode1 = GetString(r,"TAX1_CODE");
            item.TaxCode2 = GetString(r,"TAX2_CODE");
            item.CommCode = GetString(r,"COMM_CODE");
            item.StyleSid = GetString(r,"STYLE_SID");
            item.VendorCode = GetString(r,"VEND_CODE");
            item.DcsCode = GetString(r,"DCS_CODE");
            // "0" is passed as GetString's extra argument. The text is turned into the enum with
            // Enum.Parse, ignoring case, so either a member name or its numeric value parses.
            item.SerialMethod = (RproItemSerialMethod)Enum.Parse(typeof(RproItemSerialMethod),GetString(r,"SERIAL_METHOD","0"),true);
            // Only the exact text "1" counts as true, matching what InsertItem writes.
            item.HasImage = GetString(r,"HAS_IMAGE","0").Equals("1");
            item.ComparePrice = GetString(r,"COMPARE_PRICE");
            item.BasePrice = GetString(r,"BASE_PRICE");
            // Price is read first so its value can be passed as the extra argument for ORIG_PRICE.
            // Moving this line above the Price read would pass the not-yet-filled property
            // instead.
            item.OrigPrice = GetString(r,"ORIG_PRICE", item.Price);
            item.KitType = GetString(r,"KIT_TYPE");
            item.SchedNo = GetString(r,"SCHED_NO");
            item.MaxDiscPerc1 = GetString(r,"MAX_DISC_PERC1");
            item.MaxDiscPerc2 = GetString(r,"MAX_DISC_PERC2");
            item.QtyDecimals = GetString(r,"QTY_DECIMALS","0");
            return item;
        }

        /// <summary>
        /// Read a subset of columns of ITEM table select into an RproItem object.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproItem ReadStyle(SQLiteDataReader r)
        {
            // Reads only the three columns the style selects return. Every other RproItem property
            // keeps the value a new RproItem has.
            RproItem item = new RproItem();
            item.StyleSid = GetString(r,"STYLE_SID");
            item.Desc1 = GetString(r,"DESCRIPTION1");
            item.Desc2 = GetString(r,"DESCRIPTION2");
            return item;
        }

        /// <summary>
        /// Select items by there ids.
        /// </summary>
        /// <param name="id">Sid, ItemNo, Alu, Vendor Alu, Upc, or Vendor Upc.</param>
        /// <param name="lookupOrder">Order to check id type.</param>
        /// <param name="whichId">Returns which id was matched on.</param>
        /// <returns></returns>
        public List<RproItem> SelectItemById(String id,int lookupOrder, out string whichId)
        {
            // whichId starts as null and stays null only when the id is empty or lookupOrder
            // matches no case. After a full miss it holds the kind tried last: in case 0 that is
            // "Upc".
            List<RproItem> items = new List<RproItem>();
            whichId = null;
            // The guard returns before any lookup, which matters because the ALU and item number
            // lookups call TrimStart on the id.
            if (string.IsNullOrEmpty(id))
                return items;
            // Each case tries the lookups in the order written in it and stops at the first one
            // that finds rows, returning only that lookup's items. Cases 0 to 5 use item number,
            // ALU and UPC. Cases 6 to 29 add the serial number lookup. Any other value returns an
            // empty list.
            switch (lookupOrder)
            {
                case 0:
                    // Case 0: item number, then ALU, then UPC. For id "000123" the item number and
                    // ALU lookups each also retry "123" before UPC is tried.
                    if (!SelectItemByItemNo(id, items, out whichId))
                    {
                        if (!SelectItemByAlu(id, items, out whichId))
                        {
                            if (!SelectItemByUpc(id, items, out whichId))
                            {
                                // Returning here or breaking out of the switch gives the same
                                // result, because a miss leaves the list empty.
                                return items;
                            }
                        }
                    }
                    break;
                case 1:
                    if (!SelectItemByItemNo(id, items, out whichId))
                    {
                        if (!SelectItemByUpc(id, items, out whichId))
                        {
                            if (!SelectItemByAlu(id, items, out whichId))
                            {
                                return items;
                            }
                        }
                    }
                    break;
                case 2:
                    if (!SelectItemByAlu(id, items, out whichId))
                    {
                        if (!SelectItemByItemNo(id, items, out whichId))
                        {
                            if (!SelectItemByUpc(id, items, out whichId))
                            {
                                return items;
                            }
                        }
                    }
                    break;
                case 3:
                    if (!SelectItemByAlu(id, items, out whichId))
                    {
                        if (!SelectItemByUpc(id, items, out whichId))
                        {
                            if (!SelectItemByItemNo(id, items, out whichId))
                            {
                                return items;
                            }
                        }
                    }
                    break;
                case 4:
                    if (!SelectItemByUpc(id, items, out whichId))
                    {
                        if (!SelectItemByAlu(id, items, out whichId))
                        {
                            if (!SelectItemByItemNo(id, items, out whichId))
                            {
                                return items;
                            }
                        }
                    }
                    break;
                case 5:
                    if (!SelectItemByUpc(id, items, out whichId))
                    {
                        if (!SelectItemByItemNo(id, items, out whichId))
                        {
                            if (!SelectItemByAlu(id, items, out whichId))
                            {
                                return items;
                            }
                        }
                    }
                    break;
                case 6:
                    // From case 6 on, SelectItemBySerialNo joins the chain. In this case it is
                    // tried only after item number, ALU and UPC all find nothing.
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 7:
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemByAlu(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 8:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 9:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 10:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 11:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemByAlu(id, items, out whichId))
                                if (!SelectItemBySerialNo(id, items, out whichId))
                                    return items;
                    break;
                case 12:
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 13:
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
                case 14:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 15:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 16:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 17:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
                case 18:
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemBySerialNo(id, items, out whichId))
                            if (!SelectItemByAlu(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 19:
                    if (!SelectItemByItemNo(id, items, out whichId))
                        if (!SelectItemBySerialNo(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
                case 20:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemBySerialNo(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 21:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemBySerialNo(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 22:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 23:
                    if (!SelectItemByUpc(id, items, out whichId))
                        if (!SelectItemBySerialNo(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
                case 24:
                    // Cases 24 to 27 and 29 try the serial number first, so an id that is both a
                    // serial and an item code resolves to the serial's items.
                    if (!SelectItemBySerialNo(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemByAlu(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 25:
                    if (!SelectItemBySerialNo(id, items, out whichId))
                        if (!SelectItemByItemNo(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
                case 26:
                    if (!SelectItemBySerialNo(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemByUpc(id, items, out whichId))
                                    return items;
                    break;
                case 27:
                    if (!SelectItemBySerialNo(id, items, out whichId))
                        if (!SelectItemByAlu(id, items, out whichId))
                            if (!SelectItemByUpc(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 28:
                    if (!SelectItemByAlu(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemBySerialNo(id, items, out whichId))
                                if (!SelectItemByItemNo(id, items, out whichId))
                                    return items;
                    break;
                case 29:
                    if (!SelectItemBySerialNo(id, items, out whichId))
                        if (!SelectItemByUpc(id, items, out whichId))
                            if (!SelectItemByItemNo(id, items, out whichId))
                                if (!SelectItemByAlu(id, items, out whichId))
                                    return items;
                    break;
            }
            // Reached after a successful lookup. items holds the matched rows and whichId the kind
            // that matched.
            return items;
        }

        /// <summary>
        /// Select item by id.
        /// </summary>
        /// <param name="itemSid"></param>
        /// <returns></returns>
        public RproItem SelectItemBySid(String itemSid)
        {
            // ITEM_PK makes ITEM_SID unique, so at most one row comes back. The loop returns on
            // the first row it reads.
            selectItemBySidCmd.Parameters["@ITEM_SID"].Value = itemSid;
            using (SQLiteDataReader reader = selectItemBySidCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        return item;
                    }
            }

            // Null means no item has this sid.
            return null;
        }

        /// <summary>
        /// Select component items by parent sid.
        /// </summary>
        /// <param name="itemSid"></param>
        /// <returns></returns>
        public List<RproPackageComponent> SelectComponentItemsBySid(String itemSid)
        {
            List<RproPackageComponent> comps = new List<RproPackageComponent>();
            // Items come back for every component row of the package and are grouped into
            // RproPackageComponent entries by CMPNT_NAME, in read order.
            selectComponentItemsByPkgSidCmd.Parameters["@PKG_ITEM_SID"].Value = itemSid;
            
            using (SQLiteDataReader reader = selectComponentItemsByPkgSidCmd.ExecuteReader())
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // ReadItem fills the item columns, and the four PKG_ITEM columns are read
                        // separately afterwards because ReadItem does not know them.
                        RproItem item = ReadItem(reader);
                        item.PkgQty = GetString(reader, "CMPNT_QTY");
                        item.AllowSub = GetString(reader, "ALLOW_SUB");
                        item.PrintItem = GetString(reader, "PRINT_ITEM");
                        item.PrintPrice = GetString(reader, "PRINT_PRICE");
              
                        String name = GetString(reader, "CMPNT_NAME");
                        // When there's no component name each component will appear under its
                        // own folder, so create a new folder for every component.
                        if (name == null || name.Length == 0)
                        {
                            comps.Add(new RproPackageComponent(name,new List<RproItem>() {item}));
                            continue;
                        }
                        // Looks for an earlier group with the same name, compared
                        // case-sensitively. Rows named "Shirts", "Hats", "Shirts" give two groups,
                        // with the Shirts group holding two items.
                        RproPackageComponent comp = comps.FirstOrDefault(pc => pc.Name.Equals(name));
                        if (comp == null)
                        {
                            comp = new RproPackageComponent(name);
                            comps.Add(comp);
                        }
                        comp.Items.Add(item);
                    }
                }
            }

            return comps;

        }

        /// <summary>
        /// Select a component item by package sid and component sid.
        /// </summary>
        /// <param name="pkgSid"></param>
        /// <param name="cmpntSid"></param>
        /// <returns></returns>
        public RproItem SelectComponentItemByPkgAndCmpntSids(String pkgSid, String cmpntSid)
        {
            // Both sids must match the same PKG_ITEM row. Only the first joined row is used.
            selectComponentItemByPkgAndCmpntSidsCmd.Parameters["@PKG_ITEM_SID"].Value = pkgSid;
            selectComponentItemByPkgAndCmpntSidsCmd.Parameters["@CMPNT_ITEM_SID"].Value = cmpntSid;

            using (SQLiteDataReader reader = selectComponentItemByPkgAndCmpntSidsCmd.ExecuteReader())
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        item.PkgQty = GetString(reader, "CMPNT_QTY");
                        item.AllowSub = GetString(reader, "ALLOW_SUB");
                        item.PrintItem = GetString(reader, "PRINT_ITEM");
                        item.PrintPrice = GetString(reader, "PRINT_PRICE");

                        // Returns on the first row. A repeated package and component pair in
                        // PKG_ITEM yields the same first item.
                        return item;
                    }
                }
            }

            // Null when the pair is absent or the component sid has no ITEM row, because the inner
            // join drops it.
            return null;

        }	

        /// <summary>
        /// Select items with the same style id.
        /// </summary>
        /// <param name="itemSid"></param>
        /// <returns></returns>
        public List<RproItem> SelectItemStyleOf(String itemSid)
        {
            List<RproItem> items = new List<RproItem>();
            // Returns every item of the given item's style, including that item. It returns an
            // empty list when the item is missing or has no STYLE_SID.
            selectItemStyleOfCmd.Parameters["@ITEM_SID"].Value = itemSid;
            using (SQLiteDataReader reader = selectItemStyleOfCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        items.Add(item);
                    }
            }
            return items;
        }

        /// <summary>
        /// Select items by style id.
        /// </summary>
        /// <param name="styleSid"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<RproItem> SelectItemByStyle(String styleSid,int limit,int offset)
        {
            List<RproItem> items = new List<RproItem>();
            // All three parameters are set here, so nothing from the other SelectItemByStyle
            // overload's LIMIT -1 call leaks in.
            selectItemByStyleCmd.Parameters["@OFFSET"].Value = offset;
            selectItemByStyleCmd.Parameters["@LIMIT"].Value = limit;
            selectItemByStyleCmd.Parameters["@STYLE_SID"].Value = styleSid;
            using (SQLiteDataReader reader = selectItemByStyleCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        RproItem item = ReadItem(reader);
                        items.Add(item);
                    }
            }
            return items;
        }
        
        /// <summary>
        /// Insert unique description.
        /// </summary>
        /// <param name="description"></param>
        public void UpsertDescription(String description)
        {
            // Runs under the shared transaction. Repeats of a description already present in any
            // ASCII case are ignored.
            upsertDescriptionCmd.Parameters["@DESCRIPTION"].Value = description;
            upsertDescriptionCmd.Transaction = transaction;
            upsertDescriptionCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Create the SQLite tax table.
        /// </summary>
        public void CreateTaxTable()
        {
            // TAX_ID is the primary key and compares exactly. Levels and percentages are kept as
            // text like the rest of the store.
            String createTableQuery = "create table if not exists TAX ("
                    + "  TAX_ID           NVARCHAR2 PRIMARY KEY"
                    + ",  TAX_NAME         NVARCHAR2"
                    + ",  REFERENCE        NVARCHAR2"
                    + ",  LEGEND           NVARCHAR2"
                    + ",  LUXURY           NVARCHAR2"
                    + ",  REBATE           NVARCHAR2"
                    + ",  LEVEL_TYPE       NVARCHAR2"
                    + ",  LEVEL1           NVARCHAR2"
                    + ",  TAX_PERC1        NVARCHAR2"
                    + ",  LEVEL2           NVARCHAR2"
                    + ",  TAX_PERC2        NVARCHAR2"
                    + ",  LEVEL3           NVARCHAR2"
                    + ",  TAX_PERC3        NVARCHAR2)";

            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the vendor table.
        /// </summary>
        public void CreateVendorTable()
        {
            // VEND_CODE is a NOCASE primary key, so "abc" and "ABC" are the same vendor.
            String createTableQuery = "create table if not exists VENDOR("
                    + "  VEND_CODE        NVARCHAR2 COLLATE NOCASE PRIMARY KEY"
                    + ",  VEND_NAME        NVARCHAR2 COLLATE NOCASE)";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the DCS table.
        /// </summary>
        public void CreateDcsTable()
        {
            // DCS_CODE is a NOCASE primary key. D, S and C are kept alongside the name.
            String createTableQuery = "create table if not exists DCS("
                    + "  DCS_CODE         NVARCHAR2 COLLATE NOCASE PRIMARY KEY"
                    + ",  DCS_NAME         NVARCHAR2 COLLATE NOCASE"
                    + ",  D                NVARCHAR2 COLLATE NOCASE"
                    + ",  S                NVARCHAR2 COLLATE NOCASE"
                    + ",  C                NVARCHAR2 COLLATE NOCASE)";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }

            // An older DCS table may lack these columns, and the upsert and select commands for
            // DCS name all of them.
            SafeAddColumn("DCS", "DCS_NAME", "NVARCHAR2 COLLATE NOCASE");
            SafeAddColumn("DCS", "D", "NVARCHAR2 COLLATE NOCASE");
            SafeAddColumn("DCS", "C", "NVARCHAR2 COLLATE NOCASE");
            SafeAddColumn("DCS", "S", "NVARCHAR2 COLLATE NOCASE");
        }

        /// <summary>
        /// Create the store table.
        /// </summary>
        public void CreateStoreTable()
        {
            // A store is keyed by the subsidiary and store number pair, so the same STORE_NO can
            // exist under different SBS_NO values.
            String createTableQuery = "create table if not exists STORE("
                        + "  SBS_NO           NVARCHAR2 COLLATE NOCASE" 
                        +",   STORE_NO         NVARCHAR2 COLLATE NOCASE" 
                        +",   STORE_CODE       NVARCHAR2 COLLATE NOCASE"
                        +",  STORE_NAME       NVARCHAR2 COLLATE NOCASE"
                        +",  PRIMARY KEY      (SBS_NO, STORE_NO))";
            using (SQLiteCommand createCmd = new SQLiteCommand(createTableQuery, this.connection))
            {
                createCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create the SQLite update tax command.
        /// </summary>
        protected void CreateUpsertTaxCmd()
        {
            // "insert or replace" deletes the row holding the same TAX_ID and inserts the new one,
            // so every column takes the new values and any column left unset becomes NULL.
            upsertTaxCmd = new SQLiteCommand("insert or replace into TAX ("
                     + "TAX_ID"
                    + ",TAX_NAME"
                    + ",REFERENCE"
                    + ",LEGEND"
                    + ",LUXURY"
                    + ",REBATE"
                    + ",LEVEL_TYPE"
                    + ",LEVEL1"
                    + ",TAX_PERC1"
                    + ",LEVEL2"
                    + ",TAX_PERC2"
                    + ",LEVEL3"
                    + ",TAX_PERC3"
                + ") values ("
                 + "@TAX_ID"
                    + ",@TAX_NAME"
                    + ",@REFERENCE"
                    + ",@LEGEND"
                    + ",@LUXURY"
                    + ",@REBATE"
                    + ",@LEVEL_TYPE"
                    + ",@LEVEL1"
                    + ",@TAX_PERC1"
                    + ",@LEVEL2"
                    + ",@TAX_PERC2"
                    + ",@LEVEL3"
                    + ",@TAX_PERC3"
                +")", connection);
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@TAX_ID", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@TAX_NAME", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@REFERENCE", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LEGEND", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LUXURY", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@REBATE", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LEVEL_TYPE", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LEVEL1", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@TAX_PERC1", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LEVEL2", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@TAX_PERC2", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@LEVEL3", DbType.String));
            upsertTaxCmd.Parameters.Add(new SQLiteParameter("@TAX_PERC3", DbType.String));
            SqLiteCommands.Add(upsertTaxCmd);
        }

        /// <summary>
        /// Create the tax table select command.
        /// </summary>
        protected void CreateSelectTaxCmds()
        {
            // Selects by exact TAX_ID. The primary key allows at most one row.
            String selectTaxByIdQuery = "select "
                + " TAX_ID"
                + ", TAX_NAME"
                + ", REFERENCE"
                + ", LEGEND"
                + ", LUXURY"
                + ", REBATE"
                + ", LEVEL_TYPE"
                + ", LEVEL1"
                + ", TAX_PERC1"
                + ", LEVEL2"
                + ", TAX_PERC2"
                + ", LEVEL3"
                + ", TAX_PERC3"
                + " from TAX "
                + " where TAX_ID = @TAX_ID";
            selectTaxByIdCmd = new SQLiteCommand(selectTaxByIdQuery, this.connection);
            selectTaxByIdCmd.Parameters.Add(new SQLiteParameter("@TAX_ID", DbType.String));
            SqLiteCommands.Add(selectTaxByIdCmd);

        }

        /// <summary>
        /// Insert one tax.
        /// </summary>
        /// <param name="taxId"></param>
        /// <param name="taxName"></param>
        /// <param name="reference"></param>
        /// <param name="legend"></param>
        /// <param name="luxury"></param>
        /// <param name="rebate"></param>
        /// <param name="levelType"></param>
        /// <param name="level1"></param>
        /// <param name="taxPerc1"></param>
        /// <param name="level2"></param>
        /// <param name="taxPerc2"></param>
        /// <param name="level3"></param>
        /// <param name="taxPerc3"></param>
        public void UpsertTax(String taxId, String taxName, String reference, String legend, String luxury, String rebate
                        , String levelType, String level1, String taxPerc1, String level2, String taxPerc2, String level3, String taxPerc3)
        {
            // All thirteen parameters are overwritten on each call, so a null argument stores NULL
            // rather than keeping an earlier value.
            upsertTaxCmd.Parameters["@TAX_ID"].Value = taxId;
            upsertTaxCmd.Parameters["@TAX_NAME"].Value = taxName;
            upsertTaxCmd.Parameters["@REFERENCE"].Value = reference;
            upsertTaxCmd.Parameters["@LEGEND"].Value = legend;
            upsertTaxCmd.Parameters["@LUXURY"].Value = luxury;
            upsertTaxCmd.Parameters["@REBATE"].Value = rebate;
            upsertTaxCmd.Parameters["@LEVEL_TYPE"].Value = levelType;
            upsertTaxCmd.Parameters["@LEVEL1"].Value = level1;
            upsertTaxCmd.Parameters["@TAX_PERC1"].Value = taxPerc1;
            upsertTaxCmd.Parameters["@LEVEL2"].Value = level2;
            upsertTaxCmd.Parameters["@TAX_PERC2"].Value = taxPerc2;
            upsertTaxCmd.Parameters["@LEVEL3"].Value = level3;
            upsertTaxCmd.Parameters["@TAX_PERC3"].Value = taxPerc3;
            // Uses the shared transaction field, so the write commits or rolls back with the other
            // writes made under it.
            upsertTaxCmd.Transaction = transaction;
            upsertTaxCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Get a tax record by it's id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public RproTax SelectTaxById(string id)
        {
            selectTaxByIdCmd.Parameters["@TAX_ID"].Value = id;
            // Runs on the connection given when the command was created. The loop returns the
            // first, and only possible, row.
            using (SQLiteDataReader reader = selectTaxByIdCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        return ReadTax(reader);
                    }
            }

            // Null when no tax has this id.
            return null;
        }

        /// <summary>
        /// Read tax record
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproTax ReadTax(SQLiteDataReader r)
        {
            // Maps every TAX column by name into an RproTax.
            RproTax tax = new RproTax();
            tax.TaxId = GetString(r,"TAX_ID");
            tax.TaxName = GetString(r,"TAX_NAME");
            tax.Reference = GetString(r,"REFERENCE");
            tax.Legend = GetString(r,"LEGEND");
            tax.Luxury = GetString(r,"LUXURY");
            tax.Rebate = GetString(r,"REBATE");
            tax.LevelType = GetString(r,"LEVEL_TYPE");
            tax.Level1 = GetString(r,"LEVEL1");
            tax.TaxPerc1 = GetString(r,"TAX_PERC1");
            tax.Level2 = GetString(r,"LEVEL2");
            tax.TaxPerc2 = GetString(r,"TAX_PERC2");
            tax.Level3 = GetString(r,"LEVEL3");
            tax.TaxPerc3 = GetString(r,"TAX_PERC3");

            return tax;
        }

        /// <summary>
        /// Create the vendor upsert command.
        /// </summary>
        protected void CreateUpsertVendorCmd()
        {
            // Because VEND_CODE is NOCASE, upserting "abc" when "ABC" exists deletes the old row
            // and stores "abc" with the new name.
            upsertVendorCmd = new SQLiteCommand("insert or replace into VENDOR (" +
            "VEND_CODE,VEND_NAME" +
            ") values (@VEND_CODE,@VEND_NAME)", connection);
            upsertVendorCmd.Parameters.Add(new SQLiteParameter("@VEND_CODE", DbType.String));
            upsertVendorCmd.Parameters.Add(new SQLiteParameter("@VEND_NAME", DbType.String));
            SqLiteCommands.Add(upsertVendorCmd);
        }

        /// <summary>
        /// Create the vendor select command.
        /// </summary>
        protected void CreateSelectVendorCmds()
        {
            // Ordered by VEND_CODE under NOCASE, so codes sort without regard to ASCII case.
            selectVendors = new SQLiteCommand("select " +
                              " VEND_CODE" +
                              ", VEND_NAME" +
                              " from VENDOR" +
                              " order by VEND_CODE", connection);
            SqLiteCommands.Add(selectVendors);
        }
        
        /// <summary>
        /// Insert a vendor.
        /// </summary>
        /// <param name="vendorCode"></param>
        /// <param name="vendorName"></param>
        public void UpsertVendor(String vendorCode, String vendorName)
        {
            // Runs under the shared transaction. A repeated code replaces the vendor's name.
            upsertVendorCmd.Parameters["@VEND_CODE"].Value = vendorCode;
            upsertVendorCmd.Parameters["@VEND_NAME"].Value = vendorName;
            upsertVendorCmd.Transaction = transaction;
            upsertVendorCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Select all vendors.
        /// </summary>
        /// <returns></returns>
        public List<RproVendor> SelectVendors()
        {
            // Sets the connection on every call before reading all vendors in code order.
            selectVendors.Connection = this.connection;
            List<RproVendor> items = new List<RproVendor>();
            using (SQLiteDataReader reader = selectVendors.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        items.Add(ReadVendor(reader));
                    }
            }

            return items;
        }

        /// <summary>
        /// Read a vendor record.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproVendor ReadVendor(SQLiteDataReader r)
        {
            // Maps the two VENDOR columns by name.
            RproVendor vendor = new RproVendor
            {
                VendorCode = GetString(r,"VEND_CODE"),
                VendorName = GetString(r,"VEND_NAME")
            };

            return vendor;
        }

        /// <summary>
        /// Create the dcss upsert command.
        /// </summary>
        protected void CreateUpsertDcsCmd()
        {
            // The columns are listed as D, C, S while the table declares D, S, C. Values bind to
            // the listed names, so each value still lands in its own column.
            upsertDcsCmd = new SQLiteCommand("insert or replace into DCS (" +
                              "DCS_CODE" +
                              ",DCS_NAME" +
                              ",D" +
                              ",C" +
                              ",S" +
                              ") values (@DCS_CODE,@DCS_NAME,@D,@C,@S)", connection);
            upsertDcsCmd.Parameters.Add(new SQLiteParameter("@DCS_CODE", DbType.String));
            upsertDcsCmd.Parameters.Add(new SQLiteParameter("@DCS_NAME", DbType.String));
            upsertDcsCmd.Parameters.Add(new SQLiteParameter("@D", DbType.String));
            upsertDcsCmd.Parameters.Add(new SQLiteParameter("@C", DbType.String));
            upsertDcsCmd.Parameters.Add(new SQLiteParameter("@S", DbType.String));
            SqLiteCommands.Add(upsertDcsCmd);
        }

        /// <summary>
        /// Create the dcs select command.
        /// </summary>
        protected void CreateSelectDcsCmds()
        {
            // Ordered by DCS_CODE under NOCASE.
            selectDcss = new SQLiteCommand("select " +
                              " DCS_CODE" +
                              ", DCS_NAME" +
                              ", D" +
                              ", C" +
                              ", S" +
                              " from DCS" +
                              " order by DCS_CODE", connection);
            SqLiteCommands.Add(selectDcss);
        }

        /// <summary>
        /// Insert a dcs.
        /// </summary>
        /// <param name="dcsCode"></param>
        /// <param name="dcsName"></param>
        /// <param name="d"></param>
        /// <param name="c"></param>
        /// <param name="s"></param>
        public void UpsertDcs(String dcsCode, String dcsName, String d, String c, String s)
        {
            // A repeated DCS_CODE, in any ASCII case, replaces the whole row, so unset values
            // become NULL.
            upsertDcsCmd.Parameters["@DCS_CODE"].Value = dcsCode;
            upsertDcsCmd.Parameters["@DCS_NAME"].Value = dcsName;
            upsertDcsCmd.Parameters["@D"].Value = d;
            upsertDcsCmd.Parameters["@C"].Value = c;
            upsertDcsCmd.Parameters["@S"].Value = s;
            upsertDcsCmd.Transaction = transaction;
            upsertDcsCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Select all dcss.
        /// </summary>
        /// <returns></returns>
        public List<RproDcs> SelectDcss()
        {
            // Runs on the connection the command was created with and returns an empty list when
            // DCS has no rows.
            List<RproDcs> items = new List<RproDcs>();
            using (SQLiteDataReader reader = selectDcss.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        items.Add(ReadDcs(reader));
                    }
            }

            return items;
        }

        /// <summary>
        /// Read a dcs record.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproDcs ReadDcs(SQLiteDataReader r)
        {
            // Maps the five DCS columns by name.
            RproDcs dcs = new RproDcs
            {
                DcsCode = GetString(r,"DCS_CODE"),
                DcsName = GetString(r,"DCS_NAME"),
                D = GetString(r,"D"),
                C = GetString(r,"C"),
                S = GetString(r,"S")
            };

            return dcs;
        }

        /// <summary>
        /// Create the store upsert command.
        /// </summary>
        protected void CreateUpsertStoreCmd()
        {
            // "insert or replace" on the (SBS_NO, STORE_NO) key replaces the row for that pair
            // with the new code and name.
            upsertStoreCmd = new SQLiteCommand("insert or replace into STORE (" +
                              "SBS_NO,STORE_NO,STORE_CODE,STORE_NAME" +
                              ") values (@SBS_NO,@STORE_NO,@STORE_CODE,@STORE_NAME)", connection);
            upsertStoreCmd.Parameters.Add(new SQLiteParameter("@SBS_NO", DbType.String));
            upsertStoreCmd.Parameters.Add(new SQLiteParameter("@STORE_NO", DbType.String));
            upsertStoreCmd.Parameters.Add(new SQLiteParameter("@STORE_CODE", DbType.String));
            upsertStoreCmd.Parameters.Add(new SQLiteParameter("@STORE_NAME", DbType.String));
            SqLiteCommands.Add(upsertStoreCmd);
        }

        /// <summary>
        /// Create the store select command.
        /// </summary>
        protected void CreateSelectStoreCmds()
        {
            // Ordered by STORE_NAME under NOCASE, so names sort without regard to ASCII case.
            selectStores = new SQLiteCommand("select " +
                              " SBS_NO" +
                              ", STORE_NO" +
                              ", STORE_CODE" +
                              ", STORE_NAME" +
                              " from STORE" +
                              " order by STORE_NAME", connection);
            SqLiteCommands.Add(selectStores);
        }
        
        /// <summary>
        /// Insert a store.
        /// </summary>
        /// <param name="sbsNo"></param>
        /// <param name="storeNo"></param>
        /// <param name="storeCode"></param>
        /// <param name="storeName"></param>
        public void UpsertStore(String sbsNo, String storeNo,String storeCode,String storeName)
        {
            // Runs under the shared transaction. A store is replaced only when both SBS_NO and
            // STORE_NO match an existing row, ignoring ASCII case.
            upsertStoreCmd.Parameters["@SBS_NO"].Value = sbsNo;
            upsertStoreCmd.Parameters["@STORE_NO"].Value = storeNo;
            upsertStoreCmd.Parameters["@STORE_CODE"].Value = storeCode;
            upsertStoreCmd.Parameters["@STORE_NAME"].Value = storeName;
            upsertStoreCmd.Transaction = transaction;
            upsertStoreCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Select all stores.
        /// </summary>
        /// <returns></returns>
        public List<RproStore> SelectStores()
        {
            // Returns all stores in name order, or an empty list when there are none.
            List<RproStore> items = new List<RproStore>();
            using (SQLiteDataReader reader = selectStores.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        items.Add(ReadStore(reader));
                    }
            }

            return items;
        }

        /// <summary>
        /// Read a store record.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        protected RproStore ReadStore(SQLiteDataReader r)
        {
            // Maps the four STORE columns by name.
            RproStore store = new RproStore
            {
                SbsNo = GetString(r,"SBS_NO"),
                StoreNo = GetString(r,"STORE_NO"),
                StoreCode = GetString(r,"STORE_CODE"),
                StoreName = GetString(r,"STORE_NAME")
            };

            return store;
        }

        /// <summary>
        /// Create the VendAlu insert command.
        /// </summary>
        protected void CreateInsertVendAluCmd()
        {
            // Plain insert with no conflict clause. VEND_ALU has no unique key, so repeated pairs
            // add rows, and the vendor ALU lookup's distinct collapses them.
            insertVendAluCmd = new SQLiteCommand("insert into VEND_ALU (" +
                              "ALU,ITEM_SID" +
                              ") values (@ALU,@ITEM_SID)", connection);
            insertVendAluCmd.Parameters.Add(new SQLiteParameter("@ALU", DbType.String));
            insertVendAluCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(insertVendAluCmd);
        }
        
        /// <summary>
        /// Insert a vendor alu.
        /// </summary>
        /// <param name="alu"></param>
        /// <param name="itemSid"></param>
        public void InsertVendAlu(String alu, String itemSid)
        {
            // The ALU is stored as given. Lookups ignore ASCII case because the column is NOCASE.
            insertVendAluCmd.Parameters["@ALU"].Value = alu;
            insertVendAluCmd.Parameters["@ITEM_SID"].Value = itemSid;
            insertVendAluCmd.Transaction = transaction;
            insertVendAluCmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Create the VendUpc insert command.
        /// </summary>
        protected void CreateInsertVendUpcCmd()
        {
            // Writes a UPC and item pair into VEND_UPC. The vendor UPC lookup uses distinct, so
            // repeated pairs still return each item once.
            insertVendUpcCmd = new SQLiteCommand("insert or replace into VEND_UPC (" +
                              "UPC,ITEM_SID" +
                              ") values (@UPC,@ITEM_SID)", connection);
            insertVendUpcCmd.Parameters.Add(new SQLiteParameter("@UPC", DbType.String));
            insertVendUpcCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(insertVendUpcCmd);
        }

        /// <summary>
        /// Insert a component item.
        /// </summary>
        /// <param name="pkgItemSid"></param>
        /// <param name="cmpntItemSid"></param>
        /// <param name="cmpntName"></param>
        /// <param name="cmpntQty"></param>
        /// <param name="allowSub"></param>
        /// <param name="printItem"></param>
        /// <param name="printPrice"></param>
        public void InsertComponentItem(String pkgItemSid, String cmpntItemSid, String cmpntName, String cmpntQty, String allowSub, String printItem, String printPrice)
        {
            // Each call adds one component row under the shared transaction. The name given here
            // decides which group the component joins when read back.
            insertComponentItemCmd.Parameters["@PKG_ITEM_SID"].Value = pkgItemSid;
            insertComponentItemCmd.Parameters["@CMPNT_ITEM_SID"].Value = cmpntItemSid;
            insertComponentItemCmd.Parameters["@CMPNT_NAME"].Value = cmpntName;
            insertComponentItemCmd.Parameters["@CMPNT_QTY"].Value = cmpntQty;
            insertComponentItemCmd.Parameters["@ALLOW_SUB"].Value = allowSub;
            insertComponentItemCmd.Parameters["@PRINT_ITEM"].Value = printItem;
            insertComponentItemCmd.Parameters["@PRINT_PRICE"].Value = printPrice;
            insertComponentItemCmd.Transaction = transaction;
            insertComponentItemCmd.ExecuteNonQuery();
        }

       /// <summary>
       /// Insert a vendor upc.
       /// </summary>
       /// <param name="upc"></param>
       /// <param name="itemSid"></param>
        public void InsertVendUpc(String upc, String itemSid)
        {
            // The UPC is stored exactly as passed. Lookups compare it with the Upc.ToUpcA form of
            // the scanned id.
            insertVendUpcCmd.Parameters["@UPC"].Value = upc;
            insertVendUpcCmd.Parameters["@ITEM_SID"].Value = itemSid;
            insertVendUpcCmd.Transaction = transaction;
            insertVendUpcCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Create the SerialNo insert command.
        /// </summary>
        protected void CreateInsertSerialNoCmd()
        {
            // Plain insert: a serial and item pair already present violates SERIAL_NO's primary
            // key and the statement fails.
            insertSerialNoCmd = new SQLiteCommand("insert into SERIAL_NO (" +
                              "SERIAL_NO,ITEM_SID" +
                              ") values (@SERIAL_NO,@ITEM_SID)", connection);
            insertSerialNoCmd.Parameters.Add(new SQLiteParameter("@SERIAL_NO", DbType.String));
            insertSerialNoCmd.Parameters.Add(new SQLiteParameter("@ITEM_SID", DbType.String));
            SqLiteCommands.Add(insertSerialNoCmd);
        }

        /// <summary>
        /// Insert a serial no.
        /// </summary>
        /// <param name="serialNo"></param>
        /// <param name="itemSid"></param>
        public void InsertSerialNo(String serialNo, String itemSid)
        {
            // Runs under the shared transaction. The NOCASE key treats "sn1" and "SN1" for one
            // item as the same serial, so the second insert fails.
            insertSerialNoCmd.Parameters["@SERIAL_NO"].Value = serialNo;
            insertSerialNoCmd.Parameters["@ITEM_SID"].Value = itemSid;
            insertSerialNoCmd.Transaction = transaction;
            insertSerialNoCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Get Item's price.
        /// </summary>
        /// <param name="itemSid"></param>
        public string SelectItemPrice(String itemSid)
        {
            // Joins the shared transaction, so a price written by InsertItem earlier in the same
            // transaction is visible here.
            selectItemPriceCmd.Transaction = transaction;
            selectItemPriceCmd.Parameters["@ITEM_SID"].Value = itemSid;
            using (SQLiteDataReader reader = selectItemPriceCmd.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        // Returns the price text of the first row. ITEM_SID is unique, so there is
                        // at most one.
                        return GetString(reader, "PRICE");
                    }
            }
            // "0.00" stands in when no item has this sid.
            return "0.00";
        }
        #endregion

    }
}
