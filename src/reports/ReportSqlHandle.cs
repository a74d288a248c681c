/*
 * Builds MySQL stored-procedure calls for ticket and billing reports: each public method packs its
 * arguments into a MySqlParameter array and hands it to DbHelperMySQL.RunProcedure, returning the
 * DataSet it gives back. Every nullable DateTime argument passes through GetTimeFormat, which
 * turns it into text for a VarChar parameter. The methods share no state and build fresh
 * parameters on each call, so they may be called in any order. The paged variants add start and
 * end indices that are passed to the procedure unchanged.
 */
using System;
using System.Data;
using IDAL.reports;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.reports
{
    /// <summary>
    /// Implements IReportSqlHandle with no fields, so an instance carries nothing from one call to
    /// the next.
    /// </summary>
    public class ReportSqlHandle : IReportSqlHandle
    {
        /// <summary>
        /// Sends type, device address, a time window and a row range sIndex to eIndex to
        /// TckBargainInfo_GetDayListByEntranceByPage_WJ.
        /// </summary>
        public DataSet GetDayListByEntranceByPage(int type, string inDevAdr, DateTime? sTm, DateTime? eTm, int sIndex, int eIndex)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32),
                    new MySqlParameter("rendIndex",MySqlDbType.Int32)};
            // index walks the array in declaration order, so the assignments below must stay in
            // step with the parameter list above. Adding a parameter in one place but not the
            // other shifts every later value into the wrong named slot; for example, the start
            // time would land in rinDevAdr.
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = inDevAdr;
            // A null sTm or eTm is sent as an empty string from GetTimeFormat, not as DBNull.
            parameters[index++].Value = GetTimeFormat(sTm);
            parameters[index++].Value = GetTimeFormat(eTm);
            parameters[index++].Value = sIndex;
            parameters[index++].Value = eIndex;
            return DbHelperMySQL.RunProcedure("TckBargainInfo_GetDayListByEntranceByPage_WJ", parameters, "ds");
        }
        /// <summary>
        /// Same layout as GetDayListByEntranceByPage, with startHour and endHour inserted between
        /// the time window and the row range. The hours are plain ints with no range check here, so
        /// a value such as 25 reaches the procedure unchanged.
        /// </summary>
        public DataSet GetHourReportByPage(int type, string inDevAdr, DateTime? sTm, DateTime? eTm, int startHour, int endHour, int sIndex, int eIndex)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar),
                    new MySqlParameter("rstartHour",MySqlDbType.Int32),
                    new MySqlParameter("rendHour",MySqlDbType.Int32),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32),
                    new MySqlParameter("rendIndex",MySqlDbType.Int32)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = inDevAdr;
            parameters[index++].Value = GetTimeFormat(sTm);
            parameters[index++].Value = GetTimeFormat(eTm);
            parameters[index++].Value = startHour;
            parameters[index++].Value = endHour;
            parameters[index++].Value = sIndex;
            parameters[index++].Value = eIndex;
            return  DbHelperMySQL.RunProcedure("TckBargainInfo_GetHourReportByPage_WJ", parameters, "ds");
        }
        /// <summary>
        /// Unpaged counterpart of GetHourReportByPage. It sends the same first six values without
        /// rstartIndex and rendIndex, to a different procedure.
        /// </summary>
        public DataSet GetHourReport(int type, string inDevAdr, DateTime? sTm, DateTime? eTm, int startHour, int endHour)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar),
                    new MySqlParameter("rstartHour",MySqlDbType.Int32),
                    new MySqlParameter("rendHour",MySqlDbType.Int32)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = inDevAdr;
            parameters[index++].Value = GetTimeFormat(sTm);
            parameters[index++].Value = GetTimeFormat(eTm);
            parameters[index++].Value = startHour;
            parameters[index++].Value = endHour;
            return DbHelperMySQL.RunProcedure("TckBargainInfo_GetHourReport_WJ", parameters, "ds");
        }
        /// <summary>
        /// Unlike the other methods, it takes a caller-supplied string tmSum, placed between the
        /// device address and the time window, and it has no row range.
        /// </summary>
        public DataSet BISummary(int type, string inDevAdr, string tmSum, DateTime? startTm, DateTime? endTm)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rtmSum",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = inDevAdr;
            // tmSum is neither parsed nor checked here; the procedure receives exactly the text
            // the caller gave.
            parameters[index++].Value = tmSum; 
            parameters[index++].Value = GetTimeFormat(startTm);
            parameters[index++].Value = GetTimeFormat(endTm); 
            return DbHelperMySQL.RunProcedure("BI_Summary_SH", parameters, "ds");
        }
        /// <summary>
        /// dwellTime is also a raw string, placed third, before the time window. The procedure
        /// receives it as typed by the caller, with no conversion like the one applied to the
        /// DateTime arguments.
        /// </summary>
        public DataSet DailyCountSummary(int type, string inDevAdr,
           string dwellTime,
         DateTime? sTm, DateTime? eTm, int startIndex, int endIndex)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                       new MySqlParameter("rdwellTime",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32),
                    new MySqlParameter("rendIndex",MySqlDbType.Int32)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = inDevAdr;
            parameters[index++].Value = dwellTime;
            parameters[index++].Value = GetTimeFormat(sTm);
            parameters[index++].Value = GetTimeFormat(eTm);
            parameters[index++].Value = startIndex;
            parameters[index++].Value = endIndex;
            return DbHelperMySQL.RunProcedure("TckBargainInfo_DailyCountSummary_WJ", parameters, "ds");
        }
        /// <summary>
        /// Takes the most filters: a ticket code plus three separate time windows (in, out, pay),
        /// with each bound given its own VarChar parameter. Each bound is converted independently,
        /// so a null in one window leaves the others formatted normally.
        /// </summary>
        public DataSet GetTckListByPage(int type, string tckCode, string inDevAdr, DateTime? inTmS, DateTime? inTmE, DateTime? outTmS, DateTime? outTmE, DateTime? payTmS, DateTime? payTmE, int sIndex, int eIndex)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rtckCode",MySqlDbType.VarChar),
                    new MySqlParameter("rinDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rinTmS",MySqlDbType.VarChar),
                    new MySqlParameter("rinTmE",MySqlDbType.VarChar),
                    new MySqlParameter("routTmS",MySqlDbType.VarChar),
                    new MySqlParameter("routTmE",MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmS",MySqlDbType.VarChar),
                    new MySqlParameter("rpayTmE",MySqlDbType.VarChar),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32),
                    new MySqlParameter("rendIndex",MySqlDbType.Int32)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = tckCode;
            parameters[index++].Value = inDevAdr;
            // The six time bounds must stay in the order rinTmS, rinTmE, routTmS, routTmE,
            // rpayTmS, rpayTmE; swapping two of these lines sends the in and out windows to the
            // wrong names.
            parameters[index++].Value = GetTimeFormat(inTmS);
            parameters[index++].Value = GetTimeFormat(inTmE);
            parameters[index++].Value = GetTimeFormat(outTmS);
            parameters[index++].Value = GetTimeFormat(outTmE);
            parameters[index++].Value = GetTimeFormat(payTmS);
            parameters[index++].Value = GetTimeFormat(payTmE);
            parameters[index++].Value = sIndex;
            parameters[index++].Value = eIndex;
            return DbHelperMySQL.RunProcedure("TckBargainInfo_GetListByPage_WJ", parameters, "ds");
        }
        /// <summary>
        /// Filters on payDevAdr instead of inDevAdr and calls the detail-table procedure; otherwise
        /// it is laid out like GetDayListByEntranceByPage.
        /// </summary>
        public DataSet DailyAmountSummary(int type, string payDevAdr,  DateTime? sTm, DateTime? eTm, int sIndex, int eIndex)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype",MySqlDbType.Int32),
                    new MySqlParameter("rpayDevAdr",MySqlDbType.VarChar),
                    new MySqlParameter("rstartTm",MySqlDbType.VarChar),
                    new MySqlParameter("rendTm",MySqlDbType.VarChar),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32),
                    new MySqlParameter("rendIndex",MySqlDbType.Int32)};
            int index = 0;
            parameters[index++].Value = type;
            parameters[index++].Value = payDevAdr;
            parameters[index++].Value = GetTimeFormat(sTm);
            parameters[index++].Value = GetTimeFormat(eTm);
            parameters[index++].Value = sIndex;
            parameters[index++].Value = eIndex;
            return DbHelperMySQL.RunProcedure("TckBargainInfoDetail_DailyAmountSummary_SH", parameters, "ds");
        }
        /// <summary>
        /// Converts a nullable time to text for the VarChar parameters. A present value is written
        /// year-month-day, then a 24-hour, zero-padded time, so 9:05:03 in the evening becomes
        /// "21:05:03" after the date part.
        /// </summary>
        private string GetTimeFormat(DateTime? dateTime)
        {
            try
            {
                // Reading Value on a null DateTime? throws InvalidOperationException, and the
                // catch below turns that into the empty-string result.
                DateTime d = dateTime.Value;
                return d.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                // The catch is bare, so any exception raised in the try block gives this same
                // empty string, which callers store directly as the parameter value.
                return "";
            }
        }
    }
}
