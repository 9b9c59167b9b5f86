/*
 * Writes farm-supply business rows into the shared en_info table, while reads and deletes come
 * from the en_info base. Insert and update both send every value as a named SqlParameter and
 * return the integer that SqlServerHelper.ExecuteSql yields.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 农资经营：添加、修改 (地区与单条查询由 en_info 提供)
    /// </summary>
    public class Nongzijingying : Mis.DAL.en_info
    {
        /// <summary>
        /// 添加农资经营单位
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, string business_scope, string remarks, int stars, DateTime archive_date)
        {
            // The caller chooses en_type_id and nothing here checks it against a type list.
            // license_number is not among the inserted columns, so this method never sets it.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,business_scope,remarks,stars,archive_date) values (@name,@type,@region,@addr,@principal,@phone,@scope,@remarks,@stars,@date)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@scope", business_scope), new SqlParameter("@remarks", remarks), new SqlParameter("@stars", stars),
                new SqlParameter("@date", archive_date));
        }

        /// <summary>
        /// 修改农资经营单位
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string business_scope, string remarks, int stars, DateTime archive_date)
        {
            // Only the row whose en_id matches is changed. en_type_id and license_number are not
            // in the set list, so this update never moves a row to another type or touches its
            // licence. An en_id with no row changes nothing.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@name,region_id=@region,en_addr=@addr,en_principal=@principal,en_phone=@phone,business_scope=@scope,remarks=@remarks,stars=@stars,archive_date=@date where en_id=@id",
                new SqlParameter("@name", en_name), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@scope", business_scope),
                new SqlParameter("@remarks", remarks), new SqlParameter("@stars", stars), new SqlParameter("@date", archive_date),
                new SqlParameter("@id", en_id));
        }
    }
}
