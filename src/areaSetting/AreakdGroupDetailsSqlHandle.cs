/*
 * Wraps the stored procedures for the detail rows of display area groups. Each method fills a
 * MySqlParameter array and hands it to DbHelperMySQL. Add, ExitID and Delete pass the helper's int
 * return value straight back and leave its meaning to callers. The two GetList overloads return
 * DataSets whose table is named "AreakdGroupDetails", and the class keeps no state.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL;
using PMS.DBUtility;
using PMS.Model.areaSetting;

namespace MySqlDAL.areaSetting
{
	/// <summary>
	/// 数据访问类:AreakdGroupDetails
	/// </summary>
	public class AreakdGroupDetailsSqlHandle:IDAL.areaSetting.IAreakdGroupDetails
	{
		#region  BasicMethod

        /// <summary>
        /// 添加显示区域组对应的详细表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(AreakdGroupDetails model)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[] {
            new MySqlParameter("rid",MySqlDbType.Int32,10),
            new MySqlParameter("rcount",MySqlDbType.VarChar,10)};
            param[0].Value = model.id;
            param[1].Value = model.count;
            string proname = "areakdgroupdetails_add_ZL";
            // The out result is ignored, and the helper's own return value is returned unchanged.
            return DbHelperMySQL.RunProcedure(proname, out result,param);
        }

        /// <summary>
        /// 判断区域组id是否存在对应的详细表
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public int ExitID(int groupid)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[] {
            new MySqlParameter("rgroupid",MySqlDbType.Int32,10)};
                 param[0].Value = groupid;
                 string proname = "areakdgroupdetails_ExitsID_ZL";
                 // The helper's int is returned as it is, and callers decide which values mean the
                 // group has detail rows.
                 return DbHelperMySQL.RunProcedure(proname, out result,param);
        }

        /// <summary>
        /// 获得显示区域组对应的详细表
        /// </summary>
        /// <param name="groupid">区域组名</param>
        /// <returns></returns>
        public DataSet GetList(string groupid)
        {
            MySqlParameter[] param = new MySqlParameter[] { 
            new MySqlParameter("rgroupid",MySqlDbType.VarChar,20)}; 
            param[0].Value = groupid;
            string proname = "areakdgroupdetails_GetList_ZL";
            return DbHelperMySQL.RunProcedure(proname, param, "AreakdGroupDetails");
        }

        /// <summary>
        /// 获得显示区域组对应的详细表
        /// </summary>
        /// <param name="areaname">二级区域名</param>
        /// <param name="groupid">区域组名</param>
        /// <returns></returns>
        public DataSet GetList(string areaname,int groupid)
        {
            MySqlParameter[] param = new MySqlParameter[]{
            new MySqlParameter("rownerArea",MySqlDbType.VarChar,20),
            new MySqlParameter("rgroupid",MySqlDbType.Int32)}; 
            param[0].Value = areaname;
            param[1].Value = groupid;
            // This overload also filters by the second-level area name, sent as rownerArea, with
            // an int group id, and it calls a different procedure from the one-argument GetList.
            string proname = "areakdgroupdetails_Get_ZL";
            return DbHelperMySQL.RunProcedure(proname, param, "AreakdGroupDetails");
        }

        /// <summary>
        /// 删除显示区域组的id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[] { 
            new MySqlParameter("rid",MySqlDbType.Int32,10)}; 
            param[0].Value = id;
            string proname = "areakdgroupdetails_Delete_ZL";
            // Returns the helper's int unchanged, as Add does.
            return DbHelperMySQL.RunProcedure(proname, out result,param);
        }

        #endregion  BasicMethod
    }
}
