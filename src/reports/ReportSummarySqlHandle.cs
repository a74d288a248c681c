/*
 * Runs MySQL stored procedures that return report data for a time window, narrowed by a user code
 * and a pay PC string. Every public method follows the same path: it builds four VarChar
 * parameters, fills the first two with the window ends as text through GetTimeFormat, passes the
 * last two strings through unchanged, and calls DbHelperMySQL.RunProcedure with a procedure name
 * and the table name "ds". The class holds no fields, so its methods can be called in any order
 * and share nothing between calls. Most reports come in pairs, where the His variant differs only
 * in the procedure name.
 */
using IDAL.reports;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;

namespace MySqlDAL.reports
{
    /// <summary>
    /// Because this implements IReportSummarySqlHandle, changing a method's signature or return
    /// type (some return DataSet, some DataTable) also means changing that interface.
    /// </summary>
    public class ReportSummarySqlHandle : IReportSummarySqlHandle
    {   
        /// <summary>
        /// 日终汇总
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataSet DailySummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The times are sent as VarChar text rather than as MySQL date types, so the procedure
            // receives exactly the string GetTimeFormat produces.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            // Slot order matters: index 0 and 1 are start and end, and index 2 and 3 take Ucode
            // and PayPC, matching the order of the names in the array above.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // Ucode and PayPC are assigned as given, with no trimming or empty check, so any
            // filtering on them is up to the procedure.
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
             
