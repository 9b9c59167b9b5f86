/*
 * Adds and updates canteen rows in en_info through SqlServerHelper.ExecuteSql, while listing,
 * by-id lookup and delete come from en_info. Each SQL parameter is named after the column it
 * fills, and both methods return the affected-row count.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 食堂台账 (en_info, en_type_id 200403)
    /// </summary>
    public class shitangcaiwu : Mis.DAL.en_info
    {
        /// <summary>
        /// 添加食堂，返回影响的行数
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, string license_number, string remarks, int stars, DateTime archive_date)
        {
            // The type code is taken from the caller rather than fixed here, so the row is filed
            // under whatever type the page passes; a successful insert returns 1.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,license_number,remarks,stars,archive_date) values (@en_name,@en_type_id,@region_id,@en_addr,@en_principal,@en_phone,@license_number,@remarks,@stars,@archive_date)",
                new SqlParameter("@en_name", en_name), new SqlParameter("@en_type_id", en_type_id), new SqlParameter("@region_id", region_id),
                new SqlParameter("@en_addr", en_addr), new SqlParameter("@en_principal", en_principal), new SqlParameter("@en_phone", en_phone),
                new SqlParameter("@license_number", license_number), new SqlParameter("@remarks", remarks), new SqlParameter("@stars", stars),
                new SqlParameter("@archive_date", archive_date));
        }

        /// <summary>
        /// 修改食堂，返回影响的行数
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string license_number, string remarks, int stars, DateTime archive_date)
        {
            // en_type_id is not in the set list, so an update can never move a canteen to another
            // type; every other listed column is overwritten, so unchanged values must be passed
            // back, and an en_id with no row gives 0.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@en_name,region_id=@region_id,en_addr=@en_addr,en_principal=@en_principal,en_phone=@en_phone,license_number=@license_number,remarks=@remarks,stars=@stars,archive_date=@archive_date where en_id=@en_id",
                new SqlParameter("@en_name", en_name), new SqlParameter("@region_id", region_id),
                new SqlParameter("@en_addr", en_addr), new SqlParameter("@en_principal", en_principal), new SqlParameter("@en_phone", en_phone),
                new SqlParameter("@license_number", license_number), new SqlParameter("@remarks", remarks), new SqlParameter("@stars", stars),
                new SqlParameter("@archive_date", archive_date), new SqlParameter("@en_id", en_id));
        }
    }
}
