/*
 * Builds the APM reports: each public method packs a start time, an end time, a user code and a PC
 * address into MySQL parameters, runs one named stored procedure through
 * DbHelperMySQL.RunProcedure with the table name "ds", and returns the first table of the
 * resulting DataSet. The two fault-listing methods also pass an APM flag. Most methods come in
 * pairs, a plain one and one ending in His, that take the same inputs and differ only in which
 * procedure they call. The class keeps no state, so the methods can be called in any order. All
 * filtering by time, user and PC happens inside the procedures, since the C# only forwards the
 * values.
 */
using System;
using IDAL.reports;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Data;

namespace MySqlDAL.reports
{
    /// <summary>
    /// APM合营Report
    /// </summary>
    public class ReportAPMSqlHandle:IReportAPMSqlHandle
    {
        /// <summary>
        /// 钞票器入钞记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMNoteValidatorReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // Unlike every other method here, this array starts with ruName, so index 0 is the
            // user code and the two times sit at 1 and 2. The Value assignments below follow that
            // order, and copying them from a sibling method would put the user code into a
            // DateTime parameter.
            MySqlParameter[] parameters = 
            {
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            // No checks are made on the inputs: an end time before the start time, or an empty
            // user code or PC address, reaches the procedure unchanged.
            parameters[0].Value = Ucode;
            parameters[1].Value = StartTm;
            parameters[2].Value = EndTm;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // The report is the first table of the DataSet that RunProcedure returns; if that
            // DataSet holds no table, indexing Tables[0] throws instead of giving an empty result.
            ds = DbHelperMySQL.RunProcedure("clear_cash_in_dev_info_tmp_GetReport_Tao", parameters, "ds");
            return ds.Tables[0];

        }
        /// <summary>
        /// 钞票器入钞记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMNoteValidatorReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // From here on, the four-value reports build the array as start time, end time, user
            // code, PC address, so indices 0 to 3 below take StartTm, EndTm, Ucode and PayPC in
            // that order.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // History counterpart of APMNoteValidatorReport: it takes the same inputs, and only
            // the array order and the His procedure differ.
            ds = DbHelperMySQL.RunProcedure("clear_cash_in_dev_info_His_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }

        /// <summary>
        /// 钞票器找零记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMClearChangeReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // Same four parameters in the same order as the history note report, so only the
            // procedure name distinguishes this report.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Change-dispensing records come from a procedure named with cash_out, whereas the
            // note intake methods above call cash_in procedures.
            ds = DbHelperMySQL.RunProcedure("clear_cash_out_dev_info_tmp_GetReport_WBQ", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 钞票器找零记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMClearChangeReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Differs from APMClearChangeReport only in this procedure name, so callers can pass
            // the same four arguments to either.
            ds = DbHelperMySQL.RunProcedure("clear_cash_out_dev_info_his_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 硬币箱入币记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMCoinBoxReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Coin box intake records come from the coin_in procedure; the parameters match the
            // note reports exactly.
            ds = DbHelperMySQL.RunProcedure("clear_coin_in_dev_info_tmp_GetReport_Tao", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 硬币箱入币记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMCoinBoxReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // History counterpart of APMCoinBoxReport with identical inputs; only the procedure
            // differs.
            ds = DbHelperMySQL.RunProcedure("clear_coin_in_dev_info_his_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 货币找零记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMCoinHopperReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Coin hopper records use the clear_coin_dev_info procedures, without the in marker of
            // the coin box reports, so changes to procedure names should keep the two report
            // families apart.
            ds = DbHelperMySQL.RunProcedure("clear_coin_dev_info_tmp_GetReport_Tao", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 货币找零记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMCoinHopperReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // History counterpart of APMCoinHopperReport with the same four inputs in the same
            // order.
            ds = DbHelperMySQL.RunProcedure("clear_coin_dev_info_tmp_GetReport_His_ZL", parameters, "ds");
            return ds.Tables[0];
        }

        /// <summary>
        /// 金额转币记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMAddCoinReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Money-to-coin records are read from the add_mon_to_coin procedure with the standard
            // four parameters.
            ds = DbHelperMySQL.RunProcedure("add_mon_to_coin_dev_info_tmp_GetReport_WBQ", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 金额转币记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMAddCoinReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // History counterpart of APMAddCoinReport; the arguments pass through unchanged.
            ds = DbHelperMySQL.RunProcedure("add_mon_to_coin_dev_info_his_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 金额转钞记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMAddCashReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Money-to-note records are read from the add_mon_to_cash_out procedure with the
            // standard four parameters.
            ds = DbHelperMySQL.RunProcedure("add_mon_to_cash_out_dev_info_tmp_GetReport_WBQ", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 金额转钞记录
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMAddCashReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // History counterpart of APMAddCashReport; only the procedure name differs.
            ds = DbHelperMySQL.RunProcedure("add_mon_to_cash_out_dev_info_his_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// APM按收导出
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMSalesReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rstartTm",MySqlDbType.DateTime),
                new MySqlParameter("rendTm",MySqlDbType.DateTime),
                new MySqlParameter("ruName",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // The sales export has no history variant in this class and runs
            // ChgeUserInfo_GetReportByAPM_Tao with the standard four inputs.
            ds = DbHelperMySQL.RunProcedure("ChgeUserInfo_GetReportByAPM_Tao", parameters, "ds");
            return ds.Tables[0];
        }
        /// <summary>
        /// 故障信息
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMEventsListingReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC,int IsAPM)
        {
            // The fault reports use different parameter names (rBeginTm, rEndTm, rUserCode) and
            // add a fifth Int32 parameter, rIsAPM. The positional assignments below must stay
            // aligned with this five-entry array.
            MySqlParameter[]parameters=
            {
                new MySqlParameter("rBeginTm",MySqlDbType.DateTime),
                new MySqlParameter("rEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rUserCode",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar),
                new MySqlParameter("rIsAPM",MySqlDbType.Int32)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            // IsAPM is passed as a plain int with no range check; which values the procedure
            // accepts and what each selects are decided inside the procedure.
            parameters[4].Value = IsAPM;
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure("FaultMsg_GetReport_Tao", parameters, "ds");
               return ds.Tables[0];
        }
        /// <summary>
        /// 故障信息历史
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable APMEventsListingReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC, int IsAPM)
        {
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rBeginTm",MySqlDbType.DateTime),
                new MySqlParameter("rEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rUserCode",MySqlDbType.VarChar),
                new MySqlParameter("rpcAdr",MySqlDbType.VarChar),
                new MySqlParameter("rIsAPM",MySqlDbType.Int32)
            };
            parameters[0].Value = StartTm;
            parameters[1].Value = EndTm;
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            parameters[4].Value = IsAPM;
            DataSet ds = new DataSet();
            // History counterpart of APMEventsListingReport, with the same five parameters
            // including the IsAPM flag.
            ds = DbHelperMySQL.RunProcedure("FaultMsg_His_GetReport_ZL", parameters, "ds");
            return ds.Tables[0];
        }

    }
}
