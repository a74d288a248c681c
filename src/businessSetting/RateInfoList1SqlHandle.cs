/*
 * Reads and writes rate rules between the RateInfoList1 model and MySQL, mostly through named
 * stored procedures and a few inline parameterized SELECTs run by DbHelperMySQL. Each method
 * builds a MySqlParameter array and then fills it by position from the model, so the declaration
 * order and the assignment order must stay in step. The insert methods get the new id back from an
 * output parameter after the procedure runs. Read methods either return a DataSet or copy the
 * first result row into a new model. The class has no fields, so calls share no state and can come
 * in any order.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:RateInfoList1
	/// </summary>
	public class RateInfoList1SqlHandle:IRateInfoList1SqlHandle
	{
		public RateInfoList1SqlHandle()
		{}
        #region  Method
        /// <summary>
        /// 是否已经存在规则名称
        /// </summary>
        public bool Exists(string name)
        {
            // The single input is bound by name to the procedure's rname argument. No size is
            // given here, while Add caps rname at 10.
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar),
					};
            parameters[0].Value = name;
            string proceceName = "RateInfoList1_Exists_Li";
            int result = 0;
            // The name counts as existing only when the helper's return value is exactly 1. A
            // count of 0, or of 2 or more, both give false.
            int count = DbHelperMySQL.RunProcedureC(proceceName,out result, parameters);
            if (count == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.RateInfoList1 model)
        {
            // Index 0 is the output rid, and indices 1 to 10 are filled from the model in the same
            // order below. Inserting or reordering a parameter without shifting the matching
            // assignment sends values to the wrong procedure arguments.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4){Direction=ParameterDirection.Output},
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32,4),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32,4),
					new MySqlParameter("risMutiTm", MySqlDbType.Int32,4),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
					new MySqlParameter("risMaxMon", MySqlDbType.Int32,4),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)};
            // The output direction is what lets the procedure write the new row's id back into
            // parameters[0] for the cast at the end.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.freeTm;
            parameters[3].Value = model.fstDayMon;
            parameters[4].Value = model.thenDayMon;
            parameters[5].Value = model.promotion;
            parameters[6].Value = model.isForBuss;
            parameters[7].Value = model.isMutiTm;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            parameters[10].Value = model.ParkID;

            // This insert passes only the ten basic rule fields plus ParkID. RateOneID, Status,
            // freeTimeCalType, timePoint and calWithFirstPeriod are not sent, unlike the cloud
            // inserts.
            string procceceName = "RateInfoList1_ADD_lastOne_C_WJ";
            int result = 0;
            DbHelperMySQL.RunProcedure(procceceName,out result, parameters);
            // The cast assumes the procedure left an int in rid. If the value is DBNull or of
            // another type, the cast throws to the caller because this method has no catch.
            return (int)parameters[0].Value;
        }

        /// <summary>
        /// 新增一个规则 从云端向客户端同步数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int RateInfoList1_ADD_Cloud_Tao(PMS.Model.businessSetting.RateInfoList1 model)
        {
            // There are sixteen parameters. After the ten basic fields come RateOneID, Status,
            // freeTimeCalType, timePoint, calWithFirstPeriod (sent as a one-bit value) and ParkID,
            // in the order the assignments below use.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4){Direction=ParameterDirection.Output},
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32,4),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32,4),
					new MySqlParameter("risMutiTm", MySqlDbType.Int32,4),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
					new MySqlParameter("risMaxMon", MySqlDbType.Int32,4),
                    new MySqlParameter("rRateOneID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus",MySqlDbType.Int32,4),
                    new MySqlParameter("rfreeTimeCalType",MySqlDbType.Int32,4),
                    new MySqlParameter("rtimePoint",MySqlDbType.VarChar,20),
                    new MySqlParameter("rcalWithFirstPeriod",MySqlDbType.Bit,1),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,45),
            };
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.freeTm;
            parameters[3].Value = model.fstDayMon;
            parameters[4].Value = model.thenDayMon;
            parameters[5].Value = model.promotion;
            parameters[6].Value = model.isForBuss;
            parameters[7].Value = model.isMutiTm;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            parameters[10].Value = model.RateOneID;
            parameters[11].Value = model.Status;
            parameters[12].Value = model.freeTimeCalType;
            parameters[13].Value = model.timePoint;
            parameters[14].Value = model.calWithFirstPeriod;
            parameters[15].Value = model.ParkID;
            // Apart from the procedure name, this method is the same as
            // RateInfoList1_ADD_Cloud_Tao_WBM, with the same parameter list and the same id
            // handling.
            string procceceName = "RateInfoList1_ADD_Cloud_C_WJ";
            int result = 0;
            DbHelperMySQL.RunProcedure(procceceName, out result, parameters);
            int id=0;
            // If the output value cannot be cast to int, for example because it came back as
            // DBNull, the catch returns 1 instead of throwing. A result of 1 can therefore mean
            // either a real id of 1 or no readable id.
            try
            {
                 id = (int)parameters[0].Value;
            }
            catch
            {
                id = 1;
            }
            return id;
        }

        /// <summary>
        /// 新增一个规则 从云端向客户端同步数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int RateInfoList1_ADD_Cloud_Tao_WBM(PMS.Model.businessSetting.RateInfoList1 model)
        {
            // This is the same sixteen-parameter layout as RateInfoList1_ADD_Cloud_Tao, so any
            // change to one list should be made in both.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4){Direction=ParameterDirection.Output},
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32,4),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32,4),
					new MySqlParameter("risMutiTm", MySqlDbType.Int32,4),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
					new MySqlParameter("risMaxMon", MySqlDbType.Int32,4),
                    new MySqlParameter("rRateOneID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus",MySqlDbType.Int32,4),
                    new MySqlParameter("rfreeTimeCalType",MySqlDbType.Int32,4),
                    new MySqlParameter("rtimePoint",MySqlDbType.VarChar,20),
                    new MySqlParameter("rcalWithFirstPeriod",MySqlDbType.Bit,1),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,45),
            };
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.freeTm;
            parameters[3].Value = model.fstDayMon;
            parameters[4].Value = model.thenDayMon;
            parameters[5].Value = model.promotion;
            parameters[6].Value = model.isForBuss;
            parameters[7].Value = model.isMutiTm;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            parameters[10].Value = model.RateOneID;
            parameters[11].Value = model.Status;
            parameters[12].Value = model.freeTimeCalType;
            parameters[13].Value = model.timePoint;
            parameters[14].Value = model.calWithFirstPeriod;
            parameters[15].Value = model.ParkID;
            // The procedure name is the only difference from RateInfoList1_ADD_Cloud_Tao.
            string procceceName = "RateInfoList1_ADD_Cloud_C_WJ_WBM";
            int result = 0;
            DbHelperMySQL.RunProcedure(procceceName, out result, parameters);
            int id = 0;
            // As in the other cloud insert, an id that cannot be cast falls back to 1 rather than
            // raising an exception.
            try
            {
                id = (int)parameters[0].Value;
            }
            catch
            {
                id = 1;
            }
            return id;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.RateInfoList1 model)
        {
            // Here rid is an input that picks the row to change, not an output. Only the ten basic
            // fields are passed, so ParkID, RateOneID, Status, timePoint, freeTimeCalType and
            // calWithFirstPeriod are not sent by this update.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32,4),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32,4),
					new MySqlParameter("risMutiTm", MySqlDbType.Int32,4),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
					new MySqlParameter("risMaxMon", MySqlDbType.Int32,4)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.freeTm;
            parameters[3].Value = model.fstDayMon;
            parameters[4].Value = model.thenDayMon;
            parameters[5].Value = model.promotion;
            parameters[6].Value = model.isForBuss;
            parameters[7].Value = model.isMutiTm;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;

            string proceceName = "RateInfoList1_Update_lastOne_Tao";
            int result = 0;
            int count = DbHelperMySQL.RunProcedure(proceceName,out result, parameters);
            // Success means exactly one affected count reported by the helper. A count of 0, when
            // no row has that id, gives false, and so does any count above 1.
            return count == 1;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)
			};
            parameters[0].Value = id;
            int result = 0;
            string procedureName = "RateInfoList1_Delete_Li";
            // Unlike the other calls, this helper returns a DataSet, so the procedure's answer is
            // read from its result rather than from an affected-row count.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, out result, parameters); //调用二次返回存储过程
            // A null DataSet is taken as a successful delete, and 1 is returned without looking
            // further.
            if (ds == null)//如若经程为空 ，返回1,成功
            {
                return 1;
            }
            else
            {
                // Only the first cell of the first table is checked. For example, "0" returns 0
                // and the existing comment marks that as a linked record, while "5" or any other
                // text returns 1. If the DataSet has no tables or rows, the indexing throws an
                // exception that is not caught here.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0;//有关联
                }
                else
                {
                    result = 1;
                }
                return result;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // The procedure takes no parameters, so null is passed, and the result table is named
            // RateInfoList1.
            return DbHelperMySQL.RunProcedure("RateInfoList1_GetList_lastOne_Tao", null, "RateInfoList1");
        }

        /// <summary>
        /// 获取数据，用于同步
        /// </summary>
        /// <param name="ParkID"></param>
        /// <returns></returns>
        public DataSet GetListByParkID(string ParkID)
        {
            // ParkID is the procedure's only filter, and the returned table is named "ds".
            MySqlParameter[] parameters = {
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
            };
            parameters[0].Value = ParkID;
            string proName = "RateInfoList1_GetList_lastOne_ByParkID_ZZW";
            return DbHelperMySQL.RunProcedure(proName, parameters, "ds");
        }

        /// <summary>
        /// 获取费率id
        /// </summary>
        public int GetId(string name)
        {
            // The parameter name includes the ? prefix so that it matches the ?name placeholder in
            // the inline SQL below.
            MySqlParameter[] parameters = {
                    new MySqlParameter("?name",MySqlDbType.VarChar)
            };
            parameters[0].Value = name;
            // Gives 0 if no rule has this name. If several rules share the name, the database
            // decides which id is returned.
            return Convert.ToInt32(DbHelperMySQL.GetSingle("select id from rateInfoList1 where `name`=?name", parameters));
        }

        /// <summary>
        /// 根据费率id获取费率名称
        /// </summary>
        public string GetName(int id)
        {
            // The id is an int, so concatenating it into the SQL cannot inject text. A missing row
            // gives "".
            return Convert.ToString(DbHelperMySQL.GetSingle("select name from rateInfoList1 where id=" + id));
        }

        /// <summary>
        /// 修改规则的时候显示数值
        /// </summary>
        /// <param name="id">规则id</param>
        public PMS.Model.businessSetting.RateInfoList1 GetModel(int id)
        {
            // The whole load runs inside this try. Any failure, such as a missing expected column
            // or text that does not parse, is logged through Common.ExLog and gives null, the same
            // result as when no row is found.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)			};
                parameters[0].Value = id;

                PMS.Model.businessSetting.RateInfoList1 model = new PMS.Model.businessSetting.RateInfoList1();
                string procedureName = "RateInfoList1_GetModel_LastOne_Tao";
                // The procedure's first result table is the only one read, and only its first row
                // is used.
                DataSet ds = DbHelperMySQL.RunProcedure(procedureName, parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The eight basic columns are read by name with no check that they exist, so a
                    // result set missing any of them throws and the method returns null.
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    // DBNull turns into "" through ToString, so this check leaves the model's
                    // default value in place for a null column instead of letting int.Parse fail.
                    if (ds.Tables[0].Rows[0]["freeTm"].ToString() != "")
                    {
                        model.freeTm = int.Parse(ds.Tables[0].Rows[0]["freeTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["fstDayMon"].ToString() != "")
                    {
                        // float.Parse and Convert.ToSingle read the text using the current
                        // culture, so the decimal separator they expect follows the machine's
                        // settings.
                        model.fstDayMon = float.Parse(ds.Tables[0].Rows[0]["fstDayMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["thenDayMon"].ToString() != "")
                    {
                        model.thenDayMon = float.Parse(ds.Tables[0].Rows[0]["thenDayMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["promotion"].ToString() != "")
                    {
                        model.promotion = float.Parse(ds.Tables[0].Rows[0]["promotion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isForBuss"].ToString() != "")
                    {
                        model.isForBuss = int.Parse(ds.Tables[0].Rows[0]["isForBuss"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isMutiTm"].ToString() != "")
                    {
                        model.isMutiTm = int.Parse(ds.Tables[0].Rows[0]["isMutiTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["maxMon"].ToString() != "")
                    {
                        model.maxMon = Convert.ToSingle(ds.Tables[0].Rows[0]["maxMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isMaxMon"].ToString() != "")
                    {
                        model.isMaxMon = int.Parse(ds.Tables[0].Rows[0]["isMaxMon"].ToString());
                    }
                    // The trailing columns are read only if the result set has them. A procedure
                    // that leaves them out still returns a model, with these fields left at their
                    // defaults.
                    if (ds.Tables[0].Columns.Contains("timePoint"))
                    {
                        model.timePoint = ds.Tables[0].Rows[0]["timePoint"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("freeTimeCalType"))
                    {
                        // This column, unlike the basic ones, has no empty check, so a DBNull
                        // value makes int.Parse("") throw and the method return null.
                        model.freeTimeCalType =int.Parse(ds.Tables[0].Rows[0]["freeTimeCalType"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("calWithFirstPeriod"))
                    {
                        // calWithFirstPeriod is read as text and must parse as an integer. A null
                        // value throws here in the same way as freeTimeCalType.
                        string s = ds.Tables[0].Rows[0]["calWithFirstPeriod"].ToString();
                       
                        model.calWithFirstPeriod =int.Parse(s);
                    }
                    if (ds.Tables[0].Columns.Contains("id"))
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                        // RateOneID is set to the row's own id as text; no stored RateOneID column
                        // is read. For example, the row with id 12 loads with RateOneID "12".
                        model.RateOneID = model.id.ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("ParkID"))
                    {
                        model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获得最新的费率设定ID 
        /// </summary>
        public string GetTopId()
        {
            // Ordering by id descending makes LIMIT 1 return the newest rule; an empty table gives "".
            return Convert.ToString(DbHelperMySQL.GetSingle("select id from RateInfoList1 order by id desc limit 1"));
        }

        /// <summary>
        /// 叠加计算二级规则时 根据RateOneID 获得普通费率 ID
        /// </summary>
        /// <returns></returns>
        public int GetModelRateOneID(string nml_rateId)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("?RateOneID",MySqlDbType.VarChar)
            };
            parameters[0].Value = nml_rateId;
            // LIMIT 1 returns a single id even when several rules share the same RateOneID, and
            // the row chosen is left to the database.
            object obj = DbHelperMySQL.GetSingle("SELECT id FROM rateinfolist1 where RateOneID=?RateOneID limit 1", parameters);

            // A null result, which means no row was returned, gives 0. Any other value is parsed
            // from its text form.
            if (obj != null)
            {
                return int.Parse(obj.ToString());
            }
            return 0;
        }

        /// <summary>
        /// 叠加计算二级规则时 根据RateOneID 获得特殊费率 ID
        /// </summary>
        /// <returns></returns>
        public int GetModelSpecialRateOneID(string nml_rateId)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("?RateOneID",MySqlDbType.VarChar)
            };
            parameters[0].Value = nml_rateId;
            // This is the same lookup as GetModelRateOneID, but against specialrateinfoone, so the
            // id it returns belongs to that table.
            object obj = DbHelperMySQL.GetSingle("SELECT id FROM specialrateinfoone where RateOneID=?RateOneID limit 1", parameters);

            if (obj != null)
            {
                return int.Parse(obj.ToString());
            }
            return 0;
        }

        /// <summary>
        /// 获取二级规则列表 GetList
        /// </summary>
        public DataSet GetListSecRate(string json)
        {
            
            StringBuilder  sb = new StringBuilder();
            // secName first looks for the RateOneID_SecID id among the regular rules and uses the
            // special rules only when that gives NULL. For example, an id found only in
            // specialrateinfoone gets its name from there.
            sb.Append(" select *,ifnull((select name from rateinfolist1 where id=RateOneID_SecID ),(select name from specialrateinfoone where id=RateOneID_SecID )) as secName ");
            // oneName resolves RateOneID in the same regular-then-special order. LIMIT 1 on each
            // lookup keeps it to one name per row.
            sb.Append(", ifnull((select name from rateinfolist1 where id = t_pak_rate_tosecrate.RateOneID limit 1), (select name from specialrateinfoone where id = t_pak_rate_tosecrate.RateOneID limit 1)) as oneName ");
            sb.Append(" from t_pak_rate_tosecrate ");
            // Only link rows whose RateOneID_SecID equals the given value are returned. The json
            // argument is bound straight to this placeholder as a plain string.
            sb.Append(" where RateOneID_SecID=?RateOneID_SecID");
             
            MySqlParameter[] parameters = {
                    new MySqlParameter("?RateOneID_SecID",MySqlDbType.VarChar)
            };
            parameters[0].Value = json;
            // The inline query runs with the bound parameter, and its rows come back as a DataSet.
            return DbHelperMySQL.Query(sb.ToString(), parameters);
        }

        #endregion  Method
    }
}
