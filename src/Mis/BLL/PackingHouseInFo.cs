/*
 * Food-production ledger queries over en_info. The search and the duplicate check are restricted
 * to the three type codes in Types, while getPHinfo takes its three codes from the caller and
 * deletion goes to the base delSpeciesBreedinginfo. Inserts fix the business scope to a set text
 * and prefix the street address with the region names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 食品生产台账
    /// </summary>
    public class PackingHouseInFo : Mis.DAL.en_info
    {
        /// <summary>
        /// A shared where-fragment that fuzzyQuery and addPH both splice in, so they see the same
        /// three types.
        /// </summary>
        const string Types = "en_type_id in (200202,20020101,20020102)";

        /// <summary>
        /// 三种食品生产类型的全部单位
        /// </summary>
        public DataSet getPHinfo(int type1, int type2, int type3)
        {
            return SqlServerHelper.Query("select * from en_info where en_type_id in (@t1,@t2,@t3) order by en_id",
                new SqlParameter("@t1", type1), new SqlParameter("@t2", type2), new SqlParameter("@t3", type3));
        }

        /// <summary>
        /// 删除单位
        /// </summary>
        public int delPHinfo(int en_id)
        {
            return delSpeciesBreedinginfo(en_id);
        }

        /// <summary>
        /// 按名称、地址或建档日期 (yyyy-MM-dd) 模糊查询食品生产单位
        /// </summary>
        public DataSet fuzzyQuery(string field, string text)
        {
            // archive_date is compared as its first 10 characters in style 120 (yyyy-mm-dd), so a
            // partial text such as a year-month prefix matches every day in it. Any other field
            // name is bracketed with ] removed.
            string column = field == "archive_date" ? "convert(varchar(10),archive_date,120)" : "[" + field.Replace("]", "") + "]";
            return SqlServerHelper.Query("select * from en_info where " + Types + " and " + column + " like '%'+@text+'%' order by en_id",
                new SqlParameter("@text", text));
        }

        /// <summary>
        /// 名称已存在时返回 true
        /// </summary>
        public bool addPH(string en_name)
        {
            // The check is an exact name match within the three types, not a substring match.
            return SqlServerHelper.Query("select en_id from en_info where " + Types + " and en_name=@name", new SqlParameter("@name", en_name)).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 添加食品生产单位 (经营范围为“食品生产”)；地址前加上三级地区名
        /// </summary>
        public int addPHinfo(string en_name, int en_type_id, int region_id, string addr1, string addr2, string addr3, string en_addr, string en_principal, string en_phone, string license_number, DateTime archive_date, int stars)
        {
            // addr1, addr2 and addr3 are joined with no separator. For example, regions A, B, C
            // and street S are stored as ABCS.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,business_scope,license_number,archive_date,stars) values (@name,@type,@region,@addr,@principal,@phone,N'食品生产',@license,@date,@stars)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", addr1 + addr2 + addr3 + en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@license", license_number), new SqlParameter("@date", archive_date), new SqlParameter("@stars", stars));
        }
    }
}
