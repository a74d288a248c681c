/*
 * Reads and writes rate detail rows through named MySQL stored procedures that DbHelperMySQL runs.
 * The rows are keyed by id and grouped under a rate1_id. Each method builds a parameter array
 * whose names and order suit its procedure, copies model fields into it by index, and runs the
 * procedure. It then turns the helper's return value or an output parameter into its own result.
 * The class holds no state, so its methods can be called in any order. The two readers map the
 * first returned row onto a new model, log any exception and return null.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
using PMS.Model.businessSetting;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:RateInfoList2SqlHandle
    /// </summary>
    public class RateInfoList2SqlHandle : IDAL.businessSetting.IRateInfoList2SqlHandle
    {
        public RateInfoList2SqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 重复性判断--已绑定时间段不可再使用公共方法
        /// </summary>
        /// <param name="tmBgn"></param>
        /// <param name="tmEnd"></param>
        /// <returns></returns>
        public bool Exists(int rate1_id, string tmBgn, string tmEnd)
        {
            int count;
            // The names keep the r prefix of the procedure's arguments, and the connector binds
            // stored-procedure parameters by name, so renaming one breaks the call.
            MySqlParameter[] paramet = new MySqlParameter[]{
                          new MySqlParameter("rrate1_id",MySqlDbType.Int32,4),
                          new MySqlParameter("rtmBgn",MySqlDbType.VarChar,20),
                          new MySqlParameter("rtmEnd",MySqlDbType.VarChar,20)};
            // Values are assigned by index, so they must follow the order of the array just built.
            paramet[0].Value = rate1_id;
            paramet[1].Value = tmBgn;
            paramet[2].Value = tmEnd;
            // Only a helper result of exactly 1 counts as a match, and the out count is ignored.
            // Any other result, such as 0 or 2, gives false.
            if (DbHelperMySQL.RunProcedureC("RateInfoList2_Exists_Li", out count, paramet) == 1)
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
        public int Add(RateInfoList2 model)
        {
            int count;
            // There are ten parameters: the id slot first, then nine model fields in a fixed order
            // that each index below relies on.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rrate1_id", MySqlDbType.Int32,4),
					new MySqlParameter("rbgnTm", MySqlDbType.VarChar,20),
					new MySqlParameter("roverTm", MySqlDbType.VarChar,20),
					new MySqlParameter("rbaseTm", MySqlDbType.Int32,4),
					new MySqlParameter("rbaseMon", MySqlDbType.Float,8),
					new MySqlParameter("raddTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddMon", MySqlDbType.Float,8),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
                    new MySqlParameter("risMaxMon", MySqlDbType.Int32,4)};
            // The id slot is Output and gets no value, so the procedure fills it and the method
            // reads it back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.rate1_id;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.overTm;
            parameters[4].Value = model.baseTm;
            parameters[5].Value = model.baseMon;
            parameters[6].Value = model.addTm;
            parameters[7].Value = model.addMon;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            DbHelperMySQL.RunProcedure("RateInfoList2_ADD_Li", out count, parameters);
            // This unboxing cast throws if the procedure leaves the value null or of another type.
            // The exception reaches the caller because this method has no catch.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int RateInfoList2_ADD_Cloud_Tao(RateInfoList2 model)
        {
            int Result;
            // The first ten parameters match Add index for index. RateOneID as a string and
            // addTwoTm, addTwoMon and freeTime follow as indexes 10 to 13.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rrate1_id", MySqlDbType.Int32,4),
					new MySqlParameter("rbgnTm", MySqlDbType.VarChar,20),
					new MySqlParameter("roverTm", MySqlDbType.VarChar,20),
					new MySqlParameter("rbaseTm", MySqlDbType.Int32,4),
					new MySqlParameter("rbaseMon", MySqlDbType.Float,8),
					new MySqlParameter("raddTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddMon", MySqlDbType.Float,8),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
                    new MySqlParameter("risMaxMon", MySqlDbType.Int32,4),
                    new MySqlParameter("rRateOneID", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddTwoTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddTwoMon", MySqlDbType.Float,8),
                    new MySqlParameter("rfreeTime", MySqlDbType.Int32,4)};
            // Only the id slot is Output; every other slot is an input filled from the model.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.rate1_id;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.overTm;
            parameters[4].Value = model.baseTm;
            parameters[5].Value = model.baseMon;
            parameters[6].Value = model.addTm;
            parameters[7].Value = model.addMon;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            parameters[10].Value = model.RateOneID;
            parameters[11].Value = model.addTwoTm;
            parameters[12].Value = model.addTwoMon;
            parameters[13].Value = model.freeTime;

            int count;
            // The helper's return value and the out count are both discarded; only the output id
            // decides the result.
            DbHelperMySQL.RunProcedure("RateInfoList2_ADD_Cloud_Tao", out count, parameters);
            // If the output cannot be unboxed to int, for example when it comes back null, the
            // method returns 1 instead of throwing. A caller then cannot tell that case from a
            // real id of 1.
            try
            {
                Result = (int)parameters[0].Value;
            }
            catch
            {
                Result = 1;
            }
            return Result;
        }
        /// <summary>
        /// 未办理套餐维护专用
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int RateInfoList2_ADD_Cloud_Tao_WBM(RateInfoList2 model)
        {
            int count;
            // These are the same fourteen parameters as RateInfoList2_ADD_Cloud_Tao, but none is
            // Output.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rrate1_id", MySqlDbType.Int32,4),
					new MySqlParameter("rbgnTm", MySqlDbType.VarChar,20),
					new MySqlParameter("roverTm", MySqlDbType.VarChar,20),
					new MySqlParameter("rbaseTm", MySqlDbType.Int32,4),
					new MySqlParameter("rbaseMon", MySqlDbType.Float,8),
					new MySqlParameter("raddTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddMon", MySqlDbType.Float,8),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
                    new MySqlParameter("risMaxMon", MySqlDbType.Int32,4),
                    new MySqlParameter("rRateOneID", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddTwoTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddTwoMon", MySqlDbType.Float,8),
                    new MySqlParameter("rfreeTime", MySqlDbType.Int32,4)};
            // The caller's model.id is sent as an input value here rather than read back.
            parameters[0].Value = model.id;
            parameters[1].Value = model.rate1_id;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.overTm;
            parameters[4].Value = model.baseTm;
            parameters[5].Value = model.baseMon;
            parameters[6].Value = model.addTm;
            parameters[7].Value = model.addMon;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            parameters[10].Value = model.RateOneID;
            parameters[11].Value = model.addTwoTm;
            parameters[12].Value = model.addTwoMon;
            parameters[13].Value = model.freeTime;
            // Returns the helper's return value unchanged rather than an id; the out count is
            // dropped.
            return DbHelperMySQL.RunProcedure("RateInfoList2_ADD_Cloud_Tao_WBM", out count, parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RateInfoList2 model)
        {
            int count;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rrate1_id", MySqlDbType.Int32,4),
					new MySqlParameter("rbgnTm", MySqlDbType.VarChar,20),
					new MySqlParameter("roverTm", MySqlDbType.VarChar,20),
					new MySqlParameter("rbaseTm", MySqlDbType.Int32,4),
					new MySqlParameter("rbaseMon", MySqlDbType.Float,8),
					new MySqlParameter("raddTm", MySqlDbType.Int32,4),
					new MySqlParameter("raddMon", MySqlDbType.Float,8),
					new MySqlParameter("rmaxMon", MySqlDbType.Float,8),
                    new MySqlParameter("risMaxMon", MySqlDbType.Int32,4)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.rate1_id;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.overTm;
            parameters[4].Value = model.baseTm;
            parameters[5].Value = model.baseMon;
            parameters[6].Value = model.addTm;
            parameters[7].Value = model.addMon;
            parameters[8].Value = model.maxMon;
            parameters[9].Value = model.isMaxMon;
            // Succeeds only when the helper returns exactly 1. Any other value, including 0 or 2,
            // gives false.
            if (DbHelperMySQL.RunProcedure("RateInfoList2_Update_Li", out count, parameters) == 1)
                return true;
            else
                return false;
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
            // The result is turned into a status code that overwrites the out count: a helper
            // return of 1 becomes 0, and anything else becomes 1. Callers therefore test for 0 as
            // success, not for 1.
            if (DbHelperMySQL.RunProcedure("RateInfoList2_Delete_Li", out count, paramet) == 1)
            {
                count = 0;
            }
            else
            {
                count = 1;
            }
            return count;
        }
        /// <summary>
        /// 获得费率明细列表
        /// </summary>
        public DataSet GetList(int rate1_id)
        {
            MySqlParameter[] paramet = new MySqlParameter[]{
					new MySqlParameter("rrate1_id", MySqlDbType.Int32,4)};
            paramet[0].Value = rate1_id;
            // rate1_id is the procedure's only argument, and the rows come back in a DataSet whose
            // table is named RateInfoList2.
            return DbHelperMySQL.RunProcedure("RateInfoList2_GetList_Li", paramet, "RateInfoList2");
        }

        /// <summary>
        /// 获得实体
        /// </summary>
        public PMS.Model.businessSetting.RateInfoList2 GetModel(int id)
        {
            // Any exception becomes a null return after logging, the same as when no row is found.
            // Causes include the call itself, a missing table or column, or a failed parse.
            try
            {
                MySqlParameter[] paramet = new MySqlParameter[]{
					new MySqlParameter("rid", MySqlDbType.Int32,4)};
                paramet[0].Value = id;
                PMS.Model.businessSetting.RateInfoList2 model = new PMS.Model.businessSetting.RateInfoList2();
                DataSet ds;
                ds = DbHelperMySQL.RunProcedure("RateInfoList2_GetModel_YS", paramet, "ds");
                // Only the first row is used; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL converts to an empty string. Each numeric field is therefore
                    // parsed only when its text is non-empty, and otherwise keeps the model's
                    // default.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rate1_id"].ToString() != "")
                    {
                        model.rate1_id = int.Parse(ds.Tables[0].Rows[0]["rate1_id"].ToString());
                    }
                    // The two time values are copied as text without parsing, so a NULL becomes an
                    // empty string.
                    model.bgnTm = ds.Tables[0].Rows[0]["bgnTm"].ToString();
                    model.overTm = ds.Tables[0].Rows[0]["overTm"].ToString();
                    if (ds.Tables[0].Rows[0]["baseTm"].ToString() != "")
                    {
                        model.baseTm = int.Parse(ds.Tables[0].Rows[0]["baseTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["baseMon"].ToString() != "")
                    {
                        model.baseMon = float.Parse(ds.Tables[0].Rows[0]["baseMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addTm"].ToString() != "")
                    {
                        model.addTm = int.Parse(ds.Tables[0].Rows[0]["addTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMon"].ToString() != "")
                    {
                        model.addMon = float.Parse(ds.Tables[0].Rows[0]["addMon"].ToString());
                    }

                    // These three columns may be absent from the result, and an absent one is
                    // skipped. A present one is parsed without the empty check, so a NULL in it
                    // throws and the whole call returns null.
                    if (ds.Tables[0].Columns.Contains("freeTime"))
                    {
                        model.freeTime = Int32.Parse(ds.Tables[0].Rows[0]["freeTime"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addTwoMon"))
                    {
                        model.addTwoMon = float.Parse(ds.Tables[0].Rows[0]["addTwoMon"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addTwoTm"))
                    {
                        model.addTwoTm = int.Parse(ds.Tables[0].Rows[0]["addTwoTm"].ToString());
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
        /// Looks up one detail row by id together with an inTime string and maps the first row onto
        /// a new model. It works like GetModel but also reads isMaxMon, maxMon and more optional
        /// columns.
        /// </summary>
        public PMS.Model.businessSetting.RateInfoList2 GetInTime(int id,string inTime)
        {
            try
            {
                MySqlParameter[] paramet = new MySqlParameter[]{
					new MySqlParameter("rid", MySqlDbType.Int32,4),
                    new MySqlParameter("rinTime", MySqlDbType.VarChar,50)};
                paramet[0].Value = id;
                paramet[1].Value = inTime;
                PMS.Model.businessSetting.RateInfoList2 model = new PMS.Model.businessSetting.RateInfoList2();
                DataSet ds;
                // The time goes to the procedure as text of up to 50 characters, so its format is
                // whatever that procedure accepts.
                ds = DbHelperMySQL.RunProcedure("RateInfoList2_GetInTime_YS", paramet, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rate1_id"].ToString() != "")
                    {
                        model.rate1_id = int.Parse(ds.Tables[0].Rows[0]["rate1_id"].ToString());
                    }
                    model.bgnTm = ds.Tables[0].Rows[0]["bgnTm"].ToString();
                    model.overTm = ds.Tables[0].Rows[0]["overTm"].ToString();
                    if (ds.Tables[0].Rows[0]["baseTm"].ToString() != "")
                    {
                        model.baseTm = int.Parse(ds.Tables[0].Rows[0]["baseTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["baseMon"].ToString() != "")
                    {
                        model.baseMon = float.Parse(ds.Tables[0].Rows[0]["baseMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addTm"].ToString() != "")
                    {
                        model.addTm = int.Parse(ds.Tables[0].Rows[0]["addTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMon"].ToString() != "")
                    {
                        model.addMon = float.Parse(ds.Tables[0].Rows[0]["addMon"].ToString());
                    }
                    // Unlike GetModel, this method also reads isMaxMon and maxMon, using the same
                    // empty-string guard.
                    if (ds.Tables[0].Rows[0]["isMaxMon"].ToString() != "")
                    {
                        model.isMaxMon = int.Parse(ds.Tables[0].Rows[0]["isMaxMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["maxMon"].ToString() != "")
                    {
                        model.maxMon = float.Parse(ds.Tables[0].Rows[0]["maxMon"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("freeTime"))
                    {
                        model.freeTime = Int32.Parse(ds.Tables[0].Rows[0]["freeTime"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addTwoMon"))
                    {
                        model.addTwoMon = float.Parse(ds.Tables[0].Rows[0]["addTwoMon"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addTwoTm"))
                    {
                        model.addTwoTm = int.Parse(ds.Tables[0].Rows[0]["addTwoTm"].ToString());
                    }
                    // isForBuss, perOrder, addTm2 and addMon2 follow the optional-column rule:
                    // they are skipped when absent and parsed without a guard when present.
                    if (ds.Tables[0].Columns.Contains("isForBuss"))
                    {
                        model.isForBuss = int.Parse(ds.Tables[0].Rows[0]["isForBuss"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("perOrder"))
                    {
                        model.perOrder = int.Parse(ds.Tables[0].Rows[0]["perOrder"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addTm2"))
                    {
                        model.addTm2 = int.Parse(ds.Tables[0].Rows[0]["addTm2"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("addMon2"))
                    {
                        model.addMon2 = float.Parse(ds.Tables[0].Rows[0]["addMon2"].ToString());
                    }
                    
                    return model;
                }
                else
                {
                    // Null here means no row came back, which callers cannot tell apart from a
                    // logged error.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
