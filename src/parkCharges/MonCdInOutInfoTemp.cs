/*
 * Stores and fetches the in-and-out records of cards and plates in a MySQL database by calling
 * named stored procedures through DbHelperMySQL, and implements
 * IDAL.parkCharges.IMonCdInOutInfoTemp. Write methods fill a MySqlParameter array in the
 * procedure's order and run it with RunProcedureSW. They count the call as successful only when
 * the first cell of the first returned row reads "0". Read methods run RunProcedure and map the
 * first row onto a new model, mostly through DataRowToModel; they turn both an empty result and
 * any exception into null after logging it. Update also pushes a recomputed deadline for the same
 * plate into a second parking lot through the shared static dealTmp, whenever dealTag is 1 and a
 * second connection string is set, and that push never changes Update's result.
 */
using System;
using System.Data;
using Common;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:MonCdInOutInfoTemp
	/// </summary>
	public class MonCdInOutInfoTemp:IDAL.parkCharges.IMonCdInOutInfoTemp
	{
		/// <summary>
		/// The instance carries no state of its own, so there is nothing to set up; the only shared
		/// state is the static dealTmp used by Update.
		/// </summary>
		public MonCdInOutInfoTemp()
		{}
    
		/// <summary>
        /// 增加一条数据
        /// </summary>
		public bool Add(PMS.Model.parkCharges.MonCdInOutInfoTemp model)
		{
            // RunProcedureSW receives retval by reference, but the result of Add is judged from
            // the returned DataSet rather than from retval.
            int retval = 0;
            // The names and order of these parameters follow the stored procedure. Values are
            // assigned by index below, so inserting or reordering an entry here shifts every later
            // assignment.
            MySqlParameter[] param = {
                                     new MySqlParameter("rcdId",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rserialNum",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinTm",MySqlDbType.DateTime),
                                     new MySqlParameter("rinPic",MySqlDbType.VarChar),
                                     new MySqlParameter("rinDevAdr",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("rinCarNo",MySqlDbType.VarChar,20), 
                                     new MySqlParameter("rPaytmType",MySqlDbType.Int16),
                                     new MySqlParameter("rSpaces",MySqlDbType.Int16),
                                     new MySqlParameter("rparkId",MySqlDbType.VarChar,45) 
                 };
            // Values are taken straight from the model, except the three that get defaults below.
            param[0].Value = model.cdId;
            param[1].Value = model.serialNum;
            param[2].Value = model.inTm;
            // An empty picture path is stored as "0"; only the empty string is replaced, so a null
            // inPic is passed on as null.
            param[3].Value = (model.inPic == "") ? "0" : model.inPic;
            param[4].Value = model.inDevAdr;
            // A null user code becomes "0", while an empty string is kept as it is; this is the
            // reverse of the inPic test above.
            param[5].Value = (model.inUserCode == null) ? "0" : model.inUserCode;
            // With no plate number the card id is used instead, so cdId "A1" with a null inCarNo
            // sends "A1" as rinCarNo.
            param[6].Value = (model.inCarNo == null) ? model.cdId : model.inCarNo;
            param[7].Value = model.PaytmType;
            param[8].Value = model.Spaces;
            param[9].Value = model.ParkID;

            // Nothing here catches exceptions, so a failing procedure call, or a result with no
            // tables or rows, raises to the caller instead of returning false.
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_ADD_C_WJ", ref retval, param);
            // A null DataSet counts as failure. Otherwise the first column of the first row is the
            // status: "0" means success and any other value means failure.
            if (ds == null) return false;
            if (ds.Tables[0].Rows[0][0].ToString() =="0") return true;
            else return false;
		}
		/// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.parkCharges.MonCdInOutInfoTemp model)
		{
            int retval = 0;
            // Update sends twenty-one values. It has no rate, deadline, payment terminal, cashier
            // or payment time, but it adds rparkId, which UpdateAll lacks.
            MySqlParameter[] paramAll = {
                                     new MySqlParameter("rid",MySqlDbType.Int32),
                                     new MySqlParameter("rcdId",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rserialNum",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinTm",MySqlDbType.DateTime),
                                     new MySqlParameter("rinPic",MySqlDbType.VarChar),
                                     new MySqlParameter("rinDevAdr",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("routTm",MySqlDbType.DateTime),
                                     new MySqlParameter("routPic",MySqlDbType.VarChar),
                                     new MySqlParameter("routDevAdr",MySqlDbType.VarChar,50),
                                     new MySqlParameter("routUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("rleaveTm",MySqlDbType.Int32),
                                     new MySqlParameter("rdealTag",MySqlDbType.Int32),
                                     new MySqlParameter("ris_stat",MySqlDbType.Int32),
                                     new MySqlParameter("rinCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("routCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("rshouldPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rrealPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rremarks",MySqlDbType.VarChar), 
                                     new MySqlParameter("rpaytag",MySqlDbType.Int16),
                                     new MySqlParameter("rparkId",MySqlDbType.VarChar,20) 
                                     };
            // Unlike Add, no defaults are substituted, so the model's values go straight to the
            // procedure, nulls included.
            paramAll[0].Value = model.id;
            paramAll[1].Value = model.cdId;
            paramAll[2].Value = model.serialNum;
            paramAll[3].Value = model.inTm;
            paramAll[4].Value = model.inPic;
            paramAll[5].Value = model.inDevAdr;
            paramAll[6].Value = model.inUserCode;
            paramAll[7].Value = model.outTm;
            paramAll[8].Value = model.outPic;
            paramAll[9].Value = model.outDevAdr;
            paramAll[10].Value = model.outUserCode;
            paramAll[11].Value = model.leaveTm;
            paramAll[12].Value = model.dealTag;
            paramAll[13].Value = model.is_stat;
            paramAll[14].Value = model.inCarNo;
            paramAll[15].Value = model.outCarNo;
            paramAll[16].Value = model.shouldPay;
            paramAll[17].Value = model.realPay;
            paramAll[18].Value = model.remarks;
            paramAll[19].Value = model.payTag;
            paramAll[20].Value = model.ParkID;

            // The main update runs first and its DataSet is kept. The second-lot push below only
            // logs its own outcome, and Update's return value is decided from this DataSet.
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_Update_C_WJ", ref retval, paramAll);
            //推送到第二停车场(一步第二步入场)
            try
            {
                // The push happens only for dealTag 1 and only when a second connection string is
                // set. Any other dealTag, or an empty or null connectionString_Sec, skips straight
                // to the result check at the end.
                if (model.dealTag ==1 && !string.IsNullOrEmpty(DbHelperMySQL.connectionString_Sec))
                {
                    // The second lot's record is looked up by the plate number and park of the
                    // model being updated, not by its card id. Null means nothing was found there,
                    // and only a log line is written.
                    PMS.Model.parkCharges.TmpCdInOutInfoTemp dataTmp = dealTmp.GetModelDescId_Sec(model.inCarNo, model.ParkID);
                    if (dataTmp != null)
                    {
                        #region 一步到第二步

                        // Minutes credited as already paid. Example: inTm 10:00 and deadline 11:30
                        // give 90 in the expired-payment branch below; every other path leaves it
                        // at 0.
                        int investedTimes = 0;
                        // A positive payTag counts as paid, except 996, which this method itself
                        // writes below. A record tagged 996 is handled like an unpaid one and gets
                        // its deadline recomputed with no paid-minute credit.
                        if (dataTmp.payTag > 0 && dataTmp.payTag != 996)
                        {
                            // A paid record whose deadline is still ahead is left alone, and
                            // Update returns the result of the main update.
                            if (dataTmp.deadline > DateTime.Now)
                            {
                                ExLog.SecondLog("第二停车场已付费未超时,不做任何处理，超时时间是" + dataTmp.deadline);
                                // This return leaves before the status check at the end, so the
                                // same DataSet test is repeated here; a null ds gives false.
                                return ds != null && ds.Tables[0].Rows[0][0].ToString() == "0";
                            }
                            else
                            {
                                // investedTimes holds the minutes already paid for (deadline minus
                                // entry). It moves the new deadline later by that many minutes.
                                investedTimes =(int)(dataTmp.deadline-dataTmp.inTm).TotalMinutes;
                                ExLog.SecondLog("第二停车场已付费已超时,超时时间:" + dataTmp.deadline + ",己经交过费的时长:" + investedTimes);
                            }
                        }
                        // Total minutes since the second lot's entry time, cut to whole minutes by
                        // the int cast, so 125.9 minutes counts as 125.
                        int stopTime = (int)(DateTime.Now - dataTmp.inTm).TotalMinutes;
                        // Running sum, in whole minutes, of the stays listed for this card.
                        int ssssTimes = 0;
                        try
                        {//地库停车完成的时间之和
                            // dealTmp.GetListAfterEntrySec receives the card id and entry time of
                            // the second-lot record. A null DataSet leaves the sum at 0.
                            DataSet PKDSs = dealTmp.GetListAfterEntrySec(dataTmp.cd_id,dataTmp.inTm);
                            if (PKDSs != null)
                            {
                                foreach (DataRow rsss in PKDSs.Tables[0].Rows)
                                {
                                    // Each row must hold parseable inTm and outTm. The first row
                                    // that fails throws into the catch below, which ends the loop
                                    // but keeps the minutes summed so far, so the rows after it
                                    // are left out.
                                    DateTime inTmtpp = DateTime.Parse(rsss["inTm"].ToString());
                                    DateTime outTmtp = DateTime.Parse(rsss["outTm"].ToString());
                                    // Each stay is truncated on its own, so two stays of 10.5
                                    // minutes add up to 20, not 21.
                                    ssssTimes += (int)(outTmtp - inTmtpp).TotalMinutes;
                                }
                            }
                        }
                        catch (Exception ssss){ ExLog.SecondLog(ssss.ToString()); }
                        //地面总停车时间=总停车时间-地库停所有时间
                        int ddtime = stopTime - ssssTimes;
                        // ddtime is the ground-level stay: total minutes since dataTmp.inTm minus
                        // the minutes already spent in the basement. Subtracting it from now, less
                        // the minutes already paid, puts the deadline in the past by the rest.
                        // Example: entered 120 minutes ago with 30 basement minutes and nothing
                        // paid gives ddtime 90, so the deadline is now minus 90 minutes.
                        dataTmp.deadline = DateTime.Now.AddMinutes(investedTimes - ddtime); //截止时间=现在往后数地面总停车时间
                        // The log records every term of the calculation. It also records the entry
                        // time of the model being updated, which the calculation itself does not
                        // use.
                        ExLog.SecondLog("第二停车场推送【" + dataTmp.inCarNo + "】总停留时间:" + stopTime + "地库停留时间:" + ssssTimes + "地面停留时间:" + ddtime + "地面入场时间:"+ dataTmp.inTm+ "地库入场时间:" + model.inTm);
                        // 996 is written back together with the new deadline. On the next push
                        // this record falls outside the paid branch above, so it gets no
                        // paid-minute credit again.
                        dataTmp.payTag= 996;
                        // Only the plate, tag and deadline are sent to the second lot. Success or
                        // failure is logged and does not affect what Update returns.
                        if (dealTmp.Update_Sec(dataTmp.inCarNo,dataTmp.payTag, dataTmp.deadline))
                            ExLog.SecondLog("第二停车场推送【" + dataTmp.inCarNo + "】" + dataTmp.payTag + "||" + dataTmp.deadline + " 成功");
                        else
                            ExLog.SecondLog("第二停车场推送【" + dataTmp.inCarNo + "】" + dataTmp.payTag + "||" + dataTmp.deadline+" 失败");
                        #endregion 一步到第二步
                    }
                    else
                        ExLog.SecondLog("第二停车场无【" + model.inCarNo + "】临停信息");
                }
            }
            catch (Exception exp) { ExLog.SecondLog(exp.ToString()); }



            // Any exception from the push has already been logged through ExLog.SecondLog and
            // swallowed, so the result rests only on the main update's DataSet.
            if (ds == null) return false;
            if (ds.Tables[0].Rows[0][0].ToString() == "0") return true;
            else return false;
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateAll(PMS.Model.parkCharges.MonCdInOutInfoTemp model)
        {
            // Calls MonCdInOutInfoTemp_Update_TY with all twenty-five fields, including the
            // payment details, and has no second-lot push.
            int retval = 0;
            MySqlParameter[] paramAll = {
                                     new MySqlParameter("rid",MySqlDbType.Int32),
                                     new MySqlParameter("rcdId",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rserialNum",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinTm",MySqlDbType.DateTime),
                                     new MySqlParameter("rinPic",MySqlDbType.VarChar),
                                     new MySqlParameter("rinDevAdr",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("routTm",MySqlDbType.DateTime),
                                     new MySqlParameter("routPic",MySqlDbType.VarChar),
                                     new MySqlParameter("routDevAdr",MySqlDbType.VarChar,50),
                                     new MySqlParameter("routUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("rleaveTm",MySqlDbType.Int32),
                                     new MySqlParameter("rdealTag",MySqlDbType.Int32),
                                     new MySqlParameter("ris_stat",MySqlDbType.Int32),
                                     new MySqlParameter("rinCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("routCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("rshouldPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rrealPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rremarks",MySqlDbType.VarChar), 
                                     new MySqlParameter("rpayTag",MySqlDbType.Int32), 
                                     new MySqlParameter("rrateId",MySqlDbType.Int32), 
                                     new MySqlParameter("rdeadline",MySqlDbType.DateTime), 
                                     new MySqlParameter("rpayPcAdr",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rcashierCode",MySqlDbType.VarChar,10), 
                                     new MySqlParameter("rpayTm",MySqlDbType.DateTime) 
                                     };
            // Every field is passed unchanged, with none of the defaults that Add substitutes.
            paramAll[0].Value = model.id;
            paramAll[1].Value = model.cdId;
            paramAll[2].Value = model.serialNum;
            paramAll[3].Value = model.inTm;
            paramAll[4].Value = model.inPic;
            paramAll[5].Value = model.inDevAdr;
            paramAll[6].Value = model.inUserCode;
            paramAll[7].Value = model.outTm;
            paramAll[8].Value = model.outPic;
            paramAll[9].Value = model.outDevAdr;
            paramAll[10].Value = model.outUserCode;
            paramAll[11].Value = model.leaveTm;
            paramAll[12].Value = model.dealTag;
            paramAll[13].Value = model.is_stat;
            paramAll[14].Value = model.inCarNo;
            paramAll[15].Value = model.outCarNo;
            paramAll[16].Value = model.shouldPay;
            paramAll[17].Value = model.realPay;
            paramAll[18].Value = model.remarks;
            paramAll[19].Value = model.payTag;
            paramAll[20].Value = model.rateId;
            paramAll[21].Value = model.deadline;
            paramAll[22].Value = model.payPcAdr;
            paramAll[23].Value = model.cashierCode;
            paramAll[24].Value = model.payTm;
            // Same status rule as Add: "0" in the first cell is success, a null DataSet is
            // failure, and exceptions are not caught.
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_Update_TY", ref retval, paramAll);
            if (ds == null) return false;
            if (ds.Tables[0].Rows[0][0].ToString() == "0") return true;
            else return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateAllAsTmp(PMS.Model.parkCharges.TmpCdInOutInfoTemp model)
        {
            // Sends a temporary-card model to the same procedure as UpdateAll, so these
            // twenty-five parameters and their order must stay identical to UpdateAll's.
            int retval = 0;
            MySqlParameter[] paramAll = {
                                     new MySqlParameter("rid",MySqlDbType.Int32),
                                     new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
                                     new MySqlParameter("rserialNum",MySqlDbType.VarChar,50),
                                     new MySqlParameter("rinTm",MySqlDbType.DateTime),
                                     new MySqlParameter("rinPic",MySqlDbType.VarChar),
                                     new MySqlParameter("rinDevAdr",MySqlDbType.VarChar,50),
                                     new MySqlParameter("rinUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("routTm",MySqlDbType.DateTime),
                                     new MySqlParameter("routPic",MySqlDbType.VarChar),
                                     new MySqlParameter("routDevAdr",MySqlDbType.VarChar,50),
                                     new MySqlParameter("routUserCode",MySqlDbType.VarChar,10),
                                     new MySqlParameter("rleaveTm",MySqlDbType.Int32),
                                     new MySqlParameter("rdealTag",MySqlDbType.Int32),
                                     new MySqlParameter("ris_stat",MySqlDbType.Int32),
                                     new MySqlParameter("rinCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("routCarNo",MySqlDbType.VarChar,20),
                                     new MySqlParameter("rshouldPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rrealPay",MySqlDbType.Float,8), 
                                     new MySqlParameter("rremarks",MySqlDbType.VarChar), 
                                     new MySqlParameter("rpayTag",MySqlDbType.Int32), 
                                     new MySqlParameter("rrateId",MySqlDbType.Int32), 
                                     new MySqlParameter("rdeadline",MySqlDbType.DateTime), 
                                     new MySqlParameter("rpayPcAdr",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rcashierCode",MySqlDbType.VarChar,10), 
                                     new MySqlParameter("rpayTm",MySqlDbType.DateTime) 
                                     };
            paramAll[0].Value = model.id;
            // The temporary model names these fields cd_id and statTag. They fill rcdId and
            // ris_stat, the slots that UpdateAll fills from cdId and is_stat.
            paramAll[1].Value = model.cd_id;
            paramAll[2].Value = model.serialNum;
            paramAll[3].Value = model.inTm;
            paramAll[4].Value = model.inPic;
            paramAll[5].Value = model.inDevAdr;
            paramAll[6].Value = model.inUserCode;
            paramAll[7].Value = model.outTm;
            paramAll[8].Value = model.outPic;
            paramAll[9].Value = model.outDevAdr;
            paramAll[10].Value = model.outUserCode;
            paramAll[11].Value = model.leaveTm;
            paramAll[12].Value = model.dealTag;
            paramAll[13].Value = model.statTag;
            paramAll[14].Value = model.inCarNo;
            paramAll[15].Value = model.outCarNo;
            paramAll[16].Value = model.shouldPay;
            paramAll[17].Value = model.realPay;
            paramAll[18].Value = model.remarks;
            paramAll[19].Value = model.payTag;
            paramAll[20].Value = model.rateId;
            paramAll[21].Value = model.deadline;
            paramAll[22].Value = model.payPcAdr;
            paramAll[23].Value = model.cashierCode;
            paramAll[24].Value = model.payTm;
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_Update_TY", ref retval, paramAll);
            if (ds == null) return false;
            if (ds.Tables[0].Rows[0][0].ToString() == "0") return true;
            else return false;
        }

        /// <summary>
        /// 得到最近一条模型
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModel(string cdId)
        {
            // Looks up by card id through MonCdInOutInfoTemp_GetModel_TY, and only the first
            // returned row is used.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
                parameters[0].Value = cdId;
                // A fresh model is created on each call and filled by DataRowToModel, which
                // returns that same instance.
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_TY", parameters, "ds");
                // A table with no rows gives null. Any exception, including a null DataSet or one
                // with no tables, is logged through ExLog.ExceptionLog and also gives null, so
                // callers cannot tell a missing record from a failure.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static PMS.Model.parkCharges.MonCdInOutInfoTemp DataRowToModel(PMS.Model.parkCharges.MonCdInOutInfoTemp model, DataSet ds)
        {
            // Only row 0 of table 0 is read. Numeric and date columns are parsed only when their
            // text is non-empty, so a database NULL, whose text is "", leaves the model's default.
            // Non-empty text that does not parse throws to the caller's catch.
            if (ds.Tables[0].Rows[0]["id"].ToString() != "")
            {
                model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
            }
            // String columns are copied as text, so a NULL becomes an empty string rather than
            // null.
            model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
            model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
            if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
            {
                model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
            }
            model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
            model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
            model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
            if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
            {
                model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
            }
            model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
            model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
            model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
            if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
            {
                model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
            }
            if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
            {
                model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
            }
            // The column is named statTag but the model field is is_stat.
            if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
            {
                model.is_stat = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
            }
            model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
            model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
            // shouldPay and ParkID are read only if the result has those columns, so this mapper
            // also serves result sets without them. The columns above have no such check and must
            // be present, or the indexer throws.
            if (ds.Tables[0].Columns.Contains("shouldPay"))
                model.shouldPay = Convert.ToDecimal(ds.Tables[0].Rows[0]["shouldPay"].ToString());

            if (ds.Tables[0].Columns.Contains("ParkID"))
                model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
            // realPay, rateId, deadline, payTag and payTm are not read here, so models from this
            // mapper carry defaults for them; GetModelDesc maps those fields inline.
            return model;
        }

        /// <summary>
        /// 根据设备编号得到最近一条记录的模型
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelByIndevice(string devAdr, int way)
        {
            // Passes the device address and the way value unchanged to
            // MonCdInOutInfoTemp_GetModelByIndevice_TY; the procedure decides how way selects the
            // row.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),new MySqlParameter("rway",MySqlDbType.Int32)			};
                parameters[0].Value = devAdr;
                parameters[1].Value = way;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelByIndevice_TY", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// 轮训供对账使用
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelTao(string cdId)
        {
            // Same flow as GetModel, differing only in the procedure it calls,
            // MonCdInOutInfoTemp_GetModel_Tao.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
                parameters[0].Value = cdId;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// Looks up a card's record by card id and an entry time through
        /// MonCdInOutInfoTemp_GetModelByInTm_Tao. As in the other lookups, no row or any exception
        /// gives null.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelByInTm(string cdId,DateTime InTm)
        {
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),new MySqlParameter("rinTm",MySqlDbType.DateTime)			};
                parameters[0].Value = cdId;
                parameters[1].Value = InTm;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelByInTm_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }

        /// <summary>
        /// Takes the same two values as GetModelByInTm but calls
        /// MonCdInOutInfoTemp_GetModelByNotInTm_Tao; the procedure decides which rows match for
        /// that time.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelByNotInTm(string cdId, DateTime InTm)
        {
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),new MySqlParameter("rinTm",MySqlDbType.DateTime)			};
                parameters[0].Value = cdId;
                parameters[1].Value = InTm;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelByNotInTm_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }

       

        /// <summary>
        /// This finds the record for the card that has the given exit time.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelByOutTm(string cd_id, DateTime outTm)
        {
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),new MySqlParameter("routTm",MySqlDbType.DateTime)			};
                // cd_id goes into rcdId and outTm into routTm, and the first returned row is
                // mapped through DataRowToModel.
                parameters[0].Value = cd_id;
                parameters[1].Value = outTm;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelByOutTm_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// This finds the newest record whose entry or exit picture is the given URL.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelByUrl(string url)
        {
            try
            {
                // The URL parameter is declared with length 255, wider than the 50 used for card
                // ids and serial numbers.
                MySqlParameter[] parameters = {
					    new MySqlParameter("rurl", MySqlDbType.VarChar,255)			};
                parameters[0].Value = url;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelByUrl_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// Looks up by serial number through MonCdInOutInfoTemp_GetModelBySerialNum_YS and returns
        /// the card model. The explicit interface method of the same name below wraps this one, so
        /// code holding the class type gets this version and code holding the interface gets the
        /// temporary-card version.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelBySerialNumAsTmp(string serialNum)
        {
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)			};
                parameters[0].Value = serialNum;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelBySerialNum_YS", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 得到最近一条记录的模型
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelDesc(string cdId, string parkId)
        {
            // Maps the row inline instead of through DataRowToModel, so that it also fills
            // realPay, rateId, deadline, payTag and payTm. Every column named here must be present
            // in the result, or the indexer throws, which is caught and returns null.
            try
            {
                // Both the card id and the park id are passed to the procedure, with rparkId sized
                // 45 as in Add.
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                        new MySqlParameter("rparkId", MySqlDbType.VarChar,45)			};
                parameters[0].Value = cdId;
                parameters[1].Value = parkId;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_C_WJ", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.is_stat = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    // Money columns are parsed from their text form with decimal.Parse, and empty
                    // text leaves them at their default.
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    // Unlike DataRowToModel, this code requires ParkID as a column, and an empty
                    // value leaves the model's ParkID untouched.
                    if (ds.Tables[0].Rows[0]["ParkID"].ToString() != "")
                    {
                        model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                    return model;
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }

        /// <summary>
        /// The same lookup by serial number as GetModelBySerialNumAsTmp.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModelBySerialNum(string serialNum)
        {
            // Returns the card model, not the temporary-card conversion done by the explicit
            // interface method.
            return GetModelBySerialNumAsTmp(serialNum);
        }

        /// <summary>
        /// This explicit interface version gives the record found by GetModelBySerialNumAsTmp as a
        /// temporary-card model: cdId goes to cd_id and is_stat to statTag, as UpdateAllAsTmp maps
        /// them the other way.
        /// </summary>
        PMS.Model.parkCharges.TmpCdInOutInfoTemp IDAL.parkCharges.IMonCdInOutInfoTemp.GetModelBySerialNumAsTmp(string serialNum)
        {
            // Inside the class this call binds to the public method that returns the card model,
            // not to this explicit one, so there is no recursion.
            PMS.Model.parkCharges.MonCdInOutInfoTemp mon = GetModelBySerialNumAsTmp(serialNum);
            // A null from the lookup, whether for no row or for a logged error, is passed on as
            // null.
            if (mon == null) return null;
            // The payment fields (realPay, payTag, deadline, rateId, payTm, payPcAdr, cashierCode)
            // are not copied, and the lookup does not fill them either, so the result carries
            // their defaults.
            return new PMS.Model.parkCharges.TmpCdInOutInfoTemp
            {
                id = mon.id, cd_id = mon.cdId, serialNum = mon.serialNum, inTm = mon.inTm, inPic = mon.inPic, inDevAdr = mon.inDevAdr,
                inUserCode = mon.inUserCode, outTm = mon.outTm, outPic = mon.outPic, outDevAdr = mon.outDevAdr,
                outUserCode = mon.outUserCode, leaveTm = mon.leaveTm, dealTag = mon.dealTag, statTag = mon.is_stat,
                inCarNo = mon.inCarNo, outCarNo = mon.outCarNo, shouldPay = mon.shouldPay, parkId = mon.ParkID
            };
        }

       

        /// <summary>
        /// 得到当天最近一条记录的模型供读卡或四入一出使用
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetModel_NowDate(string plateNo,string Date, string parkId)
        {
            // The plate number is sent in the parameter named rcdId. Date goes as text (VarChar
            // 50), so its format must match whatever the procedure compares it against.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                        new MySqlParameter("rDate", MySqlDbType.VarChar,50),
                        new MySqlParameter("rparkId", MySqlDbType.VarChar,45)			};
                parameters[0].Value = plateNo;
                parameters[1].Value = Date;
                parameters[2].Value = parkId;

                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_NowDate_C_WJ", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return DataRowToModel(model, ds);
                }
                else
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());

                return null;
            }
        }

        /// <summary>
        ///  相隔2分钟两条出场记录同一车牌相隔5分钟则判定任然是出场记录
        /// </summary>
        public bool UpdateMorethanSpaces(string orderId,string strplateno, DateTime outTm, ref string cdId,string serialNum)
        {
            // cdId is cleared before anything else, so every failure path, exceptions included,
            // leaves the caller with an empty string.
            cdId = string.Empty;
            try
            {
                MySqlParameter[] param = {
                                            new MySqlParameter("rorderId",MySqlDbType.VarChar,30), 
                                           new MySqlParameter("rstrplateno",MySqlDbType.VarChar,20), 
                                             new MySqlParameter("routTm",MySqlDbType.DateTime),
                                               new MySqlParameter("rserialNum",MySqlDbType.VarChar,50), 
                                         };
                param[0].Value = orderId;
                param[1].Value = strplateno;
                param[2].Value = outTm;
                param[3].Value = serialNum; 
                int retval = 0;
                // The first column of the first row is the status; on "0", the second column
                // carries the card id handed back through the ref parameter.
                DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdBscInfo_UpdateMorethanSpaces_Tao", ref retval, param);
                if (ds == null) return false;
                DataRow dr = ds.Tables[0].Rows[0];
                if (dr[0].ToString() == "0")
                {
                    cdId = dr[1].ToString(); return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                // Unlike Add and the Update methods, exceptions here are logged and turned into
                // false.
                ExLog.ExceptionLog(ex.ToString());
                return false;

            }

        }


        /// <summary>
        /// Inserts a transfer record with only card id, serial number, entry time, deadline and
        /// payTag through MonCdInOutInfoTemp_Transfer_ADD_YS. Status and exception handling match
        /// Add, but none of Add's defaults are applied.
        /// </summary>
        public bool AddTransfer(PMS.Model.parkCharges.MonCdInOutInfoTemp model)
        {
            int retval = 0;
            MySqlParameter[] param = {
                                     new MySqlParameter("rcdId",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rserialNum",MySqlDbType.VarChar,50), 
                                     new MySqlParameter("rinTm",MySqlDbType.DateTime),
                                     new MySqlParameter("rdeadline",MySqlDbType.DateTime),
                                     new MySqlParameter("rpayTag",MySqlDbType.Int32)
                 };
            param[0].Value = model.cdId;
            param[1].Value = model.serialNum;
            param[2].Value = model.inTm;
            param[3].Value = model.deadline;
            param[4].Value = model.payTag;

            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_Transfer_ADD_YS", ref retval, param);
            if (ds == null) return false;
            if (ds.Tables[0].Rows[0][0].ToString() == "0") return true;
            else return false;
        }

        /// <summary>
        /// Maps only cdId, serialNum, inTm, outTm, deadline and payTag, leaving id and every other
        /// field at its default; empty dates and payTag are skipped, as elsewhere.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInfoTemp GetTransferModelBySerialNum(string serialNum)
        {
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)			};
                parameters[0].Value = serialNum;
                PMS.Model.parkCharges.MonCdInOutInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_Transfer_GetModel_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }                   
                    return model;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// A single instance shared by every instance of this class and created when the type is
        /// initialised. Only Update uses it, for the second-lot lookups and writes.
        /// </summary>
        private static readonly MySqlDAL.parkCharges.TmpCdInOutInfoTemp dealTmp = new MySqlDAL.parkCharges.TmpCdInOutInfoTemp();
    }
}
