/*
 * Maps room records (ID, kind ID, name and status) to MySQL stored procedures through
 * DbHelperMySQL. Writes take a PMS.Model.businessSetting.RoomBscInfo and report the helper's
 * return either as a bool compared with 1 or as the raw integer. Add instead returns the new ID
 * from an output parameter. Reads return DataSets, except GetModel, which fills one model from the
 * first row, and GetStatusByName, which returns a single status string. Rooms can be looked up by
 * ID, name, status, type, or status and type together.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using IDAL.businessSetting;

namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:RoomBscInfo
	/// </summary>
	public class RoomBscInfo:IRoomBscInfo
	{
		public RoomBscInfo()
		{}
		#region  BasicMethod
		/// <summary>
        /// 查询最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Uses the helper's maximum-value query on column id of table RoomBscInfo, without
            // going through a stored procedure.
            return DbHelperMySQL.GetMaxID("id", "RoomBscInfo");
        }

        /// <summary>
		/// 是否存在该房间名(存储过程)
		/// </summary>
		public bool Exists(string name)
		{
            int Flag = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rroomName", MySqlDbType.VarChar,50)};
			parameters[0].Value = name;
            // Uses the RunProcedureC variant rather than RunProcedure. A room name counts as
            // existing only when that call returns exactly 1.
            if (DbHelperMySQL.RunProcedureC("RoomBscinfo_Exists_Ma", out Flag, parameters) == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 增加一条数据(存储过程)
        /// </summary>
        public int Add(PMS.Model.businessSetting.RoomBscInfo model)
        {
            int o;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rkd_id", MySqlDbType.Int32,4),
					new MySqlParameter("rroomName", MySqlDbType.VarChar,50),
					new MySqlParameter("rroomStatus", MySqlDbType.VarChar,30)                
            };
            // rid is output-only, so no value is set for it. The procedure must assign an integer
            // to it, or the cast on return fails.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.roomName;
            parameters[3].Value = model.roomStatus;

            // Both the helper's return value and o are ignored; only the output ID is returned.
            DbHelperMySQL.RunProcedure("RoomBscInfo_ADD_Ma", out o, parameters);
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据(存储过程)
        /// </summary>
        public bool Update(PMS.Model.businessSetting.RoomBscInfo model)
        {
            int Flag = 0;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rkd_id", MySqlDbType.Int32,4),
					new MySqlParameter("rroomName", MySqlDbType.VarChar,50),
					new MySqlParameter("rroomStatus", MySqlDbType.VarChar,30)					    
            };
            // Unlike in Add, rid here is an input that selects the row to update.
            parameters[0].Value = model.id;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.roomName;
            parameters[3].Value = model.roomStatus;

            return DbHelperMySQL.RunProcedure("RoomBscInfo_Update_Ma", out Flag, parameters) == 1;
        }


        /// <summary>
        /// 更新状态(存储过程)
        /// </summary>
        public bool UpdateStatus(string name, string status)
        {

            int Flag = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rroomName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rstatus", MySqlDbType.VarChar,10)};
            parameters[0].Value = name;
            parameters[1].Value = status;
            // Rows are matched by room name, not by ID.
            return DbHelperMySQL.RunProcedure("RoomBscInfo_UpdateStatus_Ma", out Flag, parameters) == 1;
        }

        /// <summary>
        /// 删除一条数据(存储过程)
        /// </summary>
        public int Delete(int id)
        {
            int Flag = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3)};
            parameters[0].Value = id;

            // Returns the helper's raw result instead of a bool, so callers interpret the code
            // themselves.
            return DbHelperMySQL.RunProcedure("RoomBscInfo_Delete_Ma", out Flag, parameters);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.businessSetting.RoomBscInfo GetModel(int id)
		{
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3)
           };
            parameters[0].Value = id;            
			PMS.Model.businessSetting.RoomBscInfo model = new PMS.Model.businessSetting.RoomBscInfo();
            // Only the first row of the first table is read; any further rows are ignored.
            DataSet ds = DbHelperMySQL.RunProcedure("RoomBscinfo_GetModel_Ma", parameters, "ds");
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database null converts to an empty string, so the parse is skipped and id
				// keeps the model's default. A non-numeric value makes int.Parse throw.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
                if (ds.Tables[0].Rows[0]["kd_id"].ToString() != "")
				{
					model.kd_id=int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
				}
				// Null text columns become empty strings, not null.
				model.roomName=ds.Tables[0].Rows[0]["roomName"].ToString();
				model.roomStatus=ds.Tables[0].Rows[0]["roomStatus"].ToString();
				
				return model;
			}
			else
			{
				// When no row matches, the method returns null and discards the model built above.
				return null;
			}
		}
		


		/// <summary>
		/// 获得数据列表(存储过程)
		/// </summary>
		public DataSet GetList()
		{
			return DbHelperMySQL.RunProcedure("RoomBscinfo_GetList_Ma",null,"RoomBscinfo");
		}
		public DataSet GetStatusList(string status)
		{
            MySqlParameter[] parameters = {
					new MySqlParameter("rroomStatus", MySqlDbType.VarChar,10)};

            parameters[0].Value = status;
			return  DbHelperMySQL.RunProcedure("RoomBscinfo_GetStatus_Ma", parameters, "RoomBscinfo");
		}
        /// <summary>
        /// 根据房间类型获取房间
        /// </summary>
		public DataSet GetRoomName(int RoomType)
		{

            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3)};
            // The room type is sent under the parameter name rid, which is the name this procedure
            // is called with.
            parameters[0].Value = RoomType;

            return DbHelperMySQL.RunProcedure("RoomBscinfo_GetRoomByType_Tao", parameters, "RoomBscinfo");
		}

        public DataSet GetStatusByType(string status, string type)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rroomStatus", MySqlDbType.VarChar,10),
                    new MySqlParameter("rroomType", MySqlDbType.VarChar,30)};

            parameters[0].Value = status;
            parameters[1].Value = type;
            return DbHelperMySQL.RunProcedure("RoomBscinfo_GetStatusByType_Ma", parameters, "RoomBscinfo");
        }

        /// <summary>
        /// 根据房间名查询状态
        /// </summary>
        public string GetStatusByName(String RoomName)
        {

            MySqlParameter[] parameters = {
					new MySqlParameter("rroomName", MySqlDbType.VarChar,50)};
            parameters[0].Value = RoomName;

            // Expects the procedure to return at least one row. If it returns none, Rows[0] throws
            // instead of giving an empty status.
            return DbHelperMySQL.RunProcedure("RoomBscinfo_GetStatusByName_Tao", parameters, "RoomBscinfo").Tables[0].Rows[0]["roomStatus"].ToString();
        }
        #endregion  BasicMethod
    }
}