            // The whole DataSet is returned, so a caller sees every result set the procedure
            // produces, not just the first.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("DailySummaryReport_WBQ", parameters, "ds");
        }
        /// <summary>
        /// 缴费前汇总 
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataSet BeforePaymentSummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // Same parameters and names as DailySummaryReport; only the procedure called differs.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("BeforePaymentSummaryReport_WBQ", parameters, "ds"); 
        }
        /// <summary>
        /// 周收款从IPark的结账表拿数据
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataSet WeeklySummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC) {
            // Built the same way as the daily and before-payment reports, with the same four
            // parameter names.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // The non-history weekly procedure; WeeklySummaryReportHis below sends identical
            // parameters to the history procedure.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("WeeklySummaryReport_WBQ", parameters, "ds");
        }
        /// <summary>
        /// 周收款从IPark_his的结账表拿数据
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataSet WeeklySummaryReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // Only this procedure name differs from WeeklySummaryReport, so both must be kept in
            // step if the parameter list changes.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("WeeklySummaryReport_His_ZL", parameters, "ds");
        }
        #region 月销售汇总
        /// <summary>
        /// 月销售汇总
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable MonthlySalesSummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // Same parameter block as the DataSet reports above, but this method hands back a
            // single table.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // Tables[0] picks the first result set only; if the returned DataSet holds no tables,
            // indexing it throws instead of returning an empty table.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("MonthlySalesSummaryReport_WBQ", parameters, "ds").Tables[0];
        }
       /// <summary>
       /// 月销售汇总 历史数据取数据
       /// </summary>
       /// <param name="StartTm"></param>
       /// <param name="EndTm"></param>
       /// <param name="Ucode"></param>
       /// <param name="PayPC"></param>
       /// <returns></returns>
        public DataTable MonthlySalesSummaryReportHIs(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // History twin of MonthlySalesSummaryReport, with the same first-table selection and
            // the same failure when no table comes back.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("MonthlySalesSummaryReport_His_ZL", parameters, "ds").Tables[0];
        }
        #endregion
        #region 交接班报表
        /// <summary>
        /// 交接班报表
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataTable GetCashierShift(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // Parameter names and order are the same as in the summary reports, although the
            // procedure belongs to a different naming family.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // Only the first result set of the shift procedure is returned to the caller.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("GetCashierShiftReport_Tao", parameters, "ds").Tables[0]; 
        }
        #endregion
        #region 收银员交接班汇总
        /// <summary>
        /// 收银员交接班汇总
        /// </summary>
        /// <param name="StartTm"></param>
        /// <param name="EndTm"></param>
        /// <param name="Ucode"></param>
        /// <param name="PayPC"></param>
        /// <returns></returns>
        public DataSet DailyCashierLaneReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // Parameters are filled exactly as in DailySummaryReport.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rStartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEndTm", MySqlDbType.VarChar),
                    new MySqlParameter("rUcode",MySqlDbType.VarChar),
                    new MySqlParameter("rPayPC",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            // This calls the same procedure with the same parameters as DailySummaryReport, so
            // both methods return the same data for the same inputs.
            DataSet DS = PMS.DBUtility.DbHelperMySQL.RunProcedure("DailySummaryReport_WBQ", parameters, "ds");
          
            return DS;
        }
        #endregion

        #region 合计汇总 合计汇总

        /// <summary>
        /// Same signature as the earlier reports, but the four values go out under a second set of
        /// parameter names.
        /// </summary>
        public DataSet Totalconcat(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // From here on the parameters use the rdealTm_less, rdealTm_most, rchshier and rlane
            // names; start time goes to rdealTm_less and end time to rdealTm_most, and the array
            // cannot be swapped with the rStartTm set without renaming.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            // The full DataSet from this procedure is returned unchanged.
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("Counttotal_ZL", parameters, "ds");

        }

        /// <summary>
        /// History twin of Totalconcat: same parameter names, values and order, different
        /// procedure.
        /// </summary>
        public DataSet TotalconcatHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("Counttotal_His_ZL", parameters, "ds");
        } 
        #endregion
        #region
        /// <summary>
        /// Uses the rdealTm_less naming set, with Ucode in the rchshier slot and PayPC in the rlane
        /// slot.
        /// </summary>
        public DataSet ParkingFeeReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("ParkingFee_Report_ZL", parameters, "ds");

        }
        /// <summary>
        /// Built exactly like ParkingFeeReport; only the procedure name differs.
        /// </summary>
        public DataSet CouponsTransaction(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("CouponsTransaction_Report_ZL", parameters, "ds");
        }
        #endregion
        #region
        /// <summary>
        /// History twin of ParkingFeeReport, with identical parameter names and values.
        /// </summary>
        public DataSet ParkingFeeReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("ParkingFee_Report_His_ZL", parameters, "ds");

        }
        /// <summary>
        /// History twin of CouponsTransaction, with identical parameter names and values.
        /// </summary>
        public DataSet CouponsTransactionHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("CouponsTransaction_Report_His_ZL", parameters, "ds");
        }

        /// <summary>
        /// p1 and p2 fill the cashier and lane slots in that order.
        /// </summary>
        public DataSet GetShiftSummary(DateTime STtime, DateTime EDtime, string p1, string p2)
        {
            // Same second naming set as the total, parking fee and coupon reports.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTm_most", MySqlDbType.VarChar),
                    new MySqlParameter("rchshier",MySqlDbType.VarChar),
                    new MySqlParameter("rlane",MySqlDbType.VarChar)};
            parameters[0].Value = GetTimeFormat(STtime);
            parameters[1].Value = GetTimeFormat(EDtime);
            // p1 lands in rchshier and p2 in rlane, so swapping the arguments at a call site swaps
            // their meaning in the procedure.
            parameters[2].Value = p1;
            parameters[3].Value = p2;
            DataSet SysUser = new DataSet();
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("GetShiftSummary_Tao", parameters, "ds");
 
        }
        #endregion
        /// <summary>
        /// Every caller passes a plain DateTime, which converts to a nullable with a value, so the
        /// normal path is the formatted string.
        /// </summary>
        private string GetTimeFormat(DateTime? dateTime)
        {
            try
            {
                // The result is a four-digit year, then two-digit month, day, 24-hour hour, minute
                // and second, with dashes in the date and colons in the time, zero-padded, so
                // every non-null value yields a 19-character string.
                return dateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                // Reached when dateTime has no value, because reading Value then throws; the
                // caller gets an empty string instead of an exception.
                return "";
            }
        }
    }
}
