/*
 * Planting and breeding ledger writes on en_info, with reads and deletes taken from the base
 * class. Both methods bind every value as a named parameter. They differ in that the update takes
 * the archive date as text and converts it, while the insert takes a DateTime.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 种养殖台账 (en_info)
    /// </summary>
    public class Spaciesbreeding : Mis.DAL.en_info
    {
        /// <summary>
        /// 修改企业，返回影响的行数
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone,
            string business_scope, string license_number, string remarks, string archive_date, int stars)
        {
            // archive_date is converted with Convert.ToDateTime under the current culture before
            // the query runs. Unparseable text throws FormatException before any SQL is sent, and
            // null yields DateTime.MinValue. The type column is not in the set list and stays
            // unchanged.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@name,region_id=@region,en_addr=@addr,en_principal=@principal,en_phone=@phone,"
                + "business_scope=@scope,license_number=@license,remarks=@remarks,archive_date=@date,stars=@stars where en_id=@id",
                new SqlParameter("@name", en_name), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@scope", business_scope),
                new SqlParameter("@license", license_number), new SqlParameter("@remarks", remarks),
                new SqlParameter("@date", Convert.ToDateTime(archive_date)), new SqlParameter("@stars", stars), new SqlParameter("@id", en_id));
        }

        /// <summary>
        /// 新增企业，返回影响的行数
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone,
            string business_scope, string license_number, string remarks, DateTime archive_date, int stars)
        {
            // Values bind by parameter name, so the order of @date and @stars in the array need
            // not follow the column list.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,business_scope,license_number,remarks,archive_date,stars) "
                + "values (@name,@type,@region,@addr,@principal,@phone,@scope,@license,@remarks,@date,@stars)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@scope", business_scope), new SqlParameter("@license", license_number), new SqlParameter("@remarks", remarks),
                new SqlParameter("@date", archive_date), new SqlParameter("@stars", stars));
        }
    }
}
