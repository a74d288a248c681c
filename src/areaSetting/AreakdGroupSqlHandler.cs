/*
 * Reads and writes display area groups through MySQL stored procedures called via DbHelperMySQL.
 * Each method fills a MySqlParameter array from its arguments or from an AreakdGroup model.
 * GetList returns a DataSet, and Exists turns the helper's return value into a bool. Add reads a
 * status cell from the returned DataSet, while Update, UpdateState and Delete return the helper's
 * int unchanged. The class has no fields, so the add, configure and enable sequence in the Update
 * summary is carried out by callers.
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
    /// 数据访问类:AreakdGroup
    /// </summary>
    public class AreakdGroupSqlHandler : IDAL.areaSetting.IAreakdGroup
    {
        #region  BasicMethod
        /// <summary>
        ///  获得显示区域组的列表
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public DataSet GetList(string groupid)
        {
            MySqlParameter[] param = new MySqlParameter[]{
                    new MySqlParameter("rgroupid",MySqlDbType.VarChar,20)         
            };
            param[0].Value = groupid;
            string proname = "areakdgroup_GetList_ZL";
            // The group id is sent as a VarChar of size 20, and the result table is named
            // "AreakdGroup".
            return DbHelperMySQL.RunProcedure(proname, param, "AreakdGroup");
        }

        /// <summary>
        /// 添加显示区域组
        /// </summary>
        /// <param name="model"></param>
        public int Add(AreakdGroup model)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[]{
                     new MySqlParameter("rgroupname",MySqlDbType.VarChar,20),
                     new MySqlParameter("rareakd1id",MySqlDbType.Int32,10),
                     new MySqlParameter("risused",MySqlDbType.Int32,10)
            };

            param[0].Value = model.groupname;
            param[1].Value = model.areakd1ID;
            param[2].Value = model.isused;
            DataSet dataSet;
            string proname = "areakdgroup_add_ZL";
            dataSet= DbHelperMySQL.RunProcedureSW(proname,out result, param);
            // A null DataSet returns 1, the same value as a non-zero status.
            if (dataSet == null)
            {
                return 1;
            }
            else
            {
                // Convert.ToInt32 reads the first cell of the first table: 0 makes Add return 0,
                // and any other number makes it return 1. A DBNull cell makes Convert.ToInt32
                // throw.
                if (Convert.ToInt32(dataSet.Tables[0].Rows[0][0]) == 0)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// 更新显示区域组状态,1表示开启,0表示不开启
        /// 区域组要添加，状态初始值为0
        /// 设置完区域和其他参数，然后将区域组状态设置为1开启
        /// 如果是修改设置，要先将区域组状态改为0
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(AreakdGroup model)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[]{
                     new MySqlParameter("rgroupname",MySqlDbType.VarChar,20),
                     new MySqlParameter("rareakd1id",MySqlDbType.Int32,10),
                     new MySqlParameter("risused",MySqlDbType.Int32,10),
                     new MySqlParameter("rgroupid",MySqlDbType.Int32,10)                                
            };
            param[0].Value = model.groupname;
            param[1].Value = model.areakd1ID;
            // The state is taken straight from model.isused, so the caller must set it to 0 or 1
            // before calling. groupid names the group.
            param[2].Value = model.isused;
            param[3].Value = model.groupid;
            string proname = "areakdgroup_update_ZL";
            return DbHelperMySQL.RunProcedure(proname, out result, param);
        }

        /// <summary>
        /// 更新显示区域组的状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateState(AreakdGroup model)
        { 
            int result;
            MySqlParameter[] param = new MySqlParameter[] {
                     new MySqlParameter("rgroupid",MySqlDbType.Int32,10)                                
            };
            // Only the group id is sent and no state value is passed, so the procedure alone
            // decides the resulting state.
            param[0].Value = model.groupid;
            string proname = "areakdgroup_updateState_ZL";
            return DbHelperMySQL.RunProcedure(proname, out result, param);
        }

        /// <summary>
        /// 显示区域组是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Exists(string name)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[]{
                     new MySqlParameter("rgroupname",MySqlDbType.VarChar,20)
            };

            param[0].Value = name;
            string proname = "areakdgroup_Exits_ZL";
            // Only a helper return of exactly 1 gives true, and the out result is not read.
            if (DbHelperMySQL.RunProcedureC(proname, out result, param) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  删除显示区域组
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[] { 
            new MySqlParameter("rid",MySqlDbType.Int32,10)}; 
            param[0].Value = id;
            string proname = "areakdgroup_delete_ZL";
            // Returns the helper's int unchanged, and the out result is discarded.
            return DbHelperMySQL.RunProcedure(proname, out result, param);
        }
        #endregion  BasicMethod
    }
}
