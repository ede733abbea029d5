/*
 * Holds one user's login details: an id, a password string, a boolean flag and a login timestamp.
 * They are kept in private fields behind plain get/set properties with no validation. The
 * constructor gives both strings empty values and the timestamp the minimum DateTime, so a new
 * record can be read without null checks.
 */
namespace selveFen.Entity
{
    using System;

    /// <summary>
    /// App用的是json保存数据,固定的简单类数据适应用默认类，变化的表数据适应用动态dynamic数据
    /// </summary>
    public class LogUserinfo
    {
        private string _userid;

        /// <summary>
        /// Kept as the exact string assigned; the accessors neither transform nor mask it.
        /// </summary>
        private string _pwd;

        /// <summary>
        /// Not assigned in the constructor, so it starts at the bool default of false.
        /// </summary>
        private bool _pwdbool;

        private DateTime _loginTime;

        public string userid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _userid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _userid = value;
            }
        }

        public string pwd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _pwd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _pwd = value;
            }
        }

        public bool pwdbool
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _pwdbool;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _pwdbool = value;
            }
        }

        public DateTime LoginTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _loginTime;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _loginTime = value;
            }
        }

        /// <summary>
        /// DateTime.MinValue can serve as an unset marker because any real timestamp compares
        /// greater. For example, LoginTime &gt; DateTime.MinValue is false only while the property
        /// still holds this default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogUserinfo()
        {
            _userid = string.Empty;
            _pwd = string.Empty;
            _loginTime = DateTime.MinValue;
        }
    }
}
