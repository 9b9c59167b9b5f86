/*
 * Handles local kitchen-helper rows in en_info. Searches fix the type to 200405 and go through the
 * base fuzzyQuery. Inserts and updates go straight to SqlServerHelper.ExecuteSql. Rows here carry
 * health_certificate and train_notes in place of the license and remarks that the other ledgers
 * write.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.DAL
{
    /// <summary>
    /// 本地帮厨人员 (en_info, en_type_id 200405)
    /// </summary>
    public class Speciesbreeding1 : en_info
    {
        /// <summary>
        /// 按字段模糊查询帮厨人员
        /// </summary>
        public DataSet fuzzyQuery(string field, string text)
        {
            // Passes 200405 as the type, so the field "all" lists every row of that type and any
            // other field text is used as a bracketed column name by the base method.
            return fuzzyQuery(field, text, 200405);
        }

        /// <summary>
        /// 修改帮厨人员，返回影响的行数
        /// </summary>
        public int Updata_en_info(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string health_certificate, string train_notes, int stars)
        {
            // Only the listed columns change; en_type_id, archive_date, license_number and remarks
            // keep their stored values, and an en_id with no row returns 0.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@name,region_id=@region,en_addr=@addr,en_principal=@principal,en_phone=@phone,health_certificate=@health,train_notes=@train,stars=@stars where en_id=@id",
                new SqlParameter("@name", en_name), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@health", health_certificate),
                new SqlParameter("@train", train_notes), new SqlParameter("@stars", stars), new SqlParameter("@id", en_id));
        }

        /// <summary>
        /// 添加帮厨人员，返回影响的行数
        /// </summary>
        public int Inserten_info(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, string health_certificate, string train_notes, DateTime archive_date, int stars)
        {
            // license_number and remarks are not written, so they take the table's defaults; the
            // type comes from the caller rather than being fixed to 200405.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,health_certificate,train_notes,archive_date,stars) values (@name,@type,@region,@addr,@principal,@phone,@health,@train,@date,@stars)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@health", health_certificate), new SqlParameter("@train", train_notes), new SqlParameter("@date", archive_date),
                new SqlParameter("@stars", stars));
        }
    }
}
