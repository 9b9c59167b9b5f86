/*
 * Exposes three settings read from one shared MIS_Configuration instance, parsing them again on
 * every property access rather than caching them.
 */
using System.Web;
using Mis.Lib;
using Mis.BLL;

namespace Mis.Web
{
    /// <summary>
    /// 记录系统全局变量
    /// </summary>
    public class MIS_Value
    {
        static MIS_Configuration config = new MIS_Configuration();
        
        /// <summary>
        /// 默认角色ID
        /// </summary>
        public static int InitRoleID
        {
            get
            {
                string rid = config.GetItemValue("InitRoleID");
                // An empty value gives 0; any other text must be a valid integer, or int.Parse
                // throws FormatException.
                if (rid != "")
                {
                    return int.Parse(rid);
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 默认组ID
        /// </summary>
        public static int initGroupID
        {
            get
            {
                string gid = config.GetItemValue("initGroupID");
                // Same rule as InitRoleID, read under the key initGroupID.
                if (gid != "")
                {
                    return int.Parse(gid);
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 新用户是否需要验证
        /// </summary>
        public static bool IsVerifyUser
        {
            get
            {
                bool res = false;
                string value = config.GetItemValue("IsVerifyUser");
                if (value != "")
                {
                    // Only the exact text "1" turns verification on; any other value, including
                    // "true", leaves it false.
                    if (value == "1") res = true;
                }
                return res;
            }
        }
    }
}
