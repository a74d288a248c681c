/*
 * Adds, updates, deletes and lists reason texts, each with a reason type, through MySQL stored
 * procedures that DbHelperMySQL runs. The write methods return the helper's out count rather than
 * its return value. Both GetModel overloads return the first table of the list procedure's result,
 * and the parameterless one passes an empty type.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:ReasonInfo
    /// </summary>
    public class ReasonInfo : IDAL.businessSetting.IReasonInfo
    {
        public ReasonInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.ReasonInfo model)
        {
            int count;
            // The reason parameter has no declared size, while the type is limited to 50
            // characters.
            MySqlParameter[] parameters = {
					new MySqlParameter("rReason", MySqlDbType.VarChar
                       ),new MySqlParameter("rReasonType", MySqlDbType.VarChar, 50)};
            parameters[0].Value = model.Reason;
            parameters[1].Value = model.ReasonType;

            DbHelperMySQL.RunProcedure("ReasonInfo_ADD_Tao", out count, parameters);
            return count;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PMS.Model.businessSetting.ReasonInfo model)
        {
            int count;
            // The id comes first here, then the reason and type in the same order Add uses.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rReason", MySqlDbType.VarChar),
                    new MySqlParameter("rReasonType", MySqlDbType.VarChar, 50)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.Reason;
            parameters[2].Value = model.ReasonType;
            DbHelperMySQL.RunProcedure("ReasonInfo_Update_Tao", out count, parameters);
            return count;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int count;
            MySqlParameter[] paramet = new MySqlParameter[]{
					new MySqlParameter("rid", MySqlDbType.Int32,4)};
            paramet[0].Value = id;
            DbHelperMySQL.RunProcedure("ReasonInfo_Delete_Tao", out count, paramet);
            return count;
        }
        /// <summary>
        /// 获取原因
        /// </summary>
        public DataTable GetModel()
        {
            // Delegates with an empty string as the type, and the procedure decides what that
            // selects.
            return GetModel("");
        }
        /// <summary>
        /// 获取原因
        /// </summary>
        /// <returns></returns>
        public DataTable GetModel(string ReasonType)
        {
            
            MySqlParameter[] paramet = new MySqlParameter[]{
					new MySqlParameter("rtype", MySqlDbType.VarChar,50)};
            paramet[0].Value = ReasonType;
            // There is no try block here, so a failed call or a result with no table throws to the
            // caller instead of returning null.
            return DbHelperMySQL.RunProcedure("ReasonInfo_GetList_Tao", paramet, "ds").Tables[0];

        }
        #endregion  BasicMethod
    }
}
