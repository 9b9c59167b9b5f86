/*
 * Fetches one en_info row by en_id with no type filter, unlike the inherited by-id lookup, so a
 * row of any type is returned.
 */
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.DAL
{
    /// <summary>
    /// 食品生产单位
    /// </summary>
    public class PackingHouseInFo : en_info
    {
        /// <summary>
        /// 编号为 en_id 的单位
        /// </summary>
        public DataSet getPHByEn_ID(int en_id)
        {
            return SqlServerHelper.Query("select * from en_info where en_id=@id", new SqlParameter("@id", en_id));
        }
    }
}
