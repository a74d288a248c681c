/*
 * Maps pay-station model objects to MySQL stored-procedure parameters and maps result rows back.
 * Each write method fills a parameter array in a fixed order, calls DbHelperMySQL.RunProcedure
 * with an out int, and returns that int unchanged. The two amount readers run a lookup procedure,
 * read only the first row of the first table, parse each non-empty column to int, and return null
 * on no row or on any exception. The two configuration lookups return the first result table, or
 * null when it has no rows. The class has no fields, so calls share no state and need no set
 * order.
 */
using PMS.Common;
using IDAL.PayStation;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;
using Common;
using PMS.Model.PayStation;

namespace MySqlDAL.PayStation
{
    /// <summary>
    /// Implements IPayStationOperaSqlHandle with no fields, so any instance behaves the same and
    /// every method builds its own parameters per call.
    /// </summary>
    public class PayStationOperaSqlHandle : IPayStationOperaSqlHandle
    {
        #region 钱箱表——数据处理

        #region 纸币进钞，增加临时表
        /// <summary>
        /// 纸币进钞，增加临时表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddCashTemp(PMS.Model.PayStation.add_cash_dev_info_tmp model)
        {
            // Set by the out argument of RunProcedure and returned as is; its meaning comes from
            // the helper and the procedure, not from this method.
            int rResult;
            // Parameter names must match the names the procedure declares, and the array order
            // must match the order of the value assignments below.
            MySqlParameter[] parameters = {
                    new MySqlParameter("ruCode", MySqlDbType.VarChar,18),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("ryuan_1", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_10", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_20", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_50", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_100", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealMon", MySqlDbType.Decimal),
                    new MySqlParameter("radd_msg", MySqlDbType.VarChar,50)};
            // Values are assigned by position with i++, so the assignment order is what binds
            // model fields to parameters. For example, a parameter inserted after rdevAdr without
            // a matching line would receive Yuan_1, and every later count would shift by one, with
            // the last parameter left without a value.
            int i = 0;
            parameters[i++].Value = model.UCode;
            parameters[i++].Value = model.DevAdr;
            parameters[i++].Value = model.Yuan_1;
            parameters[i++].Value = model.Yuan_5;
            parameters[i++].Value = model.Yuan_10;
            parameters[i++].Value = model.Yuan_20;
            parameters[i++].Value = model.Yuan_50;
            parameters[i++].Value = model.Yuan_100;
            parameters[i++].Value = model.DealMon;
            parameters[i++].Value = model.Add_msg;
            // No try/catch here, so a database or procedure error propagates to the caller instead
            // of becoming a return value.
            DbHelperMySQL.RunProcedure("AddCashDevInfoTemp_Add_ZCY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 硬币进钞，增加临时表
        /// <summary>
        /// 硬币进钞，增加临时表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddCoinTemp(PMS.Model.PayStation.add_coin_dev_info_tmp model)
        {
            int rResult;
            // Six parameters for coin intake. The first is named rUsername here but is still given
            // model.UCode; each name has to match what this procedure declares.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rUsername", MySqlDbType.VarChar,18),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("rJiao_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_1", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealMon", MySqlDbType.Decimal),
                    new MySqlParameter("radd_msg", MySqlDbType.VarChar,50)};
            // Same positional binding as AddCashTemp: UCode, DevAdr, the 5-jiao count, the 1-yuan
            // count, DealMon, then Add_msg.
            int i = 0;
            parameters[i++].Value = model.UCode;
            parameters[i++].Value = model.DevAdr;
            parameters[i++].Value = model.Jiao_5;
            parameters[i++].Value = model.Yuan_1;
            parameters[i++].Value = model.DealMon;
            parameters[i++].Value = model.Add_msg;
            // Exceptions from the call propagate, and the int result comes straight from the out
            // argument.
            DbHelperMySQL.RunProcedure("AddCoinDevInfoTmp_Add_ZCY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 获取设备临时换零金额明细
        /// <summary>
        /// 获取设备临时换零金额明细
        /// </summary>
        /// <returns></returns>
        public paystation_now_changecash GetPaystationNowChangecash(string paystationID)
        {
            // Any exception inside, whether from the query, a missing column or a failed number
            // parse, is swallowed and turned into null. Callers therefore cannot tell a missing
            // row apart from a database error.
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rPsId", MySqlDbType.VarChar,30)};
                int i = 0;
                parameters[i++].Value = paystationID;
                DataSet ds = new DataSet();
                // The last argument names the result table inside the returned DataSet; only
                // Tables[0] is read afterwards.
                ds = DbHelperMySQL.RunProcedure("PayStationNow_Changecash_getModel_ZCY", parameters, "paystation_now_changecash");
                // Only the first row is used, even if the procedure returns several. If the
                // DataSet has no tables, Tables[0] throws, and the catch below turns that into
                // null.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    paystation_now_changecash model = new paystation_now_changecash();
                    // A NULL PayStationID becomes an empty string, because DBNull.ToString()
                    // returns "".
                    model.PayStationID = ds.Tables[0].Rows[0]["PayStationID"].ToString();
                    // A NULL column gives "" through DBNull.ToString(), so it is skipped and the
                    // property keeps its default. A non-numeric value makes Convert.ToInt32 throw,
                    // and the whole method then returns null. For example, "12" sets CashOut_1 to
                    // 12, while NULL leaves it untouched.
                    if (ds.Tables[0].Rows[0]["CashOut_1"].ToString() != "")
                    {
                        model.CashOut_1 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashOut_1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashOut_5"].ToString() != "")
                    {
                        model.CashOut_5 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashOut_5"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashOut_10"].ToString() != "")
                    {
                        model.CashOut_10 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashOut_10"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashOut_20"].ToString() != "")
                    {
                        model.CashOut_20 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashOut_20"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashOut_50"].ToString() != "")
                    {
                        model.CashOut_50 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashOut_50"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CoinOut_1"].ToString() != "")
                    {
                        model.CoinOut_1 = Convert.ToInt32(ds.Tables[0].Rows[0]["CoinOut_1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CoinOut_5"].ToString() != "")
                    {
                        model.CoinOut_5 = Convert.ToInt32(ds.Tables[0].Rows[0]["CoinOut_5"].ToString());
                    }
                    // Seven counts are read: five note columns (1, 5, 10, 20, 50) and two coin
                    // columns. Any other column in the row is ignored.
                    return model;
                }
                else
                {
                    // No row for this pay station gives null, the same value the catch returns.
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 获取设备临时循环金额明细
        /// <summary>
        /// 获取设备临时循环金额明细
        /// </summary>
        /// <returns></returns>
        public paystation_now_receivecash GetPaystationNowReceivecash(string paystationID)
        {
            // Same pattern as GetPaystationNowChangecash. Any failure, including a non-numeric
            // column, yields null rather than an exception.
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rPsId", MySqlDbType.VarChar,30)};
                int i = 0;
                parameters[i++].Value = paystationID;
                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("PayStationNow_Receivecash_getModel_ZCY", parameters, "paystation_now_receivecash");
                // Only row 0 of Tables[0] is mapped. A DataSet with no tables throws here and is
                // caught below.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    paystation_now_receivecash model = new paystation_now_receivecash();
                    model.PayStationID = ds.Tables[0].Rows[0]["PayStationID"].ToString();
                    // Each count is set only when its column is non-empty, so NULL columns keep
                    // the model's default value.
                    if (ds.Tables[0].Rows[0]["CashIn_1"].ToString() != "")
                    {
                        model.CashIn_1 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashIn_5"].ToString() != "")
                    {
                        model.CashIn_5 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_5"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashIn_10"].ToString() != "")
                    {
                        model.CashIn_10 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_10"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashIn_20"].ToString() != "")
                    {
                        model.CashIn_20 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_20"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashIn_50"].ToString() != "")
                    {
                        model.CashIn_50 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_50"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CashIn_100"].ToString() != "")
                    {
                        model.CashIn_100 = Convert.ToInt32(ds.Tables[0].Rows[0]["CashIn_100"].ToString());
                    }
                    // Eight counts are read in total: six note columns up to CashIn_100, then
                    // CoinIn_1 and CoinIn_5.
                    if (ds.Tables[0].Rows[0]["CoinIn_1"].ToString() != "")
                    {
                        model.CoinIn_1 = Convert.ToInt32(ds.Tables[0].Rows[0]["CoinIn_1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CoinIn_5"].ToString() != "")
                    {
                        model.CoinIn_5 = Convert.ToInt32(ds.Tables[0].Rows[0]["CoinIn_5"].ToString());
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
                // Swallowed errors make a failed read look like a missing pay station to callers.
                return null;
            }
        }
        #endregion

        #region 钱箱清零，增加临时表
        /// <summary>
        /// 钱箱清零，增加临时表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ClearCashTemp(PMS.Model.PayStation.clear_cash_dev_info_tmp model)
        {
            // The returned int is the procedure's out result, passed through without
            // interpretation.
            int rResult;
            // Fifteen parameters: user code, device address, seven intake counts (including
            // ryuan_500), three payout counts, the amount, a message, and the rcleartag flag last.
            MySqlParameter[] parameters = {
                    new MySqlParameter("ruCode", MySqlDbType.VarChar,18),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("ryuan_1", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_10", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_20", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_50", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_100", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_500", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuanOut_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuanOut_10", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuanOut_20", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealMon", MySqlDbType.Decimal),
                    new MySqlParameter("radd_msg", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcleartag", MySqlDbType.Int32,4)};
            // Positional binding again. Yuan_500 must stay between Yuan_100 and YuanOut_5, and
            // Cleartag must be the final assignment, to line up with the array above.
            int i = 0;
            parameters[i++].Value = model.UCode;
            parameters[i++].Value = model.DevAdr;
            parameters[i++].Value = model.Yuan_1;
            parameters[i++].Value = model.Yuan_5;
            parameters[i++].Value = model.Yuan_10;
            parameters[i++].Value = model.Yuan_20;
            parameters[i++].Value = model.Yuan_50;
            parameters[i++].Value = model.Yuan_100;
            parameters[i++].Value = model.Yuan_500;
            parameters[i++].Value = model.YuanOut_5;
            parameters[i++].Value = model.YuanOut_10;
            parameters[i++].Value = model.YuanOut_20;
            parameters[i++].Value = model.DealMon;
            parameters[i++].Value = model.Add_msg;
            parameters[i++].Value = model.Cleartag;
            // Runs the cash-clearing procedure. Errors are not caught here.
            DbHelperMySQL.RunProcedure("clear_cash_dev_info_tmp_Add_TY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 钱箱清零，增加临时表
        /// <summary>
        /// 钱箱清零，增加临时表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ClearCoinTemp(PMS.Model.PayStation.clear_coin_dev_info_tmp model)
        {
            int rResult;
            // Nine parameters: two intake counts, two payout counts, amount, message and clear
            // tag. The first parameter is named rCode for this procedure.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rCode", MySqlDbType.VarChar,18),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("rJiao_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuan_1", MySqlDbType.Int32,4),
                    new MySqlParameter("rJiaoOut_5", MySqlDbType.Int32,4),
                    new MySqlParameter("ryuanOut_1", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealMon", MySqlDbType.Decimal),
                    new MySqlParameter("radd_msg", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcleartag", MySqlDbType.Int32,4)};
            // The values follow the array order exactly: Jiao_5, Yuan_1, JiaoOut_5, YuanOut_1,
            // then DealMon, Add_msg and Cleartag.
            int i = 0;
            parameters[i++].Value = model.UCode;
            parameters[i++].Value = model.DevAdr;
            parameters[i++].Value = model.Jiao_5;
            parameters[i++].Value = model.Yuan_1;
            parameters[i++].Value = model.JiaoOut_5;
            parameters[i++].Value = model.YuanOut_1;
            parameters[i++].Value = model.DealMon;
            parameters[i++].Value = model.Add_msg;
            parameters[i++].Value = model.Cleartag;
            // Any exception from the coin-clearing procedure reaches the caller.
            DbHelperMySQL.RunProcedure("clear_coin_dev_info_tmp_Add_TY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 更新设备临时换零金额明细信息
        /// <summary>
        /// 更新设备临时换零金额明细信息
        /// </summary>
        /// <param name="model"></param>
        public int UpdatePSNowChangecash(paystation_now_changecash model)
        {
            int rResult;
            // CoinOut_5 comes before CoinOut_1 in this array, the opposite of the read order in
            // GetPaystationNowChangecash. The assignments below follow the same 5-then-1 order, so
            // each value still lands on its own parameter.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rPayStationID", MySqlDbType.VarChar,18),
                    new MySqlParameter("rCashOut_1", MySqlDbType.VarChar,20),
                    new MySqlParameter("rCashOut_5", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashOut_10", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashOut_20", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashOut_50", MySqlDbType.Int32,4),
                    new MySqlParameter("rCoinOut_5", MySqlDbType.Int32,4),
                    new MySqlParameter("rCoinOut_1", MySqlDbType.Int32,4)};
            // PayStationID goes first as the key, followed by the five note counts and then the
            // two coin counts, in array order.
            int i = 0;
            parameters[i++].Value = model.PayStationID;
            parameters[i++].Value = model.CashOut_1;
            parameters[i++].Value = model.CashOut_5;
            parameters[i++].Value = model.CashOut_10;
            parameters[i++].Value = model.CashOut_20;
            parameters[i++].Value = model.CashOut_50;
            parameters[i++].Value = model.CoinOut_5;
            parameters[i++].Value = model.CoinOut_1;
            // Unlike the matching getter, this update has no try/catch, so failures surface as
            // exceptions rather than as a null or default result.
            DbHelperMySQL.RunProcedure("paystation_now_changecash_Update_TY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 更新设备临时循环金额明细信息
        /// <summary>
        /// 更新设备临时循环金额明细信息
        /// </summary>
        /// <param name="model"></param>
        public int UpdatePSNowReceivecash(paystation_now_receivecash model)
        {
            int rResult;
            // Nine parameters: PayStationID, six note counts up to rCashIn_100, then rCoinIn_5
            // before rCoinIn_1.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rPayStationID", MySqlDbType.VarChar,18),
                    new MySqlParameter("rCashIn_1", MySqlDbType.VarChar,20),
                    new MySqlParameter("rCashIn_5", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashIn_10", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashIn_20", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashIn_50", MySqlDbType.Int32,4),
                    new MySqlParameter("rCashIn_100", MySqlDbType.Int32,4),
                    new MySqlParameter("rCoinIn_5", MySqlDbType.Int32,4),
                    new MySqlParameter("rCoinIn_1", MySqlDbType.Int32,4)};
            // Coin values are assigned 5 before 1, matching the array above rather than the order
            // the getter reads them.
            int i = 0;
            parameters[i++].Value = model.PayStationID;
            parameters[i++].Value = model.CashIn_1;
            parameters[i++].Value = model.CashIn_5;
            parameters[i++].Value = model.CashIn_10;
            parameters[i++].Value = model.CashIn_20;
            parameters[i++].Value = model.CashIn_50;
            parameters[i++].Value = model.CashIn_100;
            parameters[i++].Value = model.CoinIn_5;
            parameters[i++].Value = model.CoinIn_1;
            // Returns the procedure's out result; exceptions are not handled here.
            DbHelperMySQL.RunProcedure("paystation_now_receivecash_Update_TY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #region 增加银联交易信息
        /// <summary>
        /// 增加银联交易信息
        /// </summary>
        /// <param name="model"></param>
        public int AddUnionpayinfo(PMS.Model.PayStation.Unionpayinfo model)
        {
            int rResult;
            // Twenty-three parameters for one card transaction. Most are strings, rAmount is
            // decimal and raddMonId is an Int32 passed last; each model field maps to the
            // parameter with the same suffix.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rTerminalNumber", MySqlDbType.VarChar,45),
                    new MySqlParameter("rIssName", MySqlDbType.VarChar,45),
                    new MySqlParameter("rCardType", MySqlDbType.VarChar,10),
                    new MySqlParameter("rCardNumber", MySqlDbType.VarChar,45),
                    new MySqlParameter("rTransDate", MySqlDbType.VarChar,45),
                    new MySqlParameter("rTransTime", MySqlDbType.VarChar,45),
                    new MySqlParameter("rTransType", MySqlDbType.VarChar,45),
                    new MySqlParameter("rAuthNumber", MySqlDbType.VarChar,45),
                    new MySqlParameter("rAmount", MySqlDbType.Decimal,18),
                    new MySqlParameter("rTips", MySqlDbType.VarChar,20),
                    new MySqlParameter("rPeriod", MySqlDbType.VarChar,20),
                    new MySqlParameter("rBankCharge", MySqlDbType.VarChar,20),
                    new MySqlParameter("rReturnCharge", MySqlDbType.VarChar,20),
                    new MySqlParameter("rAccountAmount", MySqlDbType.VarChar,20),
                    new MySqlParameter("rPosTraceNumber", MySqlDbType.VarChar,45),
                    new MySqlParameter("rBatchNumber", MySqlDbType.VarChar,45),
                    new MySqlParameter("rAcquirer", MySqlDbType.VarChar,20),
                    new MySqlParameter("rAccount", MySqlDbType.VarChar,45),
                    new MySqlParameter("rOrderNo", MySqlDbType.VarChar,45),
                    new MySqlParameter("rDeskNo", MySqlDbType.VarChar,45),
                    new MySqlParameter("rPosNo", MySqlDbType.VarChar,45),
                    new MySqlParameter("rReferenceNo", MySqlDbType.VarChar,45),
                    new MySqlParameter("raddMonId",MySqlDbType.Int32,4)};
            // The assignment order must match all 23 array entries. Skipping one line would shift
            // every later field onto the wrong parameter, and AddMonId would be left unset.
            int i = 0;
            parameters[i++].Value = model.TerminalNumber;
            parameters[i++].Value = model.IssName;
            parameters[i++].Value = model.CardType;
            parameters[i++].Value = model.CardNumber;
            parameters[i++].Value = model.TransDate;
            parameters[i++].Value = model.TransTime;
            parameters[i++].Value = model.TransType;
            parameters[i++].Value = model.AuthNumber;
            parameters[i++].Value = model.Amount;
            parameters[i++].Value = model.Tips;
            parameters[i++].Value = model.Period;
            parameters[i++].Value = model.BankCharge;
            parameters[i++].Value = model.ReturnCharge;
            parameters[i++].Value = model.AccountAmount;
            parameters[i++].Value = model.PosTraceNumber;
            parameters[i++].Value = model.BatchNumber;
            parameters[i++].Value = model.Acquirer;
            parameters[i++].Value = model.Account;
            parameters[i++].Value = model.OrderNo;
            parameters[i++].Value = model.DeskNo;
            parameters[i++].Value = model.PosNo;
            parameters[i++].Value = model.ReferenceNo;
            parameters[i++].Value = model.AddMonId;
            // The int result is returned as is, and errors from the insert propagate to the
            // caller.
            DbHelperMySQL.RunProcedure("Unionpayinfo_Add_TY", out rResult, parameters);
            return rResult;
        }
        #endregion

        #endregion

        #region LED设置项
        /// <summary>
        /// LED设置项
        /// </summary>
        /// <param name="id">平台号</param>
        /// <returns></returns>
        public DataTable LEDConfig(string id)
        {
            // The id parameter is the platform number described in the summary. This lookup has no
            // try/catch, so database errors reach the caller.
            DataSet ds = new DataSet();
            MySqlParameter[] parameters = {
                    new MySqlParameter("rID", MySqlDbType.VarChar,50)};
            parameters[0].Value = id;
            // The result table is named "ds" inside the returned DataSet.
            ds = DbHelperMySQL.RunProcedure("PayStation_LEDConfig_LK", parameters, "ds");
            // Checking Tables.Count first keeps Tables[0] from throwing when the procedure returns
            // no result set. An empty table is treated the same as no table.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Returns the whole first table with every row, not just the first row.
                return ds.Tables[0];
            }
            // Null means no configuration rows, so callers must null-check before reading rows.
            return null;
        }
        #endregion

        #region 获取入币器型号参数
        /// <summary>
        /// 获取入币器型号参数
        /// </summary>
        /// <param name="InDev">入币器型号</param>
        /// <returns></returns>
        public DataTable GetRateByInDev(string InDev)
        {
            // Looks up the rate parameters for a coin-acceptor model name. Errors from the query
            // propagate.
            DataSet ds = new DataSet();
            MySqlParameter[] parameters = {
                    new MySqlParameter("rInDev", MySqlDbType.VarChar,50)};
            parameters[0].Value = InDev;
            // Uses the same result-table name "ds" as LEDConfig; only Tables[0] is consulted.
            ds = DbHelperMySQL.RunProcedure("GetRateByInDev_LK", parameters, "ds");
            // Same guard as LEDConfig: a missing result set or zero rows both lead to null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            // Null tells the caller that no rows matched this InDev value.
            return null;
        }
        #endregion
    }
}
