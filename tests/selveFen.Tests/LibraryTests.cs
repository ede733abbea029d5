using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DbLikeSQLite;
using FennedexMethod;
using selveFen.Class;
using WelviLor;
using Xunit;

namespace selveFen.Tests
{
    public class LibraryTests
    {
        private static DblikeSql NewDb(out string path, string password = "pw", bool isbf = false)
        {
            path = Path.Combine(TestBook.NewFolder(), "book.db");
            var link = DblikeSql.dbLink(path, password, isbf);
            Assert.True(link.Success, link.Message);
            return link.Data;
        }

        private static DataTable Table(string columns, params object[][] rows)
        {
            var dt = new DataTable();
            foreach (string c in columns.Split(',')) dt.Columns.Add(c);
            foreach (var r in rows) dt.Rows.Add(r);
            return dt;
        }

        // ---- DbLikeSQLite: access ----

        [Fact]
        public void DbLinkEditAndQueryRoundTrip()
        {
            var db = NewDb(out _);
            var edit = db.Edit(new List<string> { "create table t(a TEXT, b REAL, c INTEGER)", "insert into t values('x', 1.5, 2)" });
            Assert.True(edit.Success, edit.Message);
            Assert.True(db.Edit("insert into t values('y', 2.5, 3)").Success);

            var query = db.Query("select * from t order by a");
            Assert.True(query.Success, query.Message);
            Assert.Equal(new object[] { "x", 1.5, 2L }, query.Data.Rows[0].ItemArray);

            var set = db.Query(new List<string> { "select count(*) n from t", "select a from t where c = 3" });
            Assert.True(set.Success, set.Message);
            Assert.Equal(2, set.Data.Tables.Count);
            Assert.Equal("y", set.Data.Tables[1].Rows[0]["a"]);

            var join = db.Query("select t.c, u.c from t, t u where t.a = 'x' and u.a = 'y'");
            Assert.True(join.Success, join.Message);
            Assert.Equal(new[] { "c", "c1" }, join.Data.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { 2L, 3L }, join.Data.Rows[0].ItemArray);
            db.Exec("create table b(d BLOB)", "insert into b values(x'00ff10')");
            Assert.Equal(new byte[] { 0, 255, 16 }, db.Query("select d from b").Data.Rows[0]["d"]);
            Assert.Equal("z", db.Query("select case when a = 'y' then 'z' end e from t order by a").Data.Rows[1]["e"]);
        }

        [Fact]
        public void DbLinkRefusesWhatItCannotOpen()
        {
            Assert.Equal("数据库路径不能为空", DblikeSql.dbLink("").Message);

            string dir = TestBook.NewFolder();
            var folder = DblikeSql.dbLink(dir, null, false);
            Assert.False(folder.Success);
            Assert.EndsWith("\n无法打开数据库文件，请检查路径是否正确或文件是否被占用", folder.Message);

            string text = Path.Combine(dir, "notes.db");
            File.WriteAllText(text, new string('x', 4096));
            var notDb = DblikeSql.dbLink(text, "pw", false);
            Assert.False(notDb.Success);
            Assert.EndsWith("\n请检查数据库文件是否正常, 密码是否输入正确", notDb.Message);
        }

        [Fact]
        public void AFailingStatementRollsTheBatchBack()
        {
            var db = NewDb(out _);
            db.Exec("create table t(a TEXT)");
            var edit = db.Edit(new List<string> { "insert into t values('x')", "insert into nosuch values(1)" });
            Assert.False(edit.Success);
            Assert.StartsWith("编辑失败: ", edit.Message);
            Assert.Equal(0L, db.Query("select count(*) n from t").Data.Rows[0]["n"]);

            Assert.Equal("SQL语句列表不能为空", db.Edit(new List<string>()).Message);
            Assert.Equal("SQL语句不能为空", db.Edit("").Message);
            Assert.StartsWith("查询失败: ", db.Query("select * from nosuch").Message);
        }

