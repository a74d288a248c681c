/*
 * Wraps three MySQL stored procedures that list, add and delete web permission entries, each run
 * through DbHelperMySQL.RunProcedureSW with an r-prefixed parameter array. GetListByPage returns
 * the procedure's dataset unchanged. AddWebPageNew and DeleteWebPageNew read a status code from
 * the first cell of the first result table and turn "0" into true. AddWebPageNew picks its
 * procedure from TerraceType, whereas DeleteWebPageNew sends TerraceType to a single procedure.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 权限列表
	/// </summary>
	public class WebPowerList
	{
        public WebPowerList() { }
		#region  BasicMethod
        /// <summary>
        ///权限
        /// </summary>
        public DataSet GetListByPage(string userId, int isMaintance,int TerraceType=0, int lan = 0)
        {
            #region  参数组装
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserId", MySqlDbType.VarChar),
                    new MySqlParameter("risMaintance", MySqlDbType.Int32),
                    new MySqlParameter("rTerraceType", MySqlDbType.Int32),
					new MySqlParameter("rlan", MySqlDbType.Int32,4)};
            // Values follow the array order: user id, isMaintance, TerraceType, language.
            int i = 0;
            parameters[i++].Value = userId;
            parameters[i++].Value = isMaintance;
            parameters[i++].Value = TerraceType;
            parameters[i++].Value = lan;
            #endregion
            string strP = "WebPower_GetListByPage_WBM";////创建行的处理模块名
            DataSet dsResult = null;
            int result = 0;
            IDataParameter[] parametersP = parameters;
            dsResult = DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);
            return dsResult;
        }
        /// <summary>
        /// 添加权限（新）
        /// </summary>
        public bool AddWebPageNew(PMS.Model.hardwareSetting.WebPower_m model,int TerraceType)
        {
            #region  参数组装
            // Seventeen parameters in a fixed order. The index-based assignments below depend on
            // that order, so a field added to one list must go at the same place in the other.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserId", MySqlDbType.VarChar),
					new MySqlParameter("ricon", MySqlDbType.VarChar),
					new MySqlParameter("rindex", MySqlDbType.VarChar),
					new MySqlParameter("rtitle", MySqlDbType.VarChar),
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rpid", MySqlDbType.VarChar),
                    new MySqlParameter("rKindDegree", MySqlDbType.Int32),
                    new MySqlParameter("rKindNo",MySqlDbType.Int32),
					new MySqlParameter("risShow", MySqlDbType.Int32),
					new MySqlParameter("risAdd", MySqlDbType.Int32),
					new MySqlParameter("rMenuType", MySqlDbType.Int32),
					new MySqlParameter("risDefaultBtns", MySqlDbType.Int32),
					new MySqlParameter("rWebName_EN", MySqlDbType.VarChar),
					new MySqlParameter("risFrame", MySqlDbType.Int32),
					new MySqlParameter("rperms", MySqlDbType.VarChar),
					new MySqlParameter("rcomponent", MySqlDbType.VarChar),
					new MySqlParameter("rpermsShow", MySqlDbType.VarChar)};
            int i = 0;
            parameters[i++].Value = model.UserId;
            parameters[i++].Value = model.Icon;
            parameters[i++].Value = model.Index;
            parameters[i++].Value = model.Title;
            parameters[i++].Value = model.Id;
            parameters[i++].Value = model.Pid;
            parameters[i++].Value = model.KindDegree;
            parameters[i++].Value = model.KindNo;
            parameters[i++].Value = model.IsShow;
            parameters[i++].Value = model.IsAdd;
            parameters[i++].Value = model.MenuType;
            parameters[i++].Value = model.IsDefaultBtns;
            parameters[i++].Value = model.WebName_EN;
            parameters[i++].Value = model.IsFrame;
            parameters[i++].Value = model.Perms;
            parameters[i++].Value = model.Component;
            parameters[i++].Value = model.PermsShow;
            #endregion
            DataSet dataresult = null;
            int result = 0;
            // Only TerraceType 0 and 2 run a procedure. Any other value leaves dataresult null, so
            // the method returns false without calling the database.
            if (TerraceType == 0)
            {
                string strP = "WebPower_AddWebRole_Vue_CanChange_Tao";////创建行的处理模块名
                IDataParameter[] parametersP = parameters;
                dataresult = DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);    //插入数据
            }
            else if (TerraceType == 2)
            {
                string strP = "WebPower_AddWebRpt_Vue_WBM";////创建行的处理模块名
                IDataParameter[] parametersP = parameters;
                dataresult = DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);    //插入数据
            }
            
            if (dataresult == null)
            {
                return false;
            }
            // The procedure's status sits in the first column of the first row of the first table.
            // "0" means the insert succeeded, and any other text, such as "1", gives false. An
            // empty first table makes Rows[0] throw instead of returning false.
            if (dataresult.Tables[0].Rows[0][0].ToString() == "0") //插入成功
            {
                return true;
            }
            else
            {
                return false;
            }
        }
      
        /// <summary>
        /// 删除菜单（新）
        /// </summary>
        public bool DeleteWebPageNew(string userId,string id,int TerraceType)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("ruserId", MySqlDbType.VarChar),
					new MySqlParameter("rid", MySqlDbType.VarChar),
                    new MySqlParameter("rTerraceType", MySqlDbType.Int32)
					};
            int i = 0;
            parameters[i++].Value = userId;
            parameters[i++].Value = id;
            // Here TerraceType is passed to the procedure as a parameter instead of choosing
            // between procedures as AddWebPageNew does.
            parameters[i++].Value = TerraceType;
            DataSet dataresult = null;
            int result = 0;
            string strP = "WebPower_DeleteWebRole_Vue_CanChange_WBM";////创建行的处理模块名
            IDataParameter[] parametersP = parameters;
            dataresult = DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);
            if (dataresult == null)
            {
                return false;
            }
            // Same status rule as AddWebPageNew: "0" in the first cell means success.
            if (dataresult.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
	}
}
