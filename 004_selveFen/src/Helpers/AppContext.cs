using DbLikeSQLite;

namespace selveFen.Helpers
{
    /// <summary>
    /// 登录会话（单例）：登录窗体通过 Initialize 填写，其余窗体读取
    /// </summary>
    public class AppContext
    {
        private static AppContext _instance = new AppContext();
        private DblikeSql _db;
        private string _dbPath;

        public static AppContext Instance => _instance;

        public string AppName { get; private set; }
        public string DbPassword { get; private set; }
        public string UserName { get; private set; }
        public string UserId { get; private set; }
        public bool IsEdit { get; private set; }
        public bool IsAdmin { get; private set; }
        public bool IsLoc { get; private set; }
        public string LoginDate { get; set; }
        public string MachineCode { get; set; }

        public DblikeSql csql => _db;
        public string DatabasePath => _dbPath;
        public bool IsDatabaseAvailable => _db != null;

        public void Initialize(string appName, string dbPath, string dbPassword, string location, string userName, string userId, bool isEdit, bool isAdmin, DblikeSql db)
        {
            AppName = appName;
            _dbPath = dbPath;
            DbPassword = dbPassword;
            IsLoc = string.IsNullOrEmpty(location);   // 未指定远程位置即本地账套
            UserName = userName;
            UserId = userId;
            IsEdit = isEdit && isAdmin;   // 升级(编辑)模式须有数据库管理权限
            IsAdmin = isAdmin;
            _db = db;
        }

        public override string ToString() => AppName + "|" + UserName + "|" + LoginDate;
    }
}
