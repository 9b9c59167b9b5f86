/*
 * Adds and updates farm-stay rows in en_info through SqlServerHelper.ExecuteSql. Listing by type,
 * by-id lookup, region lookups and delete are all inherited from en_info. Both methods take the
 * archive date as a DateTime and return the affected-row count.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.DAL
{
    /// <summary>
    /// 农家乐：添加、修改 (地区查询由 en_info 提供)
    /// </summary>
    public class NonJiaLetaizhang : en_info
    {
        /// <summary>
        /// 修改农家乐
        /// </summary>
        public int Updata_en_info(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, int stars, DateTime archive_date, string license_number, string remarks)
        {
            // The type column is left out of the set list, so a row keeps its type; all listed
            // columns are overwritten, so callers pass back unchanged values, and an unknown en_id
            // returns 0.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@name,region_id=@region,en_addr=@addr,en_principal=@principal,en_phone=@phone,stars=@stars,archive_date=@date,license_number=@license,remarks=@remarks where en_id=@id",
                new SqlParameter("@name", en_name), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@stars", stars),
                new SqlParameter("@date", archive_date), new SqlParameter("@license", license_number), new SqlParameter("@remarks", remarks),
                new SqlParameter("@id", en_id));
        }

        /// <summary>
        /// 添加农家乐
        /// </summary>
        public int Inserten_info(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, DateTime archive_date, int stars, string license_number, string remarks)
        {
            // The type comes from the caller, so this class does not pin rows to one code;
            // license_number and remarks are stored as given, with no checks, and a successful
            // insert returns 1.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,archive_date,stars,license_number,remarks) values (@name,@type,@region,@addr,@principal,@phone,@date,@stars,@license,@remarks)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@date", archive_date), new SqlParameter("@stars", stars), new SqlParameter("@license", license_number),
                new SqlParameter("@remarks", remarks));
        }
    }
}
