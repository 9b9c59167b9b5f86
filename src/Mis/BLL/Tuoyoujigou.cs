/*
 * Childcare-institution ledger writes on en_info. They add a child count, an area and three
 * one-character flag columns to the common unit fields. Reads and deletes come from the en_info
 * base; both methods here send named parameters and return the value from
 * SqlServerHelper.ExecuteSql.
 */
using System;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 托幼机构 (en_info, en_type_id 200404)
    /// </summary>
    public class Tuoyoujigou : Mis.DAL.en_info
    {
        /// <summary>
        /// 添加托幼机构
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, int child_num, string area, char flag1, char flag2, char flag3, string remarks, int stars, DateTime archive_date)
        {
            // Each char flag is passed as a one-character string through ToString, so '1' is sent
            // as the text "1". area is passed through as a string without parsing, and en_type_id
            // is whatever the caller supplies.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) values (@en_name, @en_type_id, @region_id, @en_addr, @en_principal, @en_phone, @child_num, @area, @flag1, @flag2, @flag3, @remarks, @archive_date, @stars)",
                new SqlParameter("@en_name", en_name), new SqlParameter("@en_type_id", en_type_id), new SqlParameter("@region_id", region_id),
                new SqlParameter("@en_addr", en_addr), new SqlParameter("@en_principal", en_principal), new SqlParameter("@en_phone", en_phone),
                new SqlParameter("@child_num", child_num), new SqlParameter("@area", area), new SqlParameter("@flag1", flag1.ToString()),
                new SqlParameter("@flag2", flag2.ToString()), new SqlParameter("@flag3", flag3.ToString()), new SqlParameter("@remarks", remarks),
                new SqlParameter("@archive_date", archive_date), new SqlParameter("@stars", stars));
        }

        /// <summary>
        /// 修改托幼机构
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, int child_num, string area, char flag1, char flag2, char flag3, string remarks, int stars, DateTime archive_date)
        {
            // Only the row with the matching en_id changes. en_type_id is not in the set list, so
            // an institution keeps its type. Every listed column, including remarks and the three
            // flags, is overwritten with the passed values, even when those values are empty.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@en_name, region_id=@region_id, en_addr=@en_addr, en_principal=@en_principal, en_phone=@en_phone, child_num=@child_num, area=@area, flag1=@flag1, flag2=@flag2, flag3=@flag3, remarks=@remarks, archive_date=@archive_date, stars=@stars where en_id=@en_id",
                new SqlParameter("@en_id", en_id), new SqlParameter("@en_name", en_name), new SqlParameter("@region_id", region_id),
                new SqlParameter("@en_addr", en_addr), new SqlParameter("@en_principal", en_principal), new SqlParameter("@en_phone", en_phone),
                new SqlParameter("@child_num", child_num), new SqlParameter("@area", area), new SqlParameter("@flag1", flag1.ToString()),
                new SqlParameter("@flag2", flag2.ToString()), new SqlParameter("@flag3", flag3.ToString()), new SqlParameter("@remarks", remarks),
                new SqlParameter("@archive_date", archive_date), new SqlParameter("@stars", stars));
        }
    }
}
