/*
 * Food-safety accident records kept in the accident_info table, even though the class derives from
 * en_info. Its list, lookup, search and delete methods all query accident_info. Insert and update
 * share one Parameters builder, so both statements bind the same eighteen named values.
 * accident_id is supplied by the caller on insert rather than generated here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Mis.DBUtility;

namespace Mis.BLL
{
    /// <summary>
    /// 食品安全事故
    /// </summary>
    public class accident_info : Mis.DAL.en_info
    {
        /// <summary>
        /// 事故类型 (accident_type) 在 data_map 编码 type 之下 (其下级或下下级) 的事故；type 为 0 (各根的上级) 时即全部分类事故
        /// </summary>
        public new DataSet getSpeciesBreedinginfo(int type)
        {
            // Two levels are covered: the children of type and its grandchildren. For example,
            // type 0 with data_map rows 0→10 and 10→1001 selects accidents whose accident_type is
            // 10 or 1001. An accident whose accident_type equals type itself is not included.
            return SqlServerHelper.Query("select * from accident_info where accident_type in (select data_code from data_map where data_type=@type or data_type in (select data_code from data_map where data_type=@type)) order by accident_id",
                new SqlParameter("@type", type));
        }

        /// <summary>
        /// 编号为 accident_id 的事故
        /// </summary>
        public DataSet getSpeciesBreedinginfoByEn_ID(int accident_id)
        {
            // Returns an empty table when no accident has this id.
            return SqlServerHelper.Query("select * from accident_info where accident_id=@id", new SqlParameter("@id", accident_id));
        }

        /// <summary>
        /// 按字段模糊查询事故；字段为 all 时查全部
        /// </summary>
        public DataSet fuzzyQuery(string field, string text)
        {
            // "all" is checked first, so text is ignored in that case. Any other field is
            // bracketed with ] stripped and matched as a substring.
            if (field == "all")
            {
                return SqlServerHelper.Query("select * from accident_info order by accident_id");
            }
            return SqlServerHelper.Query("select * from accident_info where [" + field.Replace("]", "") + "] like '%'+@text+'%' order by accident_id", new SqlParameter("@text", text));
        }

        /// <summary>
        /// 删除事故
        /// </summary>
        public new int delSpeciesBreedinginfo(int accident_id)
        {
            // This method is declared new, so only calls through an accident_info reference run
            // it; a call through an en_info reference runs the base method instead.
            return SqlServerHelper.ExecuteSql("delete from accident_info where accident_id=@id", new SqlParameter("@id", accident_id));
        }

        /// <summary>
        /// 添加事故
        /// </summary>
        public int addSpeciesBreedinginfo(int accident_id, string accident_name, int en_id, string accident_nature, int accident_type, string accident_reason, string occur_place, DateTime occur_time, string injurant, string Contaminated_food, int disease_num, int deaths_num, string accident_level, string rep_person, DateTime rep_time, string dispose_detail, string rec_perseon, DateTime rec_time)
        {
            // Values bind by name, so the column order in this statement need not match the array
            // order in Parameters.
            return SqlServerHelper.ExecuteSql("insert into accident_info (accident_id, accident_name, en_id, accident_nature, accident_type, accident_reason, occur_place, occur_time, injurant, Contaminated_food, disease_num, deaths_num, accident_level, rep_person, rep_time, dispose_detail, rec_perseon, rec_time) values (@accident_id, @accident_name, @en_id, @accident_nature, @accident_type, @accident_reason, @occur_place, @occur_time, @injurant, @Contaminated_food, @disease_num, @deaths_num, @accident_level, @rep_person, @rep_time, @dispose_detail, @rec_perseon, @rec_time)",
                Parameters(accident_id, accident_name, en_id, accident_nature, accident_type, accident_reason, occur_place, occur_time, injurant, Contaminated_food, disease_num, deaths_num, accident_level, rep_person, rep_time, dispose_detail, rec_perseon, rec_time));
        }

        /// <summary>
        /// 修改事故
        /// </summary>
        public int updSpeciesBreedinginfo(int accident_id, string accident_name, int en_id, string accident_nature, int accident_type, string accident_reason, string occur_place, DateTime occur_time, string injurant, string Contaminated_food, int disease_num, int deaths_num, string accident_level, string rep_person, DateTime rep_time, string dispose_detail, string rec_perseon, DateTime rec_time)
        {
            // The same Parameters array is reused here. @accident_id only selects the row and is
            // not in the set list, so an accident's id never changes through this method.
            return SqlServerHelper.ExecuteSql("update accident_info set accident_name=@accident_name, en_id=@en_id, accident_nature=@accident_nature, accident_type=@accident_type, accident_reason=@accident_reason, occur_place=@occur_place, occur_time=@occur_time, injurant=@injurant, Contaminated_food=@Contaminated_food, disease_num=@disease_num, deaths_num=@deaths_num, accident_level=@accident_level, rep_person=@rep_person, rep_time=@rep_time, dispose_detail=@dispose_detail, rec_perseon=@rec_perseon, rec_time=@rec_time where accident_id=@accident_id",
                Parameters(accident_id, accident_name, en_id, accident_nature, accident_type, accident_reason, occur_place, occur_time, injurant, Contaminated_food, disease_num, deaths_num, accident_level, rep_person, rep_time, dispose_detail, rec_perseon, rec_time));
        }

        /// <summary>
        /// Builds the eighteen named parameters for both insert and update. Because both statements
        /// use the same placeholders, adding a column means changing both statements and this list
        /// together.
        /// </summary>
        static SqlParameter[] Parameters(int accident_id, string accident_name, int en_id, string accident_nature, int accident_type, string accident_reason, string occur_place, DateTime occur_time, string injurant, string Contaminated_food, int disease_num, int deaths_num, string accident_level, string rep_person, DateTime rep_time, string dispose_detail, string rec_perseon, DateTime rec_time)
        {
            return new SqlParameter[] {
                new SqlParameter("@accident_id", accident_id), new SqlParameter("@accident_name", accident_name), new SqlParameter("@en_id", en_id),
                new SqlParameter("@accident_nature", accident_nature), new SqlParameter("@accident_type", accident_type), new SqlParameter("@accident_reason", accident_reason),
                new SqlParameter("@occur_place", occur_place), new SqlParameter("@occur_time", occur_time), new SqlParameter("@injurant", injurant),
                new SqlParameter("@Contaminated_food", Contaminated_food), new SqlParameter("@disease_num", disease_num), new SqlParameter("@deaths_num", deaths_num),
                new SqlParameter("@accident_level", accident_level), new SqlParameter("@rep_person", rep_person), new SqlParameter("@rep_time", rep_time),
                new SqlParameter("@dispose_detail", dispose_detail), new SqlParameter("@rec_perseon", rec_perseon), new SqlParameter("@rec_time", rec_time) };
        }
    }
}
