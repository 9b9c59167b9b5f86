/*
 * Exposes a fixed set of action tag strings as read-only static properties, each getter returning
 * the same constant text on every call, such as MIS_ADD for Add. Every value is the MIS_ prefix
 * followed by the upper-case action word, and the class holds no state, so callers can compare or
 * store the tags freely.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Mis.DBUtility;
using Mis.Model;
using Mis.DAL;
using Mis.BLL;
using Mis.Lib;

namespace Mis.Web
{
    /// <summary>
    /// 标识 常量类
    /// </summary>
    public class MIS_Tag
    {
        /// <summary>
        /// 浏览  标识
        /// </summary>
        public static string Browse
        {
            get
            {
                // The getters compute nothing, so changing one value changes every place that
                // compares against it.
                return "MIS_BROWSE";
            }
        }

        /// <summary>
        /// 添加 标识
        /// </summary>
        public static string Add
        {
            get
            {
                return "MIS_ADD";
            }
        }

        /// <summary>
        /// 编辑 标识
        /// </summary>
        public static string Edit
        {
            get
            {
                return "MIS_EDIT";
            }
        }

        /// <summary>
        /// 删除 标识
        /// </summary>
        public static string Delete
        {
            get
            {
                // Any stored or compared tag must match this text exactly, including case.
                return "MIS_DELETE";
            }
        }

        /// <summary>
        /// 查询 标识
        /// </summary>
        public static string Search
        {
            get
            {
                return "MIS_SEARCH";
            }
        }

        /// <summary>
        /// 验证 标识
        /// </summary>
        public static string Verify
        {
            get
            {
                return "MIS_VERIFY";
            }
        }

        /// <summary>
        /// 转发
        /// </summary>
        public static string Move
        {
            get
            {
                return "MIS_MOVE";
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        public static string Print
        {
            get
            {
                return "MIS_PRINT";
            }
        }

        /// <summary>
        /// 下载 标识
        /// </summary>
        public static string Download
        {
            get
            {
                return "MIS_DOWNLOAD";
            }
        }

        /// <summary>
        /// 返回 标识
        /// </summary>
        public static string back
        {
            get
            {
                // The property name back is lower-case unlike its siblings, but its value still
                // follows the MIS_ prefix pattern.
                return "MIS_BACK";
            }
        }
    }
}
