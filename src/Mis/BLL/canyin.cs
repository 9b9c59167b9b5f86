/*
 * Reads and writes restaurant rows of en_info for the five type codes in types, sending every
 * statement through SqlServerHelper. fuzzyQuery turns a page label into a column and filters
 * within those five types. For an unknown label it falls back to the five-type listing. The by-id
 * lookup matches a type, its children and its siblings through data_map. Add and update take the
 * archive date as page text and parse it before binding; region lookups and delete are inherited
 * from en_info.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 餐饮企业台账 (en_info 中类型为 200402 与 20040101..04 的企业)
    /// </summary>
    public class canyin : Mis.DAL.en_info
    {
        // 餐饮台账列出的企业类型
        static readonly int[] types = { 200402, 20040101, 20040102, 20040103, 20040104 };

        /// <summary>
        /// 类型为五者之一的企业
        /// </summary>
        public DataSet getSpeciesBreedinginfo(int t1, int t2, int t3, int t4, int t5)
        {
            // Each code is bound as its own parameter, so the IN list stays parameterized; passing
            // the same code twice only repeats it in the list, and order by en_id keeps the
            // listing stable.
            return SqlServerHelper.Query("select * from en_info where en_type_id in (@t1,@t2,@t3,@t4,@t5) order by en_id",
                new SqlParameter("@t1", t1), new SqlParameter("@t2", t2), new SqlParameter("@t3", t3), new SqlParameter("@t4", t4), new SqlParameter("@t5", t5));
        }

        /// <summary>
        /// 按页面上的字段名 (全部/名称/地址/负责人/许可证编号/建档时间/备注) 模糊查询餐饮企业；全部时列出所有
        /// </summary>
        public DataSet fuzzyQuery(string field, string text)
        {
            string column;
            // A switch on a null string goes to default, so null, "全部" or any unknown label all
            // return the full five-type listing and ignore text.
            switch (field)
            {
                case "名称": column = "en_name"; break;
                case "地址": column = "en_addr"; break;
                case "负责人": column = "en_principal"; break;
                case "许可证编号": column = "license_number"; break;
                // The date is compared as yyyy-mm-dd text (style 120, cut to 10 characters), so a
                // year or year-month prefix typed on the page matches every date that starts with
                // it.
                case "建档时间": column = "CONVERT(varchar(10), archive_date, 120)"; break;
                case "备注": column = "remarks"; break;
                default: return getSpeciesBreedinginfo(types[0], types[1], types[2], types[3], types[4]);
            }
            // column can only be one of the fixed switch expressions, so no page text reaches the
            // SQL string; the search text is bound as @text and wrapped in % on the server, so it
            // matches anywhere in the value, and an empty text matches every non-null value.
            return SqlServerHelper.Query("select * from en_info where en_type_id in (@t1,@t2,@t3,@t4,@t5) and " + column + " like '%'+@text+'%' order by en_id",
                new SqlParameter("@t1", types[0]), new SqlParameter("@t2", types[1]), new SqlParameter("@t3", types[2]), new SqlParameter("@t4", types[3]), new SqlParameter("@t5", types[4]),
                new SqlParameter("@text", text));
        }

        /// <summary>
        /// 编号为 en_id 的餐饮企业：页面传入大类 200401，企业的类型可为它本身、它的下级 (20040101..04) 或同级 (200402 等)
        /// </summary>
        public new DataSet getSpeciesBreedinginfoByEn_ID(int en_id, int type)
        {
            // With type T, a row matches when its type is T itself, any data_code whose data_type
            // is T (its children), or any data_code sharing T's own data_type (its siblings). This
            // hides the en_info version with new, so it runs only when called through a
            // canyin-typed reference.
            return SqlServerHelper.Query("select * from en_info where en_id=@id and (en_type_id=@type or en_type_id in (select data_code from data_map where data_type=@type or data_type=(select data_type from data_map where data_code=@type)))",
                new SqlParameter("@id", en_id), new SqlParameter("@type", type));
        }

        /// <summary>
        /// 添加餐饮企业，建档日期为页面上输入的文本
        /// </summary>
        public int addSpeciesBreedinginfo(int en_type_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string license_number, int stars, string archive_date, string remarks)
        {
            // Convert.ToDateTime parses the text with the current culture and throws
            // FormatException on text it can't read, before any SQL runs; on success the insert
            // returns 1 as the affected-row count.
            return SqlServerHelper.ExecuteSql("insert into en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) values (@name, @type, @region, @addr, @principal, @phone, @license, @remarks, @date, @stars)",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@license", license_number),
                new SqlParameter("@remarks", remarks), new SqlParameter("@date", Convert.ToDateTime(archive_date)), new SqlParameter("@stars", stars));
        }

        /// <summary>
        /// 修改餐饮企业
        /// </summary>
        public int updSpeciesBreedinginfo(int en_id, int en_type_id, string en_name, int region_id, string en_addr, string en_principal, string en_phone, string license_number, int stars, string archive_date, string remarks)
        {
            // Every column, the type included, is overwritten, so callers must pass back all
            // fields, not only the changed ones; the result is 0 when no row has this en_id.
            return SqlServerHelper.ExecuteSql("update en_info set en_name=@name, en_type_id=@type, region_id=@region, en_addr=@addr, en_principal=@principal, en_phone=@phone, license_number=@license, remarks=@remarks, archive_date=@date, stars=@stars where en_id=@id",
                new SqlParameter("@name", en_name), new SqlParameter("@type", en_type_id), new SqlParameter("@region", region_id), new SqlParameter("@addr", en_addr),
                new SqlParameter("@principal", en_principal), new SqlParameter("@phone", en_phone), new SqlParameter("@license", license_number),
                new SqlParameter("@remarks", remarks), new SqlParameter("@date", Convert.ToDateTime(archive_date)), new SqlParameter("@stars", stars), new SqlParameter("@id", en_id));
        }
    }
}
