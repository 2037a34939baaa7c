/*
 * Abstract base for one local SQLite store that subclasses fill with tables, prepared commands and
 * indexes. Init closes any open connection, extracts the newest zipped update over the live file
 * when the zip is newer, deletes leftover copies, then opens. Open runs in a fixed order: connect,
 * CreateTables, build the last-rowid command, then CreateCommands, so commands can rely on the
 * tables. The connection, the single optional transaction and the command list are shared by every
 * method, and Close rolls back unfinished work before releasing the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using log4net;


namespace RetailMobileLib.Data
{
  public abstract class ObjectDb
  {
    /// <summary>
    /// At most one transaction exists at a time; Begin reuses it, and Commit, Rollback or Close
    /// dispose it and set it back to null.
    /// </summary>
    protected SQLiteTransaction transaction;
    protected SQLiteConnection connection;
    protected string dbFileName;

    protected static ILog log = LogManager.GetLogger(typeof(ObjectDb).FullName);

    /// <summary>
    /// Built in Open after CreateTables; returns the rowid of the most recent insert made on this
    /// connection.
    /// </summary>
    protected SQLiteCommand selectLastInsertRowIdCmd;

    protected abstract void CreateTables();
    protected abstract void CreateCommands();
    protected abstract void CreateIndexes();

    public List<SQLiteCommand> SqLiteCommands { get; set; }

    public SQLiteConnection Connection { get { return connection; } }

    /// <summary>
    /// The backslashes make T and the colons literal, and zzz appends the local UTC offset, for
    /// example +01:00.
    /// </summary>
    public static string Now { get { return DateTime.Now.ToString(DateTimeFormat); } }
    public static string DateTimeFormat = "yyyy-MM-dd\\THH\\:mm\\:sszzz";

    public ObjectDb()
    {
      SqLiteCommands = new List<SQLiteCommand>();
    }

    // currently loaded db.
    private string fileName;
    /// <summary>
    /// Set by Init to path plus dbName.db3 and read by the parameterless Open.
    /// </summary>
    public string FileName { get { return fileName; } set { fileName = value; } }


    public void Init(string path, string dbName)
    {
      try
      {
        // The connection must be closed first so the live file can be deleted and replaced below.
        Close();

        // make sure the directory exists
        Directory.CreateDirectory(path);

        // check for update, then try open the db
        FileName = Path.Combine(path, dbName + ".db3");
        var fileInfo = new FileInfo(FileName);

        var di = new DirectoryInfo(path);
        // Updates are named dbName-*.db3.zip; only the most recently written one is considered.
        var zippedFile = (from f in di.GetFiles(dbName + "-*.db3.zip")
                          orderby f.LastWriteTime descending
                          select f).FirstOrDefault();

        if (zippedFile != null) {
          // For a missing live file, FileInfo reports a fixed early default time, so any update
          // zip wins and creates it.
          if (zippedFile.LastWriteTime > fileInfo.LastWriteTime) { // update the sqlite file
            var filename = ExtractZipFile(zippedFile.FullName, null,  path);
            // A zip without a file leaves the live file as it is. File.Move fails if the target
            // exists, so the old file is deleted first.
            if (filename != null) {
              File.Delete(fileInfo.FullName);
              File.Move(Path.Combine(path, filename), fileInfo.FullName);
            }
          }
        }

        // delete old time stamped sqlite files, and old updates
        foreach (var f in di.GetFiles(dbName + "-*.db3"))
          f.Delete();
        // The newest zip is kept; after the move the live file is newer than it, so the next Init
        // skips re-extracting it.
        foreach (var f in di.GetFiles(dbName + "-*.db3.zip"))
          if (zippedFile == null || !f.Name.Equals(zippedFile.Name))
            f.Delete();
        foreach (var f in di.GetFiles(dbName + "*.tmp")) // old update files...
          f.Delete();
        
        // Any failure above is only logged, so a caller gets no exception and may be left without
        // an open connection.
        Open();
      }
      catch (Exception ex)
      {
        log.Error("ObjectDb.Init() failed for '" + dbName + "':", ex);
      }

    }

    /// <summary>
    /// Extracts only the first file entry into outFolder and returns its name relative to that
    /// folder, or null when the archive holds no files; a null or empty password leaves entries
    /// read without one.
    /// </summary>
    public string ExtractZipFile(string archiveFilenameIn, string password, string outFolder)
    {
      ZipFile zf = null;
      FileStream fs = null;

      try
      {
        fs = File.OpenRead(archiveFilenameIn);
        zf = new ZipFile(fs);
        if (!string.IsNullOrEmpty(password))
        {
          zf.Password = password;     // AES encrypted entries are handled automatically
        }
        foreach (ZipEntry zipEntry in zf)
        {
          if (!zipEntry.IsFile)
          {
            continue;           // Ignore directories
          }
          string entryFileName = zipEntry.Name;
          // Entries with a rooted path or a .. segment are refused so nothing is written outside
          // outFolder.
          if (!IsRelativeEntryName(entryFileName))
          {
            throw new ZipException("Zip entry '" + entryFileName + "' would be extracted outside '" + outFolder + "'");
          }

          byte[] buffer = new byte[4096];     // 4K is optimum
          Stream zipStream = zf.GetInputStream(zipEntry);

          String fullZipToPath = Path.Combine(outFolder, entryFileName);
          string directoryName = Path.GetDirectoryName(fullZipToPath);
          if (directoryName.Length > 0)
            Directory.CreateDirectory(directoryName);

          // Unzip file in buffered chunks. This is just as fast as unpacking 
          // to a buffer the full size of the file, but does not waste memory.
          // The "using" will close the stream even if an exception occurs.
          using (FileStream streamWriter = File.Create(fullZipToPath))
          {
            StreamUtils.Copy(zipStream, streamWriter, buffer);
          }
          return entryFileName; // only support 1 file in the zip archive
        }
        return null;
      }
      finally
      {
        if (zf != null)
        {
          // With IsStreamOwner set, Close also closes the FileStream opened above.
          zf.IsStreamOwner = true; // Makes close also shut the underlying stream
          zf.Close(); // Ensure we release resources
        }
        else if (fs != null)
        {
          fs.Close(); // the archive could not be read
        }
      }
    }

    /// <summary>
    /// Splits on both separators; for example a/../b.db3 is rejected, while sub/b.db3 is accepted.
    /// </summary>
    private static bool IsRelativeEntryName(string entryName)
    {
      if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
        return false;
      foreach (var part in entryName.Split('/', '\\'))
        if (part == "..")
          return false;
      return true;
    }

    /// <summary>
    /// Opens the file whose name sorts last among dbName*.db3 and deletes all other matching files
    /// and tmp leftovers.
    /// </summary>
    public void InitWithTimeStamp(string path, string dbName)
    {
      try
      {
        Close();

        // make sure the directory exists
        Directory.CreateDirectory(path);

        // look for the last UNZIPPED sqlite file...
        var di = new DirectoryInfo(path);
        var fileInfo = (from f in di.GetFiles(dbName + "*.db3")
                       orderby f.Name descending
                       select f).FirstOrDefault();

        if (fileInfo == null) // This should not happen since DbDownloader should create the sqlite file
        {
          // Fallback name when no file exists; SQLite creates the file when the connection opens.
          var fileName = dbName + "-2012010100000000.db3";
          fileInfo = new FileInfo(Path.Combine(path, fileName));
        }

        // delete old sqlite files
        foreach (var f in di.GetFiles(dbName + "*.db3"))
          if (!fileInfo.Name.Equals(f.Name))
            f.Delete();
        foreach (var f in di.GetFiles(dbName + "*.tmp")) // old update files...
          f.Delete();

        Open(fileInfo.FullName); // and open the db
      }
      catch (Exception ex)
      {
        log.Error("ObjectDb.Init() failed for '" + dbName + "':", ex);
      }
    }

    public virtual void Open()
    {
      Open(FileName);
    }

    /// <summary>
    /// OpenConnection does nothing when a connection already exists, so the file name only takes
    /// effect after Close.
    /// </summary>
    public virtual void Open(string dbFileName)
    {
      this.dbFileName = dbFileName;
      OpenConnection();
      CreateTables();
      selectLastInsertRowIdCmd = new SQLiteCommand("SELECT last_insert_rowid()", connection);
      SqLiteCommands.Add(selectLastInsertRowIdCmd);
      CreateCommands();
    }

    // return an object that can be cast to an int
    public object SelectLastInsertRowId()
    {
      // SQLite returns 0 when nothing has been inserted on this connection.
      return selectLastInsertRowIdCmd.ExecuteScalar(); 
    }

    /// <summary>
    /// Calling it again while a transaction is open reuses that one, so the first Commit or
    /// Rollback ends all nested work.
    /// </summary>
    public void BeginTransaction()
    {
      if (transaction == null)
      {
        transaction = connection.BeginTransaction();
      }
    }

    public void CommitTransaction()
    {
      if (transaction != null)
      {
        transaction.Commit();
        transaction.Dispose();
        transaction = null;
      }
    }

    public void RollbackTransaction()
    {
      if (transaction != null)
      {
        transaction.Rollback();
        transaction.Dispose();
        transaction = null;
      }
    }

    private void OpenConnection()
    {
      if (connection == null)
      {
        connection = new SQLiteConnection("Data Source=" + dbFileName);
        connection.Open();
      }
    }

    /// <summary>
    /// Deletes every dbName*.db3 file including the live one; update zips are left in place.
    /// </summary>
    public virtual void Clear(string path, string dbName)
    {
      try
      {
        Close();

        // make sure the directory exists
        Directory.CreateDirectory(path);

        var di = new DirectoryInfo(path);

        // delete old sqlite files
        foreach (var f in di.GetFiles(dbName + "*.db3"))
          f.Delete();
        foreach (var f in di.GetFiles(dbName + "*.tmp")) // old update files...
          f.Delete();
      }
      catch (Exception ex)
      {
        log.Error("ObjectDb.Clear() failed for '" + dbName + "':", ex);
      }

    }

    public virtual void Close()
    {
      DisposeCommands();

      // Uncommitted work is rolled back rather than lost silently in an open transaction.
      if (transaction != null)
      {
        transaction.Rollback();
        transaction.Dispose();
        transaction = null;
      }
      if (connection != null)
      {
        connection.Close();
        connection.Dispose();
        
        // Forces pending finalizers of leftover objects to run before Init or Clear delete or
        // replace the database file.
        System.GC.Collect(); 
        System.GC.WaitForPendingFinalizers(); 
        
        connection = null;
      }
    }

    /// <summary>
    /// Builds the subclass indexes, then runs ANALYZE so the query planner has statistics for them.
    /// </summary>
    public virtual void Analyze()
    {
      CreateIndexes();
      using (var cmd = connection.CreateCommand())
      {
        cmd.CommandText = "analyze";
        cmd.ExecuteNonQuery();
      }
    }

    public virtual void EnableBulkInsertMode()
    {
      using (var cmd = connection.CreateCommand())
      {
        // Turning off sync and the journal speeds loading but gives up crash safety and rollback;
        // the exclusive lock is held until the connection closes.
        cmd.CommandText = "pragma synchronous = OFF";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "pragma journal_mode = OFF";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "pragma locking_mode = EXCLUSIVE";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "pragma temp_store = MEMORY";
        cmd.ExecuteNonQuery();
      }
    }

    public string ToSqliteDateTime(DateTime local)
    {
      // K writes the offset for local times, Z for UTC values and nothing for unspecified ones.
      return local.ToString("yyyy-MM-ddTHH:mm:ssK");
    }
    public DateTime GetDateTime(DbDataReader r, string colName)
    {
      // GetOrdinal throws for an unknown column; this overload and the integer readers also throw
      // on a NULL value.
      var ordinal = r.GetOrdinal(colName);
      return r.GetDateTime(ordinal);
    }
    public DateTime GetDateTime(DbDataReader r, string colName, DateTime defValue)
    {
      var ordinal = r.GetOrdinal(colName);
      return r.IsDBNull(ordinal) ? defValue : r.GetDateTime(ordinal);
    }
    public string GetString(DbDataReader r, string colName)
    {
      return GetString(r, colName, null);
    }
    /// <summary>
    /// Returns defValue for a NULL column; the two-argument overload passes null.
    /// </summary>
    public string GetString(DbDataReader r, string colName, string defValue)
    {
      var ordinal = r.GetOrdinal(colName);
      return r.IsDBNull(ordinal) ? defValue : r.GetString(ordinal);
    }
    public int GetInt32(DbDataReader r, string colName)
    {
      var ordinal = r.GetOrdinal(colName);
      return r.GetInt32(ordinal);
    }
    public long GetInt64(DbDataReader r, string colName)
    {
      var ordinal = r.GetOrdinal(colName);
      return r.GetInt64(ordinal);
    }
    protected virtual void DisposeCommands()
    {
      // The rowid command is also in SqLiteCommands, so the loop below reaches it again.
      if (selectLastInsertRowIdCmd != null) selectLastInsertRowIdCmd.Dispose();
      selectLastInsertRowIdCmd = null;
      SqLiteCommands.ForEach(c => { if (c != null) c.Dispose(); });
      SqLiteCommands.Clear();
    }

    /// <summary>
    /// Errors are swallowed, for example a column that already exists, so schema upgrades can run
    /// on every open.
    /// </summary>
    protected virtual void SafeAddColumn(string table, string col, string type)
    {
      try
      {
        using (var cmd = new SQLiteCommand("alter table " + table + " add column " + col + " " + type, connection))
        {
          cmd.ExecuteNonQuery();
        }
      } catch { }
    }

    /// <summary>
    /// Runs arbitrary SQL and ignores any failure, so callers cannot tell whether it applied.
    /// </summary>
    protected virtual void SafeUpdate(string cmd)
    {
      try
      {
        using (var c = new SQLiteCommand(cmd, connection))
        {
          c.ExecuteNonQuery();
        }
      }
      catch
      {
      }
    }
  }
}
