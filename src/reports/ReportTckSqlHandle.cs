/*
 * Runs parking report queries as MySQL stored procedures and returns the results as ADO.NET
 * tables. Every public method follows the same path: it builds a fixed MySqlParameter array, fills
 * each slot by index, turns its time bounds into text through GetTimeFormat, calls
 * DbHelperMySQL.RunProcedure with a procedure name, and returns the first table, the whole
 * DataSet, or a paged DataSet plus a total read from its second table. Each method with His in its
 * name calls a procedure that also has His in its name, using the same kind of arguments as its
 * counterpart without His. The class holds no state between calls, and GetTimeFormat is the only
 * helper the methods share.
 */
using IDAL.reports;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using Newtonsoft.Json;

namespace MySqlDAL.reports
{
    /// <summary>
    /// 票聚合类的报表处理
    /// </summary>
    public class ReportTckSqlHandle : IReportTckSqlHandle
    {
        #region 车场停车收费报表
        /// <summary>
        /// 车场停车收费报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        /// <param name="CarNumber">车牌号码：输入方式(1)全号：辽B88888(2)模糊：88888(3)置空：默认</param>
        public DataTable CarParkingCollectionsReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC, string CarNumber)
        {
            // All five parameters are declared VarChar. The last one carries the plate filter
            // under the procedure parameter name rType. Values are assigned by array index below,
            // so inserting or reordering an entry here shifts every assignment that follows.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar),
                                          new MySqlParameter("rType",     MySqlDbType.VarChar)
                                         };
            // StartTm is a non-nullable DateTime, so GetTimeFormat always formats it. The
            // empty-string fallback in that helper cannot be reached from this method.
            parameters[0].Value = GetTimeFormat(StartTm);
            // The end bound is converted the same way. Whether the window is inclusive or
            // exclusive at either end is decided by the procedure, not here.
            parameters[1].Value = GetTimeFormat(EndTm);
            // Ucode is passed through unchanged, null included. How a null or empty code filters
            // rows is left to the stored procedure.
            parameters[2].Value = Ucode;
            // PayPC is also passed through unchanged, with no trimming or validation.
            parameters[3].Value = PayPC;
            // CarNumber goes in exactly as the caller gives it. Telling the full-plate, partial
            // and empty forms apart happens inside the procedure.
            parameters[4].Value = CarNumber;
            // This empty DataSet is replaced by the one RunProcedure returns on the next line.
            DataSet ds = new DataSet();
            // The third argument "ds" is not used again in this method, because the result is read
            // by position below.
            ds = DbHelperMySQL.RunProcedure("CarParkingCollectionsReport_WBQ", parameters, "ds");
            // Only the first result table is returned. Any further result sets from the procedure
            // are dropped.
            return ds.Tables[0];
        }
        #endregion

        #region 车场停车收费报表
        /// <summary>
        /// 车场停车收费报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        /// <param name="CarNumber">车牌号码：输入方式(1)全号：辽B88888(2)模糊：88888(3)置空：默认</param>
        public DataTable CarParkingCollectionsReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC, string CarNumber)
        {
            // This uses the same five-slot layout as CarParkingCollectionsReport, so a caller can
            // switch to the His variant without changing its arguments.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar),
                                          new MySqlParameter("rType",     MySqlDbType.VarChar)
                                         };
            // The bounds are formatted exactly as in the method above, giving the text pattern
            // built by GetTimeFormat.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            // The plate filter again travels in the slot named rType.
            parameters[4].Value = CarNumber;
            DataSet ds = new DataSet();
            // Only the procedure name differs from CarParkingCollectionsReport; the parameter
            // values are identical.
            ds = DbHelperMySQL.RunProcedure("CarParkingCollectionsReport_His_ZL", parameters, "ds");
            // As above, only the first result table is handed back.
            return ds.Tables[0];
        }
        #endregion

        #region 支付后离场统计
        /// <summary>
        /// 支付后离场统计
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable AfterPaymentSummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // There are four parameters and no plate filter, so this report is narrowed only by
            // time window, car park code and payment device.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // The start bound is non-nullable here too, so it is always formatted and never sent
            // as an empty string.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // Ucode fills the third slot and PayPC the fourth. Swapping them would send a device
            // number as a car park code.
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // RunProcedure's result replaces the placeholder DataSet created above.
            ds = DbHelperMySQL.RunProcedure("AfterPaymentSummaryReport_WBQ", parameters, "ds");
            // The caller receives only the first table of the result.
            return ds.Tables[0];
        }
        #endregion

        #region 票缴费报表
        /// <summary>
        /// 票缴费报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="TicketNo">票号</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable TicketsReport(DateTime StartTm, DateTime EndTm, string TicketNo, string PayPC, int tag)
        {
            // This reuses the four-slot layout of the other reports, so the ticket number travels
            // in the slot named rUcode.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Both bounds are formatted before the tag is checked, so both procedures receive
            // identical text times.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // TicketNo is written into the slot named rUcode, so whichever procedure runs receives
            // the ticket number under that name.
            parameters[2].Value = TicketNo;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // tag chooses the procedure: 0 selects TicketsReport_WBQ, and every other value,
            // negative ones included, selects TicketsPayReport_Tao. Both calls receive the same
            // parameter array.
            if (tag == 0)
            {
                ds = DbHelperMySQL.RunProcedure("TicketsReport_WBQ", parameters, "ds");
            }
            else {
                // This is the non-zero branch. For example, tag 1 or tag -1 both end up here.
                ds = DbHelperMySQL.RunProcedure("TicketsPayReport_Tao", parameters, "ds");
            }
            // Whichever branch ran, the first table of its result is returned.
            return ds.Tables[0];
        }

        /// <summary>
        /// 票缴费报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable TicketsReportHis(DateTime StartTm, DateTime EndTm,string Ucode, string PayPC,int tag)
        {
            // In TicketsReportHis, the third slot carries a car park code, whereas TicketsReport
            // puts a ticket number in the same slot.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // Ucode fills rUcode here, which matches the parameter name.
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // The tag rule matches TicketsReport: 0 gives the His ticket report, and any other
            // value gives the His pay report.
            if (tag == 0)
            {
                ds = DbHelperMySQL.RunProcedure("TicketsReport_His_ZL", parameters, "ds");
            }
            else
            {
                // Every non-zero tag reaches TicketsPayReport_His_Tao.
                ds = DbHelperMySQL.RunProcedure("TicketsPayReport_His_Tao", parameters, "ds");
            }
            // The result is read by position, the same way in both branches.
            return ds.Tables[0];
        }
        #endregion

        #region 特殊票名细表
        /// <summary>
        /// 特殊票名细表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable SpecialTicketSummaryReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The special-ticket report takes the standard four-slot filter: start, end, car park
            // code and payment device.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // GetTimeFormat turns each DateTime into a 19-character string before it is sent as
            // VarChar.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // This calls the procedure without His; SpecialTicketSummaryReportHis below sends the
            // same values to the His procedure.
            ds = DbHelperMySQL.RunProcedure("SpecialTicketSummaryReport_WBQ", parameters, "ds");
            // Any result sets after the first are ignored.
            return ds.Tables[0];
        }

        /// <summary>
        /// 特殊票名细表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable SpecialTicketSummaryReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The parameter array is identical to SpecialTicketSummaryReport, so the two can share
            // callers.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // The formatting step is the same as in every other report in the class.
            parameters[0].Value =  GetTimeFormat(StartTm);
            parameters[1].Value =  GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Only this procedure name separates the His lookup from its counterpart.
            ds = DbHelperMySQL.RunProcedure("SpecialTicketSummaryReport_His_ZL", parameters, "ds");
            // The first table is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 遗失票使用报表
        /// <summary>
        /// 遗失票使用报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable LostTicketUsageReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The lost-ticket report uses the common four-parameter filter.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Slot 0 must receive the start and slot 1 the end, because assignment is by position
            // in the array declared above.
            parameters[0].Value = GetTimeFormat(StartTm); 
            parameters[1].Value = GetTimeFormat(EndTm);
            // Car park code and device number are forwarded as given.
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // This runs the procedure without His for lost-ticket usage.
            ds = DbHelperMySQL.RunProcedure("LostTicketUsageReport_WBQ", parameters, "ds");
            // Only the first table reaches the caller.
            return ds.Tables[0];
        }
        /// <summary>
        /// 遗失票使用报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable LostTicketUsageReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // This array is the same as in LostTicketUsageReport; only the procedure changes.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Both bounds are converted to text in the GetTimeFormat pattern.
            parameters[0].Value = GetTimeFormat(StartTm); 
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Calls the His procedure for lost-ticket usage.
            ds = DbHelperMySQL.RunProcedure("LostTicketUsageReport_His_ZL", parameters, "ds");
            // The first table is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 过道券报表
        /// <summary>
        /// 过道券报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable PassThroughTicketReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The pass-through ticket report takes the same four filters as the other ticket
            // reports.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Time bounds are formatted text, not MySQL date parameters, because every slot here
            // is declared VarChar.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // This runs the procedure without His for pass-through tickets.
            ds = DbHelperMySQL.RunProcedure("PassThroughTicketReport_WBQ", parameters, "ds");
            // The caller receives only the first table.
            return ds.Tables[0];
        }

        /// <summary>
        /// 过道券报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable PassThroughTicketReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The parameter layout matches PassThroughTicketReport.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // The same time conversion applies to both bounds.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Only the His procedure name differs from the method above.
            ds = DbHelperMySQL.RunProcedure("PassThroughTicketReport_His_ZL", parameters, "ds");
            // The first table is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 未缴费票统计报表
        /// <summary>
        /// 未缴费票统计报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable OutStandingTicketReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The outstanding-ticket report has no His counterpart in this class; it uses the
            // standard four filters.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Both bounds pass through GetTimeFormat.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Calls the procedure for unpaid tickets.
            ds = DbHelperMySQL.RunProcedure("OutStandingTicketReport_WBQ", parameters, "ds");
            // Only the first result table is kept.
            return ds.Tables[0];
        }
        #endregion

        #region 每小时每日交通量报表
        /// <summary>
        /// 每小时每日交通量报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataSet HourlyTrafficDailyReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The hourly traffic report uses the same four filters as the other reports but
            // returns a different shape.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // The start and end times are formatted as in the other reports.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // The procedure's result is kept whole.
            ds = DbHelperMySQL.RunProcedure("HourlyTrafficDailyReport_WBQ", parameters, "ds");
            // The whole DataSet is returned rather than its first table, so every result set the
            // procedure produces reaches the caller.
            return ds;
        }

        /// <summary>
        /// 每小时每日交通量报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataSet HourlyTrafficDailyReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The layout is identical to HourlyTrafficDailyReport.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Both bounds are converted to text before the call.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Calls the His procedure for hourly traffic.
            ds = DbHelperMySQL.RunProcedure("HourlyTrafficDailyReport_His_ZL", parameters, "ds");
            // Like its counterpart, this returns every table, not just the first.
            return ds;
        }
        #endregion

        #region 车辆停留统计表
        /// <summary>
        /// 车辆停留统计表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable LengthofStayReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The length-of-stay report takes the common four filters.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Formatted start and end times fill slots 0 and 1.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Runs the procedure without His for length of stay.
            ds = DbHelperMySQL.RunProcedure("LengthofStayReport_WBQ", parameters, "ds");
            // Only the first table is returned.
            return ds.Tables[0];
        }

        /// <summary>
        /// 车辆停留统计表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable LengthofStayReportHis(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The array matches LengthofStayReport.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // The same time conversion applies as in the method above.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Only the His procedure name differs.
            ds = DbHelperMySQL.RunProcedure("LengthofStayReport_His_ZL", parameters, "ds");
            // The first table is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 用户活动报表
        /// <summary>
        /// 用户活动报表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        public DataTable UserActivityReport(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC)
        {
            // The user activity report takes the same four filters and has no His variant here.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rStartTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUcode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rPayPC",    MySqlDbType.VarChar)
                                         };
            // Both bounds are sent as formatted text.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            DataSet ds = new DataSet();
            // Calls the user activity procedure.
            ds = DbHelperMySQL.RunProcedure("UserActivityReport_WBQ", parameters, "ds");
            // The first table is handed back.
            return ds.Tables[0];
        }
        #endregion

        #region 事件日志
        /// <summary>
        /// 事件日志
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="Ucode">车场编码</param>
        /// <param name="PayPC">缴费设备号</param>
        /// <param name="IsAPM">1：无人值守业务</param>
        public DataTable EventListing(DateTime StartTm, DateTime EndTm, string Ucode, string PayPC,int IsAPM)
        {
            // EventListing uses different parameter names (rBeginTm, rUserCode, rpcAdr) from the
            // other reports. Its last parameter is Int32, so IsAPM is sent as a number, not text.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rBeginTm",  MySqlDbType.VarChar),
                                          new MySqlParameter("rEndTm",    MySqlDbType.VarChar),
                                          new MySqlParameter("rUserCode",    MySqlDbType.VarChar),
                                          new MySqlParameter("rpcAdr",    MySqlDbType.VarChar),
                                          new MySqlParameter("rIsAPM",    MySqlDbType.Int32)
                                         };
            // Time formatting still goes through GetTimeFormat, even though the parameter names
            // differ.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // Ucode is sent under the name rUserCode.
            parameters[2].Value = Ucode;
            parameters[3].Value = PayPC;
            // IsAPM is forwarded unchanged. Apart from 1, which the doc comment gives as the
            // unattended case, every integer is left for the procedure to interpret.
            parameters[4].Value = IsAPM;
            DataSet ds = new DataSet();
            // Runs the fault-message procedure for the event log.
            ds = DbHelperMySQL.RunProcedure("FaultMsg_GetReport_Black_Tao", parameters, "ds");
            // Only the first table is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 票发行汇总表
        /// <summary>
        /// 票发行汇总表
        /// </summary>
        /// <param name="StartTm">开始时间</param>
        /// <param name="EndTm">结束时间</param>
        /// <param name="devName">出票设备号</param>
        public DataTable GetTicketSummary(DateTime StartTm, DateTime EndTm, string devName)
        {
            // The issue summary has just three parameters: a date window and a ticket-issuing
            // device name, with no car park code.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rdateStart",  MySqlDbType.VarChar),
                                          new MySqlParameter("rdateEnd",    MySqlDbType.VarChar),
                                          new MySqlParameter("rdevName",    MySqlDbType.VarChar)
                                         };
            // Start and end go into rdateStart and rdateEnd as formatted text.
            parameters[0].Value = GetTimeFormat(StartTm);
            parameters[1].Value = GetTimeFormat(EndTm);
            // devName is forwarded as given.
            parameters[2].Value = devName;
            DataSet ds = new DataSet();
            // Runs the ticket issue summary procedure.
            ds = DbHelperMySQL.RunProcedure("TicketIssueSummary_ZYB", parameters, "ds");
            // The first table of the result is returned.
            return ds.Tables[0];
        }
        #endregion

        #region 得到一段时间内的收费员缴费信息
        /// <summary>
        /// 得到一段时间内的收费员缴费信息
        /// </summary>
        /// <param name="stDealTime"></param>
        /// <param name="edDealTime"></param>
        /// <param name="uCode"></param>
        /// <param name="PcAdr"></param>
        /// <param name="TicketNo"></param>
        /// <returns></returns>
        public DataTable CouponBargainInfoTemp_GetList(DateTime stDealTime, DateTime edDealTime, string uCode, string PcAdr, string TicketNo)
        {
            // There are five VarChar parameters, and the last one, rNo, carries the ticket number.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rstDealTime",  MySqlDbType.VarChar),
                                          new MySqlParameter("redDealTime",  MySqlDbType.VarChar),
                                          new MySqlParameter("ruCode",  MySqlDbType.VarChar),
                                          new MySqlParameter("rPcAdr",  MySqlDbType.VarChar),
                                          new MySqlParameter("rNo",  MySqlDbType.VarChar)
                                         };
            // The deal-time window is formatted like every other time bound in the class.
            parameters[0].Value = GetTimeFormat(stDealTime);
            parameters[1].Value = GetTimeFormat(edDealTime);
            // uCode, PcAdr and TicketNo fill slots 2 to 4 in that order.
            parameters[2].Value = uCode;
            parameters[3].Value = PcAdr;
            parameters[4].Value = TicketNo;
            // The result is assigned straight from RunProcedure, with no placeholder DataSet.
            DataSet ds1 = DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_GetList_ZL", parameters, "ds");
            // Only the first table is returned.
            return ds1.Tables[0];
        }
        #endregion

        #region 得到一段时间内的收费员缴费信息历史
        /// <summary>
        /// 得到一段时间内的收费员缴费信息
        /// </summary>
        /// <param name="stDealTime"></param>
        /// <param name="edDealTime"></param>
        /// <param name="uCode"></param>
        /// <param name="PcAdr"></param>
        /// <param name="TicketNo"></param>
        /// <returns></returns>
        public DataTable CouponBargainInfoTemp_GetListHis(DateTime stDealTime, DateTime edDealTime, string uCode, string PcAdr, string TicketNo)
        {
            // The array is the same as in CouponBargainInfoTemp_GetList.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("rstDealTime",  MySqlDbType.VarChar),
                                          new MySqlParameter("redDealTime",  MySqlDbType.VarChar),
                                          new MySqlParameter("ruCode",  MySqlDbType.VarChar),
                                          new MySqlParameter("rPcAdr",  MySqlDbType.VarChar),
                                          new MySqlParameter("rNo",  MySqlDbType.VarChar)
                                         };
            // Both deal times are converted to text.
            parameters[0].Value = GetTimeFormat(stDealTime);
            parameters[1].Value = GetTimeFormat(edDealTime);
            parameters[2].Value = uCode;
            parameters[3].Value = PcAdr;
            parameters[4].Value = TicketNo;
            // Calls the His procedure; the arguments match the method above.
            DataSet ds1 = DbHelperMySQL.RunProcedure("CouponBargainInfoHis_GetList_ZL", parameters, "ds");
            // The first table is returned.
            return ds1.Tables[0];
        }
        #endregion

        #region 强制开闸记录
        /// <summary>
        /// 强制开闸记录
        /// </summary>
        /// <param name="uName">用户名</param>
        /// <param name="tmBgn"></param>
        /// <param name="tmEnd"></param>
        /// <param name="devadr"></param>
        /// <param name="isNormal">1为无人值守</param>
        /// <returns></returns>
        public DataTable GetForceOpenBanister(string uName, DateTime tmBgn, DateTime tmEnd, string devadr, int isNormal)
        {
            // Unlike the reports, the first parameter here is a user name, and the time bounds sit
            // in slots 1 and 2. The last parameter is an Int32.
            MySqlParameter[] parameters ={
                                          new MySqlParameter("ruName",  MySqlDbType.VarChar),
                                          new MySqlParameter("rtmBgn",  MySqlDbType.VarChar),
                                          new MySqlParameter("rtmEnd",  MySqlDbType.VarChar),
                                          new MySqlParameter("rdevadr",  MySqlDbType.VarChar),
                                          new MySqlParameter("risNormal",  MySqlDbType.Int32)
                                         };
            // uName fills slot 0, so the time assignments below use indexes 1 and 2.
            parameters[0].Value = uName;
            parameters[1].Value = GetTimeFormat(tmBgn);
            parameters[2].Value = GetTimeFormat(tmEnd);
            parameters[3].Value = devadr;
            // isNormal is sent as an integer. The doc comment gives 1 as the unattended case.
            parameters[4].Value = isNormal;
            // The table is selected by the name "ds", the same string passed to RunProcedure,
            // instead of by position as the other methods do.
            return DbHelperMySQL.RunProcedure("ForceOpenBanister_GetList_ZL", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 得到车场的收费统计信息(他)
        /// <summary>
        /// 得到车场的收费统计信息
        /// </summary>
        /// <param name="payTag"></param>
        /// <param name="PrintTag"></param>
        /// <param name="payPcAdr"></param>
        /// <param name="beginOutTm"></param>
        /// <param name="endOutTm"></param>
        /// <param name="SerNum"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataSet GetTckCommonInfo(int payTag, int PrintTag, string payPcAdr, DateTime? beginOutTm, DateTime? endOutTm, string SerNum, int PageIndex, int PageSize, out int RecordCount,string TckNo)
        {

            // This array has nine parameters, ordered differently from the method signature. Each
            // assignment below must use the index of the matching declaration, not the position of
            // the argument.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rreceiveTckTag", MySqlDbType.Int32),
                    new MySqlParameter("rpayTmBgn", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmEnd", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTag", MySqlDbType.Int32),
                    new MySqlParameter("rserNum", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rTckNo",MySqlDbType.VarChar)
                };
            // The payment device comes first in this array, although it is the third argument of
            // the method.
            parameters[0].Value = payPcAdr;
            // PrintTag is sent under the name rreceiveTckTag.
            parameters[1].Value = PrintTag;
            // beginOutTm is nullable. A null value makes GetTimeFormat return an empty string, so
            // an open start reaches the procedure as "".
            parameters[2].Value = GetTimeFormat(beginOutTm);
            // A null end time is handled the same way and sent as an empty string.
            parameters[3].Value = GetTimeFormat(endOutTm);
            parameters[4].Value = payTag;
            parameters[5].Value = SerNum;
            // PageIndex and PageSize are passed unchanged. Whether pages count from 0 or 1 is
            // decided by the procedure.
            parameters[6].Value = PageIndex;
            parameters[7].Value = PageSize;
            // The ticket number is the last slot, matching rTckNo.
            parameters[8].Value = TckNo;
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure("TckBargainInfoDetailTemp_GetList_En_Tao", parameters, "ds");
            // The total comes from the first cell of the second table, so the procedure must
            // return the page rows first and a count row second. For example, if that cell holds
            // 45, RecordCount is 45.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            // The whole DataSet is returned, with the count table still inside it.
            return ds;
        }

        /// <summary>
        /// 得到车场的收费统计信息
        /// </summary>
        /// <param name="payPcAdr"></param>
        /// <param name="beginOutTm"></param>
        /// <param name="endOutTm"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataSet GetTckNormalInfo(string payPcAdr, DateTime? beginOutTm, DateTime? endOutTm, int PageIndex, int PageSize,int paytga, out int RecordCount, string TckNo)
        {
            // These seven parameters put the time bounds first, unlike GetTckCommonInfo, so
            // indexes here do not line up with that method.
            MySqlParameter[] parameters = {
               
                    new MySqlParameter("rpayTmBgn", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmEnd", MySqlDbType.VarChar),
                    new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rTckNo",MySqlDbType.VarChar)
                };

            // Nullable bounds become empty strings when null, as in the method above.
            parameters[0].Value = GetTimeFormat(beginOutTm);
            parameters[1].Value = GetTimeFormat(endOutTm);
            parameters[2].Value = payPcAdr;
            parameters[3].Value = PageIndex;
            parameters[4].Value = PageSize;
            // The argument spelled paytga fills the slot named rpayTag.
            parameters[5].Value = paytga;
            parameters[6].Value = TckNo;
            // The result is assigned directly from RunProcedure.
            DataSet ds = DbHelperMySQL.RunProcedure("TckBargainInfoDetailTemp_GetListNormal_TY", parameters, "ds");
            // As above, the second table's first cell supplies the total row count.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            // The whole DataSet is returned, including the count table.
            return ds;
        }

        /// <summary>
        /// 得到车场的收费统计历史表信息
        /// </summary>
        /// <param name="payTag"></param>
        /// <param name="PrintTag"></param>
        /// <param name="payPcAdr"></param>
        /// <param name="beginOutTm"></param>
        /// <param name="endOutTm"></param>
        /// <param name="SerNum"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataSet GetTckHisCommonInfo(int payTag, int PrintTag, string payPcAdr, DateTime? beginOutTm, DateTime? endOutTm, string SerNum, int PageIndex, int PageSize, out int RecordCount)
        {
            // There are eight parameters: the same order as GetTckCommonInfo but without a ticket
            // number slot.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rreceiveTckTag", MySqlDbType.Int32),
                    new MySqlParameter("rpayTmBgn", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmEnd", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTag", MySqlDbType.Int32),
                    new MySqlParameter("rserNum", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
                };
            parameters[0].Value = payPcAdr;
            parameters[1].Value = PrintTag;
            // Null time bounds become empty strings.
            parameters[2].Value = GetTimeFormat(beginOutTm);
            parameters[3].Value = GetTimeFormat(endOutTm);
            parameters[4].Value = payTag;
            parameters[5].Value = SerNum;
            parameters[6].Value = PageIndex;
            parameters[7].Value = PageSize;
            DataSet ds = new DataSet();
            // Runs the His detail procedure.
            ds = DbHelperMySQL.RunProcedure("TckBargainInfoDetailHis_GetList_En_WBQ", parameters, "ds");
            // This method alone checks for a null result. In that case RecordCount is set to 0 and
            // null is returned to the caller.
            if (ds == null)
            {
                RecordCount = 0;
            }
            else {
                // A non-null result must still contain a second table with at least one row for
                // the count to be read.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            }
            // The DataSet, or null, goes back to the caller.
            return ds;
        }
        /// <summary>
        /// 得到车场的收费统计历史表信息
        /// </summary>
        /// <param name="payPcAdr"></param>
        /// <param name="beginOutTm"></param>
        /// <param name="endOutTm"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataSet GetTckHisNormalInfo(string payPcAdr, DateTime? beginOutTm, DateTime? endOutTm, int PageIndex, int PageSize,int payTag,string tckCode, out int RecordCount)
        {
            // The seven parameters follow the same order as GetTckNormalInfo, with the ticket code
            // last under the name rtckCode.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rpayTmBgn", MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmEnd", MySqlDbType.VarChar),
                    new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rtckCode",MySqlDbType.VarChar)
                
                };
            // Null start or end times are sent as empty strings.
            parameters[0].Value = GetTimeFormat(beginOutTm);
            parameters[1].Value = GetTimeFormat(endOutTm);
            parameters[2].Value = payPcAdr;
            parameters[3].Value = PageIndex;
            parameters[4].Value = PageSize;
            parameters[5].Value = payTag;
            // tckCode is forwarded as given.
            parameters[6].Value = tckCode;
            DataSet ds = new DataSet();
            // Calls the His normal-detail procedure.
            ds = DbHelperMySQL.RunProcedure("TckBargainInfoDetailHis_GetListNormal_TY", parameters, "ds");
            // The count is read from the second table without the null check used in
            // GetTckHisCommonInfo.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            // The full DataSet is returned.
            return ds;
        }
        #endregion
        #region 转换为数据库时间
        /// <summary>
        /// 转换为数据库时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private string GetTimeFormat(DateTime? dateTime) {
            // Reading .Value on a null DateTime? throws InvalidOperationException. The catch turns
            // that into the empty-string result.
            try
            {
                // HH gives a 24-hour clock and each field is zero-padded, so 9:05:03 in the
                // evening becomes "21:05:03" after the date part.
                return dateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                // This is reached when the nullable input is null. Only the paged methods, which
                // take DateTime?, can pass a null.
                return "";
            }
        }
        #endregion
    }
}
