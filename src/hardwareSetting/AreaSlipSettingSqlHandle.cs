/*
 * Reads and writes area-to-slip settings in MySQL. Add, Update and Delete copy fields from an
 * AreaSlipSetting model, or a bare ASID, into named MySqlParameter objects and run a stored
 * procedure through DbHelperMySQL.RunProcedureSW. GetModel and both GetList overloads build SELECT
 * text and run it through DbHelperMySQL.Query. The class keeps no fields, so its methods share no
 * state and can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.hardwareSetting;
using PMS.DBUtility;
namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 数据访问类:AreaSlipSettingSqlHandle
	/// </summary>
    public class AreaSlipSettingSqlHandle
    {
		public AreaSlipSettingSqlHandle()
		{}

        #region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(PMS.Model.hardwareSetting.AreaSlipSetting model)
        {
			// Each parameter name carries the r prefix of the procedure's argument names. The size
			// 50 is declared for both text arguments.
			MySqlParameter[] parameters = {
					new MySqlParameter("rAreaID", MySqlDbType.VarChar,50),
					new MySqlParameter("rSlipType", MySqlDbType.VarChar,50)
						};
			parameters[0].Value = model.AreaID;	
			// The model's SlipName fills the rSlipType argument. On insert, no value is sent for
			// ID, ASID or either AddMsg field.
			parameters[1].Value = model.SlipName;
			int result;
            // Whatever RunProcedureSW writes into result is handed back to the caller unchanged.
            DbHelperMySQL.RunProcedureSW("AreaSlipSetting_ADD_DJH", out result, parameters);
			return result;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public void Update(PMS.Model.hardwareSetting.AreaSlipSetting model)
		{
			int result;
			MySqlParameter[] parameters = {
					new MySqlParameter("rID", MySqlDbType.Int32,4),
					new MySqlParameter("rASID", MySqlDbType.VarChar,50),
					new MySqlParameter("rAreaID", MySqlDbType.VarChar,50),
					new MySqlParameter("rSlipType", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.ASID;
			parameters[2].Value = model.AreaID;
			parameters[3].Value = model.SlipName;
			parameters[4].Value = model.AddMsg1;
			parameters[5].Value = model.AddMsg2;

            // The out value is received but dropped, so this method reports nothing about how many
            // rows the procedure touched.
            DbHelperMySQL.RunProcedureSW("AreaSlipSetting_Update_DJH", out result, parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string ASID)
		{
			int result;
			MySqlParameter[] parameters = {
					new MySqlParameter("rASID", MySqlDbType.VarChar,50)							};
			parameters[0].Value = ASID;
            // Rows are chosen by ASID alone; the numeric ID plays no part here.
            DbHelperMySQL.RunProcedureSW("AreaSlipSetting_Delete_DJH", out result, parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public PMS.Model.hardwareSetting.AreaSlipSetting GetModel(int ID, string ASID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ASID,AreaID,SlipName,AddMsg1,AddMsg2 ");
			// A row must match both ID and ASID, and LIMIT 1 keeps at most one row even if several
			// share that pair.
			strSql.Append(" FROM AreaSlipSetting where ID=@rID and ASID=@rASID LIMIT 1");
			MySqlParameter[] parameters = {
					new MySqlParameter("rID", MySqlDbType.Int32,4),
					new MySqlParameter("rASID", MySqlDbType.VarChar,50)};
			parameters[0].Value = ID;
			parameters[1].Value = ASID;
			DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
			// No matching row gives null, not an empty model.
			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			DataRow row = ds.Tables[0].Rows[0];
			PMS.Model.hardwareSetting.AreaSlipSetting model = new PMS.Model.hardwareSetting.AreaSlipSetting();
			// ID must hold integer text or int.Parse throws. DBNull.ToString() yields an empty
			// string, so NULL text columns below become "".
			model.ID = int.Parse(row["ID"].ToString());
			model.ASID = row["ASID"].ToString();
			model.AreaID = row["AreaID"].ToString();
			model.SlipName = row["SlipName"].ToString();
			model.AddMsg1 = row["AddMsg1"].ToString();
			model.AddMsg2 = row["AddMsg2"].ToString();
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ASID,AreaID,SlipName ");
			strSql.Append(" FROM AreaSlipSetting ");
			// strWhere must not be null, because Trim is called on it. Blank or whitespace-only
			// text lists every row; anything else is appended as the WHERE condition exactly as
			// given.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList()
		{
			StringBuilder strSql=new StringBuilder();
			// Unlike the filtered overload, which returns three columns, this returns every column
			// the view defines.
			strSql.Append("select * ");
			strSql.Append(" FROM AreaSlipSetting_View_DJH ");
			return DbHelperMySQL.Query(strSql.ToString());
		}

		#endregion
  
	}
}
