/*
 * Stores and queries PressInfo rows (device address, picture address, car number, extra messages
 * and ParkID), mostly identified by a device address string. Add inserts with inline SQL and
 * returns the new id. Most other writes and reads go through stored procedures via DbHelperMySQL,
 * each with an ordered MySqlParameter array. A separate group of methods records, reads and
 * deletes a per-device isPress value, and two loop methods send an index plus a boolean status
 * encoded as "1" or "0". GetModel, GetModelByCarNo and GetPressVehiclesModel catch exceptions, log
 * them through ExLog, and return null or 0 instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
using Common;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:PressInfo
    /// </summary>
    public class PressInfo : IPressInfo
    {
        public PressInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // id is the key column name handed to the helper's max-id lookup on the PressInfo
            // table.
            return DbHelperMySQL.GetMaxID("id", "PressInfo");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PressInfo");
            strSql.Append(" where id=@rid ");
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            // The result is the helper's answer for the count(1) query on the given id.
            return DbHelperMySQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.parkCharges.PressInfo model)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
					new MySqlParameter("rpicAdr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("raddMsg", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddMsg1", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddMsg2", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddMsg3", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddMsg4", MySqlDbType.VarChar,20)
                                              };
            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.picAdr;
            parameters[2].Value = model.carNum;
            parameters[3].Value = model.addMsg;
            parameters[4].Value = model.addMsg1;
            parameters[5].Value = model.addMsg2;
            parameters[6].Value = model.addMsg3;
            parameters[7].Value = model.addMsg4;
            // The INSERT and select @@IDENTITY run as one command text, so the scalar returned is
            // the id generated by this insert; Convert.ToInt32 turns it into the result.
            object obj = DbHelperMySQL.GetSingle("insert into PressInfo(devAdr,picAdr,carNum,addMsg,addMsg1,addMsg2,addMsg3,addMsg4) values(@rdevAdr,@rpicAdr,@rcarNum,@raddMsg,@raddMsg1,@raddMsg2,@raddMsg3,@raddMsg4);select @@IDENTITY", parameters);
            // When the scalar is null, the method returns 1 rather than an id.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Update(PMS.Model.parkCharges.PressInfo model)
        {
            int _result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
					new MySqlParameter("rpicAdr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),					
					new MySqlParameter("rparkId", MySqlDbType.VarChar,45)					
                                      };
            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.picAdr;
            parameters[2].Value = model.carNum;
            // ParkID is bound to a VarChar(45) parameter; the procedure status in _result is
            // discarded, so callers get no count of changed rows.
            parameters[3].Value = model.ParkID;

            DbHelperMySQL.RunProcedure("PressInfo_Update_C_WJ", out _result, parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            // An empty string is passed as the result table name, and the returned DataSet is not
            // used.
            DbHelperMySQL.RunProcedure("UP_PressInfo_Delete", parameters, "");
        }

        /// <summary>
        ///  删除最后一次进车记录，用于删除进车记录
        /// </summary>
        public void Delete(string devAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20) };
            parameters[0].Value = devAdr;

            // This overload is keyed by device address rather than id, and whatever the procedure
            // returns is discarded.
            DbHelperMySQL.RunProcedure("PressInfo_Delete_Tao", parameters, "ds");
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.PressInfo GetModel(string devAdr)
        {
            try
            {
                MySqlParameter[] parameters = {
					               new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20)			};
                parameters[0].Value = devAdr;

                PMS.Model.parkCharges.PressInfo model = new PMS.Model.parkCharges.PressInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("PressInfo_GetModel_Ma", parameters, "ds");
                // A null DataSet and an empty first table both give null; any exception, including
                // a missing column, is logged and also gives null.
                if (ds == null)
                {
                    return null;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // devAdr is copied from the argument rather than read from the row. Only
                    // picAdr, carNum, addMsg and ParkID are filled; addMsg1 to addMsg4 keep their
                    // defaults.
                    model.devAdr = devAdr;
                    model.picAdr = ds.Tables[0].Rows[0]["picAdr"].ToString();
                    model.carNum = ds.Tables[0].Rows[0]["carNum"].ToString();
                    model.addMsg = ds.Tables[0].Rows[0]["addMsg"].ToString();
                    model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 进出车位置单片机控制
        /// </summary>
        public string Add_Loop(int index, bool p_status)
        {
            int _result = 0;
            MySqlParameter[] parameters = {
						new MySqlParameter("rdevadr", MySqlDbType.VarChar,20) { Direction = ParameterDirection.Output },
						new MySqlParameter("rindex", MySqlDbType.Int32),
						new MySqlParameter("rp_status", MySqlDbType.VarChar,2) };
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = index;
            // The boolean is sent as text: true becomes "1" and false becomes "0".
            if (p_status == true)
            {
                parameters[2].Value = "1";
            }
            else
            {
                parameters[2].Value = "0";
            }
            DbHelperMySQL.RunProcedure("LoopInfo_Add_Ma", out _result, parameters);
            // The result is the value the procedure writes into the output parameter rdevadr;
            // _result is not consulted.
            return parameters[0].Value.ToString();
        }

        /// <summary>
        /// 进出车位置单片机控制
        /// </summary>
        public string Get_Loop(int index, bool p_status)
        {
            // Here the index is bound as Int16 and the status as VarChar(10), where Add_Loop uses
            // Int32 and VarChar(2), so index must fit the Int16 range of -32768 to 32767.
            MySqlParameter[] parameters = {
						new MySqlParameter("rindex", MySqlDbType.Int16),
						new MySqlParameter("rp_status", MySqlDbType.VarChar,10) };
            parameters[0].Value = index;
            if (p_status == true)
            {
                parameters[1].Value = "1";
            }
            else
            {
                parameters[1].Value = "0";
            }
            DataSet ds = DbHelperMySQL.RunProcedure("LoopInfo_GetModel_Ma", parameters, "ds");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // The first two columns of the first row are joined with a pipe; for example, "12"
                // and "1" become "12|1". A null DataSet or no row returns an empty string.
                return ds.Tables[0].Rows[0][0].ToString() + "|" + ds.Tables[0].Rows[0][1].ToString();
            }
            return "";
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListInOutPicture(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Every pressinfo column is returned plus devName, which comes from the first
            // devconndevinfo row with the same devAdr and is NULL when none matches. strWhere is
            // SQL text appended after where and may refer to the alias p.
            strSql.Append("select *,(select devName from devconndevinfo d where d.devAdr=p.devAdr limit 1) as devName ");
            strSql.Append(" FROM pressinfo p");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 通过车牌号获取图片路径
        /// </summary>
        /// <returns></returns>
        public PMS.Model.parkCharges.PressInfo GetModelByCarNo(string inCarNo)
        {
            try
            {
                MySqlParameter[] parameters = {
					               new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20)		};
                parameters[0].Value = inCarNo;

                PMS.Model.parkCharges.PressInfo model = new PMS.Model.parkCharges.PressInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("PressInfo_GetModelByCarNo_Tao", parameters, "ds");
                if (ds == null)
                {
                    return null;
                }
                // Unlike GetModel, devAdr is read from the matching row, and ParkID is left
                // unfilled.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.devAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                    model.picAdr = ds.Tables[0].Rows[0]["picAdr"].ToString();
                    model.carNum = ds.Tables[0].Rows[0]["carNum"].ToString();
                    model.addMsg = ds.Tables[0].Rows[0]["addMsg"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 添加是否压车数据
        /// </summary>
        /// <returns></returns>
        public void UpdatePressVehicles(string devAdr, int isPress)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
					new MySqlParameter("risPress", MySqlDbType.VarChar,2)  };
            parameters[0].Value = devAdr;
            // The integer isPress is bound to a parameter declared VarChar(2); the procedure
            // status in _result is not returned.
            parameters[1].Value = isPress;

            int _result = 0;
            DbHelperMySQL.RunProcedure("PressVehicles_Add_Tao", out _result, parameters);
        }

        /// <summary>
        /// 查询是否压车
        /// </summary>
        /// <returns></returns>
        public int GetPressVehiclesModel(string devAdr)
        {
            try
            {
                MySqlParameter[] parameters = {
					               new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20)};
                parameters[0].Value = devAdr;

                DataSet ds = DbHelperMySQL.RunProcedure("PressVehicles_GetModel_Tao", parameters, "ds");
                // A null DataSet, no row, or any exception, including isPress text that int.Parse
                // cannot read, all give 0, so 0 also stands for no stored value.
                if (ds == null)
                {
                    return 0;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return int.Parse(ds.Tables[0].Rows[0]["isPress"].ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 删除压车后入场数据
        /// </summary>
        /// <returns></returns>
        public void DeletePressVehicles(string devAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20)};
            parameters[0].Value = devAdr;

            // The delete procedure is called for this device address, and its DataSet result is
            // ignored.
            DbHelperMySQL.RunProcedure("PressVehicles_Delete_Tao", parameters, "ds");
        }
        #endregion  BasicMethod
    }
}
