/*
 * Maps room kind records (ID, name, device info, price and deposit) to MySQL stored procedures
 * through DbHelperMySQL, in the same way as the room data class. Add and DeleteAdd return the
 * integer the procedure writes to the output parameter rid. Update compares the helper's return
 * with 1, and Delete returns that value unchanged. GetModel turns the first returned row into a
 * PMS.Model.businessSetting.RoomKdInfo or returns null, and GetList returns every kind in a table
 * named Roomkdinfo.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using IDAL.businessSetting;

namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:RoomKdInfo
	/// </summary>
	public class RoomKdInfo:IRoomKdInfo
	{
        public RoomKdInfo()
        { }

        /// <summary>
        /// 查询最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Same helper maximum query as for rooms, this time on column id of table RoomKdInfo.
            return DbHelperMySQL.GetMaxID("id", "RoomKdInfo");
        }

        /// <summary>
		/// 是否存在该记录(存储过程)
		/// </summary>
		public bool Exists(string name)
		{
            int Flag = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,10)			};
			parameters[0].Value = name;
            // Kind names are sent with a declared size of 10 characters. The name counts as
            // existing only when RunProcedureC returns exactly 1.
            if (DbHelperMySQL.RunProcedureC("Roomkdinfo_Exists_Ma", out Flag, parameters) == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 增加一条数据(存储过程)
        /// </summary>
        public int Add(PMS.Model.businessSetting.RoomKdInfo model)
        {
            int o;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevInfo", MySqlDbType.VarChar,100),
					new MySqlParameter("rprice", MySqlDbType.Float,8),
					new MySqlParameter("rdeposit", MySqlDbType.Float,8)                   
            };
            // The procedure must set rid to an integer, or the cast at the end of the method
            // fails.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.devInfo;
            // Add sends price and deposit as MySQL Float, while Update declares them as Double.
            parameters[3].Value = model.price;
            parameters[4].Value = model.deposit;



            DbHelperMySQL.RunProcedure("RoomKdInfo_ADD_Ma", out o, parameters);
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 增加增加房间数据
        /// </summary>
        public int DeleteAdd()
        {
            int o;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3)
            };
            parameters[0].Direction = ParameterDirection.Output;
            // No input is sent. The only result this code uses is the integer the procedure writes
            // to rid, which is returned unchanged.
            DbHelperMySQL.RunProcedure("RoomKdInfo_Delete_Tao", out o, parameters);
            return (int)parameters[0].Value;
        }

        /// <summary>
        /// 更新一条数据(存储过程)
        /// </summary>
        public bool Update(PMS.Model.businessSetting.RoomKdInfo model)
        {
            int Flag = 0;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevInfo", MySqlDbType.VarChar,100),
					new MySqlParameter("rprice", MySqlDbType.Double,8),
					new MySqlParameter("rdeposit", MySqlDbType.Double,8)					    
            };
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.devInfo;
            parameters[3].Value = model.price;
            parameters[4].Value = model.deposit;
            // Returns true only when the helper returns exactly 1; Flag is never read.
            return DbHelperMySQL.RunProcedure("RoomKdInfo_Update_Ma", out Flag, parameters) == 1;
        }

        /// <summary>
        /// 删除一条数据(存储过程)
        /// </summary>
        public int Delete(int id)
        {
            int Flag = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3)			};
            parameters[0].Value = id;
            // Returns the helper's raw result, in the same way as the room Delete.
            return DbHelperMySQL.RunProcedure("RoomKdInfo_Delete_Ma", out Flag, parameters);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.RoomKdInfo GetModel(int id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3)			};
            parameters[0].Value = id;

            PMS.Model.businessSetting.RoomKdInfo model = new PMS.Model.businessSetting.RoomKdInfo();
            // This procedure's name uses a different prefix from the other room-kind procedures.
            // Only the first row of the first table is read.
            DataSet ds = DbHelperMySQL.RunProcedure("UP_RoomKdInfo_GetModel", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // An empty string from a null id skips the parse and leaves the default; a
                // non-numeric id makes int.Parse throw.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.name = ds.Tables[0].Rows[0]["name"].ToString();
                model.devInfo = ds.Tables[0].Rows[0]["devInfo"].ToString();
                // decimal.Parse uses the current culture, so the price text from the database must
                // match that culture's number format. Empty text from a null column leaves the
                // model's default value.
                if (ds.Tables[0].Rows[0]["price"].ToString() != "")
                {
                    model.price = decimal.Parse(ds.Tables[0].Rows[0]["price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["deposit"].ToString() != "")
                {
                    model.deposit = decimal.Parse(ds.Tables[0].Rows[0]["deposit"].ToString());
                }

                return model;
            }
            else
            {
                // No row gives null rather than an empty model.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表(存储过程)
        /// </summary>
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("Roomkdinfo_GetList_Ma", null, "Roomkdinfo");
        }
	}
}
