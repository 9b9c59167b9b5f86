/*
 * Two read-only lookups that return the whole module-type and module tables. Each is sorted by its
 * key and can be narrowed by an optional raw filter.
 */
using System.Data;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 模块类别
    /// </summary>
    public class MIS_ModuleType
    {
        public DataSet GetModuleTypeList(string strWhere)
        {
            // A strWhere of "" adds no where clause; any other text is inserted verbatim after
            // where.
            return SqlServerHelper.Query("select * from MIS_ModuleType" + (strWhere != "" ? " where " + strWhere : "") + " order by ModuleTypeID");
        }
    }

    /// <summary>
    /// 模块
    /// </summary>
    public class MIS_Modules
    {
        public DataSet GetModuleList(string strWhere)
        {
            return SqlServerHelper.Query("select * from MIS_Modules" + (strWhere != "" ? " where " + strWhere : "") + " order by ModuleID");
        }
    }
}
