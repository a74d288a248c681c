/*
 * Reads and writes coupon definitions in the CouponBscInfo table and coupon issue records handled
 * by the DiscountInfo procedures, on MySQL through the static DbHelperMySQL helper. Each method
 * fills its own array of MySqlParameter values, then runs either inline SQL through Query or a
 * stored procedure through one of the RunProcedure variants. It turns the outcome into a model, a
 * DataSet, a bool or an int status code. The class has no fields, so calls share no state and need
 * no set order. Status conventions differ by method: Add returns 0 or -1, Update and Delete return
 * 0 or 1 from the procedure's first result cell, and several methods pass a procedure's raw int
 * straight through.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
using System.Text;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:CouponBscInfo
    /// </summary>
    public class CouponBscInfo : ICouponBscInfo
    {
        public CouponBscInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // The helper gets the id column and the table name as plain strings, so both must
            // match the schema exactly.
            return DbHelperMySQL.GetMaxID("id", "CouponBscInfo");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // count(1) lets the helper decide existence from one scalar instead of fetching the
            // row.
            strSql.Append("select count(1) from CouponBscInfo");
            strSql.Append(" where id=?rid ");
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            return DbHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string name)
        {
            // The same variable is passed by ref and then overwritten by RunProcedureC's return
            // value, so any out-value the procedure writes is lost and only the return value is
            // tested.
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar)};
            parameters[0].Value = name;

            Cmdresult = DbHelperMySQL.RunProcedureC("CouponBscInfo_Exists_Tao", ref Cmdresult, parameters);
            // Only an exact 1 counts as existing; 0, 2 or any negative value returns false.
            if (Cmdresult == 1)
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
        public int Add(PMS.Model.businessSetting.CouponBscInfo model)
        {
            // Cmdresult receives RunProcedure's return value, which is then folded into this
            // method's own code: 0 when positive, -1 otherwise.
            int Cmdresult = 0;
            // The order of this array is the order of the Value assignments below: index 0 is the
            // name and index 16 is valueC, so any new parameter must be added in both places at
            // the same index.
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rSendCompany", MySqlDbType.VarChar,50),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTime", MySqlDbType.Int32),
					new MySqlParameter("rAddmsg3", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcode", MySqlDbType.VarChar,50),
                    new MySqlParameter("risfreeall", MySqlDbType.Bit),
                    new MySqlParameter("rrateid", MySqlDbType.Int16),
                    new MySqlParameter("rtotaltime", MySqlDbType.Int16),
                    new MySqlParameter("rAddmsg2", MySqlDbType.VarChar),
					new MySqlParameter("rAddmsg4", MySqlDbType.VarChar),
					new MySqlParameter("rAddmsg5", MySqlDbType.VarChar),
                    new MySqlParameter("rDiscountID", MySqlDbType.VarChar),
                    new MySqlParameter("rStartTm", MySqlDbType.VarChar),
					new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rtypeC", MySqlDbType.VarChar),
                    new MySqlParameter("rvalueC", MySqlDbType.VarChar)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.SendCompany;
            parameters[2].Value = model.Price;
            parameters[3].Value = model.Time;
            // Addmsg3 is read back as an int in GetModel but is bound here as a VarChar of length
            // 50.
            parameters[4].Value = model.Addmsg3;
            parameters[5].Value = model.code;
            parameters[6].Value = model.IsFreeAll;
            parameters[7].Value = model.rateId;
            parameters[8].Value = model.TotalTime;
            parameters[9].Value = model.Addmsg2;
            parameters[10].Value = model.Addmsg4;
            parameters[11].Value = model.Addmsg5;
            parameters[12].Value = model.DiscountID;
            parameters[13].Value = model.StartTm;
            parameters[14].Value = model.EndTm;
            parameters[15].Value = model.typeC;
            parameters[16].Value = model.valueC;
            Cmdresult = DbHelperMySQL.RunProcedure("CouponBscInfo_ADD_Tao", ref Cmdresult, parameters);
            // Example: a return of 1 gives 0, the success code; a return of 0 or -1 gives -1.
            if (Cmdresult > 0)
            {
                Cmdresult = 0;
            }
            else
            {
                Cmdresult = -1;
            }
            return Cmdresult;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PMS.Model.businessSetting.CouponBscInfo model)
        {
            int Cmdresult = 0;
            // Unlike Add, index 0 here is the record id, so every later index is one higher than
            // in Add: for example, code is index 6 here and index 5 there.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rSendCompany", MySqlDbType.VarChar,50),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTime", MySqlDbType.Int32),
					new MySqlParameter("rAddmsg3", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcode", MySqlDbType.VarChar,50),

                    new MySqlParameter("risfreeall", MySqlDbType.Bit),
                    new MySqlParameter("rrateid", MySqlDbType.Int16),
                    new MySqlParameter("rtotaltime", MySqlDbType.Int16),
                    new MySqlParameter("rAddmsg2", MySqlDbType.VarChar),
					new MySqlParameter("rAddmsg4", MySqlDbType.VarChar),
					new MySqlParameter("rAddmsg5", MySqlDbType.VarChar),
                    new MySqlParameter("rDiscountID", MySqlDbType.VarChar),
                    new MySqlParameter("rStartTm", MySqlDbType.VarChar),
					new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rtypeC", MySqlDbType.VarChar),
                    new MySqlParameter("rvalueC", MySqlDbType.VarChar)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.SendCompany;
            parameters[3].Value = model.Price;
            parameters[4].Value = model.Time;
            parameters[5].Value = model.Addmsg3;
            parameters[6].Value = model.code;

            parameters[7].Value = model.IsFreeAll;
            parameters[8].Value = model.rateId;
            parameters[9].Value = model.TotalTime;
            parameters[10].Value = model.Addmsg2;
            parameters[11].Value = model.Addmsg4;
            parameters[12].Value = model.Addmsg5;
            parameters[13].Value = model.DiscountID;
            parameters[14].Value = model.StartTm;
            parameters[15].Value = model.EndTm;
            parameters[16].Value = model.typeC;
            parameters[17].Value = model.valueC;
            DataSet ds;
            // RunProcedureSW returns a DataSet, and the outcome is read from its first cell rather
            // than from Cmdresult.
            ds = DbHelperMySQL.RunProcedureSW("CouponBscInfo_Update_Tao", ref Cmdresult, parameters);
            if (ds == null)
            {
                // A null DataSet is mapped to 1, the same code as a reported failure, so callers
                // cannot tell the two apart.
                return 1; //数据库操作错误
            }
            else
            {
                // The procedure's first result row must exist; an empty first table would make
                // this indexing throw instead of returning a code. A cell of "0" means success and
                // any other text, such as "1" or "-1", means failure.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    Cmdresult = 0; //操作成功

                }
                else
                {
                    Cmdresult = 1; //失败

                }
            }
            return Cmdresult;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;
            DataSet ds;
            // Same result protocol as Update: null DataSet gives 1, a first cell of "0" gives 0,
            // anything else gives 1.
            ds = DbHelperMySQL.RunProcedureSW("CouponBscInfo_Delete_Tao", ref Cmdresult, parameters);
            if (ds == null)
            {
                return 1; //数据库操作错误
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    Cmdresult = 0; //操作成功

                }
                else
                {
                    Cmdresult = 1; //失败

                }
            }
            return Cmdresult;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.CouponBscInfo GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from CouponBscInfo ");
            // limit 1 keeps at most one row, so a duplicated id still yields a single model.
            strSql.Append(" where id=?id limit 1");
            MySqlParameter[] parameters = {
					new MySqlParameter("?id", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            // The model is created before the query and is discarded when no row is found.
            PMS.Model.businessSetting.CouponBscInfo model = new PMS.Model.businessSetting.CouponBscInfo();
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // No null check is made on ds, so the helper must return a DataSet with at least one
            // table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull column turns into "" through ToString, so these emptiness checks leave
                // the model's default value in place for NULL columns instead of failing to parse.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // Text columns are copied without a check, so a NULL name or SendCompany becomes
                // "".
                model.name = ds.Tables[0].Rows[0]["name"].ToString();
                model.SendCompany = ds.Tables[0].Rows[0]["SendCompany"].ToString();
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    // decimal.Parse uses the current culture, so the Price text must match that
                    // culture's decimal format.
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Time"].ToString() != "")
                {
                    model.Time = int.Parse(ds.Tables[0].Rows[0]["Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Addmsg2"].ToString() != "")
                {
                    model.Addmsg2 = ds.Tables[0].Rows[0]["Addmsg2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addmsg3"].ToString() != "")
                {

                    // Convert.ToInt32 works on the boxed column value, so Addmsg3 must hold
                    // something convertible to int; non-numeric text throws a FormatException.
                    model.Addmsg3 = Convert.ToInt32(ds.Tables[0].Rows[0]["Addmsg3"]);
                }
                if (ds.Tables[0].Rows[0]["Addmsg4"].ToString() != "")
                {
                    model.Addmsg4 = ds.Tables[0].Rows[0]["Addmsg4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addmsg5"].ToString() != "")
                {
                    model.Addmsg5 = ds.Tables[0].Rows[0]["Addmsg5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["RateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["RateId"].ToString());
                }
                model.code = ds.Tables[0].Rows[0]["Code"].ToString();
                model.DiscountID = ds.Tables[0].Rows[0]["DiscountID"].ToString();
                if (ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    // DateTime.Parse depends on the current culture's date format for the text
                    // form of the column.
                    model.StartTm = DateTime.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = DateTime.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                model.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                model.Ctm = ds.Tables[0].Rows[0]["Ctm"].ToString();
                model.typeC = ds.Tables[0].Rows[0]["typeC"].ToString();
                model.valueC = ds.Tables[0].Rows[0]["valueC"].ToString();
                return model;
            }
            else
            {
                // Callers get null rather than an empty model when no record matches.
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // The null array is cast so that overload resolution picks the RunProcedure overload
            // that takes parameters plus a table name.
            return DbHelperMySQL.RunProcedure("CouponBscInfo_GetList_Tao", (IDataParameter[])null, "CouponBscInfo");
        }
        public DataSet GetListByParkID(string ParkID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rParkID", MySqlDbType.VarChar)};
            parameters[0].Value = ParkID;
            // The result table is named "ds", not "CouponBscInfo" as in GetList, so callers that
            // look up tables by name must use this name.
            return DbHelperMySQL.RunProcedure("CouponBscInfo_GetListByParkID_ZZW", parameters, "ds");
        }
        /// <summary>
        /// 不分页获取数据列表
        /// </summary>
        public DataSet GetDistinctList()
        {
            // Runs the same overload as GetList with no parameters and a different procedure; any
            // filtering or deduplication happens inside that procedure.
            return DbHelperMySQL.RunProcedure("CouponBscInfo_GetList_TY", (IDataParameter[])null, "CouponBscInfo");
        }
        /// <summary>
        ///  获取修改记录
        /// </summary>
        public bool Exist(string name, int id)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar)};
            parameters[0].Value = name;
            // A negative return from RunProcedureC is treated as a failed call and gives false.
            // The procedure's answer is read from the ref Cmdresult, not from the return value.
            if (DbHelperMySQL.RunProcedureC("CouponBscInfo_Exists_ZL", ref Cmdresult, parameters) >= 0)
            {
                // An out-value of 0 means no record with this name, so the name is free and the
                // result is true.
                if (Cmdresult == 0)
                {
                    return true;
                }
                else if (Convert.ToInt32(Cmdresult) == id)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        #endregion  BasicMethod
        /// <summary>
        /// 优惠券列表 重打时
        /// </summary>
        public DataSet GetDiscountList(int isUsed, DateTime timeS, DateTime timeE, string type, int page, int pageSize)
        {
            // The page and pageSize values are passed through unchanged, so paging and any
            // filtering by isUsed, the time range and type happen inside the procedure.
            MySqlParameter[] parameters ={
                      new MySqlParameter("risUsed",MySqlDbType.Int32),
                      new MySqlParameter("rtimeS",MySqlDbType.DateTime),
                       new MySqlParameter("rtimeE",MySqlDbType.DateTime),
                       new MySqlParameter("rtype",MySqlDbType.VarChar),
                       new MySqlParameter("rpage",MySqlDbType.Int32),
                       new MySqlParameter("rpageSize",MySqlDbType.Int32),
                     };
            parameters[0].Value = isUsed;
            parameters[1].Value = timeS;
            parameters[2].Value = timeE;
            parameters[3].Value = type;
            parameters[4].Value = page;
            parameters[5].Value = pageSize;

            return DbHelperMySQL.RunProcedure("CouponPrint_GetList_WBM", parameters, "ds");
        }
        /// <summary>
        /// 获取优惠券使用情况
        /// </summary>
        public int GetuseState(int id)
        {
            MySqlParameter[] parameters ={
                                     new MySqlParameter("rid" , MySqlDbType.Int32 )
                                 };
            parameters[0].Value = id;
            DataSet ds = DbHelperMySQL.RunProcedure("CouponBscInfo_Usestate_ZL", parameters, "CouponBscInfo");
            int rest = 0;
            // Returns 0 when there is no DataSet or no row, which is the same value the procedure
            // may report itself, so 0 is ambiguous.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first cell is used, and int.Parse throws if it is empty or non-numeric.
                rest = int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }
            return rest;
        }
        /// <summary>
        /// 根据名字获取优惠券代码
        /// </summary>
        public string GetCodeByName(string name)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20)};
            parameters[0].Value = name;
            // The return value is ignored; only the ref out-value is used.
            DbHelperMySQL.RunProcedureC("CouponBscInfo_GetCodeByName_ZL", ref Cmdresult, parameters);
            // The code comes back as the decimal text of an int. Since Cmdresult starts at 0, the
            // result is "0" whenever nothing is written to it.
            return Convert.ToString(Cmdresult);
        }
        /// <summary>
        /// 根据名字获取优惠券代码
        /// </summary>
        public PMS.Model.businessSetting.CouponBscInfo GetModelByname(string name)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from CouponBscInfo ");
            // limit 1 means that when several records share a name, only the first row the server
            // returns is mapped.
            strSql.Append(" where name = ?rname limit 1 ");
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20)			};
            parameters[0].Value = name;

            // The mapping below matches GetModel except that Addmsg5 is not read, so it keeps the
            // model's default.
            PMS.Model.businessSetting.CouponBscInfo model = new PMS.Model.businessSetting.CouponBscInfo();
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // No null check is made on ds, so the same precondition as GetModel applies.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.name = ds.Tables[0].Rows[0]["name"].ToString();
                model.SendCompany = ds.Tables[0].Rows[0]["SendCompany"].ToString();
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Time"].ToString() != "")
                {
                    model.Time = int.Parse(ds.Tables[0].Rows[0]["Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Addmsg2"].ToString() != "")
                {
                    model.Addmsg2 = ds.Tables[0].Rows[0]["Addmsg2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addmsg3"].ToString() != "")
                {

                    model.Addmsg3 = Convert.ToInt32(ds.Tables[0].Rows[0]["Addmsg3"]);
                }
                if (ds.Tables[0].Rows[0]["Addmsg4"].ToString() != "")
                {
                    model.Addmsg4 = ds.Tables[0].Rows[0]["Addmsg4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["RateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["RateId"].ToString());
                }
                model.code = ds.Tables[0].Rows[0]["Code"].ToString();
                model.DiscountID = ds.Tables[0].Rows[0]["DiscountID"].ToString();
                if (ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    model.StartTm = DateTime.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = DateTime.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                model.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                model.Ctm = ds.Tables[0].Rows[0]["Ctm"].ToString();
                model.typeC = ds.Tables[0].Rows[0]["typeC"].ToString();
                model.valueC = ds.Tables[0].Rows[0]["valueC"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 插入优惠券发放表
        /// </summary>
        public int AddDiscount(PMS.Model.businessSetting.DiscountInfo model)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,8),
					new MySqlParameter("rDiscountRateID", MySqlDbType.Int32),
					new MySqlParameter("rDiscountNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rPrintTm", MySqlDbType.DateTime),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50),
                    new MySqlParameter("rAddMsg3", MySqlDbType.VarChar)};
            // The record id is an output parameter, and no value is bound from model.id.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.DiscountRateID;
            parameters[2].Value = model.DiscountNumber;
            parameters[3].Value = model.PrintTm;
            parameters[4].Value = model.AddMsg1;
            parameters[5].Value = model.AddMsg2;
            parameters[6].Value = model.AddMsg3;

            // Cmdresult and the return value are both ignored; only the output parameter is used
            // as the result.
            DbHelperMySQL.RunProcedure("DiscountInfo_ADD", ref Cmdresult, parameters);
            // The unboxing cast needs an Int32 in the output parameter; a DBNull or another
            // numeric type throws InvalidCastException.
            return (int)parameters[0].Value;
        }

        public bool DeleteDiscount(int rateid)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rDiscountrateid", MySqlDbType.Int32)};
            parameters[0].Value = rateid;

            // Success is judged from the ref out-value, not from RunProcedure's return value.
            DbHelperMySQL.RunProcedure("DiscountInfo_Delete_ZL", ref Cmdresult, parameters);
            // Any positive out-value counts as deleted. Zero or a negative value gives false.
            if (Cmdresult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 通过优惠券名字获取优惠券信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet GetListbyname(string name)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rName", MySqlDbType.VarChar,10)
                                          };
            parameters[0].Value = name;
            return DbHelperMySQL.RunProcedure("CouponBscInfo_GetList_DJH", parameters, "CouponBscInfo");
        }
        /// <summary>
        /// 系统启动时初始化时间
        /// </summary>
        /// <returns></returns>
        public int ResetSmtm()
        {
            int cmdresult = 0;

            // No parameters are sent, and the procedure's raw int result is returned with no
            // mapping.
            return DbHelperMySQL.RunProcedure("CouponBscInfo_UpdateSmTm_ZL", ref cmdresult, (IDataParameter[])null);
        }
        /// <summary>
        /// 根据优惠券单号获取信息
        /// </summary>
        /// <param name="DiscountNumber"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.DiscountInfo GetDiscountModel(string DiscountNumber)
        {
            MySqlParameter[] parameters ={
                            new MySqlParameter("rDiscountNumber",MySqlDbType.VarChar,50)
                                     };
            parameters[0].Value = DiscountNumber;
            // This model is never used; the result comes from DataRowToModel or is null.
            PMS.Model.businessSetting.DiscountInfo model = new PMS.Model.businessSetting.DiscountInfo();
            DataSet ds = DbHelperMySQL.RunProcedure("DiscountInfo_GetModel_Tao", parameters, "ds");
            // No null check is made on ds, so the helper must return a DataSet with at least one
            // table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped, so with duplicate discount numbers the procedure's
                // row order decides the result.
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 判断优惠券是否被使用或领取
        /// </summary>
        /// <param name="DiscountNumber"></param>
        /// <param name="Plate"></param>
        /// <returns></returns>
        public int UpdateDiscount(string DiscountNumber, string Plate)
        {
            int cmdresul = 0;
            MySqlParameter[] parameters ={
                                     new MySqlParameter("rDiscountNumber",MySqlDbType.VarChar,50),
                                     new MySqlParameter("rcd_id",MySqlDbType.VarChar,20)
                                 };
            parameters[0].Value = DiscountNumber;
            parameters[1].Value = Plate;
            // Returns RunProcedure's own int; the ref variable is not read afterwards.
            return DbHelperMySQL.RunProcedure("DiscountInfo_Update_Tao", ref cmdresul, parameters);
        }
        /// <summary>
        /// 延续优惠券时效
        /// </summary>
        /// <param name="number"></param>
        /// <param name="smtm"></param>
        /// <returns></returns>
        public int UpdateSmTm(string number, int smtm)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters ={
                                   new MySqlParameter("rnumber",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rsmtm",MySqlDbType.Int32)
                               };
            parameters[0].Value = number;
            parameters[1].Value = smtm;
            // The smtm value goes to the procedure as an Int32, and the procedure's int result is
            // returned unchanged.
            return DbHelperMySQL.RunProcedure("CouponInfo_Update_ZL", ref cmdresult, parameters);

        }
        /// <summary>
        /// 返回model
        /// </summary>
        private PMS.Model.businessSetting.DiscountInfo DataRowToModel(DataRow row)
        {
            // A null row yields an empty model rather than null, unlike the public getters.
            PMS.Model.businessSetting.DiscountInfo model = new PMS.Model.businessSetting.DiscountInfo();
            if (row != null)
            {
                // DataRow indexers give DBNull, not null, for NULL columns, so the "" test after
                // ToString is what skips NULL numeric and date values. A column missing from the
                // row throws ArgumentException.
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                if (row["DiscountRateID"] != null && row["DiscountRateID"].ToString() != "")
                {
                    model.DiscountRateID = int.Parse(row["DiscountRateID"].ToString());
                }
                // String columns only have the null test, so a NULL DiscountNumber becomes ""
                // rather than keeping the default.
                if (row["DiscountNumber"] != null)
                {
                    model.DiscountNumber = row["DiscountNumber"].ToString();
                }
                if (row["PrintTm"] != null && row["PrintTm"].ToString() != "")
                {
                    model.PrintTm = DateTime.Parse(row["PrintTm"].ToString());
                }
                if (row["AddMsg1"] != null)
                {
                    model.AddMsg1 = row["AddMsg1"].ToString();
                }
                if (row["AddMsg2"] != null)
                {
                    model.AddMsg2 = row["AddMsg2"].ToString();
                }
                if (row["AddMsg3"] != null)
                {
                    model.AddMsg3 = row["AddMsg3"].ToString();
                }
            }
            return model;
        }
        /// <summary>
        /// 判断该打印方式是否有优惠券
        /// </summary>
        public bool ExistPrint(int id)
        {
            int Cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.VarChar)};
            parameters[0].Value = id;
            // Existence is read from RunProcedureC's return value alone: exactly 1 is true, any
            // other value is false. The ref out-value is ignored.
            if (DbHelperMySQL.RunProcedureC("CouponBscInfo_ExistsPrint_ZL", ref Cmdresult, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据票号获取未使用的优惠券折扣ID
        /// </summary>
        /// <param name="tckCode">票号</param>
        /// <returns></returns>
        public string GetTckDiscountModel(string tckCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT DiscountID,invoiceCode,TckCode,Status FROM couponbscinfo_trans ");
            // Status=0 restricts the lookup to unused rows, and limit 1 returns the first matching
            // row when a ticket has several.
            strSql.Append(" WHERE TckCode=?rtckCode and Status=0 limit 1" );
            MySqlParameter[] parameters = {
					new MySqlParameter("rtckCode", MySqlDbType.VarChar)	};
            parameters[0].Value = tckCode;
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // This lookup checks for a null DataSet, no tables and no rows before indexing.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["DiscountID"].ToString();
            }
            // An empty string signals that no unused record exists for the ticket. It is also the
            // value that makes GetModel(int, string) fall back to the id.
            return "";
        }

        /// <summary>
        /// 根据优惠券折扣ID返回model
        /// </summary>
        /// <param name="id"></param>
        /// <param name="DiscountID"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.CouponBscInfo GetModel(int id, string DiscountID)
        {
            StringBuilder strSql = new StringBuilder();
            // An explicit column list is selected here instead of *, so a mapped column must
            // appear in this list or the lookup below throws.
            strSql.Append("select id,name,SendCompany,Price,Time,code,Addmsg2,Addmsg3,Addmsg4,Addmsg5,Ctm,Status,DiscountID,rateId,StartTm,EndTm,typeC,valueC from CouponBscInfo ");
            // The where clause is chosen by DiscountID: "" selects by id, any other value selects
            // by DiscountID and ignores id. Example: id 3 with "" queries id=3, while id 3 with
            // "A1" queries DiscountID='A1'. A null DiscountID is not equal to "", so it takes the
            // DiscountID branch.
            if (DiscountID != "")
            {
                strSql.Append(" where DiscountID=?rDiscountID ");
            }
            else
            {
                strSql.Append(" where id=?rid ");

            }
            // Both parameters are always bound, though the chosen clause uses only one of them.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),new MySqlParameter("rDiscountID",MySqlDbType.VarChar)			};
            parameters[0].Value = id;
            parameters[1].Value = DiscountID;

            PMS.Model.businessSetting.CouponBscInfo model = new PMS.Model.businessSetting.CouponBscInfo();
            // There is no limit clause, so several matching rows can come back and only the first
            // is mapped.
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.name = ds.Tables[0].Rows[0]["name"].ToString();
                model.SendCompany = ds.Tables[0].Rows[0]["SendCompany"].ToString();
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Time"].ToString() != "")
                {
                    model.Time = int.Parse(ds.Tables[0].Rows[0]["Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Addmsg2"].ToString() != "")
                {
                    model.Addmsg2 = ds.Tables[0].Rows[0]["Addmsg2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addmsg3"].ToString() != "")
                {

                    model.Addmsg3 = Convert.ToInt32(ds.Tables[0].Rows[0]["Addmsg3"]);
                }
                if (ds.Tables[0].Rows[0]["Addmsg4"].ToString() != "")
                {
                    model.Addmsg4 = ds.Tables[0].Rows[0]["Addmsg4"].ToString();
                }
                // The column is looked up as rateId and code here, where GetModel uses RateId and
                // Code. DataTable column lookup falls back to a case-insensitive match, so both
                // forms resolve.
                if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                }
                model.code = ds.Tables[0].Rows[0]["code"].ToString();
                model.DiscountID = ds.Tables[0].Rows[0]["DiscountID"].ToString();
                if (ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    model.StartTm = DateTime.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = DateTime.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                model.Status = ds.Tables[0].Rows[0]["Status"].ToString();
                model.Ctm = ds.Tables[0].Rows[0]["Ctm"].ToString();
                model.typeC = ds.Tables[0].Rows[0]["typeC"].ToString();
                model.valueC = ds.Tables[0].Rows[0]["valueC"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// mysql 更新 couponbscinfo 表的状态
        /// </summary>
        public bool UpdateCouponStatusAPP(string offLineTckNum)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdiscountID", MySqlDbType.VarChar)
			};
            int n = 0;
            // n is a running index: it fills parameters[0] and then moves to 1, so one more
            // parameter would be assigned with parameters[n++] in array order.
            parameters[n++].Value = offLineTckNum;
            DataSet ds;
            int Cmdresult = 0;
            // The ticket number is bound as rdiscountID, so the procedure treats it as a discount
            // id.
            ds = DbHelperMySQL.RunProcedureSW("CouponBscInfo_UpdateCouponStatusAPP_Tao", ref Cmdresult, parameters);
            if (ds == null)
            {
                return false; //数据库操作错误
            }
            else
            {
                // The result follows the same first-cell protocol as Update, mapped to bool: "0"
                // gives true, and any other value or a null DataSet gives false.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true; //操作成功
                }
                else
                {
                    return false; //失败
                }
            }
        }
        /// <summary>
        /// DiscountInfo 更新优惠券信息
        /// </summary>
        public bool UpdateDiscount(string offLineTckNum)
        {
            MySqlParameter[] parameters = {
                                     new MySqlParameter("rDiscountNumber", MySqlDbType.VarChar)
                                 };
            parameters[0].Value = offLineTckNum;
            DataSet ds;
            int Cmdresult = 0;
            // This overload calls DiscountInfo_Update with only the number and returns bool. The
            // two-argument UpdateDiscount calls DiscountInfo_Update_Tao and returns the raw int.
            ds = DbHelperMySQL.RunProcedureSW("DiscountInfo_Update", ref Cmdresult, parameters);
            if (ds == null)
            {
                return false; //数据库操作错误
            }
            else
            {
                // A first cell of "0" means success. An empty first table would throw here rather
                // than return false.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true; //操作成功
                }
                else
                {
                    return false; //失败
                }
            }
        }

    }
}
