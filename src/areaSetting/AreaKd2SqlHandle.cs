/*
 * Maps second-level parking areas (AreaKd2) between the database and the AreaKd2 model. Most
 * methods call MySQL stored procedures through DbHelperMySQL; a few build SQL text instead. Write
 * methods fill a MySqlParameter array from model fields in a fixed order, then read a status cell
 * from the returned DataSet and turn it into a bool or int. Read methods return DataSets or
 * DataTables, and GetModel turns the first returned row into a model through DataRowToModel. The
 * class has no fields, so its methods share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL;
using PMS.DBUtility;
using PMS.Model.areaSetting;

namespace MySqlDAL.areaSetting
{
    	/// <summary>
	/// 停车场二级区域表数据提供类
	/// </summary>
	public  class AreaKd2SqlHandle:IDAL.areaSetting.IAreaKd2SqlHandle
	{
   
		#region  BasicMethod

        //判断区域名是否重复
        public bool Exists(string name,string area1Name)
        {
            int result;
            // The area name is sent together with the first-level area name, both as VarChar
            // parameters of size 253.
            MySqlParameter[] param = new MySqlParameter[2];

            param[0] = new MySqlParameter("rname", MySqlDbType.VarChar, 253);
            param[1] = new MySqlParameter("rarea1Name", MySqlDbType.VarChar, 253);
            param[0].Value = name;
            param[1].Value = area1Name;
            string proname = "AreaKd2_Exists_Li";
            // Only a return value of exactly 1 from RunProcedureC counts as a duplicate. The out
            // result is never read, and any other value, including 0, gives false.
            if (DbHelperMySQL.RunProcedureC(proname, out result, param) == 1)
            {
                return true;
            }
            return false;
        }

        //添加二级区域
        public int Add(AreaKd2 model)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[8];
            DataSet ds;

            param[0] = new MySqlParameter("rid", MySqlDbType.Int32, 10);
            param[1] = new MySqlParameter("rareaKd1_id", MySqlDbType.Int32, 10);
            param[2] = new MySqlParameter("rname", MySqlDbType.VarChar, 10);
            param[3] = new MySqlParameter("rmaxCarNum", MySqlDbType.Int32, 10);
            param[4] = new MySqlParameter("risIn", MySqlDbType.Int32, 10);
            param[5] = new MySqlParameter("rfreeTm", MySqlDbType.Int32, 10);
            param[6] = new MySqlParameter("risvalid", MySqlDbType.Int32, 10);
            param[7] = new MySqlParameter("rleaveTm", MySqlDbType.Int32, 10);

            // rid is declared as an output parameter, but the id that Add returns is read from the
            // result set below, not from this parameter's Value.
            param[0].Direction = ParameterDirection.Output;
            param[1].Value = model.areaKd1_id;
            param[2].Value = model.name;
            param[3].Value = model.maxCarNum;
            param[4].Value = model.isIn;
            param[5].Value = model.freeTm;
            param[6].Value = model.is_valid;
            param[7].Value = model.leaveTm;
            string proname = "AreaKd2_ADD_Li";
            ds = DbHelperMySQL.RunProcedureSW(proname, out result, param);
            // A null DataSet makes Add return 0, so 0 is the value callers see when nothing was
            // inserted.
            if (ds == null)
            {
                return 0;
            }
            else
            {
                // The status is in the second result table's first cell, and only "0" counts as
                // success. Then the first table's first cell is parsed as the new id. For example,
                // status "0" with id "17" returns 17, while status "1" returns 0. int.Parse throws
                // if the id cell is not an integer string.
                if (ds.Tables[1].Rows[0][0].ToString() == "0")
                {
                    result = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        //修改二级区域
        public bool Update(AreaKd2 model)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[9];
            DataSet ds;

            param[0] = new MySqlParameter("rid", MySqlDbType.Int32, 10);
            param[1] = new MySqlParameter("rareaKd1_id", MySqlDbType.Int32, 10);
            param[2] = new MySqlParameter("rname", MySqlDbType.VarChar, 10);
            param[3] = new MySqlParameter("rmaxCarNum", MySqlDbType.Int32, 10);
            param[4] = new MySqlParameter("risIn", MySqlDbType.Int32, 10);
            // Unlike Add, Update also sends curCarNum and sends the id as an input value, so the
            // model must already carry its database id.
            param[5] = new MySqlParameter("rcurCarNum", MySqlDbType.Int32, 10);
            param[6] = new MySqlParameter("rfreeTm", MySqlDbType.Int32, 10);
            param[7] = new MySqlParameter("risvalid", MySqlDbType.Int32, 10);
            param[8] = new MySqlParameter("rleaveTm", MySqlDbType.Int32, 10);

            param[0].Value = model.id;
            param[1].Value = model.areaKd1_id;
            param[2].Value = model.name;
            param[3].Value = model.maxCarNum;
            param[4].Value = model.isIn;
            param[5].Value = model.curCarNum;
            param[6].Value = model.freeTm;
            param[7].Value = model.is_valid;
            param[8].Value = model.leaveTm;
            string proname = "AreaKd2_Update_Li";
            ds = DbHelperMySQL.RunProcedureSW(proname, out result, param);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Here the status is in the first result table: "0" gives true, and any other
                // value gives false, as a null DataSet does.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 通过停车场id编号更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateByParkID(AreaKd2 model) {
            int result;
            MySqlParameter[] param = new MySqlParameter[10];
            DataSet ds;

            param[0] = new MySqlParameter("rid", MySqlDbType.Int32, 10);
            param[1] = new MySqlParameter("rareaKd1_id", MySqlDbType.Int32, 10);
            param[2] = new MySqlParameter("rname", MySqlDbType.VarChar, 10);
            param[3] = new MySqlParameter("rmaxCarNum", MySqlDbType.Int32, 10);
            param[4] = new MySqlParameter("risIn", MySqlDbType.Int32, 10);
            param[5] = new MySqlParameter("rcurCarNum", MySqlDbType.Int32, 10);
            param[6] = new MySqlParameter("rfreeTm", MySqlDbType.Int32, 10);
            param[7] = new MySqlParameter("risvalid", MySqlDbType.Int32, 10);
            param[8] = new MySqlParameter("rleaveTm", MySqlDbType.Int32, 10);
            // rParkID is declared with no size and carries model.ParkID, sent alongside the same
            // nine fields that Update sends.
            param[9] = new MySqlParameter("rParkID", MySqlDbType.VarChar);

            param[0].Value = model.id;
            param[1].Value = model.areaKd1_id;
            param[2].Value = model.name;
            param[3].Value = model.maxCarNum;
            param[4].Value = model.isIn;
            param[5].Value = model.curCarNum;
            param[6].Value = model.freeTm;
            param[7].Value = model.is_valid;
            param[8].Value = model.leaveTm;
            param[9].Value = model.ParkID;
            string proname = "AreaKd2_UpdateByParkID_ZZW";
            ds = DbHelperMySQL.RunProcedureSW(proname, out result, param);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Same status rule as Update: "0" in the first table's first cell means success.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        //修改二级区域车辆
        public bool UpdateCar(int id,int carnum)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[] {
                    new MySqlParameter("rid",MySqlDbType.Int32,10),
                    new MySqlParameter("rcarnum",MySqlDbType.Int32,10)                                 
            };
            param[0].Value = id;
            param[1].Value = carnum;
            string proname = "areakd2_updateCar_ZL";
            // Success means a helper return of exactly 1. Any other value, including 0, gives
            // false, and the out result is not read.
            if (DbHelperMySQL.RunProcedure(proname, out result, param) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 通过停车场编号更新让离场时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateLeaveTm(PMS.Model.ThirdService.ZXDZ.sendTime model) {
            StringBuilder strSql = new StringBuilder();
            // Plain SQL is used instead of a procedure, so every AreaKd2 row whose ParkID matches
            // the park code gets the same leaveTm.
            strSql.Append("update AreaKd2 set ");
            strSql.Append(" leaveTm =@leaveTm ");
            strSql.Append(" where ParkID=@parkID");
            MySqlParameter[] param = new MySqlParameter[]{
                    new MySqlParameter("@leaveTm",MySqlDbType.Int32,20),
                    new MySqlParameter("@ParkID",MySqlDbType.VarChar,20)};

            // The model's duration becomes leaveTm, and its parkCode selects the rows to change.
            param[0].Value = model.duration;
            param[1].Value = model.parkCode;

            // Returns true when at least one row changed. A park code that matches no rows changes
            // nothing and returns false.
            if (DbHelperMySQL.ExecuteSql(strSql.ToString(), param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据id删除二级区域
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            int result;
            MySqlParameter[] param = new MySqlParameter[]
            { 
                new MySqlParameter("rid",MySqlDbType.Int32,10)
            };
            param[0].Value = id;
            DataSet ds;
            string proname = "AreaKd2_Delete_Li";
            // The first cell of the first result table decides the return value: "0" maps to 0,
            // and any other value maps to 1.
            ds = DbHelperMySQL.RunProcedureSW(proname, out result, param);
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        //获得二级区域的列表list
        public DataSet GetList(string area1Name)
        {
            MySqlParameter[] param = new MySqlParameter[]{
                    new MySqlParameter("rownerArea",MySqlDbType.VarChar)         
            };
            param[0].Value = area1Name;
            string proname = "AreaKd2_GetList_Li";
            // area1Name is sent as rownerArea, and the result table is named "AreaKd2".
            return DbHelperMySQL.RunProcedure(proname, param, "AreaKd2");
        }

        /// <summary>
        /// 通过停车场id获得这个停车场下的所有二级区域
        /// </summary>
        /// <param name="ParkId"></param>
        /// <returns></returns>
        public DataSet GetListByParkId(string ParkId) { 
             MySqlParameter[] param = new MySqlParameter[]{
                    new MySqlParameter("@ParkID",MySqlDbType.VarChar)         
            };
             param[0].Value = ParkId;
             string proname = "AreaKd2_GetListByParkId_XN";
             // The park id is sent as @ParkID, and the rows come back in a table named "AreaKd2",
             // as in GetList.
             return DbHelperSQL.RunProcedure(proname, param, "AreaKd2");
        }

        //根据id查找二级区域
        public AreaKd2 GetModel(int id)
        {
            try {
                MySqlParameter[] param = new MySqlParameter[]{
                    new MySqlParameter("rid",MySqlDbType.Int32)
                };
                param[0].Value = id;
                AreaKd2 model = new AreaKd2();
                DataSet ds;
                string proname = "AreaKd2_GetModel_Li";
                ds = DbHelperMySQL.RunProcedure(proname, param, "ds");
                // A null DataSet is logged with the id as not found, and the method returns null.
                if (ds == null)
                {
                    Common.ExLog.ExceptionLog("未找到" + id + "二级区域");
                    return null;
                }
                else
                {
                    // Only the first row is mapped. An empty table makes Rows[0] throw, and the
                    // catch below logs that and returns null.
                    return DataRowToModel(ds.Tables[0].Rows[0]);
                }
            } catch (Exception ex) {
                // Any exception, whether from the database call or from parsing in DataRowToModel,
                // is logged with its full text and turned into null, so callers must check for
                // null.
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        //获得一级区域的id
        public int GetOwnerId(int area2Id)
        {
            string sql = "select areaKd1_id from AreaKd2 where id="+area2Id;
            // Convert.ToInt32 turns the single scalar into an int, and a null scalar gives 0.
            return Convert.ToInt32(DbHelperMySQL.GetSingle(sql));
        }

        //获得车道列表
        public DataTable GetCarPort(int areaKd1_id)
        {
            MySqlParameter[] param = new MySqlParameter[]{
                        new MySqlParameter("rareaKd1_id",MySqlDbType.Int32)};
            param[0].Value = areaKd1_id;
            string proname = "AreaKd2_GetCarPortList_Li";
            DataTable dt = new DataTable();
            DataSet ds = DbHelperMySQL.RunProcedure(proname, param, "ds");
            // The table is looked up by the name "ds", the same name passed to RunProcedure, and
            // it replaces the empty DataTable created above.
            dt = ds.Tables["ds"];
            return dt;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AreaKd2 DataRowToModel(DataRow row)
        {
            // Each numeric column is parsed only when its text is non-empty. A DBNull column has
            // empty text, so the matching model field keeps its default. For example, maxCarNum
            // "50" with a DBNull curCarNum sets maxCarNum to 50 and leaves curCarNum unset. The
            // row must contain every column named here, or the indexer throws.
            AreaKd2 model = new AreaKd2();
			if (row["id"].ToString() != "")
			{
				model.id=int.Parse(row["id"].ToString());
			}
			if (row["areaKd1_id"].ToString() != "")
			{
				model.areaKd1_id=int.Parse(row["areaKd1_id"].ToString());
			}
			model.name=row["name"].ToString();
			if (row["maxCarNum"].ToString() != "")
			{
				model.maxCarNum=int.Parse(row["maxCarNum"].ToString());
			}
			if (row["curCarNum"].ToString() != "")
			{
				model.curCarNum=int.Parse(row["curCarNum"].ToString());
			}
			if (row["is_valid"].ToString() != "")
			{
				model.is_valid=int.Parse(row["is_valid"].ToString());
			}
			if (row["isIn"].ToString() != "")
			{
				model.isIn=int.Parse(row["isIn"].ToString());
			}
			if (row["freeTm"].ToString() != "")
			{
				model.freeTm=int.Parse(row["freeTm"].ToString());
			}
			if (row["leaveTm"].ToString() != "")
			{
				model.leaveTm=int.Parse(row["leaveTm"].ToString());
			}
            // The row indexer returns DBNull rather than null for an empty column, so ParkID is
            // always assigned and becomes an empty string for DBNull.
            if (row["ParkID"]!=null) { 
                model.ParkID=row["ParkID"].ToString();
            }
            if (row["virtualCarNum"].ToString() != "")
            {
                model.virtualCarNum = int.Parse(row["virtualCarNum"].ToString());
            }
            if (row["maxCarNumLED"].ToString() != "")
            {
                model.maxCarNumLED = int.Parse(row["maxCarNumLED"].ToString());
            }
            if (row["minCarNumLED"].ToString() != "")
            {
                model.minCarNumLED = int.Parse(row["minCarNumLED"].ToString());
            }
			return model;
        }

        public DataSet GetAreaKd2List(short flag)
        {
            MySqlParameter[] param = new MySqlParameter[1];

            // The short flag is widened into an Int32 parameter.
            param[0] = new MySqlParameter("rflag", MySqlDbType.Int32);
            param[0].Value = flag;

            string proname = "AreaKd2_GetList_Tao";

            return DbHelperMySQL.RunProcedure(proname, param, "AreaKd2");
        }

        public DataSet GetListByWhere(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Each AreaKd2 row gains a parkName column, taken from the first park row whose PMSID
            // equals that row's ParkID, or null when no park row matches.
            strSql.Append("select *,(SELECT `name` FROM park WHERE 1=1 AND PMSID=AreaKd2.ParkID limit 1) AS parkName ");
            strSql.Append(" FROM AreaKd2 ");
            // A blank or whitespace-only strWhere returns every row. Otherwise the text is
            // appended verbatim after "where", so it must be a complete SQL condition. A null
            // strWhere throws at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod

        /// <summary>
        /// Returns true without touching the database.
        /// </summary>
        public bool UpdateAreaCarNum()
        {
            return true;
        }
    }
}
