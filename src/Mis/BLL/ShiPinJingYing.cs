/*
 * Food-business ledger access on en_info that hides the base list, lookup and search methods with
 * versions that match a type and its child types. All three reads share the OfType fragment, bound
 * to one @type parameter. Add and update write the full row, including the type and the licence.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 食品经营：列表按大类 (200301) 打开，企业存的是其下小类 (20030101...)，故类型条件含下级代码
    /// </summary>
    public class ShiPinJingYing : Mis.DAL.en_info
    {
        const string OfType = "(en_type_id=@type or en_type_id in (select data_code from data_map where data_type=@type))";

        /// <summary>
        /// 某类型及其小类的全部企业
        /// </summary>
        public new DataSet getSpeciesBreedinginfo(int type)
        {
            // These methods are declared new rather than override, so a caller that holds the
            // object as Mis.DAL.en_info still reaches the base versions.
            return SqlServerHelper.Query("select * from en_info where " + OfType + " order by en_id", new SqlParameter("@type", type));
        }

        /// <summary>
        /// 某类型及其小类中编号为 en_id 的企业
        /// </summary>
        public new DataSet getSpeciesBreedinginfoByEn_ID(int en_id, int type)
        {
            // Returns an empty table when en_id exists but its type falls outside the given type
            // and its children.
            return SqlServerHelper.Query("select * from en_info where en_id=@id and " + OfType, new SqlParameter("@id", en_id), new SqlParameter("@type", type));
        }

        /// <summary>
        /// 按字段模糊查询某类型及其小类的企业
        /// </summary>
        public new DataSet fuzzyQuery(string field, string text, int type)
        {
            // The field name is wrapped in brackets after ] is stripped, so it is always read as a
            // column name. The text is matched as a substring.
            return SqlServerHelper.Query("select * from en_info where " + OfType + " and [" + field.Replace("]", "") + "] like '%'+@text+'%' order by en_id",
                new SqlParameter("@type", type), new SqlParameter("@text", text));
        }

        /// <summary>
        /// 添加企业，返回影响的行数
        /// </summary>
        public int addSpeciesBreedinginfo(string en_name, int en_type_id, int region_id, string en_addr, string en_principal, string en_phone, string business_scope, string license_number, int stars, DateTime archive_date)
        {
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name,en_type_id,region_id,en_addr,en_principal,en_phone,business_scope,license_number,stars,archive_date) values (@name,@type,@region,@addr,@principal,@phone,@scope,@license,@stars,@date)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@scope", business_scope), new SqlParameter("@license", license_number),
                new SqlParameter("@stars", stars), new SqlParameter("@date", archive_date));
        }

        /// <summary>
        /// 修改企业，返回影响的行数
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, int en_type_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string business_scope, string license_number, int stars, DateTime archive_date)
        {
            // This update also rewrites en_type_id, so a row can be moved between types, unlike
            // the updates in the sibling ledger classes.
            return SqlServerHelper.ExecuteSql("update en_info set en_type_id=@type,en_name=@name,region_id=@region,en_addr=@addr,en_principal=@principal,en_phone=@phone,business_scope=@scope,license_number=@license,stars=@stars,archive_date=@date where en_id=@id",
                new SqlParameter("@id", en_id), new SqlParameter("@type", en_type_id), new SqlParameter("@name", en_name), new SqlParameter("@region", region_id),
                new SqlParameter("@addr", en_addr), new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone),
                new SqlParameter("@scope", business_scope), new SqlParameter("@license", license_number),
                new SqlParameter("@stars", stars), new SqlParameter("@date", archive_date));
        }
    }
}
