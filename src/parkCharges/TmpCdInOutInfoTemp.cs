/*
 * Reads and writes parking entry and exit records in MySQL, mostly by passing stored procedure
 * names and positional parameter arrays to DbHelperMySQL. Result rows become
 * TmpCdInOutInfoTempModel objects, either through the shared GetTmpInfoModel and DataTableToModel
 * mappers or through hand-written column copies. Update and UpdateAllAsTmp first write locally.
 * When dealTag is 1 and a second connection string is set, they then find the same vehicle in a
 * second database, recompute its deadline from minutes already counted, and push it back through
 * Update_Sec. Write methods that inspect a RunProcedureSW result treat "0" in the first cell as
 * success, while RunProcedure callers compare its int to 1 or 0 depending on the method. A group
 * of methods builds SQL text directly and chooses the target table from a numeric tag.
 */
using Common;
using etcLibrary;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
using System;
using System.Data;
using System.Reflection;
using System.Text;
using TmpCdInOutInfoTempModel = PMS.Model.parkCharges.TmpCdInOutInfoTemp;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:TmpCdInOutInfoTemp
    /// </summary>
    public class TmpCdInOutInfoTemp : ITmpCdInOutInfoTemp
    {
        /// <summary>
        /// The class declares no fields, so an instance carries no state between calls. Each method
        /// builds its own parameter array and hands it to the static DbHelperMySQL helpers.
        /// </summary>
        public TmpCdInOutInfoTemp()
        { }

        /// <summary>
        /// 根据临停优惠券单号获取当前记录是否存在
        /// </summary>
        /// <param name="couponCode">临停优惠券单号(16进制的卡号)</param>
        /// <param name="serialNum">设备通信流水号</param>
        public bool ExistCoupon(string couponCode, string serialNum)
        {
            // result is filled by reference during the call, but the answer comes from the first
            // cell of the returned DataSet, not from result.
            int result = 0;
            MySql.Data.MySqlClient.MySqlParameter[] param = new MySql.Data.MySqlClient.MySqlParameter[]  {
                new MySql.Data.MySqlClient.MySqlParameter("rcouponCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
             };
            param[0].Value = couponCode;
            param[1].Value = serialNum;
            // RunProcedureSW returns a DataSet whose first table holds the procedure's answer. A
            // null set is reported as false, so a call that produced no set and a coupon that does
            // not exist look the same to the caller.
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInInforTemp_ExistCoupon_WBM", ref result, param);
            if (rds == null)
            {
                return false;
            }

            // The flag is compared as text. Only "1" yields true; "0", an empty cell or any other
            // value yields false. Example: a cell holding the integer 1 prints as "1" and the
            // method returns true, while a cell holding 2 returns false.
            if (rds.Tables[0].Rows[0][0].ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public bool Exists(string tckCode)
        {
            // Checks a ticket code against the procedure named for the TckBargainInfoHis data,
            // using the int returned by RunProcedure rather than a result table.
            int result = 0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)			};
            parameters[0].Value = tckCode;

            // Exactly 1 means the ticket code exists. Any other return, whether 0 or a larger
            // count such as 2, is reported as false.
            if (DbHelperMySQL.RunProcedure("TckBargainInfoHis_Exists_YS", ref result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据入场设备地址获取model
        /// </summary>
        /// <param name="inDevAdr">入场设备地址</param>
        /// <param name="way">1开杆设备通道2开杆车牌通道3开杆卡片通道4开杆优惠券通道</param>
        /// <returns>TmpCdInOutInfoTempModel</returns>
        public TmpCdInOutInfoTempModel GetModelByIndevice(string inDevAdr, int way)
        {
            // The whole lookup runs inside a try. A failed parse of any returned column, or a
            // result with no table, is logged through ExLog.ExceptionLog and becomes null, so
            // callers receive null both for "no record" and for an error.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rway",MySql.Data.MySqlClient.MySqlDbType.Int32)};
                parameters[0].Value = inDevAdr;
                // way is sent as an Int32 without any range check. Values outside those listed in
                // the summary reach the procedure unchanged, and the procedure alone decides how
                // to filter on them.
                parameters[1].Value = way;
                // The model is created before the query runs. When no row comes back it is dropped
                // and null is returned instead of an empty model.
                TmpCdInOutInfoTempModel model = new TmpCdInOutInfoTempModel();
                DataSet ds;
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByIndevice_TY", parameters, "ds");
                // Only the first row is mapped, even if the procedure returns several. This
                // hand-written copy reads deposit but not ptickets, discost, other, HouseHolds or
                // ParkID, and it stores leaveTm without the clamp to zero that GetTmpInfoModel
                // applies.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                    model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    // Numeric and date columns are parsed only when their text is non-empty. A
                    // NULL column prints as "", so the field keeps whatever value the model held
                    // after construction and no parse exception is raised.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        // ToString on a DateTime cell and DateTime.Parse both use the current
                        // culture. The round trip therefore agrees when both steps run under the
                        // same culture setting.
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        // decimal.Parse reads money columns under the current culture as well. A
                        // value stored as 12.5 prints and parses back as 12.5 where '.' is the
                        // decimal separator.
                        model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deposit"].ToString() != "")
                    {
                        model.deposit = decimal.Parse(ds.Tables[0].Rows[0]["deposit"].ToString());
                    }
                    // The caller receives a fully new object. Nothing is cached between calls, so
                    // two lookups for the same device return separate instances.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }


        /// <summary>
        /// 通道出车
        /// </summary>
        /// <param name="devAdr">出口IP</param>
        /// <returns></returns>
        public bool UpdateTckAndMonByInPR2(string devAdr)
        {

            // Binds the device address under rinDevAdr. UpdateTckAndMonByOutPR2 has the same shape
            // but binds rOutDevAdr and calls a different procedure, so the two differ in parameter
            // name and procedure name.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};

            parameters[0].Value = devAdr;

            int result = 0;
            // Here success is a RunProcedure return of 0. Exists and DeleteIn instead expect 1, so
            // each method's check matches what its own procedure returns and cannot simply be
            // copied from one method to another.
            if (DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_UpdateByInPR2_TY", ref result, parameters) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 通道出车
        /// </summary>
        /// <param name="devAdr">出口IP</param>
        /// <returns></returns>
        public bool UpdateTckAndMonByOutPR2(string devAdr)
        {

            // The exit-side counterpart of UpdateTckAndMonByInPR2. The address is matched through
            // the rOutDevAdr parameter of the UpdateByOutPR2 procedure.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rOutDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};

            parameters[0].Value = devAdr;

            int result = 0;
            // As in the In variant, a return of 0 counts as success and any other value, including
            // 1, returns false.
            if (DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_UpdateByOutPR2_TY", ref result, parameters) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 入场通道取快速放行卡出车
        /// </summary>
        /// <param name="devAdr"></param>
        /// <returns></returns>
        public bool UpdateTckAndMonByInPR4(string devAdr)
        {
            // Although the method name contains "In", it binds rOutDevAdr and calls the OutPR4
            // procedure, so devAdr is handed to the procedure as an exit-side address.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rOutDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};

            parameters[0].Value = devAdr;

            int result = 0;
            // Success is a return of 0, the same rule the two PR2 methods use.
            if (DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_UpdateByOutPR4_Tao", ref result, parameters) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据编码查询一条数据
        /// </summary>
        /// <param name="cd_id">卡的编码14位</param>
        /// /// <param name="parkId">停车场ID</param> 
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModel(string cd_id, string parkId)
        {
            // Looks up one record by card code within a park. Both values go to the procedure as
            // VarChar, and rparkId is declared with a length of 45.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                parameters[0].Value = cd_id;
                parameters[1].Value = parkId;
                DataSet ds;
                // GetModelDescId_Sec calls the same procedure name against the second database.
                // Changing this procedure's columns therefore affects both lookups.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModel_C_WJ", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // GetTmpInfoModel reads a fixed set of column names. If the procedure's table
                    // lacks any of them, the indexer throws and the catch below logs the error and
                    // returns null.
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged with the full exception text and then turned into null, so
                // callers must treat null as "not found or failed".
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// 通过RFID码查询入场记录
        /// </summary>
        /// <param name="cd_id">卡的编号10位</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelByCode(string cd_id)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = cd_id;
                DataSet ds;
                // Same pattern as GetModel, but with only the card code and a different procedure.
                // The park id is not part of the lookup.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByCode_TY", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// 通过RFID码查询入场记录(内嵌道闸)
        /// </summary>
        /// <param name="cd_id">卡的编号14位</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModel_InArea(string cd_id)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = cd_id;
                DataSet ds;
                // Runs the in-area procedure for the card and maps the first row with the shared
                // mapper.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelInArea_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Both branches write to the exception log together with the card code. The
                    // log therefore records every in-area lookup, not only failures.
                    Common.ExLog.ExceptionLog(cd_id + "获取内嵌入场信息不为空");
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    Common.ExLog.ExceptionLog(cd_id + "获取内嵌入场信息为空");
                    return null;
                }
            }
            catch (Exception exc)
            {
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获得数据通过流水号
        /// </summary>
        public TmpCdInOutInfoTempModel GetModelBySerialNum(string serialNum)
        {
            // A null serialNum makes the StartsWith call below throw. The catch turns that into
            // null like any other error.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};

                parameters[0].Value = serialNum;
                //如果是月租的流水号，则需要查下月租表
                DataSet ds;
                // Serial numbers starting with "YZ" are looked up among monthly records first, and
                // the temporary table is queried only when the monthly query returns no rows.
                // Example: "YZ1001" with no monthly row logs the fallback and then queries the
                // temporary table, while "T1001" goes straight to the temporary table.
                if (serialNum.StartsWith("YZ"))
                {
                    ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModelBySerialNum_C_WJ", parameters, "ds");
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        Common.ExLog.ExceptionLog(serialNum + "未查询到月租交易,到临时表查询");
                        // After this fallback, ds holds the temporary-table result, and the shared
                        // check below decides between a model and null.
                        ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelBySerialNum_YS", parameters, "ds");
                    }
                }
                else
                {
                    ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelBySerialNum_YS", parameters, "ds");
                }

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Monthly and temporary rows are both mapped by GetTmpInfoModel. A monthly row
                    // that lacks one of its required columns makes this method return null through
                    // the catch.
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// 更新一条数据(嵌入)
        /// </summary>
        public bool UpdateInArea(PMS.Model.parkCharges.TmpCdInOutInforTemp model)
        {
            // This overload takes the TmpCdInOutInforTemp model type rather than
            // TmpCdInOutInfoTempModel, so overload resolution picks it by argument type. It binds
            // 24 parameters for the in-area update procedure and sends neither park id, rate id
            // nor deposit.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rstatTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            // Values are assigned by array index. Each index must match the position declared
            // above, so inserting a parameter means shifting every later index. This model type
            // exposes its key as Id rather than id.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.outTm;
            parameters[9].Value = model.outPic;
            parameters[10].Value = model.outCarNo;
            parameters[11].Value = model.outDevAdr;
            parameters[12].Value = model.outUserCode;
            parameters[13].Value = model.leaveTm;
            parameters[14].Value = model.shouldPay;
            parameters[15].Value = model.realPay;
            parameters[16].Value = model.cashierCode;
            parameters[17].Value = model.payTm;
            parameters[18].Value = model.remarks;
            parameters[19].Value = model.dealTag;
            parameters[20].Value = model.statTag;
            parameters[21].Value = model.payPcAdr;
            parameters[22].Value = model.payTag;
            parameters[23].Value = model.deadline;

            int result = 0;
            // Success is an int return of exactly 1 from RunProcedure. The TmpCdInOutInfoTempModel
            // overload of UpdateInArea instead reads "0" from a result table.
            if (DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_Update_Ma", ref result, parameters) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TmpCdInOutInfoTempModel model)
        {
            // Writes the full record, including park id, and may then push a recalculated deadline
            // to a second park database. The value returned always reflects the local write, never
            // the outcome of that push.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rstatTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rabnormal", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rrateId", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rdeposit", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rptickets", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rdiscost", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rother", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rHouseHolds", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rParkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};

            // Thirty-two values are bound, at indices 0 to 31, in the order of the array above.
            // rabnormal sits at index 22 and rParkId last at index 31.
            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.outTm;
            parameters[9].Value = model.outPic;
            parameters[10].Value = model.outCarNo;
            parameters[11].Value = model.outDevAdr;
            parameters[12].Value = model.outUserCode;
            parameters[13].Value = model.leaveTm;
            parameters[14].Value = model.shouldPay;
            parameters[15].Value = model.realPay;
            parameters[16].Value = model.cashierCode;
            parameters[17].Value = model.payTm;
            parameters[18].Value = model.remarks;
            parameters[19].Value = model.dealTag;
            parameters[20].Value = model.statTag;
            parameters[21].Value = model.payPcAdr;
            parameters[22].Value = model.abnormal;
            parameters[23].Value = model.payTag;
            parameters[24].Value = model.rateId;
            parameters[25].Value = model.deadline;
            parameters[26].Value = model.deposit;
            parameters[27].Value = model.ptickets;
            parameters[28].Value = model.discost;
            parameters[29].Value = model.other;
            parameters[30].Value = model.Households;
            parameters[31].Value = model.parkId;

            int result = 0;
            // The local result is held in rds and checked only after the second-park block. The
            // push therefore runs even when the local update reports failure.
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_Update_ParkID_Tao", ref result, parameters);

            #region 把信息推送到第二停车场
            try
            {
                // The push runs only when model.dealTag is 1, the value AllCdInfo_ExitBySerialNum
                // writes when it marks a car as exited, and when a second connection string is
                // configured. Otherwise control goes straight to the local result check.
                if (model.dealTag == 1 && !string.IsNullOrEmpty(DbHelperMySQL.connectionString_Sec))
                {
                    // The vehicle is looked up in the second database by its entry plate inCarNo,
                    // passed as the cd_id argument, together with parkId. UpdateAllAsTmp passes
                    // model.cd_id in the same position instead.
                    TmpCdInOutInfoTempModel SecModel = GetModelDescId_Sec(model.inCarNo, model.parkId);
                    if (SecModel != null)
                    {
                        //--------- 如果地面己经付费，并且未超时，则不做任何处理，------------------
                        int alreadyFeeTime = 0;
                        // A payTag above zero that is not 996 counts as already paid in the second
                        // park. If that deadline is still ahead of now, the method returns the
                        // local result at once and pushes nothing. Otherwise the span already paid
                        // for is carried into the calculation below.
                        if (SecModel.payTag > 0 && SecModel.payTag != 996)
                        {
                            if (SecModel.deadline > DateTime.Now)
                            {
                                Common.ExLog.SecondLog("第二停车场已付费未超时,不做任何处理，超时时间是" + SecModel.deadline);
                                // This returns early with the result of the main update.
                                return rds != null && rds.Tables[0].Rows[0][0].ToString() == "0";
                            }
                            else
                            {
                                // Example: a second-park inTm of 10:00 and a deadline of 11:00
                                // give alreadyFeeTime = 60. The cast to int truncates toward zero,
                                // so 59.9 minutes becomes 59.
                                alreadyFeeTime = (int)(SecModel.deadline - SecModel.inTm).TotalMinutes;
                                Common.ExLog.SecondLog("第二停车场已付费已超时,超时时间:" + SecModel.deadline + ",己经交过费的时长:" + alreadyFeeTime);
                            }
                        }
                        //--------- 如果地面己经付费，并且未超时，则不做任何处理，------------------

                        int SecTotalTime = (int)(DateTime.Now - SecModel.inTm).TotalMinutes;
                        // SecTotalTime holds whole minutes from the second-park entry to now.
                        // Secund adds up the minutes of each stay that GetListAfterEntrySec
                        // returns, each computed as outTm minus inTm.
                        int Secund = 0;
                        try
                        {
                            // GetListAfterEntrySec queries the local database, not the second one,
                            // keyed by the second-park record's cd_id and inTm. If a row's time is
                            // empty or cannot be parsed, the loop throws, the inner catch logs the
                            // error, and Secund keeps what was summed before that row.
                            DataSet rs = GetListAfterEntrySec(SecModel.cd_id, SecModel.inTm);
                            if (rs != null)
                            {
                                foreach (DataRow dr in rs.Tables[0].Rows)
                                {
                                    DateTime inTm = DateTime.Parse(dr["inTm"].ToString());
                                    DateTime outTm = DateTime.Parse(dr["outTm"].ToString());
                                    Secund += (int)(outTm - inTm).TotalMinutes;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Common.ExLog.SecondLog(ex.ToString());
                        }
                        // Worked example: entry in the second park at 10:00 and now 13:00 give
                        // SecTotalTime = 180. Later stays totalling 50 give Secund = 50, and with
                        // alreadyFeeTime = 60 the result is DMTime = 180 − 50 − 60 = 70.
                        int DMTime = SecTotalTime - Secund - alreadyFeeTime;
                        // The deadline is moved back by DMTime from now. In the example above,
                        // 13:00 minus 70 minutes gives 11:50. A negative DMTime would place the
                        // deadline in the future instead.
                        SecModel.deadline = DateTime.Now.AddMinutes(-DMTime);
                        Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】总停留时间:" + SecTotalTime.ToString() + "地库停留时间:" + Secund.ToString() + "地面停留时间:" +
                            DMTime.ToString() + "地面入场时间:" + SecModel.inTm.ToString() + "地库入场时间:" + model.inTm.ToString());
                        // 996 is written on every push. The paid check above excludes that value,
                        // so a record pushed on an earlier sync does not trigger the early return
                        // on the next one.
                        SecModel.payTag = 996;
                        // Update_Sec identifies the target only by plate number. Success and
                        // failure are written to the second-park log and do not change this
                        // method's return value.
                        if (Update_Sec(SecModel.inCarNo, SecModel.payTag, SecModel.deadline))
                        {
                            Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】" + SecModel.payTag + "||" + SecModel.deadline + " 成功");
                        }
                        else
                        {
                            Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】" + SecModel.payTag + "||" + SecModel.deadline + " 失败");
                        }

                    }
                    else
                    {
                        // When the second database has no matching record, only a log line is
                        // written and control moves on to the local result check.
                        Common.ExLog.SecondLog("第二停车场无【" + model.inCarNo + "】临停信息");
                    }
                }
            }
            catch (Exception ee)
            {
                // Exceptions from the lookup, from Update_Sec or from the date arithmetic are
                // logged to the second-park log and swallowed, so the local result is still
                // returned.
                Common.ExLog.SecondLog(ee.ToString());
            }
            #endregion
            try
            {
                // A null set means the local update produced no result. Indexing Rows[0] on an
                // empty table throws, and the catch below logs that and reports false.
                if (rds == null)
                {
                    return false;
                }
                // The update procedure reports success with "0" in its first cell. Any other code,
                // such as "1", returns false.
                if (rds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 付费后通知第二停车场
        /// </summary>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="payTag">缴费状态</param>
        /// <param name="deadline">超时时间</param>
        /// <returns></returns>
        public bool Update_Sec(string inCarNo, int payTag, DateTime deadline)
        {
            // The key is the plate number alone, declared as VarChar 50. No id or park id is sent,
            // so the update applies to whichever second-database rows the procedure matches for
            // that plate.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                    new MySql.Data.MySqlClient.MySqlParameter("rinCarNo",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rpayTag",MySql.Data.MySqlClient.MySqlDbType.Int32),
                    new MySql.Data.MySqlClient.MySqlParameter("rdeadline",MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            parameters[0].Value = inCarNo;
            parameters[1].Value = payTag;
            parameters[2].Value = deadline;

            int result = 0;
            // RunProcedureSW_Sec runs the update against the second database rather than the local
            // one.
            DataSet rds = DbHelperMySQL.RunProcedureSW_Sec("TmpCdInOutInfoTemp_Update_ByOtherServer_ZJD", ref result, parameters);

            if (rds == null)
            {
                return false;
            }
            // As with the local updates, "0" in the first cell is success and a null set is
            // failure.
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 第二停车场，该车离场出场时间
        /// </summary>
        /// <param name="cd_id">车牌</param>
        /// <param name="inTm">从进场时间到结束</param>
        /// <returns>该车离场出场时间</returns>
        public DataSet GetListAfterEntrySec(string cd_id, DateTime inTm)
        {
            try
            {
                // The parameters are the second-park record's cd_id and its entry time. The
                // procedure returns the stays recorded from that entry onwards.
                MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                    new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rinTm",MySql.Data.MySqlClient.MySqlDbType.DateTime)};

                parameters[0].Value = cd_id;
                parameters[1].Value = inTm;
                DataSet ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetListAfterEntrySec_Tao", parameters, "ds");
                // An empty result is returned as null rather than as an empty set, so callers must
                // check for null. Both update paths do this before iterating.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and become null, which both callers treat as zero later-stay
                // minutes.
                Common.ExLog.ExceptionLog(exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// 停放内部人员更新一条数据(没有空闲车位)
        /// </summary>
        private bool UpdateAllMonthlyGroupAsTmp(TmpCdInOutInfoTempModel model)
        {
            // A private method reached only through Update(model, usertype) when usertype is
            // neither 0 nor 2. It binds 25 values including phone, sends no park id, rate id or
            // deposit, and performs no second-park push.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rId", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
                    new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,200),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rptickets", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealpay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.inCarNo;
            parameters[7].Value = model.inDevAdr;
            parameters[8].Value = model.inUserCode;
            parameters[9].Value = model.outTm;
            parameters[10].Value = model.outPic;
            parameters[11].Value = model.outCarNo;
            parameters[12].Value = model.outDevAdr;
            parameters[13].Value = model.outUserCode;
            parameters[14].Value = model.leaveTm;
            parameters[15].Value = model.shouldPay;
            parameters[16].Value = model.cashierCode;
            parameters[17].Value = model.payTm;
            parameters[18].Value = model.payPcAdr;
            parameters[19].Value = model.remarks;
            parameters[20].Value = model.payTag;
            parameters[21].Value = model.dealTag;
            parameters[22].Value = model.ptickets;
            // realPay sits at index 23, after ptickets, under the lowercase name rrealpay. The
            // binding order follows this array rather than the order used by the other update
            // methods.
            parameters[23].Value = model.realPay;
            parameters[24].Value = model.deadline;

            int result = 0;
            // The result follows the usual rule: a null set is failure, and a first cell of "0" is
            // success.
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInforTemp_Update_Tao", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 停放临时车，更新一条数据(没有空闲车位)
        /// </summary>
        private bool UpdateAllAsTmp(TmpCdInOutInfoTempModel model)
        {
            // A private method reached through Update(model, usertype) with usertype 2. It writes
            // through the monthly update procedure, and its card parameter is rcdId, without the
            // underscore used elsewhere.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rcdId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("ris_stat", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rrateId", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inDevAdr;
            parameters[6].Value = model.inUserCode;
            parameters[7].Value = model.outTm;
            parameters[8].Value = model.outPic;
            parameters[9].Value = model.outDevAdr;
            parameters[10].Value = model.outUserCode;
            parameters[11].Value = model.leaveTm;
            parameters[12].Value = model.dealTag;
            // statTag feeds the ris_stat parameter, and inCarNo and outCarNo come after it at
            // indices 14 and 15. This array's order differs from Update's.
            parameters[13].Value = model.statTag;
            parameters[14].Value = model.inCarNo;
            parameters[15].Value = model.outCarNo;
            parameters[16].Value = model.shouldPay;
            parameters[17].Value = model.realPay;
            parameters[18].Value = model.remarks;
            parameters[19].Value = model.payTag;
            parameters[20].Value = model.rateId;
            parameters[21].Value = model.deadline;
            parameters[22].Value = model.payPcAdr;
            parameters[23].Value = model.cashierCode;
            parameters[24].Value = model.payTm;

            int result = 0;
            // The monthly update result is held until after the second-park block, exactly as in
            // Update. The push therefore does not depend on local success.
            DataSet rds = DbHelperMySQL.RunProcedureSW("MonCdInOutInfoTemp_Update_TY", ref result, parameters);

            #region 把信息推送到第二停车场
            try
            {
                if (model.dealTag == 1 && !string.IsNullOrEmpty(DbHelperMySQL.connectionString_Sec))
                {
                    // Here the second-park lookup key is model.cd_id, whereas Update passes
                    // model.inCarNo. The paid check, minute arithmetic and 996 push that follow
                    // work the same way as in Update.
                    TmpCdInOutInfoTempModel SecModel = GetModelDescId_Sec(model.cd_id, model.parkId);
                    if (SecModel != null)
                    {
                        //--------- 如果地面己经付费，并且未超时，则不做任何处理，------------------
                        int alreadyFeeTime = 0;
                        if (SecModel.payTag > 0 && SecModel.payTag != 996)
                        {
                            if (SecModel.deadline > DateTime.Now)
                            {
                                Common.ExLog.SecondLog("第二停车场已付费未超时,不做任何处理，超时时间是" + SecModel.deadline);
                                // This returns early with the result of the monthly update.
                                return rds != null && rds.Tables[0].Rows[0][0].ToString() == "0";
                            }
                            else
                            {
                                // The minutes already paid for are subtracted below, so the pushed
                                // deadline does not count that span twice.
                                alreadyFeeTime = (int)(SecModel.deadline - SecModel.inTm).TotalMinutes;
                                Common.ExLog.SecondLog("第二停车场已付费已超时,超时时间:" + SecModel.deadline + ",己经交过费的时长:" + alreadyFeeTime);
                            }
                        }
                        //--------- 如果地面己经付费，并且未超时，则不做任何处理，------------------
                        
                        int SecTotalTime = (int)(DateTime.Now - SecModel.inTm).TotalMinutes;
                        int Secund = 0;
                        try
                        {
                            DataSet rs = GetListAfterEntrySec(SecModel.cd_id, SecModel.inTm);
                            if (rs != null)
                            {
                                foreach (DataRow dr in rs.Tables[0].Rows)
                                {
                                    DateTime inTm = DateTime.Parse(dr["inTm"].ToString());
                                    DateTime outTm = DateTime.Parse(dr["outTm"].ToString());
                                    // Each later stay adds its truncated whole minutes. For
                                    // example, 09:00 to 09:45 adds 45.
                                    Secund += (int)(outTm - inTm).TotalMinutes;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Common.ExLog.SecondLog(ex.ToString());
                        }
                        // Example: SecTotalTime = 240 with no later stays gives Secund = 0,
                        // because a null set adds nothing. With alreadyFeeTime = 0, DMTime = 240,
                        // and the pushed deadline is four hours before now.
                        int DMTime = SecTotalTime - Secund - alreadyFeeTime;
                        SecModel.deadline = DateTime.Now.AddMinutes(-DMTime);
                        Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】总停留时间:" + SecTotalTime.ToString() + "地库停留时间:" + Secund.ToString() + "地面停留时间:" + 
                            DMTime.ToString() + "地面入场时间:" + SecModel.inTm.ToString() + "地库入场时间:" + model.inTm.ToString());
                        SecModel.payTag = 996;
                        if (Update_Sec(SecModel.inCarNo, SecModel.payTag, SecModel.deadline))
                        {
                            Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】" + SecModel.payTag + "||" + SecModel.deadline + " 成功");
                        }
                        else
                        {
                            Common.ExLog.SecondLog("第二停车场推送【" + SecModel.inCarNo + "】" + SecModel.payTag + "||" + SecModel.deadline + " 失败");
                        }
                        
                    }
                    else
                    {
                        Common.ExLog.SecondLog("第二停车场无【" + model.inCarNo + "】临停信息");
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception from the push is logged to the second-park log and does not affect
                // the value returned below.
                Common.ExLog.SecondLog(ee.ToString());
            }
            #endregion

            // The method returns only the monthly update's status: a null set or a code other than
            // "0" means failure.
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TmpCdInOutInfoTempModel model, int usertype)
        {
            // Chooses the update by usertype. 0 calls the full Update with its second-park push,
            // and 2 calls UpdateAllAsTmp. Every other value, not only 1, reaches
            // UpdateAllMonthlyGroupAsTmp, so usertype 5 or −1 takes that last branch.
            if (usertype == 0)
            {
                return Update(model);
            }
            else if (usertype == 2)
            {
                return UpdateAllAsTmp(model);
            }
            else//usertype==1
            {
                return UpdateAllMonthlyGroupAsTmp(model);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateByID(TmpCdInOutInfoTempModel model, int way)
        {

            // Sends only id, cd_id, inTm, outUserCode and way, and the procedure decides what
            // changes. routUserCode is declared here with length 16, where the full updates use
            // 10.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),                   
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),					
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),                    
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,16),
					new MySql.Data.MySqlClient.MySqlParameter("rway", MySql.Data.MySqlClient.MySqlDbType.Int32)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.outUserCode;
            parameters[4].Value = way;

            int result = 0;
            // Success follows the shared convention: the set must be non-null and its first cell
            // must read "0".
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_UpdateById_TY", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据(嵌入内部人员遍历)
        /// </summary>
        public bool UpdateInArea(TmpCdInOutInfoTempModel model)
        {

            // This overload takes TmpCdInOutInfoTempModel and binds the same 31 values as Update,
            // minus park id. It uses its own in-area procedure and performs no second-park push.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rstatTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rabnormal", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rrateId", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rdeposit", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rptickets", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rdiscost", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rother", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rHouseHolds", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};

            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.outTm;
            parameters[9].Value = model.outPic;
            parameters[10].Value = model.outCarNo;
            parameters[11].Value = model.outDevAdr;
            parameters[12].Value = model.outUserCode;
            parameters[13].Value = model.leaveTm;
            parameters[14].Value = model.shouldPay;
            parameters[15].Value = model.realPay;
            parameters[16].Value = model.cashierCode;
            parameters[17].Value = model.payTm;
            parameters[18].Value = model.remarks;
            parameters[19].Value = model.dealTag;
            parameters[20].Value = model.statTag;
            parameters[21].Value = model.payPcAdr;
            parameters[22].Value = model.abnormal;
            parameters[23].Value = model.payTag;
            parameters[24].Value = model.rateId;
            parameters[25].Value = model.deadline;
            parameters[26].Value = model.deposit;
            parameters[27].Value = model.ptickets;
            parameters[28].Value = model.discost;
            parameters[29].Value = model.other;
            parameters[30].Value = model.Households;

            int result = 0;
            // A null set returns false, and an empty table makes Rows[0] throw straight to the
            // caller, because this method has no try block.
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_UpdateInArea_Tao", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据(区分)
        /// </summary>
        public bool Add(TmpCdInOutInfoTempModel model)
        {
            // Inserts a new entry with 14 values, including phone, deposit, depositTag, abnormal
            // and park id. Exit and payment fields are left for the later updates.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rdeposit", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rHouseHolds", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rdepositTag", MySql.Data.MySqlClient.MySqlDbType.Int16),
					new MySql.Data.MySqlClient.MySqlParameter("rabnormal", MySql.Data.MySqlClient.MySqlDbType.Int16),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("rparkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)
                    };
            // A null or empty inPic is replaced with "0" before binding. The replacement is
            // written into the caller's object, so the caller sees "0" after the method returns.
            if (string.IsNullOrEmpty(model.inPic))
            {
                model.inPic = "0";
            }
            parameters[0].Value = model.cd_id;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.phone;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.deposit;
            parameters[9].Value = model.Households;
            parameters[10].Value = model.depositTag;
            parameters[11].Value = model.abnormal;
            parameters[12].Value = model.remarks;
            parameters[13].Value = model.parkId;

            int result = 0;
            // Unlike AddInArea, a null set is reported here as failure, and only "0" in the first
            // cell counts as success.
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_ADD_C_WJ", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 内嵌人员入场添加一条数据
        /// </summary>
        public bool AddInArea(TmpCdInOutInfoTempModel model)
        {
            // All work runs inside a try, so any exception from binding or from the call is logged
            // and reported as false.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rdeposit", MySql.Data.MySqlClient.MySqlDbType.Float,8),
					new MySql.Data.MySqlClient.MySqlParameter("rHouseHolds", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                parameters[0].Value = model.cd_id;
                parameters[1].Value = model.serialNum;
                parameters[2].Value = model.inTm;
                parameters[3].Value = model.inPic;
                parameters[4].Value = model.phone;
                parameters[5].Value = model.inCarNo;
                parameters[6].Value = model.inDevAdr;
                parameters[7].Value = model.inUserCode;
                parameters[8].Value = model.deposit;
                parameters[9].Value = model.Households;
                parameters[10].Value = model.parkId;

                int result = 0;
                DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_ADDInArea_C_WJ", ref result, parameters);
                // A null set, a set with no tables or a table with no rows all count as success.
                // Only a first cell other than "0", or an exception, yields false.
                if (rds != null && rds.Tables.Count > 0 && rds.Tables[0].Rows.Count > 0)
                {
                    if (rds.Tables[0].Rows[0][0].ToString() == "0")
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
                    return true;
                }

            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 内嵌人员入场添加一条数据
        /// </summary>
        public bool AddInArea(PMS.Model.parkCharges.TmpCdInOutInforTemp model)
        {
            // This AddInArea overload is chosen for the TmpCdInOutInforTemp model type. It binds
            // only the eight entry fields, without deposit, households or park id, and calls a
            // different add procedure.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = model.cd_id;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.phone;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;

            int result = 0;
            DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInforTemp_Add_Ma", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            // The usual status rule applies: null means failure and "0" means success.
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  根据号码获取车牌号
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllCarNoByCarNo(string carNo)
        {
            // The input is escaped with MySqlHelper.EscapeString before being spliced into the
            // LIKE pattern. A null carNo becomes "", which produces the pattern "%" and matches
            // every non-null plate.
            string safeCarNo = MySql.Data.MySqlClient.MySqlHelper.EscapeString(carNo ?? "");
            string strSql = "select inCarNo from TmpCdInOutInfoTemp where inCarNo like '" + safeCarNo + "%'group by inCarNo";
            // Each query groups by plate on its own, so a plate present in both the current and
            // the history table can appear in both sets before they are merged.
            DataSet ds1 = DbHelperMySQL.Query(strSql);
            string strSql2 = "select inCarNo from TmpCdInOutInfoHis where inCarNo like '" + safeCarNo + "%'group by inCarNo";
            DataSet ds2 = DbHelperMySQL.Query(strSql2);
            // Merge with preserveChanges true and MissingSchemaAction.AddWithKey adds the history
            // rows into ds1. The caller receives ds1 holding both sources.
            ds1.Merge(ds2, true, MissingSchemaAction.AddWithKey);
            return ds1;
        }

        /// <summary>
        /// 获取手机号码
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        public string GetPhoneNum(string carNo)
        {
            // The plate is escaped the same way as in GetAllCarNoByCarNo and is compared with '='
            // rather than LIKE, so only exact plate matches are considered.
            string safeCarNo = MySql.Data.MySqlClient.MySqlHelper.EscapeString(carNo ?? "");
            string strSql = "select phone from TmpCdInOutInfoTemp where inCarNo = '" + safeCarNo + "' order by inTm desc limit 1";
            string strSql2 = "select phone from TmpCdInOutInfoHis where inCarNo ='" + safeCarNo + "' order by inTm desc limit 1";
            DataSet ds = DbHelperMySQL.Query(strSql);
            string phone;
            // The newest current-table row by inTm wins. The history table is queried only when
            // the current table returns no row.
            if (ds.Tables[0].Rows.Count > 0)
            {
                phone = ds.Tables[0].Rows[0]["phone"].ToString();
            }
            else
            {
                phone = DbHelperMySQL.Query(strSql2).Tables[0].Rows[0]["phone"].ToString();
            }
            return phone;
        }

        public TmpCdInOutInfoTempModel GetModelDescId_Sec(string cd_id, string parkId)
        {
            // Without a second connection string this returns null at once, before any parameters
            // are built. Update and UpdateAllAsTmp also check this before calling.
            if (string.IsNullOrEmpty(DbHelperMySQL.connectionString_Sec))
                return null;

            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                parameters[0].Value = cd_id;
                parameters[1].Value = parkId;
                DataSet ds;
                // Calls the same procedure name as GetModel, but RunProcedure_Sec runs it against
                // the second database. The shared mapper then fills the model.
                ds = DbHelperMySQL.RunProcedure_Sec("TmpCdInOutInfoTemp_GetModel_C_WJ", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors are written both to the exception log and through WriteTxt_ZZW, each
                // prefixed with the procedure name, and the method then returns null.
                Common.ExLog.ExceptionLog("TmpCdInOutInfoTemp_GetModel_C_WJ" + ex.ToString());
                Common.ExLog.WriteTxt_ZZW("TmpCdInOutInfoTemp_GetModel_C_WJ" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 根据编码查询一条数据
        /// </summary>
        /// <param name="cd_id">卡的编码</param>
        /// <param name="usertype">卡是什么类型 0临时不存在1是内部人员2是非内部</param>
        /// /// <param name="parkId">停车场ID</param> 
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelDescId(string cd_id, int usertype, string parkId)
        {
            // usertype chooses the procedure. 0 reads the TmpCdInOutInfoTemp data, 1 the
            // TmpCdInOutInforTemp data, and 2 the monthly data through rcdId. Any other value
            // leaves ds null, so the Tables access throws and the bare catch returns null.
            try
            {
                DataSet ds = null;
                TmpCdInOutInfoTempModel model = new TmpCdInOutInfoTempModel();
                if (usertype == 0)
                {
                    MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                    parameters[0].Value = cd_id;
                    parameters[1].Value = parkId;
                    ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModel_C_WJ", parameters, "ds");
                }
                if (usertype == 1)
                {
                    MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                    parameters[0].Value = cd_id;
                    parameters[1].Value = parkId;
                    ds = DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_GetModel_C_WJ", parameters, "ds");
                }
                if (usertype == 2)
                {
                    MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcdId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
                    parameters[0].Value = cd_id;
                    parameters[1].Value = parkId;
                    ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_C_WJ", parameters, "ds");

                }
                // Only the first row is mapped. The model allocated at the top of the method is
                // the one that gets filled and returned.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (usertype == 2)
                    {
                        // Monthly rows carry the card code in a cdId column instead of cd_id, so
                        // the column read depends on usertype.
                        model.cd_id = ds.Tables[0].Rows[0]["cdId"].ToString();
                    }
                    else
                    {
                        model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    }
                    // phone, cashierCode, payTm, payTag, rateId, deadline and ParkID are read only
                    // when the chosen table has those columns, so the three sources can differ in
                    // them. id, inTm, serialNum and the other base columns must exist in all
                    // three.
                    if (ds.Tables[0].Columns.Contains("phone"))
                    {
                        model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    }
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Columns.Contains("cashierCode"))
                    {
                        model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                    }
                    model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("payTm") && ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("payTag") && ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("rateId") && ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("deadline") && ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("ParkID"))
                    {
                        model.parkId = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // The catch takes no exception variable and logs nothing, unlike GetModel and
                // GetModelByCode, so failures here leave no trace.
                return null;
            }
        }

        /// <summary>
        /// 根据编码查询一条数据
        /// </summary>
        /// <param name="cd_id">卡的编码</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelNoClient(string cd_id)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
                parameters[0].Value = cd_id;
                TmpCdInOutInfoTempModel model = new TmpCdInOutInfoTempModel();


                DataSet ds = new DataSet();
                // The new DataSet assigned above is replaced at once by the procedure's result, so
                // it never holds data.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModel_Tao", parameters, "ds");

                // Mapping is hand-written and mirrors GetModelByIndevice without deposit.
                // ptickets, discost, other, HouseHolds and ParkID are not read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                    model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 通过RFID码查询入场记录
        /// </summary>
        /// <param name="cd_id">卡的编号</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelByInTm(string cd_id, DateTime inTm)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
                parameters[0].Value = cd_id;
                parameters[1].Value = inTm;
                DataSet ds = new DataSet();
                // The card code and entry time together select the row, and the shared mapper
                // fills the model from row 0.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByInTm_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 通过RFID码查询入场记录
        /// </summary>
        /// <param name="cd_id">卡的编号</param>
        /// <returns></returns>
        public PMS.Model.parkCharges.TmpCdInOutInforTemp GetInAreaModelByInTm(string cd_id, DateTime inTm)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
                parameters[0].Value = cd_id;
                parameters[1].Value = inTm;
                // Fills the in-area model type, whose key property is Id. rateId, deposit and the
                // other fee columns are not copied.
                PMS.Model.parkCharges.TmpCdInOutInforTemp model = new PMS.Model.parkCharges.TmpCdInOutInforTemp();
                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_GetModelByInTm_Ma", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                    model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        // id is parsed only when non-empty, so a NULL id leaves Id at the value it
                        // had after construction.
                        model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 通过RFID码查询入场记录
        /// </summary>
        /// <param name="cd_id">卡的编号</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelByOutTm(string cd_id, DateTime outTm)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
                parameters[0].Value = cd_id;
                parameters[1].Value = outTm;
                // Same shape as GetModelByInTm, but the row is matched by exit time through
                // rOutTm.
                DataSet ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByOutTm_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 通过URL
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelByUrl(string url)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rurl", MySql.Data.MySqlClient.MySqlDbType.VarChar,255)};
                parameters[0].Value = url;
                // The URL is sent as VarChar 255, wider than the 50 used for codes, and any match
                // is mapped by GetTmpInfoModel.
                DataSet ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByUrl_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public bool DeleteIn(string cdId)
        {
            // The card code travels under rcdCode to the delete procedure for the entry data.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcdCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            int result = 0;
            // Success is a RunProcedure return of exactly 1. A return of 0, or of 2 if several
            // rows were affected, is reported as false.
            if (DbHelperMySQL.RunProcedure("TmpCdInInfoTemp_DeleteIn_Tao", ref result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得所有的车牌
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        public DataSet GetAllMonCarNoByCarNo(string carNo)
        {
            // The escaped text is wrapped as '%text%', so it matches anywhere in the plate, and
            // only monthly rows with dealTag 0 are included. Example: "A12" matches both "XA123"
            // and "A12B".
            string strSql = "select distinct inCarNo from MonCdInOutInfoTemp where dealTag=0 and inCarNo like '%" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(carNo ?? "") + "%'group by inCarNo";
            return DbHelperMySQL.Query(strSql);

        }

        /// <summary>
        /// 根据寻车信息查询入口车牌
        /// </summary>
        /// <returns></returns>
        public DataTable GetTmpCdNoCheckInInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rinDevName", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rinTmBgTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinTmEndTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            // The procedure's table is named "ds" by the third argument, and this method returns
            // it by that name.
            DataSet rds = DbHelperMySQL.RunProcedure("TmpCdNoCheckInInPhotoInfoTemp_GetList_Tao", parameters, "ds");
            // DataTableCollection returns null for a name it does not contain, so a set without a
            // "ds" table yields null here rather than an exception.
            return rds.Tables["ds"];
        }

        /// <summary>
        /// 无牌车入场信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetNoPlateTmpCdInInfoTemp(DateTime bgnTm, DateTime endTm, string carNo)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rinTMBgTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinTmEndTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rcarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
            parameters[0].Value = bgnTm;
            parameters[1].Value = endTm;
            parameters[2].Value = carNo;
            // The three arguments are bound as entry-window start, entry-window end and plate. The
            // table named "ds" is returned in the same way as in GetTmpCdNoCheckInInPhotoInfo.
            DataSet rds = DbHelperMySQL.RunProcedure("TmpCdInInfoTemp_GetList_NoPlate_Tao", parameters, "ds");
            return rds.Tables["ds"];
        }

        #region Model

        /// <summary>
        /// 充值接口
        /// </summary>
        /// <param name="number"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public int DragonAccount(string number, string amount)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rnumber", MySql.Data.MySqlClient.MySqlDbType.VarChar,50), 
                    new MySql.Data.MySqlClient.MySqlParameter("ramount", MySql.Data.MySqlClient.MySqlDbType.Decimal)}; 
            parameters[0].Value = number;
            // Convert.ToDecimal parses amount under the current culture, and a null string
            // converts to 0. Text that is not a number throws a FormatException to the caller,
            // because this method has no try block.
            parameters[1].Value = Convert.ToDecimal(amount);

            int rowsAffected = 0;

            // The procedure's int is returned unchanged. rowsAffected is filled by reference but
            // is not passed on to the caller.
            return DbHelperMySQL.RunProcedure("Tmpcdinoutinfotemp_DragonAccount_ZL", ref rowsAffected, parameters);
        }

        /// <summary>
        /// 根据流水号，删除车辆信息
        /// </summary>
        /// <returns></returns>
        public bool AllCdInfo_DeleteBySerialNum(string serialNum, int tag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // SQL_SAFE_UPDATES is switched off in the same batch so that MySQL accepts the
                // DELETE that follows, even though its WHERE clause may not use a key column.
                strSql.Append(" SET SQL_SAFE_UPDATES = 0;");
                // tag picks the table. 1 is tmpcdinoutinfortemp, 2 moncdinoutinfotemp, and 3 and 4
                // the two in-area tables. Any other value targets tmpcdinoutinfotemp, so tag 0 and
                // tag 9 behave the same.
                if (tag == 1)//临时
                {
                    strSql.Append("DELETE FROM tmpcdinoutinfortemp ");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 2)//月卡
                {
                    strSql.Append("DELETE FROM moncdinoutinfotemp ");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 3)//嵌入式临时
                {
                    strSql.Append("DELETE FROM tmpcdinoutinareainfotemp ");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 4)//嵌入式月卡
                {
                    strSql.Append("DELETE FROM moncdinoutinareainfotemp ");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else //不存在
                {
                    strSql.Append("DELETE FROM tmpcdinoutinfotemp ");
                    strSql.Append(" where serialNum=?rserialNum");
                }

                MySql.Data.MySqlClient.MySqlParameter[] prama = {
                                                              new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                // The serial number is bound as the ?rserialNum parameter rather than spliced into
                // the text, so its content does not change the statement.
                prama[0].Value = serialNum;
                DbHelperMySQL.ExecuteSql(strSql.ToString(), prama);
                // true means only that ExecuteSql did not throw. A serial number that matches no
                // row still returns true.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 取得欠费结算统计
        /// </summary>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable QfAccount(DateTime startTm, DateTime endTm)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					    new MySql.Data.MySqlClient.MySqlParameter("routTmBgTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					    new MySql.Data.MySqlClient.MySqlParameter("routTmEndTm", MySql.Data.MySqlClient.MySqlDbType.DateTime)
					};
            parameters[0].Value = startTm;
            parameters[1].Value = endTm;

            // Sends the two bounds as exit-time start and end. The report comes from a procedure
            // that reads the history data.
            DataSet rds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_GetReport_QF_Tao", parameters, "ds");

            return rds.Tables["ds"];
        }

        /// <summary>
        /// 更新停车缴费信息(出口时间更改后更新到所有地方)
        /// </summary>
        /// 
        public void UpdateOutInfo(TmpCdInOutInfoTempModel model)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Float,8)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.outTm;
            parameters[2].Value = model.outPic;
            parameters[3].Value = model.outCarNo;
            parameters[4].Value = model.outDevAdr;
            parameters[5].Value = model.outUserCode;
            parameters[6].Value = model.shouldPay;

            int result = 0;
            // The returned set is not inspected, and the method returns void, so callers receive
            // no status for this update.
            DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_UpdateOutInfo_Tao", ref result, parameters);
        }

        /// <summary>
        /// 查询一条数据(出场)
        /// </summary>
        /// <param name="strplateno">车牌</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModel_Exit(string strplateno)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = strplateno;

                DataSet ds;
                // Looks up the exit record by plate alone. The three-argument GetModel_Exit
                // overload adds park id and user type.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModel_Exit_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 从DS类得到一个临停模型.
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private static TmpCdInOutInfoTempModel GetTmpInfoModel(DataSet ds)
        {
            // Maps row 0 of table 0 and assumes that row exists. Most callers check Rows.Count
            // first, while GetModelHis and GetModelByCardIDAndInTime pass the procedure's set
            // straight in, so an empty result raises an exception at this point.
            TmpCdInOutInfoTempModel model = new TmpCdInOutInfoTempModel();
            model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
            model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
            model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
            model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
            model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
            model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
            model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
            model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
            model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
            model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
            model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
            model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
            // id and the other numeric and date fields are parsed only when their text is
            // non-empty. A NULL column leaves the field as it was after construction.
            if (ds.Tables[0].Rows[0]["id"].ToString() != "")
            {
                model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
            }
            if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
            {
                model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
            }
            if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
            {
                model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
            }
            if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
            {
                int leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                // A negative stored duration is clamped to 0, so −5 becomes 0 while 30 stays 30.
                // This mapper is the only one in the class that clamps.
                if (leaveTm < 0)
                {
                    model.leaveTm = 0;
                }
                else
                {
                    model.leaveTm = leaveTm;
                }

            }
            if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
            {
                model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
            }
            if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
            {
                model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
            }
            if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
            {
                model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
            }
            if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
            {
                model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
            }
            if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
            {
                model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
            }
            if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
            {
                model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
            }
            // rateId text containing "CS" or "SPF" is skipped, because int.Parse would throw on
            // it, and the model keeps its prior rateId. Example: "12" sets 12, while "CS12" or
            // "SPF3" is left out.
            if (ds.Tables[0].Rows[0]["rateId"].ToString() != "" && !ds.Tables[0].Rows[0]["rateId"].ToString().Contains("CS") && !ds.Tables[0].Rows[0]["rateId"].ToString().Contains("SPF"))
            {
                model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
            }
            if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
            {
                model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
            }

            // deposit, ptickets, discost, other, HouseHolds and ParkID are read only when the
            // result table has those columns, so procedures that return fewer columns still map
            // without throwing.
            if (ds.Tables[0].Columns.Contains("deposit") && ds.Tables[0].Rows[0]["deposit"].ToString() != "")
            {
                model.deposit = decimal.Parse(ds.Tables[0].Rows[0]["deposit"].ToString());
            }
            if (ds.Tables[0].Columns.Contains("ptickets") && ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
            {
                model.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
            }
            if (ds.Tables[0].Columns.Contains("discost") && ds.Tables[0].Rows[0]["discost"].ToString() != "")
            {
                model.discost = decimal.Parse(ds.Tables[0].Rows[0]["discost"].ToString());
            }
            if (ds.Tables[0].Columns.Contains("other") && ds.Tables[0].Rows[0]["other"].ToString() != "")
            {
                model.other = decimal.Parse(ds.Tables[0].Rows[0]["other"].ToString());
            }

            if (ds.Tables[0].Columns.Contains("HouseHolds"))
            {
                model.Households = ds.Tables[0].Rows[0]["HouseHolds"].ToString();
            }
            if (ds.Tables[0].Columns.Contains("ParkID"))
            {
                model.parkId = ds.Tables[0].Rows[0]["ParkID"].ToString();
            }
            return model;
        }
        #endregion
        public bool AllCdInfo_UpdateBySerialNum(string serialNum, string inCarNo, string PlateColor, int tag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // tag 1 updates tmpcdinoutinfortemp and also writes PlateColor into depositTag.
                // tag 2 updates only the monthly plate. Every other value, including 3 and 4,
                // updates tmpcdinoutinfotemp.
                if (tag == 1)//临时
                {
                    strSql.Append("UPDATE tmpcdinoutinfortemp SET inCarNo=?rinCarNo,depositTag=?rPlateColor");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 2)//月卡
                {
                    strSql.Append("UPDATE moncdinoutinfotemp SET inCarNo=?rinCarNo");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else //不存在
                {
                    strSql.Append("UPDATE tmpcdinoutinfotemp SET inCarNo=?rinCarNo");
                    strSql.Append(" where serialNum=?rserialNum");
                }

                // All three parameters are bound on every call, even when the chosen statement
                // does not reference ?rPlateColor.
                MySql.Data.MySqlClient.MySqlParameter[] prama = {
                                                              new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                                                              new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                                                              new MySql.Data.MySqlClient.MySqlParameter("rPlateColor", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
                prama[0].Value = serialNum;
                prama[1].Value = inCarNo;
                prama[2].Value = PlateColor;
                DbHelperMySQL.ExecuteSql(strSql.ToString(), prama);
                // true means only that ExecuteSql did not throw. Whether any row matched the
                // serial number is not checked.
                return true;
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }
        public bool SaveModelAddWaitPayInfo_Exit(TmpCdInOutInfoTempModel model, int dealMode)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                      new MySql.Data.MySqlClient.MySqlParameter("rcarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                      new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50), 
                      new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                      new MySql.Data.MySqlClient.MySqlParameter("rpayMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,18), 
                      new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                      new MySql.Data.MySqlClient.MySqlParameter("rcouponMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,18), 
                      new MySql.Data.MySqlClient.MySqlParameter("rremark", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
                      new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32), 
                      new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                      new MySql.Data.MySqlClient.MySqlParameter("rdealMode", MySql.Data.MySqlClient.MySqlDbType.Int16)
                      };

                // Model fields are renamed on the way in. shouldPay becomes rpayMon, ptickets
                // becomes rcouponMon, remarks becomes rremark and inCarNo becomes rcarNo. dealMode
                // is sent as Int16.
                parameters[0].Value = model.inCarNo;
                parameters[1].Value = model.serialNum;
                parameters[2].Value = model.payTm;
                parameters[3].Value = model.shouldPay;
                parameters[4].Value = model.outDevAdr;
                parameters[5].Value = model.ptickets;
                parameters[6].Value = model.remarks;
                parameters[7].Value = model.leaveTm;
                parameters[8].Value = model.outUserCode;
                parameters[9].Value = dealMode;

                int result = 0;
                DataSet rds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInfoTemp_AddWaitPayInfo_Exit_Tao", ref result, parameters);
                // Unlike AddInArea, a null or empty result is reported here as failure. Only "0"
                // in the first cell returns true.
                if (rds != null && rds.Tables.Count > 0 && rds.Tables[0].Rows.Count > 0)
                {
                    if (rds.Tables[0].Rows[0][0].ToString() == "0")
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
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 取得最后一次支付记录(日期格式: yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public TmpCdLastPayRecord GetLastPayRecord(string cd_id)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
                parameters[0].Value = cd_id;
                // The model is allocated before the query and returned only when a row comes back.
                // Otherwise the method returns null.
                TmpCdLastPayRecord model = new TmpCdLastPayRecord();

                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("TmpCdLastPayRecord_GetModel_Tao", parameters, "ds");

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Every field, PayTm and TmSum included, is copied as text without parsing, so
                    // the values themselves cannot cause a format exception. Only a missing column
                    // makes the indexer throw, which the catch turns into null.
                    model.CarNo = ds.Tables[0].Rows[0]["carNo"].ToString();
                    model.PayTm = ds.Tables[0].Rows[0]["PayTm"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.TmSum = ds.Tables[0].Rows[0]["TmSum"].ToString();
                    model.AddmonId = ds.Tables[0].Rows[0]["AddmonId"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public void AddCarParkConsumptionReq(etcLibrary.CarParkConsumptionReq carParkConsumptionReq, string serialNum)
        {
            // The bool from ForeachClassProperties is not returned, so callers of this method do
            // not learn whether the insert succeeded.
            ForeachClassProperties(carParkConsumptionReq, serialNum);
        }

        /// <summary>  
        /// 遍历泛型类中的的所有值  
        /// </summary>  
        /// <typeparam name="T">泛型的类</typeparam> 
        /// <param name="model">参数值赋值model类</param>  
        public static bool ForeachClassProperties<T>(T model, string serialNum)
        {
            // i counts the filled parameter slots and is later handed to RunProcedure by
            // reference. After the call it no longer holds the count.
            int i = 0;
            //根据model取得类的公共属性 
            PropertyInfo[] propertys = model.GetType().GetProperties();
            // The array has one slot per public property plus one, so the serial number fits after
            // the property values.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = new MySql.Data.MySqlClient.MySqlParameter[propertys.Length + 1];
            foreach (var item in model.GetType().GetProperties())
            {
                //取得每个属性名
                var property = item.Name;
                //取得每个属性值 
                object value = item.GetValue(model, null);
                // Each property becomes a VarChar(100) parameter named "r" plus the property name,
                // so a property called Fee becomes rFee. The property's value object is assigned
                // directly as the parameter value.
                parameters[i++] = new MySql.Data.MySqlClient.MySqlParameter("r" + property, MySql.Data.MySqlClient.MySqlDbType.VarChar, 100) { Value = value };
            }
            // The serial number fills the last slot. For a class with 36 public properties it
            // lands at index 36.
            parameters[i++] = new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar, 100) { Value = serialNum };

            // Any RunProcedure return above 0 counts as success. The return value itself is what
            // is tested, not i.
            return DbHelperMySQL.RunProcedure("AddCarParkConsumptionReq_Tao", ref i, parameters) > 0;
        }

        /// <summary>
        /// 根据数据流水号，获取流水没有上传的电子标签信息
        /// </summary>
        public etcLibrary.CarParkConsumptionReq GetCarParkConsumptionReq(string serialNum)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
                parameters[0].Value = serialNum;

                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("AddCarParkConsumptionReq_GetModel_Tao", parameters, "ds");

                // Only the first row is mapped, and it becomes a new
                // etcLibrary.CarParkConsumptionReq.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric fields are parsed without empty checks. A NULL Fee, ParkTime or
                    // VehicleColor makes the whole lookup return null through the catch, and
                    // realFee and the two balances use ulong, so a negative stored value also
                    // fails to parse.
                    etcLibrary.CarParkConsumptionReq carParkConsumptionReq = new etcLibrary.CarParkConsumptionReq
                    {
                        Id = ds.Tables[0].Rows[0]["Id"].ToString(),
                        UploadDate = ds.Tables[0].Rows[0]["UploadDate"].ToString(),
                        Station = ds.Tables[0].Rows[0]["Station"].ToString(),
                        SubStation = ds.Tables[0].Rows[0]["SubStation"].ToString(),
                        ExitLine = ds.Tables[0].Rows[0]["ExitLine"].ToString(),
                        EnterTime = ds.Tables[0].Rows[0]["EnterTime"].ToString(),
                        ExitTime = ds.Tables[0].Rows[0]["ExitTime"].ToString(),
                        Fee = int.Parse(ds.Tables[0].Rows[0]["Fee"].ToString()),
                        realFee = ulong.Parse(ds.Tables[0].Rows[0]["realFee"].ToString()),
                        PreBalance = ulong.Parse(ds.Tables[0].Rows[0]["PreBalance"].ToString()),
                        PostBalance = ulong.Parse(ds.Tables[0].Rows[0]["PostBalance"].ToString()),
                        ParkTime = int.Parse(ds.Tables[0].Rows[0]["ParkTime"].ToString()),
                        DiscountType = int.Parse(ds.Tables[0].Rows[0]["DiscountType"].ToString()),
                        CardId = ds.Tables[0].Rows[0]["CardId"].ToString(),
                        ObuId = ds.Tables[0].Rows[0]["ObuId"].ToString(),
                        VehicleNumber = ds.Tables[0].Rows[0]["VehicleNumber"].ToString(),
                        VehicleColor = int.Parse(ds.Tables[0].Rows[0]["VehicleColor"].ToString()),
                        VehicleType = int.Parse(ds.Tables[0].Rows[0]["VehicleType"].ToString()),
                        VehicleClass = int.Parse(ds.Tables[0].Rows[0]["VehicleClass"].ToString()),
                        TransNo = ds.Tables[0].Rows[0]["TransNo"].ToString(),
                        TerminalTransNo = ds.Tables[0].Rows[0]["TerminalTransNo"].ToString(),
                        Tac = ds.Tables[0].Rows[0]["Tac"].ToString(),
                        IssuerId = ds.Tables[0].Rows[0]["IssuerId"].ToString(),
                        ObuIssuerId = ds.Tables[0].Rows[0]["ObuIssuerId"].ToString(),
                        ObuSign = int.Parse(ds.Tables[0].Rows[0]["ObuSign"].ToString()),
                        TransType = ds.Tables[0].Rows[0]["TransType"].ToString(),
                        TerminalNo = ds.Tables[0].Rows[0]["TerminalNo"].ToString(),
                        ServiceType = ds.Tables[0].Rows[0]["ServiceType"].ToString(),
                        AlgorithmIdentifier = ds.Tables[0].Rows[0]["AlgorithmIdentifier"].ToString(),
                        Description = ds.Tables[0].Rows[0]["Description"].ToString(),
                        VehicleSignImage = ds.Tables[0].Rows[0]["VehicleSignImage"].ToString(),
                        VehicleSignTailImage = ds.Tables[0].Rows[0]["VehicleSignTailImage"].ToString(),
                        VehicleSignId = ds.Tables[0].Rows[0]["VehicleSignId"].ToString(),
                        operatorId = ds.Tables[0].Rows[0]["operatorId"].ToString(),
                        sac2 = ds.Tables[0].Rows[0]["sac2"].ToString(),
                        discountSpecial = ds.Tables[0].Rows[0]["discountSpecial"].ToString()

                    };
                    return carParkConsumptionReq;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public bool UpdateCarParkConsumptionReq(string Id, int isUpload)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                      new MySql.Data.MySqlClient.MySqlParameter("rId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                      new MySql.Data.MySqlClient.MySqlParameter("risUpload", MySql.Data.MySqlClient.MySqlDbType.Int16) 
                      };

                // Id is bound as text, VarChar 50, and isUpload as Int16. The procedure applies
                // the new upload state to that record.
                parameters[0].Value = Id;
                parameters[1].Value = isUpload;

                int result = 0;
                DataSet rds = DbHelperMySQL.RunProcedureSW("AddCarParkConsumptionReq_Update_Tao", ref result, parameters);
                // A null set, a set with no tables or a table with no rows all count as failure.
                // Otherwise the first cell must read "0".
                if (rds != null && rds.Tables.Count > 0 && rds.Tables[0].Rows.Count > 0)
                {
                    if (rds.Tables[0].Rows[0][0].ToString() == "0")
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
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }

        public bool GetCarParkConsumptionReqNoUpload(string temp_strplateno)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                      new MySql.Data.MySqlClient.MySqlParameter("rcarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
                      };

                parameters[0].Value = temp_strplateno;

                int result = 0;
                // Queries by plate number for consumption records that have not been uploaded.
                DataSet rds = DbHelperMySQL.RunProcedureSW("AddCarParkConsumptionReq_GetModelNoUpload_Tao", ref result, parameters);
                // Only the presence of at least one row matters: any returned row gives true, and
                // its contents are not read.
                if (rds != null && rds.Tables.Count > 0 && rds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }

        public DataTable GetCarParkConsumptionReqList(int isUpload)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                      new MySql.Data.MySqlClient.MySqlParameter("risUpload", MySql.Data.MySqlClient.MySqlDbType.Int16)
                      };

                parameters[0].Value = isUpload;

                int result = 0;
                DataSet rds = DbHelperMySQL.RunProcedureSW("AddCarParkConsumptionReq_GetListNoUpload_Tao", ref result, parameters);
                // The first table is returned even when it has no rows. null comes back only for a
                // null set, a set without tables, or an exception.
                if (rds != null && rds.Tables.Count > 0)
                {
                    return rds.Tables[0];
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
        /// 正在检测车信息
        /// </summary>
        /// <param name="devAdr"></param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel IsExistTempCdNoExit(string devAdr)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rdevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
                parameters[0].Value = devAdr;

                DataSet ds = new DataSet();
                // Looks up the record at the given device address through the IsExistTempCdNoExit
                // procedure.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_IsExistTempCdNoExit_Tao", parameters, "ds");
                // This method checks for a null set before indexing tables, which many other
                // lookups here leave to their catch block.
                if (ds == null)
                {
                    return null;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 根据流水号，将车辆信息置为出场
        /// </summary>
        /// <returns></returns>
        public bool AllCdInfo_ExitBySerialNum(string serialNum, int tag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Safe-update mode is turned off first in the same batch, so that the UPDATE on
                // the serialNum column is accepted.
                strSql.Append(" SET SQL_SAFE_UPDATES = 0; ");
                // tag picks the table with the same mapping as AllCdInfo_DeleteBySerialNum. The
                // chosen row gets dealTag 1, outUserCode 'ClearExit', and outTm, payTm and
                // deadline all set to NOW().
                if (tag == 1)//临时
                {
                    strSql.Append("UPDATE tmpcdinoutinfortemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum;");
                }
                else if (tag == 2)//月卡
                {
                    strSql.Append("UPDATE moncdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum;");
                }
                else if (tag == 3)//嵌入式临时
                {
                    strSql.Append("UPDATE tmpcdinoutinareainfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum;");
                }
                else if (tag == 4)//嵌入式月卡
                {
                    strSql.Append("UPDATE moncdinoutinareainfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum;");
                }
                else //不存在
                {
                    strSql.Append("UPDATE tmpcdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum;");
                }

                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                                                              new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = serialNum;
                DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
                // true means only that no exception was raised. A serial number with no matching
                // row still returns true.
                return true;
            }
            catch (Exception ex)
            {
                // Failures are written both to the exception log and through WriteTxt_ZZW before
                // the method returns false.
                Common.ExLog.ExceptionLog(ex.ToString());
                Common.ExLog.WriteTxt_ZZW(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 根据流水号，车位置移出私有车位
        /// </summary>
        /// <returns></returns>
        public bool AllCdInfo_EntryBySerialNum(string serialNum, int tag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SET SQL_SAFE_UPDATES = 0; ");
                // Same table choice as the exit variant, but dealTag is set to 0 and outUserCode
                // to 'ClearEntry'. The three time columns are still set to NOW().
                if (tag == 1)//临时
                {
                    strSql.Append("UPDATE tmpcdinoutinfortemp SET dealTag=0,outUserCode='ClearEntry',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 2)//月卡
                {
                    strSql.Append("UPDATE moncdinoutinfotemp SET dealTag=0,outUserCode='ClearEntry',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 3)//嵌入式临时
                {
                    strSql.Append("UPDATE tmpcdinoutinareainfotemp SET dealTag=0,outUserCode='ClearEntry',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else if (tag == 4)//嵌入式月卡
                {
                    strSql.Append("UPDATE moncdinoutinareainfotemp SET dealTag=0,outUserCode='ClearEntry',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum");
                }
                else //不存在
                {
                    strSql.Append("UPDATE tmpcdinoutinfotemp SET dealTag=0,outUserCode='ClearEntry',outTm = NOW(),payTm = NOW(),deadline = NOW()");
                    strSql.Append(" where serialNum=?rserialNum");
                }

                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                                                              new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = serialNum;
                // The serial number is bound as ?rserialNum. As in the exit variant, success means
                // only that ExecuteSql did not throw.
                DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
                return true;
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                Common.ExLog.WriteTxt_ZZW(ex.ToString());
                return false;
            }
        }

        public TmpCdInOutInfoTempModel GetModelByOutdeviceNoExit(string devAdr, string strplateno)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rdevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rstrplateno",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = devAdr;
                parameters[1].Value = strplateno;

                DataSet ds = new DataSet();
                // Both the device address and the plate go to the procedure. Only the first
                // returned row is mapped.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByOutDeviceNoExit_Tao", parameters, "ds");
                if (ds == null)
                {
                    return null;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 将本区域内的临停车辆信息全部清空
        /// </summary>
        /// <param name="parkingAreaID"></param>
        /// <param name="grade"></param>
        /// <returns></returns>
        public bool ClearExitInfoByArea(string parkingAreaID, string grade)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SET SQL_SAFE_UPDATES = 0; ");
                // grade "1" closes every row in all four tables whose inDevAdr belongs to a device
                // in the area, whatever its dealTag. Any other grade touches only the temporary
                // and monthly tables, and only rows still at dealTag 0.
                if (grade == "1")//如果是总体条件
                {
                    // outDevAdr is copied from inDevAdr, so cleared rows record their entry device
                    // as their exit device.
                    strSql.Append("UPDATE tmpcdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),deadline = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                    // The in-area tables are updated without setting deadline, while the other two
                    // tables also set deadline to NOW().
                    strSql.Append("UPDATE tmpcdinoutinareainfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                    strSql.Append("UPDATE moncdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),deadline = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                    strSql.Append("UPDATE moncdinoutinareainfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                }
                else
                {
                    strSql.Append("UPDATE tmpcdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),deadline = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where dealTag=0 and indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                    strSql.Append("UPDATE moncdinoutinfotemp SET dealTag=1,outUserCode='ClearExit',outTm = NOW(),deadline = NOW(),outDevAdr=inDevAdr");
                    strSql.Append(" where dealTag=0 and indevAdr in (select devAdr from devconndevinfo where ParkingAreaID=?rparkingAreaID);");
                }


                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                                                              new MySql.Data.MySqlClient.MySqlParameter("rparkingAreaID", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                // The single parameter serves every ?rparkingAreaID in the batch, so the four
                // statements in the grade "1" branch all use the same area id.
                parameters[0].Value = parkingAreaID;
                DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
                return true;
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                Common.ExLog.WriteTxt_ZZW(ex.ToString());
                return false;
            }
        }

        public TmpCdInOutInfoTempModel GetModelByLike(string strplateno, string parkId)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = strplateno;
                parameters[1].Value = parkId;
                DataSet ds;
                // Plate and park id go to the procedure named for a LIKE lookup, and the first
                // match is mapped by GetTmpInfoModel.
                ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModelByLike_Tao", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return GetTmpInfoModel(ds);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged twice, prefixed with the procedure name, and the method
                // returns null.
                Common.ExLog.ExceptionLog("TmpCdInOutInfoTemp_GetModelByLike_Tao" + ex.ToString());
                Common.ExLog.WriteTxt_ZZW("TmpCdInOutInfoTemp_GetModelByLike_Tao" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 查询一条数据(出场)
        /// </summary>
        /// <param name="strplateno">卡的编码</param>
        /// <param name="parkId">停车场ID</param> 
        /// <param name="userTag">卡类型(0临时,1月租)</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModel_Exit(string strplateno, string parkId, int userTag)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = strplateno;
                parameters[1].Value = parkId;

                // userTag 0 reads the temporary exit procedure. Any other value, not only 1, reads
                // the monthly one, and both use the same two parameters.
                if (userTag == 0)
                {
                    DataSet ds;
                    ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetModel_Exit_ParkID_Tao", parameters, "ds");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return GetTmpInfoModel(ds);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    DataSet ds;
                    ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoTemp_GetModel_Exit_ParkID_Tao", parameters, "ds");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Monthly rows are mapped by the same GetTmpInfoModel, so they must carry
                        // the base columns that the mapper reads.
                        return GetTmpInfoModel(ds);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 查询一条数据(出场)铁路
        /// </summary>
        /// <param name="tckNo">卡的编码</param>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelHis(string tckNo)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar)};
                parameters[0].Value = tckNo;
                int result = 0;
                // The RunProcedureSW result goes straight to GetTmpInfoModel. A null or empty set
                // throws inside the mapper, and the catch turns that into null.
                return GetTmpInfoModel(DbHelperMySQL.RunProcedureSW("TckBargainInfoTemp_GetModelHis_Tao", ref result, parameters));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据入场时间和tck Code获取信息
        /// </summary>
        /// <param name="cardID">卡编号</param>
        /// <param name="entryTime">入场时间</param>
        public TmpCdInOutInfoTempModel GetModelByCardIDAndInTime(string cardID, DateTime entryTime)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                    new MySql.Data.MySqlClient.MySqlParameter("rinTime", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                
            };
            parameters[0].Value = cardID;
            parameters[1].Value = entryTime;
            int result = 0;
            // There is no try block here. A null or empty result throws from GetTmpInfoModel
            // straight to the caller instead of returning null.
            return GetTmpInfoModel(DbHelperMySQL.RunProcedureSW("TckBargainInfoTemp_GetModel_TckCodeAndInTime", ref result, parameters));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateOne(TmpCdInOutInfoTempModel model)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                     new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                     new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
                     new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                     new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal),
                     new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal),
                     new MySql.Data.MySqlClient.MySqlParameter("rtmSum", MySql.Data.MySqlClient.MySqlDbType.Int32),
                     new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                     new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                     new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32),
                     new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                     new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                     new MySql.Data.MySqlClient.MySqlParameter("rinTime", MySql.Data.MySqlClient.MySqlDbType.DateTime)};

            // Fields are renamed on the way in. leaveTm feeds rtmSum, cd_id feeds rtckCode and
            // inTm feeds rinTime. shouldPay and realPay are sent as Decimal, not Float.
            parameters[0].Value = model.payPcAdr;
            parameters[1].Value = model.payTag;
            parameters[2].Value = model.payTm;
            parameters[3].Value = model.shouldPay;
            parameters[4].Value = model.realPay;
            parameters[5].Value = model.leaveTm;
            parameters[6].Value = model.cd_id;
            parameters[7].Value = model.outTm;
            parameters[8].Value = model.dealTag;
            parameters[9].Value = model.outUserCode;
            parameters[10].Value = model.outDevAdr;
            parameters[11].Value = model.inTm;

            int result = 0;
            // The usual status rule applies: a null set is false, and "0" in the first cell is
            // true.
            DataSet rds = DbHelperMySQL.RunProcedureSW("tckBargainTemp_Update_LK", ref result, parameters);
            if (rds == null)
            {
                return false;
            }
            if (rds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新入口ID
        /// </summary>
        /// <param name="tckBargainInfoTempModel"></param>
        /// <returns></returns>
        public bool UpdateRateID(TmpCdInOutInfoTempModel tckBargainInfoTempModel)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = { 
                    new MySql.Data.MySqlClient.MySqlParameter("rrate1_id", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                    new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                    new MySql.Data.MySqlClient.MySqlParameter("rserNum", MySql.Data.MySqlClient.MySqlDbType.VarChar)
                  }; 
            // The integer rateId is bound to a VarChar parameter named rrate1_id. The ticket code
            // comes from cd_id and the serial number from serialNum.
            parameters[0].Value = tckBargainInfoTempModel.rateId;
            parameters[1].Value = tckBargainInfoTempModel.cd_id;
            parameters[2].Value = tckBargainInfoTempModel.serialNum;

            int result = 0;
            DbHelperMySQL.RunProcedureSW("TckBargainInfoTemp_Rate1ID_LK", ref result, parameters);
            // true is returned whatever the procedure reports, and the result set is not read.
            return true;
        }

        /// <summary>
        /// 查询一条数据
        /// </summary>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModel(string ticketCode)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar)};
                parameters[0].Value = ticketCode;
                int result = 0;
                // DataTableToModel checks for null and for an empty table itself, so those cases
                // return null without throwing. The catch covers errors in the call or in parsing.
                return DataTableToModel(DbHelperMySQL.RunProcedureSW("TckBargainInfoTemp_GetModel_YS", ref result, parameters));
            }
            catch
            {
                return null;
            }
        }

        private static TmpCdInOutInfoTempModel DataTableToModel(DataSet ds)
        {

            TmpCdInOutInfoTempModel model = new TmpCdInOutInfoTempModel();
            // Maps row 0 only when the set is non-null and has rows, and otherwise returns null
            // below. It reads payPcAdr and an optional leaveTm, but not id, cashierCode, deposit
            // or ParkID.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
                model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                {
                    model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                }

                if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                {
                    model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                }
                model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                // leaveTm is read only when the column exists and is non-empty, because not every
                // procedure that feeds this mapper returns it.
                if (ds.Tables[0].Columns.Contains("leaveTm") && ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                {
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                {
                    model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                {
                    model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                {
                    model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                }
                model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                {
                    model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }

                // Unlike GetTmpInfoModel, this mapper does not skip rateId text containing "CS" or
                // "SPF". Such text makes int.Parse throw to the calling method.
                if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                }
                model.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                return model;
            }
            return null;
        }

        /// <summary>
        /// 查询一条数据(无牌车模式)
        /// </summary>
        /// <returns></returns>
        public TmpCdInOutInfoTempModel GetModelByLPN(string ticketCode)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rLPN", MySql.Data.MySqlClient.MySqlDbType.VarChar)};
            parameters[0].Value = ticketCode;
            int result = 0;
            // There is no try block here, but DataTableToModel returns null for a null or empty
            // set. Only a parse failure or a missing column reaches the caller as an exception.
            return DataTableToModel(DbHelperMySQL.RunProcedureSW("TckBargainInfoTemp_GetModelByLPN_Tao", ref result, parameters));
        }
    }
}
