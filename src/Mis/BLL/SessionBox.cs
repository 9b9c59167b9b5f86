/*
 * Keeps the signed-in user in the ASP.NET session under one fixed key. A user counts as signed in
 * exactly when that slot holds a UserSession.
 */
using System.Web;

namespace Mis.BLL
{
    /// <summary>
    /// 登录用户信息
    /// </summary>
    public class UserSession
    {
        public int UserID { get; set; }
        public string LoginName { get; set; }
        /// <summary>
        /// 不受权限限制
        /// </summary>
        public bool IsLimit { get; set; }
    }

    /// <summary>
    /// 会话中的登录用户
    /// </summary>
    public static class SessionBox
    {
        const string Key = "UserSession";

        public static bool CheckUserSession()
        {
            return GetUserSession() != null;
        }

        public static UserSession GetUserSession()
        {
            // The as cast yields null both when the slot is empty and when it holds some other
            // type.
            return HttpContext.Current.Session[Key] as UserSession;
        }

        public static void SetUserSession(UserSession session)
        {
            HttpContext.Current.Session[Key] = session;
        }
    }
}
