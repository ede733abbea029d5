using System.Data;
using System.Threading.Tasks;

namespace DbLikeSQLite
{
    public partial class DblikeSql
    {
        /// <summary>
        /// 在后台线程执行查询并返回结果表（刷新用）；查询失败时返回 null
        /// </summary>
        /// <param name="sql">要执行的SQL查询语句</param>
        public Task<DataTable> F5QueryAsync(string sql)
        {
            return Task.Run(() => Query(sql).Data);
        }
    }
}
