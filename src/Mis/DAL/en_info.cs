/*
 * Shared en_info and data_map queries that every ledger class inherits, each run through
 * SqlServerHelper with bound parameters. data_map rows link a data_code to its parent data_type,
 * which is how regions and type hierarchies are walked. Enterprise queries list by type, fetch by
 * id and type, search one column by substring, or delete by id.
 */
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.DAL
{
    /// <summary>
    /// 企业信息 (en_info) 与地区 (data_map) 的公共查询，各台账类由此派生
    /// </summary>
    public class en_info
    {
        /// <summary>
        /// 下级地区/类别：data_type 为 type 的 data_map 行 (data_code, data_name, data_type)
        /// </summary>
        public DataSet getRegionbytype(int type)
        {
            // Children of a data_map node come back ordered by data_code, so lists built from them
            // have a fixed order; an unknown type gives one empty table.
            return SqlServerHelper.Query("select data_code,data_name,data_type from data_map where data_type=@type order by data_code", new SqlParameter("@type", type));
        }

        /// <summary>
        /// 编码为 code 的 data_map 行
        /// </summary>
        public DataSet getRegionbycode(int code)
        {
            return SqlServerHelper.Query("select data_code,data_name,data_type from data_map where data_code=@code", new SqlParameter("@code", code));
        }

        /// <summary>
        /// 某类型的全部企业
        /// </summary>
        public DataSet getSpeciesBreedinginfo(int en_type_id)
        {
            return SqlServerHelper.Query("select * from en_info where en_type_id=@type order by en_id", new SqlParameter("@type", en_type_id));
        }

        /// <summary>
        /// 某类型中编号为 en_id 的企业
        /// </summary>
        public DataSet getSpeciesBreedinginfoByEn_ID(int en_id, int en_type_id)
        {
            // Both id and type must match, so a row filed under another type comes back as an
            // empty table.
            return SqlServerHelper.Query("select * from en_info where en_id=@id and en_type_id=@type", new SqlParameter("@id", en_id), new SqlParameter("@type", en_type_id));
        }

        /// <summary>
        /// 按字段模糊查询某类型的企业；字段为 all 时查全部
        /// </summary>
        public DataSet fuzzyQuery(string field, string text, int en_type_id)
        {
            // Only the exact, case-sensitive "all" skips the filter and lists every row of the
            // type; the search text is then ignored.
            if (field == "all")
            {
                return getSpeciesBreedinginfo(en_type_id);
            }
            // Removing every ']' and wrapping the field in brackets keeps it a single column
            // identifier; a name that is not a column makes SQL Server throw a SqlException when
            // the query runs.
            return SqlServerHelper.Query("select * from en_info where en_type_id=@type and [" + field.Replace("]", "") + "] like '%'+@text+'%' order by en_id",
                new SqlParameter("@type", en_type_id), new SqlParameter("@text", text));
        }

        /// <summary>
        /// 删除企业
        /// </summary>
        public int delSpeciesBreedinginfo(int en_id)
        {
            // Deletes by en_id alone, with no type check, so a row of any type is removed; an
            // unknown id returns 0.
            return SqlServerHelper.ExecuteSql("delete from en_info where en_id=@id", new SqlParameter("@id", en_id));
        }
    }
}
