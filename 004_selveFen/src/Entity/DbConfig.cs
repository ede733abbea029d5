/*
 * Holds a settings record for a data store: a local-data flag, a notice text, a file path and an
 * authorization string. Each value sits in a private field behind a plain get/set property with no
 * validation. The constructor fills every field before any property can be read, so a fresh
 * instance reports local mode and empty strings rather than nulls.
 */
namespace selveFen.Entity
{
    public class DbConfig
    {
        /// <summary>
        /// Backing field for isLoc; the constructor sets it to true, so an instance that is never
        /// configured reports local data.
        /// </summary>
        private bool _isLoc;

        private string _sysSay;

        private string _dbPath;

        /// <summary>
        /// Backing field for dblic; the accessors store and return it unchanged, with no format
        /// check.
        /// </summary>
        private string _dblic;

        /// <summary>
        /// 是否连接本地数据
        /// </summary>
        public bool isLoc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _isLoc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _isLoc = value;
            }
        }

        /// <summary>
        /// 系统通知
        /// </summary>
        public string sysSay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _sysSay;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _sysSay = value;
            }
        }

        /// <summary>
        /// 数据文件的路径
        /// </summary>
        public string dbPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dbPath;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dbPath = value;
            }
        }

        /// <summary>
        /// 数据文件恢复授权
        /// </summary>
        public string dblic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dblic;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dblic = value;
            }
        }

        /// <summary>
        /// Empty strings let callers use members such as Length on a new instance without a null
        /// check. The setters still accept null, so this holds only until a property is assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConfig()
        {
            _isLoc = true;
            _sysSay = string.Empty;
            _dbPath = string.Empty;
            _dblic = string.Empty;
        }
    }
}