        [Fact]
        public void BulkInsertWritesEveryRowAndRefusesABadTableName()
        {
            var db = NewDb(out _);
            db.Exec("create table t(a TEXT, b TEXT)");
            var rows = Table("a,b", new object[] { "x", "1" }, new object[] { "y", DBNull.Value });
            var insert = db.BulkInsert(rows, "t");
            Assert.True(insert.Success, insert.Message);
            var back = db.Query("select a, b from t order by a").Data;
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal(DBNull.Value, back.Rows[1]["b"]);

            Assert.Equal("表名 't; drop table t' 包含非法字符", db.BulkInsert(rows, "t; drop table t").Message);
        }

        // ---- DbLikeSQLite: schema ----

        [Fact]
        public void SchemaOperations()
        {
            var db = NewDb(out _);
            Assert.True(db.CreateTable("t", "id INTEGER PRIMARY KEY, name TEXT").Success);
            Assert.True(db.TableExists("t").Data);
            Assert.True(db.AddColumn("t", "amount REAL DEFAULT 0").Success);
            Assert.True(db.ColumnExists("t", "amount").Success);
            Assert.True(db.CreateIndex("ix_t_name", "t", "name", true).Success);
            Assert.True(db.IndexExists("ix_t_name").Success);
            Assert.True(db.DropIndex("ix_t_name").Success);
            Assert.False(db.IndexExists("ix_t_name").Success);
            Assert.True(db.RenameTable("t", "u").Success);
            Assert.Equal(new[] { "id", "name", "amount" }, db.GetTableColumns("u").Data.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.Equal(new List<string> { "u" }, db.GetAllTableNames().Data);
            Assert.True(db.DropTable("u").Success);
            Assert.Empty(db.GetAllTableNames().Data);
            Assert.True(db.VacuumDatabase().Success);
        }

        [Fact]
        public void AlterColumnAndDropColumnKeepTheOtherColumns()
        {
            var db = NewDb(out _);
            db.Exec("create table t(id INTEGER PRIMARY KEY, name TEXT NOT NULL DEFAULT 'n/a', qty TEXT, note TEXT DEFAULT 'abc')",
                "insert into t(id, name, qty, note) values(1, 'x', '5', 'y')");

            var rename = db.AlterColumn("t", "qty", "quantity INTEGER");
            Assert.True(rename.Success, rename.Message);
            Assert.Equal(new object[] { 1L, "x", 5L, "y" }, db.Query("select id, name, quantity, note from t").Data.Rows[0].ItemArray);
            var retype = db.AlterColumn("t", "quantity", "quantity REAL");
            Assert.True(retype.Success, retype.Message);
            Assert.Equal(5.0, db.Query("select quantity from t").Data.Rows[0][0]);

            var drop = db.DropColumn("t", "quantity");
            Assert.True(drop.Success, drop.Message);
            db.Exec("insert into t(id) values(2)");
            Assert.Equal(new object[] { 2L, "n/a", "abc" }, db.Query("select * from t where id = 2").Data.Rows[0].ItemArray);
            Assert.Equal("表 't' 的主键列 'id' 不能删除", db.DropColumn("t", "id").Message);

            db.Exec("create table k(a TEXT, b TEXT, c TEXT UNIQUE CHECK(c <> 'bad'), d TEXT REFERENCES t(id), e TEXT, PRIMARY KEY(a, b))",
                "create index ix_k_e on k(e)", "create trigger tr_k after delete on k begin delete from t where id = old.d; end",
                "insert into k values('1', 'x', 'c1', '2', 'e1'), ('1', 'y', 'c2', '2', 'e2')");
            var alterKey = db.AlterColumn("k", "e", "ee TEXT");
            Assert.True(alterKey.Success, alterKey.Message);
            Assert.True(db.IndexExists("ix_k_e").Success);
            Assert.Equal("表 'k' 的主键列 'b' 不能删除", db.DropColumn("k", "b").Message);
            var dropIndexed = db.DropColumn("k", "ee");
            Assert.True(dropIndexed.Success, dropIndexed.Message);
            Assert.True(db.Edit("insert into k values('1', 'z', 'c3', '2')").Success);
            Assert.False(db.Edit("insert into k values('1', 'z', 'c4', '2')").Success);
            Assert.False(db.Edit("insert into k values('2', 'z', 'c1', '2')").Success);
            Assert.False(db.Edit("insert into k values('2', 'z', 'bad', '2')").Success);
            Assert.Equal("t", db.Query("PRAGMA foreign_key_list(k)").Data.Rows[0]["table"]);
            db.Exec("delete from k where b = 'z'");
            Assert.Equal(0L, db.Query("select count(*) n from t where id = 2").Data.Rows[0]["n"]);
        }

        [Fact]
        public void AMissingTableIsReportedAsMissing()
        {
            var db = NewDb(out _);
            var exists = db.TableExists("nosuch");
            Assert.True(exists.Success);
            Assert.False(exists.Data);
            Assert.Equal("表 'nosuch' 不存在，无法删除", db.DropTable("nosuch").Message);
            Assert.Equal("表 'nosuch' 不存在", db.ColumnExists("nosuch", "a").Message);
            Assert.Equal("表 'nosuch' 不存在，无法添加列", db.AddColumn("nosuch", "a TEXT").Message);
            Assert.Equal("表 'nosuch' 不存在，无法重命名", db.RenameTable("nosuch", "other").Message);
            Assert.Equal("表 'nosuch' 不存在", db.GetTableColumns("nosuch").Message);

            db.Exec("create table t(a TEXT)", "create table u(a TEXT)");
            Assert.Equal("表 't' 已存在，无法创建", db.CreateTable("t", "a TEXT").Message);
            Assert.Equal("新表名 'u' 已存在，无法重命名", db.RenameTable("t", "u").Message);
            Assert.Equal("表名 't-1' 包含非法字符", db.TableExists("t-1").Message);
        }

        // ---- DbLikeSQLite: backups ----

        [Fact]
        public void BackupDatabaseWritesAReadableCopy()
        {
            foreach (string password in new[] { "pw", null })
            {
                var db = NewDb(out string path, password);
                db.Exec("create table t(a TEXT)", "insert into t values('x')");
                string dir = Path.Combine(TestBook.NewFolder(), "copies");
                var backup = db.BackupDatabase(dir);
                Assert.True(backup.Success, backup.Message);
                Assert.Matches(@"^book_\d{8}_\d{6}\.db$", Path.GetFileName(backup.Data));
                Assert.Equal("x", DblikeSql.dbLink(backup.Data, password, false).Data.Query("select a from t").Data.Rows[0][0]);

                Assert.Equal("备份目录不能为空", db.BackupDatabase("").Message);
                File.Delete(path);
                Assert.Equal("数据库文件不存在", db.BackupDatabase(dir).Message);
            }
        }

        [Fact]
        public void AutomaticBackupKeepsTheTenNewest()
        {
            NewDb(out string path).Exec("create table t(a TEXT)", "insert into t values('x')");
            string folder = Path.Combine(Path.GetDirectoryName(path), "backup");
            Directory.CreateDirectory(folder);
            for (int i = 0; i < 10; i++)
            {
                string old = Path.Combine(folder, $"original_book_2020010{i}_000000.db");
                File.WriteAllText(old, "");
                File.WriteAllText(Path.ChangeExtension(old, ".txt"), "1");
                File.SetLastWriteTime(old, new DateTime(2020, 1, 1 + i));
            }

            var db = DblikeSql.dbLink(path, "pw", true).Data;
            db.PerformBackup();

            var kept = Directory.GetFiles(folder, "original_*.db").Select(Path.GetFileName).OrderBy(f => f).ToList();
            Assert.Equal(10, kept.Count);
            Assert.DoesNotContain("original_book_20200100_000000.db", kept);
            Assert.False(File.Exists(Path.Combine(folder, "original_book_20200100_000000.txt")));
            string newest = Path.Combine(folder, kept.Last());
            Assert.Equal(new FileInfo(path).Length.ToString(), File.ReadAllText(Path.ChangeExtension(newest, ".txt")));
            Assert.Equal("x", DblikeSql.dbLink(newest, "pw", false).Data.Query("select a from t").Data.Rows[0][0]);
            Assert.Contains("已备份数据库: " + kept.Last(), File.ReadAllText(Path.Combine(folder, "debug.log")));
        }

        // ---- FennedexMethod.CMod ----

        [Fact]
        public void AmountInChineseCapitals()
        {
            Assert.Equal("壹仟贰佰叁拾肆元伍角陆分", CMod.CStringToUpMoney("1,234.56"));
            Assert.Equal("零元整", CMod.CStringToUpMoney("0"));
            Assert.Equal("零元整", CMod.CStringToUpMoney(""));
            Assert.Equal("零元伍角", CMod.CStringToUpMoney("0.5"));
            Assert.Equal("壹拾元整", CMod.CStringToUpMoney("10.00"));
            Assert.Equal("壹佰零伍元零陆分", CMod.CStringToUpMoney("105.06"));
            Assert.Equal("壹亿元整", CMod.CStringToUpMoney("100000000"));
            Assert.Equal("壹亿零壹元整", CMod.CStringToUpMoney("100000001"));
            Assert.Equal("壹亿零伍万元整", CMod.CStringToUpMoney("100050000"));
            Assert.Equal("负伍元整", CMod.CStringToUpMoney("-5"));
        }

        [Fact]
        public void NumbersWithSeparators()
        {
            Assert.Equal("1,234,567.5", CMod.cMtoString(1234567.5));
            Assert.Equal("-123,456", CMod.cMtoString(-123456));
            Assert.Equal("999", CMod.cMtoString(999));
        }

        [Fact]
        public void JsonToAndFromTablesListsAndDictionaries()
        {
            var dt = Table("ID,Name", new object[] { "1", "a" }, new object[] { "2", "b" });
            string json = CMod.cObjToJson(dt);
            Assert.Equal("[{\"ID\":\"1\",\"Name\":\"a\"},{\"ID\":\"2\",\"Name\":\"b\"}]", json);
            Assert.Equal("b", CMod.cJsonToDatatable(json).Rows[1]["Name"]);
            Assert.Equal("a", CMod.cJsonToDatatable("{\"rows\":" + json + ",\"n\":2}", "rows").Rows[0]["Name"]);
            Assert.Equal(new List<string> { "x", "y" }, CMod.cJsonToList("[\"x\",\"y\"]"));
            Assert.Equal(2L, CMod.cJsonToDictionary("{\"k\":\"v\",\"n\":2}")["n"]);
            Assert.Equal(new Dictionary<string, string> { { "1", "a" }, { "2", "b" } }, CMod.cDatatableToDictionary(dt));
        }

        [Fact]
        public void SqlTextBuilders()
        {
            Assert.Equal("INSERT INTO t (a) VALUES ('it''s')", CMod.cToSqlint(new Hashtable { { "a", "it's" } }, "t"));
            Assert.Equal(new List<string> { "b='2'" }, CMod.cToSqlset(new Hashtable { { "a", "1" }, { "b", "2" } }, new[] { "a" }));
            var dt = Table("ID,FID", new object[] { "1", "f1;f2" }, new object[] { "2", "" });
            Assert.Equal(new List<string> { "INSERT INTO t (ID,FID) VALUES ('1','f1;f2')", "INSERT INTO t (ID) VALUES ('2')" }, CMod.cToSqlint(dt, "t"));
            Assert.Equal("ID in ('a','b''c')", CMod.cToSqlwhin(new List<string> { "a", "b'c" }, "ID"));
            Assert.Equal("ID in ('a')", CMod.cToSqlwhin(new[] { "a" }, "ID"));
            Assert.Equal("", CMod.cToSqlwhin(new List<string>(), "ID"));
            Assert.Equal("YsID in ('F1;F2','')", CMod.cToSqlwhin(dt, "FID", "YsID"));
            Assert.Equal("YsID in ('F1','F2','')", CMod.cToSqlwhin(dt.Select(), "FID", "YsID", ";"));
            Assert.Equal("", CMod.cToSqlwhin(dt, "nosuch", "YsID"));
        }

        [Fact]
        public void DataTableHelpers()
        {
            var dt = Table("ID,Name", new object[] { "1", "a" }, new object[] { "2", "b" }, new object[] { "3", "a" }, new object[] { "4", "" });
            Assert.Equal(new List<string> { "a", "b" }, CMod.cDatatableToList(dt, "Name"));
            Assert.Equal(new List<string> { "1", "3" }, CMod.cDatatableToList(dt, "ID", "Name='a'"));
            Assert.Equal(new List<string> { "A", "B", "" }, CMod.GetDataList("Name", dt));
            Assert.Equal(new List<string> { "A" }, CMod.GetDataList("Name", dt.Select("ID='1'")));
            Assert.Equal(new List<string> { "A", "B" }, CMod.GetDataList("Name", new DataSet { Tables = { dt } }));
            Assert.Equal(new[] { "3", "1" }, CMod.CopyData(dt, "Name='a'", "ID desc").Rows.Cast<DataRow>().Select(r => r["ID"]));
            Assert.Equal(4, CMod.CopyData(dt).Rows.Count);
            Assert.Equal("b", CMod.CopyData(dt.Select("ID='2'")).Rows[0]["Name"]);
            Assert.Equal(0, CMod.CopyData(dt.Select("ID='9'")).Rows.Count);
            Assert.Equal(new List<string> { "ID", "Name" }, CMod.GetDataComs(dt));
            Assert.Equal(new List<string> { "A", "B" }, CMod.GetModelsKeys(new { A = 1, B = "x" }));
            Assert.True(CMod.Cint("12"));
            Assert.False(CMod.Cint("1.5"));

            string ng = "";
            Assert.True(CMod.DataTableAddDictionary(ref dt, new Dictionary<string, string> { { "ID", "5" }, { "Name", "e" } }, ref ng));
            Assert.True(CMod.DataTableAddHashtable(ref dt, new Hashtable { { "ID", "6" } }));
            Assert.True(CMod.DataTableEditDictionary(ref dt, new Dictionary<string, string> { { "ID", "5" }, { "Name", "E" } }, "ID", ref ng));
            Assert.Equal("E", dt.Select("ID='5'")[0]["Name"]);
            Assert.Equal(6, dt.Rows.Count);
            Assert.Equal("1", CMod.DataTableCheckKey(dt, new List<string> { "id", "NAME" })["bool"]);
            var check = CMod.bll_checkDataEdit(CMod.CopyData(dt.Select("ID in ('1','2')")), "admin", 1, new List<string> { "ID" }, new List<string> { "Name" }, "ID");
            Assert.Equal("1", check["bool"]);
        }

        [Fact]
        public void DataTableHelpersRefuseMissingColumnsAndValues()
        {
            var dt = Table("ID,Name", new object[] { "1", "a" }, new object[] { "1", "" });
            string ng = "";
            Assert.False(CMod.DataTableAddDictionary(ref dt, new Dictionary<string, string> { { "Qty", "1" } }, ref ng));
            Assert.Equal("dt 中无 Qty列.", ng);
            Assert.True(CMod.DataTableAddDictionary(ref dt, new Dictionary<string, string> { { "ID", "2" }, { "Qty", "1" } }, ref ng, false));
            Assert.True(CMod.DataTableEditDictionary(ref dt, new Dictionary<string, string> { { "ID", "2" }, { "Name", "b" }, { "Qty", "1" } }, "ID", ref ng, false));
            Assert.Equal("b", dt.Select("ID='2'")[0]["Name"]);
            Assert.False(CMod.DataTableAddHashtable(ref dt, new Hashtable { { "Qty", "1" } }));
            Assert.False(CMod.DataTableEditDictionary(ref dt, new Dictionary<string, string> { { "ID", "9" } }, "ID", ref ng));
            Assert.Equal("未在 dt 中找到数据!", ng);
            Assert.False(CMod.DataTableEditDictionary(ref dt, new Dictionary<string, string> { { "Name", "x" } }, "ID", ref ng));
            Assert.Equal("在 dic 中未找到 ID 列，无法定位数 dt 数据!", ng);
            Assert.Equal("未传入 qty", CMod.DataTableCheckKey(dt, new List<string> { "ID", "Qty" })["ng"]);

            List<string> id = new List<string> { "ID" };
            Assert.Equal("未填写 操作人(douserid)", CMod.bll_checkDataEdit(dt, "", 0, id)["ng"]);
            Assert.Equal("未填写 dt中必有列位", CMod.bll_checkDataEdit(dt, "admin", 0)["ng"]);
            Assert.Equal("dt 未传入 qty", CMod.bll_checkDataEdit(dt, "admin", 0, new List<string> { "Qty" })["ng"]);
            Assert.Equal("dt 未传入 qty", CMod.bll_checkDataEdit(dt, "admin", 0, id, new List<string> { "Qty" })["ng"]);
            Assert.Equal("未填写 显示Name值", CMod.bll_checkDataEdit(dt, "admin", 0, id, new List<string> { "Name" })["ng"]);
            Assert.Equal("传入要修改id 不能重复", CMod.bll_checkDataEdit(CMod.CopyData(dt.Select("ID='1'")), "admin", 0, id, null, "ID")["ng"]);
        }

        [Fact]
        public void RowAndTableComparison()
        {
            var old = Table("ID,Name,Qty", new object[] { "1", "a", "5" }, new object[] { "2", "b", "6" });
            var now = Table("ID,Name,Qty", new object[] { "1", "it's", "" }, new object[] { "2", "b", "N/A" });
            var keys = new List<string> { "Name", "Qty" };

            Assert.Equal("name='it''s',qty=''", CMod.DataRowCheckVal(old.Rows[0], now.Rows[0], keys)["sqlset"]);
            Assert.Equal("name='it''s'", CMod.DataRowCheckValNA(old.Rows[0], now.Rows[0], keys)["sqlset"]);
            Assert.Equal("qty=''", CMod.DataRowCheckValNA(old.Rows[1], now.Rows[1], keys, new List<string> { "name" })["sqlset"]);
            Assert.Equal("drold 没有price列", CMod.DataRowCheckVal(old.Rows[0], now.Rows[0], new List<string> { "Price" })["ng"]);

            DataTable edit = null;
            Assert.Equal("1", CMod.DataTableCheckVal(old, now, "ID", "ID", ref edit)["bool"]);
            Assert.Equal(new[] { "1|Name|a|it's", "1|Qty|5|", "2|Qty|6|N/A" }, edit.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            Assert.Equal("1", CMod.DataTableCheckValNA(old, now, "ID", "ID", ref edit, keys)["bool"]);
            Assert.Equal(new[] { "1|Name|a|it's", "2|Qty|6|" }, edit.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));

            Assert.Equal("没有找到可修改项!", CMod.DataTableCheckVal(old, old, "ID", "ID", ref edit)["ng"]);
            Assert.Equal("未找到列 Price，无法修改!", CMod.DataTableCheckVal(old, now, "ID", "ID", ref edit, new List<string> { "Price" })["ng"]);
            now.Rows[1]["ID"] = "9";
            Assert.Equal("在dtold 中 未找到数据 (ID :9)，无法修改!", CMod.DataTableCheckValNA(old, now, "ID", "ID", ref edit)["ng"]);
        }

        [Fact]
        public void ChangeLogComparison()
        {
            var log = Table("ID,Editor,EditTime,Remark,Amount,Name",
                new object[] { "A", "bob", "2024-01-03 09:00:00", "fix", "2", "x" },
                new object[] { "A", "amy", "2024-01-01 09:00:00", "new", "1", "" },
                new object[] { "B", "amy", "2024-01-02 09:00:00", "new", "7", "y" });
            var names = new Dictionary<string, string> { { "Amount", "金额" }, { "Name", "名称" } };

            var result = CMod.procCompareDataLog(log, "ID", "Editor", "EditTime", "Remark", names);
            Assert.Equal(new[] { "修改时间", "对象ID", "修改项", "改前值", "改后值", "变更摘要", "修改人", "修改原因" }, result.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { new DateTime(2024, 1, 3, 9, 0, 0), "A", "金额", "1", "2", "金额: [1] → [2]", "bob", "fix" }, result.Rows[0].ItemArray);
            Assert.Equal(new object[] { "名称", "(空)", "x" }, result.Rows[1].ItemArray.Skip(2).Take(3));
            Assert.Equal(2, result.Rows.Count);

            Assert.Equal("数据表中不存在列: Who", Assert.Throws<ArgumentException>(() => CMod.procCompareDataLog(log, "ID", "Who", "EditTime", "Remark", names)).Message);
            Assert.Equal("源数据表不能为空", Assert.Throws<ArgumentException>(() => CMod.procCompareDataLog(log.Clone(), "ID", "Editor", "EditTime", "Remark", names)).Message);
            Assert.Equal("字段显示名称字典不能为空", Assert.Throws<ArgumentException>(() => CMod.procCompareDataLog(log, "ID", "Editor", "EditTime", "Remark", new Dictionary<string, string>())).Message);
        }

        [Fact]
        public void UnixTime()
        {
            var t = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            Assert.Equal("1704164645", CMod.cTimeToUnix(t.ToLocalTime()));
            Assert.Equal("1704164645000", CMod.cTimeToUnix(t, true));
            Assert.Equal(t.ToLocalTime(), CMod.cUnixToTime(1704164645));
            Assert.Equal(t.ToLocalTime(), CMod.cUnixToTime(1704164645000, true));
        }

        // ---- WelviLor, Crypto, the program's helpers ----

        [Fact]
        public void SelectedRowsOfAGrid()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView { AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.CellSelect };
                grid.Columns.Add("ID", "ID");
                grid.Columns.Add("Name", "Name");
                foreach (var id in new[] { "a", "b", "c", "b" }) grid.Rows.Add(id, "n" + id);
                form.Controls.Add(grid);
                form.Show();
                grid.ClearSelection();
                grid.Rows[1].Cells[0].Selected = true;
                grid.Rows[1].Cells[1].Selected = true;
                grid.Rows[3].Cells[1].Selected = true;
                grid.Rows[2].Cells[1].Selected = true;

                Assert.Equal(new[] { "b", "c" }, CCtrl.SelectedDataGrid(grid, "ID").OrderBy(s => s));
                Assert.Equal(new[] { 1, 2, 3 }, CCtrl.SelectedDataGrid(grid).OrderBy(i => i));

                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Assert.Equal(new[] { "a" }, CCtrl.SelectedDataGrid(grid, "ID"));
                Assert.Equal(new[] { 0 }, CCtrl.SelectedDataGrid(grid));
            }
        }

