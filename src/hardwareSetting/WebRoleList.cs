/*
 * Lists roles and updates a role through MySQL stored procedures run by
 * DbHelperMySQL.RunProcedureSW. GetListByPage passes the user, language, name filter and paging
 * values straight through and returns the procedure's dataset. UpdateRoleNew chooses between two
 * procedures by caller and role, and reports success when the first result cell is "0".
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 角色列表
	/// </summary>
	public class WebRoleList
	{
		public WebRoleList()
		{}
		#region  BasicMethod
      /// <summary>
		/// 角色列表
		/// </summary>
        public DataSet GetListByPage(string userId, int lan = 0,string RoleName="", int page = 0, int pageSize = 0)
		{
        MySqlParameter[] parameters = {					
					new MySqlParameter("ruserId", MySqlDbType.VarChar,65),
					new MySqlParameter("rlan", MySqlDbType.Int32,4),
					new MySqlParameter("rRoleName", MySqlDbType.VarChar,65),
					new MySqlParameter("rpage", MySqlDbType.Int32,4),
					new MySqlParameter("rpageSize", MySqlDbType.Int32,4)};
			// page and pageSize default to 0 and are sent as given, without any range check here.
			int i = 0;
			parameters[i++].Value = userId;
			parameters[i++].Value = lan;
			parameters[i++].Value = RoleName;
			parameters[i++].Value = page;
			parameters[i++].Value = pageSize;
            string strP = "WebRole_GetListByPage_Vue_WBM";
            int result = 0;
            IDataParameter[] parametersP = parameters;
            return DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);
         }
        public bool UpdateRoleNew(PMS.Model.hardwareSetting.WebRole_m model, string userId,string isAdd)
            {
            MySqlParameter[] parameters = {
					
					new MySqlParameter("ruserId", MySqlDbType.VarChar),
					new MySqlParameter("rID", MySqlDbType.Int32),
                    new MySqlParameter("rRoleID", MySqlDbType.VarChar),
					new MySqlParameter("rRoleName", MySqlDbType.VarChar),
					new MySqlParameter("rRolePages", MySqlDbType.VarChar),
					new MySqlParameter("rRolePages_m", MySqlDbType.VarChar),
                    new MySqlParameter("risAdd", MySqlDbType.VarChar),
					new MySqlParameter("rStatus", MySqlDbType.Int32),
					new MySqlParameter("rRolePages_Rpt", MySqlDbType.VarChar)};
			int i = 0;
			parameters[i++].Value = userId;
			parameters[i++].Value = model.ID;
            parameters[i++].Value = model.RoleID;
			parameters[i++].Value = model.RoleName;
			parameters[i++].Value = model.RolePages;
			parameters[i++].Value = model.RolePages_m;
			parameters[i++].Value = isAdd;
			parameters[i++].Value = model.Status;
			parameters[i++].Value = model.RolePages_Rpt;
            string strP = "WebRole_Update_Vue_WBM";
            DataSet dataresult = null;
            int result = 0;
            // The WBM procedure is the default. The Tao procedure runs only when userId is exactly
            // "Admin" and isAdd is "1", unless the role id is "useradmin", which falls back to
            // WBM. For example, Admin with "1" and role "clerk" runs Tao, while a lower-case
            // "admin" runs WBM because == compares case-sensitively.
            if (userId == "Admin" && isAdd == "1")
            {
                 strP = "WebRole_Update_Vue_Tao";
                if (model.RoleID == "useradmin")
                {
                    strP = "WebRole_Update_Vue_WBM";
                }
            }
            IDataParameter[] parametersP = parameters;
            dataresult = DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);
            if (dataresult == null)
            {
                return false;
            }
            // A null dataset gives false; otherwise "0" in the first cell of the first result
            // table means success.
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
