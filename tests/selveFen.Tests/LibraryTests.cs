using System;
using System.Collections.Generic;
using System.IO;
using DbLikeSQLite;
using FennedexMethod;
using Xunit;

namespace selveFen.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void DbLinkEditAndQueryRoundTrip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "selveFen-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var link = DblikeSql.dbLink(Path.Combine(dir, "book.db"), "pw", false);
            Assert.True(link.Success, link.Message);

            var edit = link.Data.Edit(new List<string> { "create table t(a TEXT, b REAL)", "insert into t values('x', 1.5)" });
            Assert.True(edit.Success, edit.Message);

            var query = link.Data.Query("select * from t");
            Assert.True(query.Success, query.Message);
            Assert.Equal("x", query.Data.Rows[0]["a"]);
            Assert.Equal(1.5, query.Data.Rows[0]["b"]);
        }

        [Fact]
        public void AmountInChineseCapitals()
        {
            Assert.Equal("壹仟贰佰叁拾肆元伍角陆分", CMod.CStringToUpMoney("1234.56"));
        }
    }
}
