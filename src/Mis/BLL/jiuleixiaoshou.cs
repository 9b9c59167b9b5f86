/*
 * Adds one liquor-sales unit as an en_info row through SqlServerHelper.ExecuteSql, with listing,
 * lookup and delete inherited from en_info. Unlike the canteen and restaurant inserts it writes
 * business_scope and no license_number, and it takes the archive date already as a DateTime.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 酒类销售台账
    /// </summary>
    public class jiuleixiaoshou : Mis.DAL.en_info
    {
        /// <summary>
        /// 添加酒类销售单位，返回影响的行数
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, int stars, string en_principal, string en_phone, string business_scope, string remarks, DateTime archive_date)
        {
            // en_type_id comes from the caller unchecked, so the row lands in whichever ledger
            // that code names; stars is bound as given, with no range check.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,stars,en_principal,en_phone,business_scope,remarks,archive_date) values (@name,@type,@region,@addr,@stars,@principal,@phone,@scope,@remarks,@date)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@stars", stars), new SqlParameter("@principal", en_principal),
                new SqlParameter("@phone", en_phone), new SqlParameter("@scope", business_scope), new SqlParameter("@remarks", remarks),
                new SqlParameter("@date", archive_date));
        }
    }
}
