/*
 * Wraps one SQLite database file behind methods that return OperationResult values for querying,
 * transactional writes, bulk inserts, schema changes and backups. Every operation opens and
 * disposes its own SqliteConnection from the stored connection string, so the instance never holds
 * an open connection. The only mutable state shared between calls is the backup baseline: the last
 * recorded size and when it was recorded. Edit and BulkInsert retry on SQLite busy errors, commit,
 * then call CheckAndBackup, which may copy the database into a "backup" folder with VACUUM INTO
 * and prune old copies. Schema helpers check identifiers against a simple name pattern before
 * placing them into SQL, and column changes rebuild the table through a copy-and-rename batch run
 * as one Edit.
 */
using Microsoft.Data.Sqlite;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DbLikeSQLite
{
    public partial class DblikeSql : IDisposable
    {
        /// <summary>
        /// Built once by GetConnectionString; every method opens a fresh connection from it rather
        /// than keeping one open.
        /// </summary>
        private readonly string connectionString;
        private readonly string databasePath;
        /// <summary>
        /// Used only to choose between the two VACUUM INTO statements in the backup methods; the
        /// key itself reaches SQLite through the connection string.
        /// </summary>
        private readonly string dbPassword;
        /// <summary>
        /// Folder named "backup" next to the database file. It also holds slow_query.log, debug.log
        /// and error.log.
        /// </summary>
        private readonly string backupFolder;
        /// <summary>
        /// Waits before the 1st, 2nd and 3rd retry after a busy error. The three entries match the
        /// retryCount &lt; 3 filters, which keep the index within 0..2.
        /// </summary>
        private readonly int[] RetryDelaysMs;
        /// <summary>
        /// Daily window from 08:00 to 18:00, both ends inclusive, during which automatic backups
        /// are skipped.
        /// </summary>
        private readonly TimeSpan StartTime;
        private readonly TimeSpan EndTime;
        /// <summary>
        /// Baseline database size for the 10% growth test in CheckAndBackup; 0 disables that test.
        /// It is set at startup by ScanLatestBackupFileSize and after each automatic backup.
        /// </summary>
        private long currentBackupFileSize = 0;
        /// <summary>
        /// Time the baseline was last set. DateTime.MinValue makes the 24-hour test pass on the
        /// first check when no earlier backup was found.
        /// </summary>
        private DateTime lastSizeUpdateTime = DateTime.MinValue;
        /// <summary>
        /// Set from the isbf argument. It gates automatic backups, rotation, creation of the backup
        /// folder and every log writer.
        /// </summary>
        private bool debugEnabled = false;
        /// <summary>
        /// Set to true only by dbLink, after its probe query succeeds.
        /// </summary>
        public bool IsConnected { get; private set; } = false;
        private bool _disposed = false;

        /// <summary>
        /// Only stores configuration; no connection is opened here. The backup folder comes from
        /// the full path, so "/srv/data/app.db" gives "/srv/data/backup" even when a relative path
        /// was passed.
        /// </summary>
        private DblikeSql(string dbPath, string password, bool isbf)
        {
            debugEnabled = isbf;
            connectionString = GetConnectionString(dbPath, password);
            databasePath = dbPath;
            dbPassword = password;
            backupFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dbPath)), "backup");
            // The folder is created only when debugEnabled is set. ScanLatestBackupFileSize,
            // called next, enumerates it under the same flag, and Directory.GetFiles throws on a
            // missing folder.
            if (debugEnabled) Directory.CreateDirectory(backupFolder);
            RetryDelaysMs = new[] { 100, 300, 1000 };
            StartTime = new TimeSpan(8, 0, 0);
            EndTime = new TimeSpan(18, 0, 0);
            // Must run after backupFolder, databasePath and debugEnabled have been assigned,
            // because it reads all three.
            ScanLatestBackupFileSize();
        }

        /// <summary>
        /// The only way to create an instance. It builds the object, then opens a connection and
        /// runs SELECT 1, so a failure to open or read the file is reported now as a Fail result
        /// instead of on the first real query. No exception escapes; each one becomes a Fail with a
        /// message. Because the mode is ReadWriteCreate, a path to a file that does not exist
        /// creates a new empty database instead of failing.
        /// </summary>
        public static OperationResult<DblikeSql> dbLink(string dbPath, string password = null, bool isbf = true)
        {
            try
            {
                if (string.IsNullOrEmpty(dbPath))
                {
                    return OperationResult<DblikeSql>.Fail("数据库路径不能为空");
                }

                var db = new DblikeSql(dbPath, password, isbf);

                using (var connection = new SqliteConnection(db.connectionString))
                {
                    connection.Open();
                    using (var command = new SqliteCommand("SELECT 1", connection))
                    {
                        command.ExecuteScalar();
                    }
                    db.IsConnected = true;
                    return OperationResult<DblikeSql>.Ok(db);
                }
            }
            catch (SqliteException ex)
            {
                string errorMsg = "连接数据库失败: " + ex.Message;

                // SQLite result code 26 is SQLITE_NOTADB, raised when the file is not a database
                // or the key does not decrypt it. Code 14 is SQLITE_CANTOPEN. Each adds its own
                // hint to the message.
                if (ex.SqliteErrorCode == 26)
                {
                    errorMsg += "\n请检查数据库文件是否正常, 密码是否输入正确";
                }
                else if (ex.SqliteErrorCode == 14)
                {
                    errorMsg += "\n无法打开数据库文件，请检查路径是否正确或文件是否被占用";
                }

                return OperationResult<DblikeSql>.Fail(errorMsg);
            }
            catch (Exception ex)
            {
                string errorMsg = "连接数据库失败: " + ex.Message;
                return OperationResult<DblikeSql>.Fail(errorMsg);
            }
        }

        /// <summary>
        /// Tests whether the directory of path is writable by creating a uniquely named temporary
        /// file there. DeleteOnClose removes the file when the stream is disposed. Any exception,
        /// such as access denied or a missing directory, yields false.
        /// </summary>
        private bool CanCreateFileBeside(string path)
        {
            try
            {
                string tempPath = Path.Combine(Path.GetDirectoryName(path), $"_temp_{Guid.NewGuid()}.tmp");
                using (var fs = File.Create(tempPath, 1, FileOptions.DeleteOnClose))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The password is set only when it is non-empty, so null and "" both give an unkeyed
        /// connection. ReadWriteCreate opens the file for reading and writing and creates it if it
        /// is absent.
        /// </summary>
        private string GetConnectionString(string dbPath, string password)
        {
            var builder = new SqliteConnectionStringBuilder
            {
                DataSource = dbPath
            };
            if (!string.IsNullOrEmpty(password))
            {
                builder.Password = password;
            }
            builder.Mode = SqliteOpenMode.ReadWriteCreate;
            return builder.ToString();
        }

        /// <summary>
        /// Restores the backup baseline after a restart. It starts from the live file's length,
        /// then finds the newest original_*.db by creation time. That file's creation time becomes
        /// lastSizeUpdateTime, and the number in its .txt sidecar, written by PerformBackup,
        /// replaces the baseline if it parses as a long. With no backups the baseline is the
        /// current size and the time stays MinValue, so the next successful write outside the
        /// window triggers a backup.
        /// </summary>
        private void ScanLatestBackupFileSize()
        {
            if (!debugEnabled) return;

            if (File.Exists(databasePath))
            {
                currentBackupFileSize = new FileInfo(databasePath).Length;
            }

            string latestFile = Directory.GetFiles(backupFolder, "original_*.db")
                .OrderByDescending(f => new FileInfo(f).CreationTime)
                .FirstOrDefault();
            if (latestFile == null) return;

            lastSizeUpdateTime = new FileInfo(latestFile).CreationTime;
            string sizeFile = Path.ChangeExtension(latestFile, ".txt");
            if (!File.Exists(sizeFile)) return;

            if (long.TryParse(File.ReadAllText(sizeFile), out long size))
            {
                currentBackupFileSize = size;
            }
        }

        /// <summary>
        /// Switches the database to WAL journal mode and sets a 3-second busy timeout on the setup
        /// connection. SQLite stores WAL mode in the database file, so later connections keep it.
        /// Unlike most public methods here, exceptions propagate to the caller.
        /// </summary>
        public void InitDatabaseEnvironment()
        {
            using (var setupConn = new SqliteConnection(connectionString))
            {
                try
                {
                    setupConn.Open();
                    ExecuteNonQuery(setupConn, "PRAGMA journal_mode = WAL;");
                    ExecuteNonQuery(setupConn, "PRAGMA busy_timeout = 3000;");

                }
                finally
                {
                    setupConn?.Close();

                }
            }
        }

        /// <summary>
        /// Core reader behind all three Query overloads. It runs sql, which may hold several
        /// statements, on a fresh connection and copies each result set into its own DataTable
        /// named Table0, Table1, and so on. At most one parameter is bound, and a null value
        /// becomes DBNull. Busy errors are retried up to three times. Any other error, or a fourth
        /// busy error, is logged and rethrown wrapped, so callers receive exceptions rather than
        /// OperationResult.
        /// </summary>
        private DataSet ExecuteQueryWithRetry(string sql, string paramName = null, object paramValue = null)
        {
            if (string.IsNullOrEmpty(sql))
            {
                throw new ArgumentException("SQL语句不能为空", nameof(sql));
            }

            int retryCount = 0;
            while (true)
            {
                try
                {
                    // The timer covers opening the connection, executing and reading every row, so
                    // a slow-log duration includes building the DataSet.
                    var startTime = DateTime.Now;
                    
                    using (var connection = new SqliteConnection(connectionString))
                    {
                        connection.Open();
                        using (var command = new SqliteCommand(sql, connection))
                        {
                            // 设置命令超时 (10s)
                            command.CommandTimeout = 10;
                            if (paramName != null)
                            {
                                command.Parameters.AddWithValue(paramName, paramValue ?? DBNull.Value);
                            }
                
                            var dataSet = new DataSet();
                            int tableIndex = 0;
                            using (var reader = command.ExecuteReader())
                            {
                                // The do/while shape processes the first result set before
                                // NextResult moves on to the next statement's result.
                                do
                                {
                                    var dt = new DataTable($"Table{tableIndex}");
                                    
                                    for (int i = 0; i < reader.FieldCount; i++)
                                    {
                                        var colName = reader.GetName(i);
                                        for (int n = 1; dt.Columns.Cast<DataColumn>().Any(c => c.ColumnName == colName); n++) colName = reader.GetName(i) + n; // 重名列像 DataAdapter 一样依次改名为 id1、id2
                                        // Types are matched by exact declared name after
                                        // upper-casing and trimming. "integer" maps to long and
                                        // "numeric" to double, but "VARCHAR(20)", "BOOLEAN" and
                                        // "DATETIME" are not listed and fall through to string.
                                        var dataTypeName = (reader.GetDataTypeName(i) ?? "").ToUpper().Trim();
                                        
                                        if (dataTypeName == "REAL" || dataTypeName == "FLOAT"
                                        || dataTypeName == "DOUBLE" || dataTypeName == "NUMERIC"
                                        || dataTypeName == "DECIMAL")
                                        {
                                            dt.Columns.Add(colName,  typeof(double));
                                        }
                                        else if ( dataTypeName == "INTEGER"
                                            || dataTypeName == "INT" || dataTypeName == "BIGINT"
                                            || dataTypeName == "SMALLINT" || dataTypeName == "TINYINT")
                                        {
                                            dt.Columns.Add(colName,  typeof(long));
                                        }
                                        else if (dataTypeName == "BLOB")
                                        {
                                            dt.Columns.Add(colName,  typeof(object)); // 保留二进制内容(byte[]); 未声明类型的列首行为NULL时也报BLOB, 其值原样保存
                                        }
                                        else
                                        {
                                            dt.Columns.Add(colName,  typeof(string));
                                        }
                                    }

                                    // Values are filled by position. Column i of dt corresponds to
                                    // field i because every field added exactly one column in
                                    // order, with duplicate names renamed rather than skipped.
                                    while (reader.Read())
                                    {
                                        var row = dt.NewRow();
                                        for (int i = 0; i < reader.FieldCount; i++)
                                        {
                                            if (reader.IsDBNull(i))
                                            {
                                                row[i] = DBNull.Value;
                                                continue;
                                            }
                                            if ( dt.Columns[i].DataType == typeof(DateTime))
                                            {
                                                try
                                                {
                                                    if (DateTime.TryParse(reader.GetValue(i).ToString(), out DateTime date))
                                                    {
                                                        row[i] = date;
                                                    }
                                                }
                                                catch (Exception )
                                                {
                                                    row[i] = DBNull.Value;
                                                }
                                            }
                                            else
                                            {
                                                if (dt.Columns[i].DataType == typeof(double))
                                                {
                                                    
                                                    row[i] = Convert.ToDouble(reader.GetValue(i));
                                                    
                                                }
                                                else if (dt.Columns[i].DataType == typeof(long))
                                                {
                                                    // Convert.ToInt64 rounds a non-integer value, so 2.7
                                                    // stored in an INTEGER-declared column is read as 3.
                                                    row[i] = Convert.ToInt64(reader.GetValue(i));
                                                    
                                                }
                                                else
                                                {
                                                    row[i] = reader.GetValue(i);
                                                }
                                            }
                                        }
                                        dt.Rows.Add(row);
                                    }
                                    dataSet.Tables.Add(dt);
                                    tableIndex++;
                                } while (reader.NextResult());
                            }
                            var duration = DateTime.Now - startTime;
                            // Queries that take more than one second end up in slow_query.log; the
                            // writer does nothing when debugEnabled is false.
                            if (duration.TotalSeconds > 1)
                            {
                                 
                                WriteSlowQueryLog(sql, duration.TotalMilliseconds);
                            }
                            return dataSet;
                        }
                    }
                }
                catch (SqliteException  ex) when (ex.SqliteErrorCode == 5 && retryCount < 3)
                {
                    Thread.Sleep(RetryDelaysMs[retryCount]);
                    retryCount++;
                }
                catch (Exception ex)
                {
                    // The error is logged here, then rethrown with the "查询失败: " prefix; the public
                    // overloads catch it and return Fail.
                    WriteErrorLog("查询",sql, ex);

                        throw new Exception("查询失败: " + ex.Message, ex);
                   
               
                }
            }
        }

        /// <summary>
        /// 执行查询操作，支持重试机制
        /// </summary>
        /// <param name="sql">要执行的SQL语句列表</param>
        /// <returns>查询结果，成功时包含DataSet，失败时包含错误信息</returns>
        /// <remarks>
        /// 各个SQL的返回结果会分别保存在DataSet中
        /// </remarks>
        public OperationResult<DataSet> Query(List<string> sql)
        {
            try
            {
                // 将List<string>拼接成一个SQL脚本字符串
                string sqlScript = string.Join(";", sql.Where(s => !string.IsNullOrWhiteSpace(s)));

                // 确保SQL脚本以分号结尾
                if (!sqlScript.TrimEnd().EndsWith(";"))
                {
                    sqlScript += ";";
                }
                // Blank entries are dropped before joining. For ["SELECT a FROM t", " ", "SELECT
                // COUNT(*) FROM u"] the script is "SELECT a FROM t;SELECT COUNT(*) FROM u;", and
                // the DataSet holds Table0 and Table1 in that order.
                var result = ExecuteQueryWithRetry(sqlScript);
                return OperationResult<DataSet>.Ok(result);
            }
            catch (Exception ex)
            {
                WriteErrorLog("查询", string.Join(";", sql), ex);
                return OperationResult<DataSet>.Fail("查询失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 执行单个SQL查询语句
        /// </summary>
        /// <param name="sql">要执行的SQL查询语句</param>
        /// <returns>查询结果，成功时包含DataTable，失败时包含错误信息</returns>
        /// <remarks>
        /// 如果产生了多个结果集,则会返回首个查询结果集
        /// </remarks>
        public OperationResult<DataTable> Query(string sql)
        {
            try
            {
                // Only the first result set is kept. When the statement yields none, an empty
                // DataTable is returned as a success rather than a failure.
                var result = ExecuteQueryWithRetry(sql);
                if (result.Tables.Count > 0)
                {
                    return OperationResult<DataTable>.Ok(result.Tables[0]);
                }
                return OperationResult<DataTable>.Ok(new DataTable());
            }
            catch (Exception ex)
            {
                WriteErrorLog("查询", sql, ex);
                return OperationResult<DataTable>.Fail("查询失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 执行带一个参数的SQL查询语句
        /// </summary>
        /// <param name="sql">要执行的SQL查询语句</param>
        /// <param name="paramName">参数名（如 @ID）</param>
        /// <param name="value">参数值</param>
        /// <returns>查询结果，成功时包含DataTable，失败时包含错误信息</returns>
        public OperationResult<DataTable> Query(string sql, string paramName, object value)
        {
            try
            {
                // paramName must match the placeholder in sql, e.g. "@ID" for "... WHERE id =
                // @ID". Only one parameter can be passed this way.
                var result = ExecuteQueryWithRetry(sql, paramName, value);
                if (result.Tables.Count > 0)
                {
                    return OperationResult<DataTable>.Ok(result.Tables[0]);
                }
                return OperationResult<DataTable>.Ok(new DataTable());
            }
            catch (Exception ex)
            {
                WriteErrorLog("查询", sql, ex);
                return OperationResult<DataTable>.Fail("查询失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 执行编辑操作，支持重试机制
        /// </summary>
        /// <param name="sql">要执行的SQL语句列表</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        /// <remarks>
        /// 用于批量执行编辑,会在sql执行后再进行数据库备份操作.
        /// </remarks>
        public OperationResult<bool> Edit(List<string> sqlList)
        {
            // A null or empty list is rejected before any connection is opened.
            if (sqlList == null || sqlList.Count == 0)
            {
                return OperationResult<bool>.Fail("SQL语句列表不能为空");
            }
            int retryCount = 0;
            bool success = false;

            while (true)
            {
                try
                {
                    using (var connection = new SqliteConnection(connectionString))
                    {
                        connection.Open();
                        // Every statement shares one transaction on one connection. An exception
                        // before Commit disposes the transaction uncommitted, so none of the
                        // batch's changes persist. Blank entries are skipped.
                        using (var transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            foreach (var sql in sqlList)
                            {
                                if (!string.IsNullOrWhiteSpace(sql))
                                {
                                    ExecuteNonQuery(connection, sql, transaction);
                                }
                            }
                            transaction.Commit();
                            success = true;
                            break;
                        }
                    }
                }
                catch (Microsoft.Data.Sqlite.SqliteException ex) when (ex.SqliteErrorCode == 5 && retryCount < 3)
                {
                    Thread.Sleep(RetryDelaysMs[retryCount]);
                    retryCount++;
                }
                catch (Exception ex)
                {
                    // Any other failure logs the joined SQL and returns Fail without running the
                    // backup check.
                    WriteErrorLog("批量编辑", string.Join(";", sqlList), ex);
                    return OperationResult<bool>.Fail("编辑失败: " + ex.Message);
                }
            }
            
            // 所有SQL执行成功后再执行备份，确保数据一致性
            if (success)
            {
                // The backup check runs only after a commit, so a copy never holds part of a
                // batch. Its own errors are caught inside it and do not change the Ok result.
                CheckAndBackup();
                return OperationResult<bool>.Ok(true);
            }
            
            return OperationResult<bool>.Fail("执行过程中发生未知错误");
        }

        /// <summary>
        /// 执行单条编辑操作
        /// </summary>
        /// <param name="sql">要执行的SQL语句</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> Edit(string sql)
        {
            // Wraps the single statement in a list so it goes through the same transaction, retry
            // and backup path as a batch.
            if (string.IsNullOrEmpty(sql))
            {
                return OperationResult<bool>.Fail("SQL语句不能为空");
            }
            return Edit(new List<string> { sql });
        }


        /// <summary>
        /// 批量插入数据到指定表中
        /// </summary>
        /// <param name="dataTable">要插入的数据表，包含列结构和数据行</param>
        /// <param name="tableName">目标数据库表名</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        /// <remarks>
        /// 使用参数化批量插入方式，参数名根据DataTable的列名动态生成。
        /// 包含重试机制和备份逻辑。
        /// </remarks>
        public OperationResult<bool> BulkInsert(DataTable dataTable, string tableName)
        {
            // Checks run in this order, so an empty table returns Ok even when tableName is empty
            // or invalid.
            if (dataTable == null)
            {
                return OperationResult<bool>.Fail("数据表不能为空");
            }

            if (dataTable.Rows.Count == 0)
            {
                return OperationResult<bool>.Ok(true); // 空数据表，无需插入
            }

            if (string.IsNullOrEmpty(tableName))
            {
                return OperationResult<bool>.Fail("表名不能为空");
            }

            // Only ASCII letters, digits and underscore are accepted, starting with a letter or
            // underscore, because the name is placed into the SQL text directly.
            if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
            {
                return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
            }

            // 构建INSERT SQL语句
            var columns = dataTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName);
            // Column names are taken from the DataTable as they are and used both as the SQL
            // column list and as parameter names.
            var columnNames = string.Join(", ", columns);
            // For columns Id and Name on table people the statement is "INSERT INTO people (Id,
            // Name) VALUES (@Id, @Name);".
            var parameterNames = string.Join(", ", columns.Select(c => "@" + c));

            var sql = $"INSERT INTO {tableName} ({columnNames}) VALUES ({parameterNames});";

            int retryCount = 0;
            bool success = false;

            while (true)
            {
                try
                {
                    using (var connection = new SqliteConnection(connectionString))
                    {
                        connection.Open();
                        using (var transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // One command is reused for every row. Its parameters are created once
                            // with DBNull, their values are overwritten for each row, and each row
                            // is executed separately inside the single transaction.
                            using (var command = new SqliteCommand(sql, connection, transaction))
                            {
                                // 添加参数
                                foreach (System.Data.DataColumn column in dataTable.Columns)
                                {
                                    command.Parameters.Add(new SqliteParameter($"@{column.ColumnName}", DBNull.Value));
                                }

                                // 批量插入数据
                                foreach (System.Data.DataRow row in dataTable.Rows)
                                {
                                    foreach (System.Data.DataColumn column in dataTable.Columns)
                                    {
                                        command.Parameters[$"@{column.ColumnName}"].Value = 
                                            row[column] == DBNull.Value ? DBNull.Value : row[column];
                                    }
                                    command.ExecuteNonQuery();
                                }
                            }

                            // Committing once at the end means a failure on any row discards every
                            // row inserted by this call. On a busy error the whole table is
                            // inserted again.
                            transaction.Commit();
                            success = true;
                            break;
                        }
                    }
                }
                catch (Microsoft.Data.Sqlite.SqliteException ex) when (ex.SqliteErrorCode == 5 && retryCount < 3)
                {
                    Thread.Sleep(RetryDelaysMs[retryCount]);
                    retryCount++;
                }
                catch (Exception ex)
                {
                    // The log entry records the row count and table name instead of the SQL.
                    WriteErrorLog("批量插入", $"插入 {dataTable.Rows.Count} 行数据到 {tableName}", ex);
                    return OperationResult<bool>.Fail("批量插入失败: " + ex.Message);
                }
            }

            // 执行备份逻辑
            if (success)
            {
                // As in Edit, the backup check runs only after a successful commit and cannot turn
                // the result into a failure.
                CheckAndBackup();
                return OperationResult<bool>.Ok(true);
            }

            return OperationResult<bool>.Fail("执行过程中发生未知错误");
        }

        /// <summary>
        /// Decides after a write whether to make an automatic backup. A backup is made when the
        /// file has grown at least 10% over the baseline, or 24 hours have passed since the
        /// baseline was set, and the current time is outside the 08:00–18:00 window. Nothing
        /// happens when debugEnabled is false or the file is missing. Exceptions are logged, never
        /// thrown.
        /// </summary>
        private void CheckAndBackup()
        {
            try
            {
                if (!debugEnabled) return;
                if (!File.Exists(databasePath))
                {
                    
                    return;
                }
                var dbFile = new FileInfo(databasePath);
                bool isSizeExceeded = false;
                bool isTimeExceeded = false;

                if (currentBackupFileSize > 0)
                {
                    // With a baseline of 2,000,000 bytes, a file of 2,200,000 gives 200,000 /
                    // 2,000,000 × 100 = 10 and counts as exceeded, while 2,150,000 gives 7.5 and
                    // does not. A smaller file gives a negative value. The > 0 guard avoids
                    // dividing by zero.
                    isSizeExceeded = (double)(dbFile.Length - currentBackupFileSize) / currentBackupFileSize * 100 >= 10;
                }
                isTimeExceeded = (DateTime.Now - lastSizeUpdateTime) >= TimeSpan.FromHours(24);

                if ((isSizeExceeded || isTimeExceeded) && !IsInNoBackupWindow())
                {
                    PerformBackup();

                }
            }
            catch (Exception ex)
            {
                WriteErrorLog("备份检查", string.Empty, ex);
            }
        }

        /// <summary>
        /// Compares local time of day with both ends inclusive. At 07:59 it returns false and a
        /// backup may run; at 12:00 and at exactly 18:00:00 it returns true; at 18:00:01 it returns
        /// false.
        /// </summary>
        private bool IsInNoBackupWindow()
        {
            var now = DateTime.Now;
            var timeOfDay = now.TimeOfDay;

            return timeOfDay >= StartTime && timeOfDay <= EndTime;
        }

        /// <summary>
        /// Public, so it can be called directly; it then skips the size, age and window tests but
        /// still does nothing when debugEnabled is false. It copies the database, records the new
        /// baseline and prunes old copies.
        /// </summary>
        public void PerformBackup()
        {
            if (!debugEnabled) return;

            string dbName = Path.GetFileNameWithoutExtension(databasePath);
            // The name follows original_<name>_<yyyyMMdd_HHmmss>.db. The original_ prefix is what
            // ScanLatestBackupFileSize and RotateBackups search for, and two backups in the same
            // second get the same name.
            string backupFileName = string.Format("original_{0}_{1:yyyyMMdd_HHmmss}.db", dbName, DateTime.Now);
            var backupPath = Path.Combine(backupFolder, backupFileName);
            try
            {
                long fileSize;
                using (var connection = new SqliteConnection(connectionString))
                {
                    connection.Open();
                    // Single quotes in the path are doubled so the whole path stays one SQL string
                    // literal.
                    string vacuumSql;
                    if (!string.IsNullOrEmpty(dbPassword))
                    {
                        vacuumSql = "VACUUM INTO '" + backupPath.Replace("'", "''") + "';"; // VACUUM INTO keeps the open database's key; it takes no KEY clause
                    }
                    else
                    {
                        vacuumSql = "VACUUM INTO '" + backupPath.Replace("'", "''") + "';";
                    }
                    using (var command = new SqliteCommand(vacuumSql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    // The TRUNCATE checkpoint writes WAL content into the main file and empties
                    // the -wal file. shrink_memory then releases cache memory held by this
                    // connection.
                    using (var command = new SqliteCommand($"PRAGMA wal_checkpoint(TRUNCATE)", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (var command = new SqliteCommand($"PRAGMA shrink_memory", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                // The length is read after the checkpoint, so pages that were still in the WAL
                // file are counted in the main file.
                fileSize = new FileInfo(databasePath).Length;
                // The live database's size, not the backup's, goes into a .txt file with the same
                // base name; ScanLatestBackupFileSize reads it back after a restart.
                File.WriteAllText(Path.ChangeExtension(backupPath, ".txt"), fileSize.ToString());

                // These become the new baseline for CheckAndBackup's growth and age tests.
                currentBackupFileSize = fileSize;
                lastSizeUpdateTime = DateTime.Now;
                    
                RotateBackups();
                WriteDebugLog($"已备份数据库: {backupFileName}, 大小: {fileSize / 1024}KB");
            }
            catch (Exception ex)
            {
                WriteErrorLog("执行备份", $"备份路径: {backupPath}", ex);
                // A failed VACUUM INTO may leave a partial file. Deleting it keeps the partial
                // file from being taken as the newest backup by the next scan or rotation.
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }
            }
        }

        /// <summary>
        /// Sorts backups newest first by creation time and deletes everything after the first ten,
        /// each with its .txt sidecar. With 12 backups, the two oldest at indexes 10 and 11 are
        /// removed. A failed delete is logged and the loop continues with the next file.
        /// </summary>
        private void RotateBackups()
        {
            if (!debugEnabled) return;

            var backupFiles = Directory.GetFiles(backupFolder, "original_*.db")
                .OrderByDescending(f => new FileInfo(f).CreationTime)
                .ToList();

            for (int i = 10; i < backupFiles.Count; i++)
            {
                try
                {
                    File.Delete(backupFiles[i]);
                    File.Delete(Path.ChangeExtension(backupFiles[i], ".txt"));
                    WriteDebugLog($"删除旧备份: {Path.GetFileName(backupFiles[i])}");
                }
                catch (Exception ex)
                {
                    WriteErrorLog("删除旧备份", backupFiles[i], ex);
                }
            }
        }

        /// <summary>
        /// 将数据库备份到指定目录
        /// </summary>
        /// <param name="backupDir">备份目录，不存在时自动创建</param>
        /// <returns>操作结果，成功时包含备份文件路径，失败时包含错误信息</returns>
        public OperationResult<string> BackupDatabase(string backupDir)
        {
            // A manual backup that works whether or not debugEnabled is set. It keeps the
            // database's own extension and neither updates the automatic baseline nor rotates old
            // copies. It fails when the database file does not exist yet.
            try
            {
                if (!File.Exists(databasePath))
                {
                    return OperationResult<string>.Fail("数据库文件不存在");
                }

                if (string.IsNullOrEmpty(backupDir))
                {
                    return OperationResult<string>.Fail("备份目录不能为空");
                }

                if (!Directory.Exists(backupDir))
                {
                    Directory.CreateDirectory(backupDir);
                }

                string fileName = Path.GetFileNameWithoutExtension(databasePath);
                string extension = Path.GetExtension(databasePath);
                // The name follows <name>_<yyyyMMdd_HHmmss><ext>. VACUUM INTO refuses a target
                // that already exists and is not empty, so a second call into the same directory
                // within the same second returns Fail.
                string backupFileName = string.Format("{0}_{1:yyyyMMdd_HHmmss}{2}", fileName, DateTime.Now, extension);
                string backupPath = Path.Combine(backupDir, backupFileName);

                using (var connection = new SqliteConnection(connectionString))
                {
                    connection.Open();
                    string vacuumSql;
                    if (!string.IsNullOrEmpty(dbPassword))
                    {
                        vacuumSql = "VACUUM INTO '" + backupPath.Replace("'", "''") + "';"; // VACUUM INTO keeps the open database's key; it takes no KEY clause
                    }
                    else
                    {
                        vacuumSql = "VACUUM INTO '" + backupPath.Replace("'", "''") + "';";
                    }
                    using (var command = new SqliteCommand(vacuumSql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (var command = new SqliteCommand("PRAGMA wal_checkpoint(TRUNCATE)", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (var command = new SqliteCommand("PRAGMA shrink_memory", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                WriteDebugLog("已手动备份数据库: " + backupFileName);
                // The full path of the new copy is returned so the caller can locate it.
                return OperationResult<string>.Ok(backupPath);
            }
            catch (Exception ex)
            {
                WriteErrorLog("手动备份", "备份目录: " + backupDir, ex);
                return OperationResult<string>.Fail("备份数据库失败: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one line with a timestamp, the elapsed milliseconds and the SQL text. Write
        /// failures are swallowed, so logging never breaks the query that triggered it.
        /// </summary>
        private void WriteSlowQueryLog(string sql, double elapsedMs)
        {
            if (!debugEnabled) return;

            try
            {
                var logMessage = string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] 慢查询 耗时: {1}ms SQL：{2}\r\n", DateTime.Now, elapsedMs, sql);
                string logPath = Path.Combine(backupFolder, "slow_query.log");
                File.AppendAllText(logPath, logMessage);
            }
            catch
            { }
        }

        /// <summary>
        /// Appends a timestamped line to debug.log when debugEnabled is set. Any I/O error is
        /// ignored.
        /// </summary>
        private void WriteDebugLog(string message)
        {
            if (!debugEnabled) return;
            
            try
            {
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var logMessage = $"[{timestamp}] {message}";
                string logPath = Path.Combine(backupFolder, "debug.log");
                File.AppendAllText(logPath, logMessage + "\r\n");
            }
            catch
            { }
        }
        
        /// <summary>
        /// Records the operation, the SQL or a description of it, the exception message and its
        /// stack trace in error.log. As with the other writers, nothing is written when
        /// debugEnabled is false, and write errors are ignored.
        /// </summary>
        private void WriteErrorLog(string operation, string sql, Exception ex)
        {
            if (!debugEnabled) return;
            
            try
            {
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var errorMessage = $"[{timestamp}] 操作失败: {operation} SQL：{sql} 错误详情:{ex.Message}\n{ex.StackTrace}";
                string logPath = Path.Combine(backupFolder, "error.log");
                File.AppendAllText(logPath, errorMessage);
            }
            catch
            { }
        }

        /// <summary>
        /// Runs one statement on a connection the caller owns and disposes. Edit passes its
        /// transaction because Microsoft.Data.Sqlite rejects a command without one while the
        /// connection has a transaction open; the other callers pass none.
        /// </summary>
        private void ExecuteNonQuery(SqliteConnection connection, string sql, SqliteTransaction transaction = null)
        {
            using (var command = new SqliteCommand(sql, connection, transaction))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Because every method opens and disposes its own connection, disposing only writes a
        /// debug line and marks the instance as disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes a second call a no-op, and the debug line is written only on
        /// the explicit Dispose path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    WriteDebugLog($"数据库连接已释放: {this.databasePath}");
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// 检查数据库中指定的表是否存在
        /// </summary>
        /// <param name="tableName">要检查的表名</param>
        /// <returns>操作结果，成功时包含布尔值表示表是否存在，失败时包含错误信息</returns>
        public OperationResult<bool> TableExists(string tableName)
        {
            // The name must pass the identifier pattern before it is placed inside the quoted SQL
            // literal, so the literal only ever holds letters, digits and underscores.
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }

                if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }

                string sql = $"SELECT name FROM sqlite_master WHERE type='table' AND name='{tableName}';";
                var result = Query(sql);
                
                if(!result.Success)
                {
                    return OperationResult<bool>.Fail($"检查表 '{tableName}' 是否存在时发生错误: {result.Message}");
                }

                // Data?. makes a null table compare as false; one matching row in sqlite_master
                // gives true.
                bool exists = result.Data?.Rows.Count > 0;
                if(exists)
                {
                    return OperationResult<bool>.Ok(true);
                }
                
                return OperationResult<bool>.Ok(false);
            }
            catch (Exception ex)
            {
                WriteErrorLog("检查表存在", $"检查表 '{tableName}' 是否存在", ex);
                return OperationResult<bool>.Fail("检查表存在失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 创建新表
        /// </summary>
        /// <param name="tableName">要创建的表名</param>
        /// <param name="columnsDefinition">表的列定义SQL片段</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> CreateTable(string tableName, string columnsDefinition)
        {
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }
                
                if (string.IsNullOrEmpty(columnsDefinition))
                {
                    return OperationResult<bool>.Fail("列定义不能为空");
                }
                
                if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }
                
                // Only a successful check that finds the table stops here. If the check itself
                // fails, the CREATE is still attempted and its own error is reported.
                var existsResult = TableExists(tableName);
                if (existsResult.Success && existsResult.Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 已存在，无法创建");
                }
                
                // columnsDefinition is used verbatim, e.g. "id INTEGER PRIMARY KEY, name TEXT NOT
                // NULL". Running it through Edit gives it the transaction, retry and backup check.
                string sql = $"CREATE TABLE {tableName} ({columnsDefinition});";
                var createResult = Edit(new List<string> { sql });
                
                if (!createResult.Success)
                {
                    return OperationResult<bool>.Fail($"创建表 '{tableName}' 失败: {createResult.Message}");
                }
                
                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("创建表", $"创建表 '{tableName}'", ex);
                return OperationResult<bool>.Fail("创建表失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableName">要删除的表名</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> DropTable(string tableName)
        {
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }
                
                if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }
                
                // Unlike CreateTable, a failed existence check stops the operation here.
                var existsResult = TableExists(tableName);
                if (!existsResult.Success)
                {
                    return OperationResult<bool>.Fail($"检查表 '{tableName}' 是否存在失败: {existsResult.Message}");
                }
                
                if (!existsResult.Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在，无法删除");
                }
                
                // In SQLite, DROP TABLE also removes the table's indexes and triggers.
                string sql = $"DROP TABLE {tableName};";
                var dropResult = Edit(new List<string> { sql });
                
                if (!dropResult.Success)
                {
                    return OperationResult<bool>.Fail($"删除表 '{tableName}' 失败: {dropResult.Message}");
                }
                
                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("删除表", $"删除表 '{tableName}'", ex);
                return OperationResult<bool>.Fail("删除表失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 重命名表
        /// </summary>
        /// <param name="oldName">原表名</param>
        /// <param name="newName">新表名</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> RenameTable(string oldName, string newName)
        {
            try
            {
                if (string.IsNullOrEmpty(oldName))
                {
                    return OperationResult<bool>.Fail("原表名不能为空");
                }
                
                if (string.IsNullOrEmpty(newName))
                {
                    return OperationResult<bool>.Fail("新表名不能为空");
                }
                
                if (!Regex.IsMatch(oldName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"原表名 '{oldName}' 包含非法字符");
                }
                
                if (!Regex.IsMatch(newName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"新表名 '{newName}' 包含非法字符");
                }
                
                // Names are compared ignoring case, so renaming "Users" to "users" is refused.
                if (oldName.Equals(newName, StringComparison.OrdinalIgnoreCase))
                {
                    return OperationResult<bool>.Fail("原表名和新表名不能相同");
                }
                
                if (!TableExists(oldName).Data)
                {
                    return OperationResult<bool>.Fail($"表 '{oldName}' 不存在，无法重命名");
                }
                
                if (TableExists(newName).Data)
                {
                    return OperationResult<bool>.Fail($"新表名 '{newName}' 已存在，无法重命名");
                }
                
                // Both names have passed the identifier pattern and the existence checks before
                // being placed into the statement.
                string sql = $"ALTER TABLE {oldName} RENAME TO {newName};";
                var renameResult = Edit(new List<string> { sql });
                
                if (!renameResult.Success)
                {
                    return OperationResult<bool>.Fail($"重命名表 '{oldName}' 为 '{newName}' 失败: {renameResult.Message}");
                }
                
                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("重命名表", $"重命名表 '{oldName}' 为 '{newName}'", ex);
                return OperationResult<bool>.Fail("重命名表失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 检查表中指定的列是否存在
        /// </summary>
        /// <param name="tableName">要检查的表名</param>
        /// <param name="columnName">要检查的列名</param>
        /// <returns>操作结果，成功时包含布尔值表示列是否存在，失败时包含错误信息</returns>
        public OperationResult<bool> ColumnExists(string tableName, string columnName)
        {
            // Unlike TableExists, a missing column is reported as Fail, not Ok(false). AddColumn,
            // AlterColumn, DropColumn and others here therefore treat Success as "the column
            // exists", and any failure, including an invalid name or a query error, as "absent".
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }
                
                if (string.IsNullOrEmpty(columnName))
                {
                    return OperationResult<bool>.Fail("列名不能为空");
                }
                
                // The pattern is compiled once and reused for both names.
                var nameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z0-9_]*$");
                if (!nameRegex.IsMatch(tableName))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }
                
                if (!nameRegex.IsMatch(columnName))
                {
                    return OperationResult<bool>.Fail($"列名 '{columnName}' 包含非法字符");
                }
                
                // 先检查表是否存在
                var tableExistsResult = TableExists(tableName);
                if (!tableExistsResult.Success)
                {
                    return OperationResult<bool>.Fail($"检查表 '{tableName}' 是否存在失败: {tableExistsResult.Message}");
                }
                
                if (!tableExistsResult.Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在");
                }
                
                // 使用PRAGMA table_info查询表结构
                string sql = $"PRAGMA table_info({tableName});";
                var result = Query(sql);
                
                if (!result.Success)
                {
                    return OperationResult<bool>.Fail($"查询表 '{tableName}' 的列信息失败: {result.Message}");
                }
                
                if (result.Data == null)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 的列信息为空");
                }
                
                // 遍历列信息，检查指定的列是否存在
                bool columnExists = false;
                foreach (DataRow row in result.Data.Rows)
                {
                    // Matching ignores case, so a search for "Age" finds a column declared as
                    // "age".
                    if (string.Equals(row["name"] as string, columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        columnExists = true;
                        break;
                    }
                }

                if(columnExists)
                {
                    return OperationResult<bool>.Ok(true);
                }
                return OperationResult<bool>.Fail($"表 '{tableName}' 中列 '{columnName}' 不存在");
            }
            catch (Exception ex)
            {
                WriteErrorLog("检查列存在", $"检查列 '{columnName}' 在表 '{tableName}' 中是否存在", ex);
                return OperationResult<bool>.Fail("检查列存在失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 向表中添加新列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnDefinition">列定义，用于创建新列</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> AddColumn(string tableName, string columnDefinition)
        {
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }

                if (string.IsNullOrEmpty(columnDefinition))
                {
                    return OperationResult<bool>.Fail("列定义不能为空");
                }
                if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }

                // 解析列名
                string columnName = ParseColumnName(columnDefinition);
                // The column name is the first word of the definition; "score REAL DEFAULT 0"
                // gives "score".
                if (string.IsNullOrEmpty(columnName))
                {
                    return OperationResult<bool>.Fail($"无法从列定义 '{columnDefinition}' 解析出列名");
                }

                // 验证列名
                if (!Regex.IsMatch(columnName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"列名 '{columnName}' 包含非法字符");
                }
                
                // 检查表是否存在
                var tableExistsResult = TableExists(tableName);
                if (!tableExistsResult.Success)
                {
                    return OperationResult<bool>.Fail($"检查表 '{tableName}' 是否存在失败: {tableExistsResult.Message}");
                }

                if (!tableExistsResult.Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在，无法添加列");
                }
                
                // 检查列是否已存在
                if (ColumnExists(tableName, columnName).Success)
                {
                    // A successful ColumnExists means the column is already present.
                    return OperationResult<bool>.Fail($"表 '{tableName}' 中列 '{columnName}' 已存在, 无法添加");
                }

                // 执行添加列的SQL
                string sql = $"ALTER TABLE {tableName} ADD COLUMN {columnDefinition};";
                // The whole definition is used verbatim. SQLite's own limits on added columns,
                // such as no PRIMARY KEY or UNIQUE, come back as Edit's error message.
                var addResult = Edit(new List<string> { sql });
                
                if (!addResult.Success)
                {
                    return OperationResult<bool>.Fail($"向表 '{tableName}' 添加列 '{columnName}' 失败: {addResult.Message}");
                }

                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("添加列", $"向表 '{tableName}' 添加列", ex);
                return OperationResult<bool>.Fail("添加列失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 从列定义字符串中解析列名
        /// </summary>
        /// <param name="columnDefinition">列定义字符串，如 "age INTEGER"</param>
        /// <returns>列定义中的第一个词，如果为空则返回null</returns>
        private string ParseColumnName(string columnDefinition)
        {
            // 按空格和制表符分割字符串，取第一部分
            string[] spaceParts = columnDefinition.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // The definition is split on spaces and tabs only, with empty pieces removed. "
            // age\tINTEGER" gives "age", and whitespace-only input gives null.
            if (spaceParts.Length == 0)
            {
                return null;
            }

            return spaceParts[0];
        }

        /// <summary>
        /// 取出重建表时要保留的表约束(UNIQUE、CHECK、FOREIGN KEY)和表上索引、触发器的创建语句
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">被修改或删除的列名</param>
        /// <param name="newColumnName">修改后的列名; 为 null 表示删除该列, 引用它的约束、索引和触发器不再保留</param>
        /// <param name="objects">索引、触发器的创建语句, 在新表重命名为原表名之后执行</param>
        /// <returns>表约束定义, 附在新表的列定义之后</returns>
        private List<string> KeptTableSchema(string tableName, string columnName, string newColumnName, out List<string> objects)
        {
            // The \b boundaries match whole identifiers only. For column "age", "UNIQUE(age,
            // name)" matches, but "idx_age" and "age_group" do not, because underscore is a word
            // character. Matching ignores case.
            var columnWord = new Regex($@"\b{columnName}\b", RegexOptions.IgnoreCase);
            // On a rename, keep returns the text with every match replaced, so "UNIQUE(age, name)"
            // becomes "UNIQUE(years, name)". On a drop, where newColumnName is null, it returns
            // null for any text that mentions the column, marking it for removal, and returns
            // other text unchanged.
            Func<string, string> keep = s => newColumnName != null ? columnWord.Replace(s, newColumnName) : columnWord.IsMatch(s) ? null : s;
            var constraints = new List<string>();
            // index_list rows with origin "u" are the automatic indexes SQLite builds for UNIQUE
            // constraints. Each one is rebuilt as a table-level UNIQUE(...) from the column names
            // index_info lists in index order.
            foreach (DataRow index in Query($"PRAGMA index_list({tableName});").Data.Rows)
            {
                if (index["origin"] as string == "u")
                {
                    constraints.Add(keep($"UNIQUE({string.Join(", ", Query($"PRAGMA index_info({index["name"]});").Data.Rows.Cast<DataRow>().Select(r => r["name"]))})"));
                }
            }
            // foreign_key_list gives one row per column of each key, all sharing an id, so
            // grouping by id reassembles multi-column keys. A null "to" means the key targets the
            // parent's primary key, so no column list is written. ON UPDATE and ON DELETE actions
            // are copied, and a key on a dropped column becomes null and is filtered out later.
            foreach (var fk in Query($"PRAGMA foreign_key_list({tableName});").Data.Rows.Cast<DataRow>().GroupBy(r => r["id"]))
            {
                string from = keep(string.Join(", ", fk.Select(r => r["from"])));
                string to = fk.First()["to"] is string ? $"({string.Join(", ", fk.Select(r => r["to"]))})" : "";
                constraints.Add(from == null ? null : $"FOREIGN KEY({from}) REFERENCES {fk.First()["table"]}{to} ON UPDATE {fk.First()["on_update"]} ON DELETE {fk.First()["on_delete"]}");
            }
            string createSql = Query($"SELECT sql FROM sqlite_master WHERE type='table' AND name='{tableName}';").Data.Rows[0]["sql"] as string;
            // The pattern uses .NET balancing groups to match CHECK followed by one fully balanced
            // parenthesised group, so "CHECK (age > 0 AND (age < 150))" is a single match.
            // Column-level and table-level checks alike become table-level constraints of the new
            // table.
            foreach (Match check in Regex.Matches(createSql, @"\bCHECK\s*\((?>[^()]+|\((?<open>)|\)(?<-open>))*(?(open)(?!))\)", RegexOptions.IgnoreCase))
            {
                constraints.Add(keep(check.Value));
            }
            // DROP TABLE removes indexes and triggers along with the table, so their stored SQL is
            // kept to be run again after the rename. Rows whose sql is NULL are automatic indexes,
            // which the constraints above recreate.
            objects = Query($"SELECT sql FROM sqlite_master WHERE tbl_name='{tableName}' AND type IN ('index', 'trigger') AND sql IS NOT NULL;").Data.Rows.Cast<DataRow>()
                .Select(r => keep((string)r["sql"])).Where(s => s != null).ToList();
            // Null entries from constraints that mention a dropped column are removed here.
            return constraints.Where(s => s != null).ToList();
        }

        /// <summary>
        /// 修改表中的列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="oldColumnName">原列名</param>
        /// <param name="newColumnDefinition">新列定义</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        /// <remarks>
        /// 通过以新列定义创建新表(保留主键和其余表约束)、复制数据、删除原表并将新表重命名为原表名、再重建原表的索引和触发器来实现。
        /// </remarks>
        public OperationResult<bool> AlterColumn(string tableName, string oldColumnName, string newColumnDefinition)
        {
            // Validates the names, checks that the table and old column exist and that a new name
            // is free, builds the new schema, then runs the create, copy, drop, rename and rebuild
            // steps as one Edit batch. Either the whole change commits or the original table stays
            // as it was.
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }

                if (string.IsNullOrEmpty(oldColumnName))
                {
                    return OperationResult<bool>.Fail("原列名不能为空");
                }

                if (string.IsNullOrEmpty(newColumnDefinition))
                {
                    return OperationResult<bool>.Fail("新列定义不能为空");
                }

                var nameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z0-9_]*$");
                if (!nameRegex.IsMatch(tableName))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }

                if (!nameRegex.IsMatch(oldColumnName))
                {
                    return OperationResult<bool>.Fail($"原列名 '{oldColumnName}' 包含非法字符");
                }

                // Parse the new column name from definition
                string newColumnName = ParseColumnName(newColumnDefinition);
                if (string.IsNullOrEmpty(newColumnName))
                {
                    return OperationResult<bool>.Fail($"无法从新列定义 '{newColumnDefinition}' 解析出列名");
                }

                if (!nameRegex.IsMatch(newColumnName))
                {
                    return OperationResult<bool>.Fail($"新列名 '{newColumnName}' 包含非法字符");
                }

                // Check if table exists
                if (!TableExists(tableName).Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在");
                }

                // Check if the original column exists
                if (!ColumnExists(tableName, oldColumnName).Success)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 中不存在列 '{oldColumnName}', 无法修改");
                }

                // Check if new column name already exists (if renaming)
                if (!oldColumnName.Equals(newColumnName, StringComparison.OrdinalIgnoreCase) &&
                    ColumnExists(tableName, newColumnName).Success)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 中已存在列 '{newColumnName}', 无法重命名列 '{oldColumnName}'");
                }

                // A change of case only, such as "age" to "Age", is not a rename here, so the copy
                // uses SELECT *.
                bool isRename = !oldColumnName.Equals(newColumnName, StringComparison.OrdinalIgnoreCase);
                // table_info returns rows in column order, which the positional SELECT * copy
                // depends on.
                var columnRows = Query($"PRAGMA table_info({tableName});").Data.Rows.Cast<DataRow>().ToList();
                Func<DataRow, bool> isOld = r => string.Equals(r["name"] as string, oldColumnName, StringComparison.OrdinalIgnoreCase);
                // pk holds each column's 1-based position in the primary key and 0 otherwise.
                // Ordering by it keeps a composite key's order: pk values a=2 and b=1 give PRIMARY
                // KEY(b, a). The altered column is listed under its new name.
                var keyColumns = columnRows.Where(r => (r["pk"] as long? ?? 0) > 0).OrderBy(r => r["pk"]).Select(r => isOld(r) ? newColumnName : (string)r["name"]).ToList();
                // Other columns are rebuilt from name, type, NOT NULL, DEFAULT and an inline
                // PRIMARY KEY only when the key has one column. The altered column uses
                // newColumnDefinition verbatim, so it carries only the constraints written into
                // it. A composite key is added as one table constraint, then the kept UNIQUE,
                // FOREIGN KEY and CHECK constraints. For t(id INTEGER PRIMARY KEY, age INTEGER NOT
                // NULL) with "years REAL" the list is "id INTEGER PRIMARY KEY, years REAL".
                var columnDefinitions = columnRows.Select(r => isOld(r) ? newColumnDefinition : $"{r["name"]} {r["type"]}"
                    + (r["notnull"] as long? == 1 ? " NOT NULL" : "") + (r["dflt_value"] is string d ? " DEFAULT " + d : "") + (r["pk"] as long? == 1 && keyColumns.Count == 1 ? " PRIMARY KEY" : ""))
                    .Concat(keyColumns.Count > 1 ? new[] { $"PRIMARY KEY({string.Join(", ", keyColumns)})" } : new string[0])
                    .Concat(KeptTableSchema(tableName, oldColumnName, newColumnName, out var schemaObjects));

                // Build all SQL statements for transaction execution
                var sqlStatements = new List<string>();
                // The temporary name is tableName plus "_new". If a table with that name already
                // exists, CREATE fails and Edit rolls back the whole batch.
                sqlStatements.Add($"CREATE TABLE {tableName}_new ({string.Join(", ", columnDefinitions)});");
                // A rename uses explicit column lists that line up old and new names by position,
                // e.g. "INSERT INTO t_new (id, years) SELECT id, age FROM t;". Without a rename
                // the new table has the same columns in the same order, so SELECT * lines up.
                sqlStatements.Add(isRename
                    ? $"INSERT INTO {tableName}_new ({string.Join(", ", columnRows.Select(r => isOld(r) ? newColumnName : r["name"]))}) SELECT {string.Join(", ", columnRows.Select(r => r["name"]))} FROM {tableName};"
                    : $"INSERT INTO {tableName}_new SELECT * FROM {tableName};");
                // The original table must be dropped before the rename can take its name, so these
                // two steps cannot swap.
                sqlStatements.Add($"DROP TABLE {tableName};");
                sqlStatements.Add($"ALTER TABLE {tableName}_new RENAME TO {tableName};");
                // Indexes and triggers run last so they attach to the table under its final name.
                sqlStatements.AddRange(schemaObjects);

                // All steps share Edit's single transaction, so a failure at any step leaves the
                // original table unchanged.
                var editResult = Edit(sqlStatements);
                if (!editResult.Success)
                {
                    return OperationResult<bool>.Fail($"修改表 '{tableName}' 中列 '{oldColumnName}' 为 '{newColumnName}' 失败: {editResult.Message}");
                }

                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("修改列", $"修改表 '{tableName}' 中列 '{oldColumnName}'", ex);
                return OperationResult<bool>.Fail("修改列失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 删除表中的列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">要删除的列名</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        /// <remarks>
        /// 由于SQLite不直接支持DROP COLUMN，我们通过创建新表的方式实现：
        /// 1. 创建临时表结构（排除要删除的列）
        /// 2. 从原表复制数据到临时表
        /// 3. 删除原表
        /// 4. 重命名临时表为原表名
        /// 5. 重建原表的索引和触发器（引用被删除列的除外）
        /// </remarks>
        public OperationResult<bool> DropColumn(string tableName, string columnName)
        {
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }

                if (string.IsNullOrEmpty(columnName))
                {
                    return OperationResult<bool>.Fail("列名不能为空");
                }

                var nameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z0-9_]*$");
                if (!nameRegex.IsMatch(tableName))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }

                if (!nameRegex.IsMatch(columnName))
                {
                    return OperationResult<bool>.Fail($"列名 '{columnName}' 包含非法字符");
                }

                // 检查表是否存在
                if (!TableExists(tableName).Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在");
                }

                // 检查列是否存在
                if (!ColumnExists(tableName, columnName).Success)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 中列 '{columnName}' 不存在，无法删除");
                }

                // 获取表结构信息
                string pragmaSql = $"PRAGMA table_info({tableName});";
                var tableInfoResult = Query(pragmaSql);
                
                if (!tableInfoResult.Success)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 结构信息获取失败");
                }

                // 构建新的列定义（排除要删除的列）
                var columnDefinitions = new List<string>();
                var columnNames = new List<string>();
                // The filter "pk > 0" sorted by "pk" gives the primary-key columns in key order,
                // as in AlterColumn. The column being dropped can be among them; that case is
                // refused below.
                var keyColumns = tableInfoResult.Data.Select("pk > 0", "pk").Select(r => (string)r["name"]).ToList();
                bool primaryKeyColumnFound = false;
                
                // 遍历DataTable中的行
                foreach (DataRow row in tableInfoResult.Data.Rows)
                {
                    string colName = row["name"] as string;
                    
                    if (string.IsNullOrEmpty(colName))
                    {
                        return OperationResult<bool>.Fail($"表 '{tableName}' 结构信息解析失败：列名为空");
                    }
                    
                    // The column to drop is skipped by a case-insensitive match, and its pk value
                    // is kept for the check below.
                    if (string.Equals(colName, columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // 检查要删除的列是否是主键
                        long isPkValue = row["pk"] as long? ?? 0;
                        primaryKeyColumnFound = isPkValue > 0;
                        continue; // 跳过要删除的列
                    }

                    // 构建列定义字符串
                    string colType = row["type"] as string ?? "";
                    string constraints = "";
                    
                    // 添加NOT NULL约束
                    long notNullFlag = row["notnull"] as long? ?? 0;
                    if (notNullFlag == 1)
                    {
                        constraints += " NOT NULL";
                    }
                    
                    // 添加DEFAULT约束
                    var defaultValue = row["dflt_value"];
                    if (defaultValue != null && defaultValue != DBNull.Value && 
                        !string.IsNullOrEmpty(defaultValue.ToString()))
                    {
                        constraints += $" DEFAULT {defaultValue}"; // dflt_value is the default as written, quotes included
                    }
                    
                    // 添加主键约束（复合主键在列定义之后作为表约束添加）
                    long pkFlag = row["pk"] as long? ?? 0;
                    // PRIMARY KEY is inlined only for a single-column key; a composite key is
                    // added after the loop as a table constraint.
                    if (pkFlag == 1 && keyColumns.Count == 1)
                    {
                        constraints += " PRIMARY KEY";
                    }
                    
                    // Trim removes trailing spaces when type and constraints are empty, so a
                    // column declared without a type becomes just "note".
                    string columnDefinition = (colName + " " + colType + " " + constraints).Trim();
                    columnDefinitions.Add(columnDefinition);
                    columnNames.Add(colName);
                }

                // Reached when the only column was the skipped one. This check runs before the
                // primary-key check, so a one-column table gets this message even when that column
                // is its key.
                if (columnDefinitions.Count == 0)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 只有一个列 '{columnName}', 无法删除");
                }

                // 主键列不允许删除
                if (primaryKeyColumnFound)
                {
                    // Any column with pk > 0 is refused, including one that is only part of a
                    // composite key.
                    return OperationResult<bool>.Fail($"表 '{tableName}' 的主键列 '{columnName}' 不能删除");
                }

                // 复合主键和其余表约束附在列定义之后
                if (keyColumns.Count > 1)
                {
                    columnDefinitions.Add($"PRIMARY KEY({string.Join(", ", keyColumns)})");
                }
                // Passing null drops every UNIQUE, FOREIGN KEY or CHECK constraint, index and
                // trigger whose text mentions the column.
                columnDefinitions.AddRange(KeptTableSchema(tableName, columnName, null, out var schemaObjects));
                
                // 执行SQL语句进行表结构修改
                var sqlStatements = new List<string>();
                
                // 1. 创建临时表
                sqlStatements.Add($"CREATE TABLE {tableName}_new ({string.Join(", ", columnDefinitions)});");
                
                // 2. 复制数据到临时表
                sqlStatements.Add($"INSERT INTO {tableName}_new ({string.Join(", ", columnNames)}) " +
                                 $"SELECT {string.Join(", ", columnNames)} FROM {tableName};");
                
                // 3. 删除原表
                sqlStatements.Add($"DROP TABLE {tableName};");
                
                // 4. 重命名临时表
                sqlStatements.Add($"ALTER TABLE {tableName}_new RENAME TO {tableName};");

                // 5. 重建索引和触发器
                sqlStatements.AddRange(schemaObjects);

                // The five steps run as one Edit batch, so either all commit or the original table
                // is left intact.
                var editResult = Edit(sqlStatements);
                if (!editResult.Success)
                {
                    return OperationResult<bool>.Fail($"删除表 '{tableName}' 中列 '{columnName}' 失败: {editResult.Message}");
                }

                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("删除列", $"删除表 '{tableName}' 中列 '{columnName}'", ex);
                return OperationResult<bool>.Fail("删除列失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 检查数据库中指定的索引是否存在
        /// </summary>
        /// <param name="indexName">要检查的索引名</param>
        /// <returns>操作结果，成功时包含布尔值表示索引是否存在，失败时包含错误信息</returns>
        public OperationResult<bool> IndexExists(string indexName)
        {
            // Like ColumnExists, a missing index is reported as Fail, so CreateIndex and DropIndex
            // treat Success as "exists". The search covers every index in the database, because
            // SQLite index names are database-wide.
            try
            {
                if (string.IsNullOrEmpty(indexName))
                {
                    return OperationResult<bool>.Fail("索引名不能为空");
                }

                // 使用正则表达式验证名称格式
                if (!Regex.IsMatch(indexName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"索引名 '{indexName}' 包含非法字符");
                }

                string sql = $"SELECT name FROM sqlite_master WHERE type='index' AND name='{indexName}';";
                var result = Query(sql);
                
                if (!result.Success)
                {
                    return OperationResult<bool>.Fail($"检查索引 '{indexName}' 是否存在时发生错误");
                }
                
                // 检查查询结果中是否包含该索引
                if (result.Data.Rows.Count > 0)
                {
                    // Any row at all means an index with this exact name exists.
                    return OperationResult<bool>.Ok(true);
                }
                
                return OperationResult<bool>.Fail($"索引 '{indexName}' 不存在");
            }
            catch (Exception ex)
            {
                WriteErrorLog("检查索引存在", $"检查索引 '{indexName}' 是否存在", ex);
                return OperationResult<bool>.Fail("检查索引存在失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 创建新索引
        /// </summary>
        /// <param name="indexName">要创建的索引名</param>
        /// <param name="tableName">表名</param>
        /// <param name="columns">组成索引的列名,只支持传入已存在列的名称，而非列定义</param>
        /// <param name="isUnique">是否创建唯一索引</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> CreateIndex(string indexName, string tableName, string columns, bool isUnique = false)
        {
            try
            {
                if (string.IsNullOrEmpty(indexName))
                {
                    return OperationResult<bool>.Fail("索引名不能为空");
                }
                
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<bool>.Fail("表名不能为空");
                }
                
                if (string.IsNullOrEmpty(columns))
                {
                    return OperationResult<bool>.Fail("索引列不能为空");
                }
                
                // 使用正则表达式验证名称格式
                var nameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z0-9_]*$");
                if (!nameRegex.IsMatch(indexName))
                {
                    return OperationResult<bool>.Fail($"索引名 '{indexName}' 包含非法字符");
                }
                
                if (!nameRegex.IsMatch(tableName))
                {
                    return OperationResult<bool>.Fail($"表名 '{tableName}' 包含非法字符");
                }
                
                // 检查列名是否包含非法字符（多列以逗号分隔）
                if (columns.Contains(";"))
                {
                    return OperationResult<bool>.Fail($"索引列 '{columns}' 包含非法字符");
                }
                
                // A successful IndexExists means the name is already taken.
                if(IndexExists(indexName).Success)
                {
                    return OperationResult<bool>.Fail($"索引 '{indexName}' 已存在，无法创建");
                }
                
                if(!TableExists(tableName).Data)
                {
                    return OperationResult<bool>.Fail($"表 '{tableName}' 不存在");
                }
                
                // With isUnique false the statement reads "CREATE  INDEX ...", with two spaces,
                // which SQLite accepts.
                string uniqueClause = isUnique ? "UNIQUE" : "";
                // columns is only checked for ";" and is otherwise used verbatim, so "a, b DESC"
                // is accepted. A column that does not exist makes the CREATE fail inside Edit, and
                // that message is returned.
                string sql = $"CREATE {uniqueClause} INDEX {indexName} ON {tableName} ({columns});";
                var createResult = Edit(new List<string> { sql });

                if (!createResult.Success)
                {
                    return OperationResult<bool>.Fail($"创建索引 '{indexName}' 失败: {createResult.Message}");
                }

                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("创建索引", $"创建索引 '{indexName}'", ex);
                return OperationResult<bool>.Fail("创建索引失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 删除索引
        /// </summary>
        /// <param name="indexName">要删除的索引名</param>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> DropIndex(string indexName)
        {
            try
            {
                if (string.IsNullOrEmpty(indexName))
                {
                    return OperationResult<bool>.Fail("索引名不能为空");
                }
                
                if (!Regex.IsMatch(indexName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<bool>.Fail($"索引名 '{indexName}' 包含非法字符");
                }
                
                // Absence shows up as a failed IndexExists, so any failure there, including a
                // query error, stops the drop.
                if(!IndexExists(indexName).Success)
                {
                    return OperationResult<bool>.Fail($"索引 '{indexName}' 不存在，无法删除");
                }
                
                // SQLite refuses to drop an automatic index that enforces a UNIQUE or PRIMARY KEY
                // constraint; that error comes back through Edit's Fail message.
                string sql = $"DROP INDEX {indexName};";
                var dropResult = Edit(new List<string> { sql });
                
                if (!dropResult.Success)
                {
                    return OperationResult<bool>.Fail($"删除索引 '{indexName}' 失败: {dropResult.Message}");
                }
                
                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("删除索引", $"删除索引 '{indexName}'", ex);
                return OperationResult<bool>.Fail("删除索引失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 获取指定表的所有列信息
        /// </summary>
        /// <param name="tableName">要获取列信息的表名</param>
        /// <returns>操作结果，成功时包含DataTable，失败时包含错误信息</returns>
        public OperationResult<DataTable> GetTableColumns(string tableName)
        {
            try
            {
                if (string.IsNullOrEmpty(tableName))
                {
                    return OperationResult<DataTable>.Fail("表名不能为空");
                }
                
                if (!Regex.IsMatch(tableName, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
                {
                    return OperationResult<DataTable>.Fail($"表名 '{tableName}' 包含非法字符");
                }
                
                if(!TableExists(tableName).Data)
                {
                    return OperationResult<DataTable>.Fail($"表 '{tableName}' 不存在");
                }
                
                string sql = $"PRAGMA table_info({tableName});";
                var result = Query(sql);
                
                if(!result.Success)
                {
                    return OperationResult<DataTable>.Fail($"表 '{tableName}' 列信息获取失败");
                }

                return OperationResult<DataTable>.Ok(result.Data);
            }
            catch (Exception ex)
            {
                WriteErrorLog("获取列信息", $"获取表 '{tableName}' 的列信息", ex);
                return OperationResult<DataTable>.Fail("获取表列信息失败: " + ex.Message);
            }
        }
        
        /// <summary>
        /// 获取数据库中所有表的名称
        /// </summary>
        /// <returns>操作结果，成功时包含表名列表，失败时包含错误信息</returns>
        public OperationResult<List<string>> GetAllTableNames()
        {
            try
            {
                // type='table' excludes views and indexes but includes SQLite's internal tables,
                // such as sqlite_sequence when present.
                string sql = "SELECT name FROM sqlite_master WHERE type='table';";
                var result = Query(sql);
                
                if(!result.Success)
                {
                    return OperationResult<List<string>>.Fail("获取表名时发生错误");
                }
                
                var tableNames = new List<string>();
                foreach (DataRow row in result.Data.Rows)
                {
                    string tableName = row["name"] as string;
                    // Rows with a null or empty name are skipped, so the list holds only usable
                    // names.
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        tableNames.Add(tableName);
                    }
                }
                
                return OperationResult<List<string>>.Ok(tableNames);
            }
            catch (Exception ex)
            {
                WriteErrorLog("获取所有表名", "获取数据库中所有表名", ex);
                return OperationResult<List<string>>.Fail("获取所有表名失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 压缩数据库文件，回收删除表等操作所释放的空间
        /// </summary>
        /// <returns>操作结果，成功时包含true，失败时包含错误信息</returns>
        public OperationResult<bool> VacuumDatabase()
        {
            try
            {
                // VACUUM不能在事务中执行
                using (var connection = new SqliteConnection(connectionString))
                {
                    connection.Open();
                    // Rebuilds the database file on its own connection with no transaction,
                    // reclaiming free pages. Unlike Edit, it is not followed by CheckAndBackup,
                    // and the baseline size is left unchanged.
                    ExecuteNonQuery(connection, "VACUUM;");
                }
                
                return OperationResult<bool>.Ok(true);
            }
            catch (Exception ex)
            {
                WriteErrorLog("压缩数据库", "VacuumDatabase", ex);
                return OperationResult<bool>.Fail($"压缩数据库失败: {ex.Message}");
            }
        }
    }
}