        [Fact]
        public void AesEncryptThenDecryptGivesTheTextBack()
        {
            string secret = "{\"machineCode\":\"机器码-01\"}";
            string sealedText = Crypto.AesHelper.Encrypt(secret);
            Assert.NotEqual(secret, sealedText);
            Assert.Equal(secret, Crypto.AesHelper.Decrypt(sealedText));
        }

        [Fact]
        public void DeviceHashIsStable()
        {
            string hash = new HardwareInfoCollector().GenerateDeviceHash();
            Assert.Matches("^[0-9a-f]{64}$", hash);
            Assert.Equal(hash, new HardwareInfoCollector().GenerateDeviceHash());
        }

        private static void WithSettings(string db, string licence, string upLike, Action check)
        {
            var files = new[] { 64828, 64860, 64902 }.Select(id => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, global::StringTable.StringTable.Get(id))).ToArray();
            var texts = new[] { db, licence, upLike };
            try
            {
                for (int i = 0; i < 3; i++) if (texts[i] != null) File.WriteAllText(files[i], texts[i]);
                check();
            }
            finally
            {
                foreach (string f in files) File.Delete(f);
            }
        }

        [Fact]
        public void SettingsFilesAreRead()
        {
            WithSettings(
                "[{\"isLoc\":true,\"sysSay\":\"本地\",\"dbPath\":\"/data/book.db\",\"dblic\":\"k\"}]",
                "{\"cominfo\":{\"mbid\":\"MB1\",\"hddid\":\"HD1\",\"cpumodel\":\"CPU\",\"mac\":\"00:11\"},\"license_key\":{\"edtime\":\"2030-01-01\",\"dbpwd\":\"secret\"},\"dbpath\":\"/data/book.db\",\"ConfigVersion\":\"2.1\"}",
                "{\"dbconfig\":{\"dbPath\":\"/data/book.db\"},\"userinfo\":{\"userid\":\"admin\",\"pwdbool\":true}}",
                () =>
                {
                    var db = cGetFile.GetDbConfigs().Single();
                    Assert.Equal(new object[] { true, "本地", "/data/book.db", "k" }, new object[] { db.isLoc, db.sysSay, db.dbPath, db.dblic });
                    var licence = cGetFile.GetLicenseConfigs();
                    Assert.Equal(new[] { "MB1", "HD1", "CPU", "00:11", "2030-01-01", "secret", "/data/book.db", "2.1" },
                        new[] { licence.cominfo.MotherboardId, licence.cominfo.hddid, licence.cominfo.cpumodel, licence.cominfo.MacAddress, licence.license_key.edtime, licence.license_key.DbPassword, licence.dbpath, licence.ConfigVersion });
                    var upLike = cGetFile.GetUpLikeConfig();
                    Assert.Equal("/data/book.db", upLike.dbconfig.dbPath);
                    Assert.Equal("admin", upLike.userinfo.userid);
                    Assert.True(upLike.userinfo.pwdbool);
                });
        }

        [Fact]
        public void SettingsFilesMissingOrBroken()
        {
            WithSettings(null, null, null, () =>
            {
                Assert.Empty(cGetFile.GetDbConfigs());
                Assert.Equal("2.0.0.0", cGetFile.GetLicenseConfigs().ConfigVersion);
                Assert.NotNull(cGetFile.GetUpLikeConfig().userinfo);
            });
            WithSettings("{broken", "{broken", "{broken", () =>
            {
                Assert.Empty(cGetFile.GetDbConfigs());
                Assert.Equal("0001-01-01", cGetFile.GetLicenseConfigs().license_key.edtime);
                Assert.Null(cGetFile.GetUpLikeConfig());
            });
            WithSettings("", "", "", () =>
            {
                Assert.Empty(cGetFile.GetDbConfigs());
                Assert.Equal("2.0.0.0", cGetFile.GetLicenseConfigs().ConfigVersion);
                Assert.Null(cGetFile.GetUpLikeConfig());
            });
        }
    }
}
