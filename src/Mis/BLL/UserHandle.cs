/*
 * Permission helpers tied to the session. ValidationModule grants a right only when a user is
 * signed in and MIS_UserRights holds a row for that user, module and tag. InitModule stores the
 * current module name in the session.
 */
using System.Data.SqlClient;
using System.Web;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 用户权限
    /// </summary>
    public static class UserHandle
    {
        /// <summary>
        /// 当前用户是否拥有模块的某项权限 (tag: MIS_Tag)
        /// </summary>
        public static bool ValidationModule(int moduleId, string tag)
        {
            UserSession user = SessionBox.GetUserSession();
            // No signed-in user means no rights, and no query is run.
            if (user == null) return false;
            return SqlServerHelper.Query("select * from MIS_UserRights where UserID=@user and ModuleID=@module and Tag=@tag",
                new SqlParameter("@user", user.UserID), new SqlParameter("@module", moduleId), new SqlParameter("@tag", tag)).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 记录当前模块
        /// </summary>
        public static void InitModule(string module)
        {
            HttpContext.Current.Session["Module"] = module;
        }
    }
}
