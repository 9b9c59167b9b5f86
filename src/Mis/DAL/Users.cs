using System;

namespace Mis.DAL
{
    /// <summary>
    /// 用户
    /// </summary>
    public class Users
    {
        /// <summary>
        /// 登录时间
        /// </summary>
        public string getLoginTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
