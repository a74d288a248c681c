/*
 * Reads and exports parking in/out history, card top-up history and related records from MySQL by
 * calling named stored procedures through the DbHelperMySQL helper. Every method takes the same
 * path: build a fixed array of typed MySqlParameter objects, copy the caller's arguments into it
 * by array index, run one procedure, then unpack the result. Paged lookups return the first result
 * table and pass the second back through an out argument or a count. Other lookups return one
 * table by name, exports return an int, and deletes return a bool. The class holds no fields, so
 * calls share no state and can be made in any order.
 */
using IDAL.hisParkMsg;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;

namespace MySqlDAL.hisParkMsg
{
    /// <summary>
    /// Implements IHisInOutSqlHandle with one method per stored procedure. Nothing is cached
    /// between calls, so every result comes straight from the database. Arguments are forwarded as
    /// given: this class does no trimming, range checks or null checks of its own.
    /// </summary>
    public class HisInOutSqlHandle : IHisInOutSqlHandle
    {
        /// <summary>
        /// 历史记录查看月卡出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="aDdr"></param>
        /// <param name="userName"></param>
        /// <param name="carNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="cdType"></param>
        /// <param name="Abnormal"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <param name="GateNo"></param>
        /// <returns></returns>
        public DataTable GetMonCdInOutInfoHis(string cdCode, string outDevName, string outUName, string aDdr, string userName, string carNum, DateTime outTmBgn, DateTime outTmEnd, string cdType, int Abnormal, int PageIndex, int PageSize, out DataTable dt, string GateNo)
        {
            // Paged lookup of month-card exit history. The thirteen arguments go to
            // MonCdInOutInfoHis_GetList_Li. The first result table is returned and the second is
            // passed back through dt, so the procedure must produce at least two result sets.
            DataSet ds = new DataSet();
            // Parameter names, types and sizes must match the procedure's declared inputs. Order
            // matters too, because the values below are assigned by index. Inserting a new entry
            // anywhere but the end would shift every later assignment onto the wrong parameter.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // Each index matches the array slot above. Slot 0 is rcdCode and slots 6 and 7 are the
            // time window. Slot 9 receives Abnormal under the name rchargeError, and slot 12
            // receives GateNo, which comes after the two paging values.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = aDdr;
            parm[4].Value = userName;
            parm[5].Value = carNum;
            parm[6].Value = outTmBgn;
            parm[7].Value = outTmEnd;
            parm[8].Value = cdType;
            parm[9].Value = Abnormal;
            parm[10].Value = PageIndex;
            parm[11].Value = PageSize;
            parm[12].Value = GateNo;
            // The third argument is a table name for the helper. This method reads tables by
            // position, so that name does not decide which table the caller gets.
            ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoHis_GetList_Li", parm, "ds");
            // Tables[1] is read by position. If the procedure returns only one result set, the
            // DataTableCollection indexer throws IndexOutOfRangeException and the method exits
            // without returning either table.
            dt = ds.Tables[1];
            // Returns the first result set. Together with dt, the caller receives both tables from
            // a single procedure call.
            return ds.Tables[0];
        }

        /// <summary>
        /// Same shape as GetMonCdInOutInfoHis, with the same thirteen parameters in the same order,
        /// names and sizes. The only difference is that it runs
        /// MonCdInOutInAreaInfoHis_GetList_Tao, and it has the same two-result-set requirement.
        /// </summary>
        public DataTable GetMonCdInOutInAreaInfoHis(string cdCode, string outDevName, string outUName, string aDdr, string userName, string carNum, DateTime outTmBgn, DateTime outTmEnd, string cdType, int Abnormal, int PageIndex, int PageSize, out DataTable dt, string GateNo)
        {
            DataSet ds = new DataSet();
            // Array order is the contract with the index-based assignments below. rGateNo stays
            // last, matching slot 12.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // Values go in by index: carNum goes to slot 5 (rcarNo) and PageSize to slot 11. The
            // C# argument names and the procedure parameter names differ, so match them by
            // position, not by spelling.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = aDdr;
            parm[4].Value = userName;
            parm[5].Value = carNum;
            parm[6].Value = outTmBgn;
            parm[7].Value = outTmEnd;
            parm[8].Value = cdType;
            parm[9].Value = Abnormal;
            parm[10].Value = PageIndex;
            parm[11].Value = PageSize;
            parm[12].Value = GateNo;
            // Apart from this procedure name, the call matches GetMonCdInOutInfoHis exactly.
            ds = DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoHis_GetList_Tao", parm, "ds");
            // Needs a second result set; with only one, this positional read throws before
            // anything is returned.
            dt = ds.Tables[1];
            // Returns the first result set to the caller.
            return ds.Tables[0];
        }

        /// <summary>
        /// 历史记录查看月卡出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="aDdr"></param>
        /// <param name="userName"></param>
        /// <param name="carNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <returns></returns>
        public DataTable GetMonCdInOutInfoHisOut(string cdCode, string outDevName, string outUName, string aDdr, string userName, string carNum, DateTime outTmBgn, DateTime outTmEnd, string cdType)
        {
            // Unpaged month-card exit lookup: nine filters, no paging and no abnormal flag, with
            // one table returned. MonCdInOutInfoHis_GetList_MA receives the same first nine
            // parameters, in the same order and sizes, as the paged lookups above.
            DataSet ds = new DataSet();
            // These nine entries are the start of the paged array, so slots 0 to 8 mean the same
            // thing in both methods.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10)
            };
            // cdType fills the last slot, 8 (rcdType). No paging values are sent, so the procedure
            // alone decides how many rows come back.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = aDdr;
            parm[4].Value = userName;
            parm[5].Value = carNum;
            parm[6].Value = outTmBgn;
            parm[7].Value = outTmEnd;
            parm[8].Value = cdType;
            // Called with the table name "ds", which the next line uses to look the table up.
            ds = DbHelperMySQL.RunProcedure("MonCdInOutInfoHis_GetList_MA", parm, "ds");
            // Looks the table up by name. DataTableCollection returns null, not an exception, when
            // no table has that name, so callers must be ready for a null result.
            return ds.Tables["ds"];
        }
        /// <summary>
        /// 导出所有月卡记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="aDdr"></param>
        /// <param name="userName"></param>
        /// <param name="carNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="cdType"></param>
        /// <param name="path"></param>
        /// <param name="Abnormal"></param>
        /// <returns></returns>
        public int ExportMonCdInOutInfoHisOut(string cdCode, string outDevName, string outUName, string aDdr, string userName, string carNum, DateTime outTmBgn, DateTime outTmEnd, string cdType,string path,int Abnormal, string GateNo)
        {
            // Export of month-card exit history, with the caller's path passed to the procedure as
            // rpath. RecordCount starts at 0 and is replaced through the helper's out argument.
            int RecordCount = 0;
            // Twelve parameters: the nine shared filters, then rpath declared without a size,
            // rchargeError declared as Int16, and rGateNo.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
                new MySqlParameter("rchargeError",MySqlDbType.Int16),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // Abnormal, a C# int, goes into the Int16 slot 10. Path goes to slot 9 and GateNo to
            // slot 11.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = aDdr;
            parm[4].Value = userName;
            parm[5].Value = carNum;
            parm[6].Value = outTmBgn;
            parm[7].Value = outTmEnd;
            parm[8].Value = cdType;
            parm[9].Value = path;
            parm[10].Value = Abnormal;
            parm[11].Value = GateNo;
            // The helper's int result decides what is returned. If it is zero, the out count is
            // returned; anything else gives 0. Example: a result of 0 with RecordCount 125 returns
            // 125, while a result of 1 returns 0 whatever RecordCount holds.
            if (DbHelperMySQL.RunProcedure("MonCdInOutInfoHis_Export_Tao", out RecordCount, parm) != 0)
            {
                // A helper result of 0 with a count of 0 also returns 0, so the caller sees both
                // cases as the same value.
                return 0;
            }
            // Returns the count the helper reported through its out argument for this procedure
            // call.
            return RecordCount;
        }

        /// <summary>
        /// Same twelve parameters and the same return rule as ExportMonCdInOutInfoHisOut, but it
        /// runs MonCdInOutInAreaInfoHis_Export_Tao.
        /// </summary>
        public int ExportMonCdInOutInAreaInfoHis(string cdCode, string outDevName, string outUName, string aDdr, string userName, string carNum, DateTime outTmBgn, DateTime outTmEnd, string cdType, string path, int Abnormal, string GateNo)
        {
            int RecordCount = 0;
            // Must stay identical in order to the value assignments below. rpath is in slot 9 and
            // Int16 rchargeError in slot 10.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
                new MySqlParameter("rchargeError",MySqlDbType.Int16),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // cdType fills slot 8, path slot 9, Abnormal slot 10 and GateNo slot 11.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = aDdr;
            parm[4].Value = userName;
            parm[5].Value = carNum;
            parm[6].Value = outTmBgn;
            parm[7].Value = outTmEnd;
            parm[8].Value = cdType;
            parm[9].Value = path;
            parm[10].Value = Abnormal;
            parm[11].Value = GateNo;
            // A nonzero helper result discards the count; only a zero result lets RecordCount
            // through.
            if (DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoHis_Export_Tao", out RecordCount, parm) != 0)
            {
                // This 0 cannot be told apart from a successful export that reported zero rows.
                return 0;
            }
            // Count written by the helper through its out argument.
            return RecordCount;
        }

        /// <summary>
        /// 历史记录查看月卡补票
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="devName"></param>
        /// <param name="uName"></param>
        /// <param name="pasAddr"></param>
        /// <param name="pasUserName"></param>
        /// <param name="pasCarNum"></param>
        /// <param name="dealTmBgn"></param>
        /// <param name="dealTmEnd"></param>
        /// <param name="cdType"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataTable GetMonCdPassbackInOutInfoHis(string cdCode, string devName, string uName, string pasAddr, string pasUserName, string pasCarNum, DateTime dealTmBgn, DateTime dealTmEnd, string cdType, int PageIndex, int PageSize, out int RecordCount)
        {
            // Paged month-card passback lookup. Unlike the other paged methods, it returns a
            // number from the second result set instead of the table: the first cell of that
            // table's first row.
            DataSet ds = new DataSet();
            // Eleven parameters. Device and user filters use rdevName and ruName, and the time
            // window uses the rdealTm names, unlike the exit lookups; sizes match theirs.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                new MySqlParameter("rdevName",MySqlDbType.VarChar, 10),
                new MySqlParameter("ruName",MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rdealTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdealTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType",MySqlDbType.VarChar,10),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
             };
            // dealTmBgn and dealTmEnd fill slots 6 and 7. PageIndex and PageSize fill slots 9 and
            // 10.
            parm[0].Value = cdCode;
            parm[1].Value = devName;
            parm[2].Value = uName;
            parm[3].Value = pasAddr;
            parm[4].Value = pasUserName;
            parm[5].Value = pasCarNum;
            parm[6].Value = dealTmBgn;
            parm[7].Value = dealTmEnd;
            parm[8].Value = cdType;
            parm[9].Value = PageIndex;
            parm[10].Value = PageSize;
            // Must return at least two result sets for the count read that follows.
            ds = DbHelperMySQL.RunProcedure("MonCdPassbackInOutInfoHis_GetList_TW", parm, "ds");
            // Convert.ToInt32 accepts the cell whether it arrives as int, long or decimal; a cell
            // holding 37 gives RecordCount 37. An empty second table throws at Rows[0], and a
            // DBNull cell makes Convert.ToInt32 throw InvalidCastException.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            // Returns the first result set, the page rows; RecordCount was set before this return.
            return ds.Tables[0];
        }


        /// <summary>
        ///  历史记录查看临时车出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="cdKdName"></param>
        /// <param name="carNum"></param>
        /// <param name="pcName"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataSet GetTmpCdInOutInfoHis(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum, string pcName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // Paged temporary-vehicle exit lookup that returns the whole DataSet. The caller
            // chooses which tables to read, and this method checks no table count.
            DataSet ds = new DataSet();
            // Thirteen parameters. rpayTag and rfreetime are the last two, and no other method in
            // this class sends rfreetime.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
                new MySqlParameter("rPCName", MySqlDbType.VarChar,20),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
                new MySqlParameter("rpayTag",MySqlDbType.Int32),
                new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };
            // chargeError goes to slot 5, pcName to slot 8 (rPCName), payTag to slot 11 and
            // freetime to slot 12.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            parm[8].Value = pcName;
            parm[9].Value = PageIndex;
            parm[10].Value = PageSize;
            parm[11].Value = payTag;
            parm[12].Value = freetime;

            // Calls TmpCdInOutInfoHis_GetList_Li with table name "ds".
            ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_GetList_Li", parm, "ds");
            // No table index is read here. A missing table only shows up later, as an exception or
            // null in the caller's own reads.
            return ds;
        }

        /// <summary>
        /// Area variant of GetTmpCdInOutInfoHis. It sends the same first twelve parameters without
        /// freetime and also returns the whole DataSet.
        /// </summary>
        public DataSet GetTmpCdInOutAreaHis(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum, string pcName, int PageIndex, int PageSize, int payTag)
        {
            DataSet ds = new DataSet();
            // Twelve entries matching GetTmpCdInOutInfoHis slot for slot, minus rfreetime.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
                new MySqlParameter("rPCName", MySqlDbType.VarChar,20),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
                new MySqlParameter("rpayTag",MySqlDbType.Int32)
            };
            // payTag is the last value, in slot 11.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            parm[8].Value = pcName;
            parm[9].Value = PageIndex;
            parm[10].Value = PageSize;
            parm[11].Value = payTag;

            // Runs TmpCdInoutInAreaInfoHis_GetList_ZL.
            ds = DbHelperMySQL.RunProcedure("TmpCdInoutInAreaInfoHis_GetList_ZL", parm, "ds");
            // The caller gets every result set the procedure produced.
            return ds;
        }

        /// <summary>
        /// 历史记录查看临时车出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="cdKdName"></param>
        /// <param name="carNum"></param>
        /// <param name="pcName"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHis_ZT(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum, string pcName, int PageIndex, int PageSize, out DataTable dt)
        {
            // Paged temporary-car exit lookup through TmpCdInOutInfoHis_GetList_ZT. It sends
            // eleven parameters, without payTag or freetime, and splits the result into two tables
            // like the month-card lookups.
            DataSet ds = new DataSet();
            // Eleven entries ending with the paging pair; the first nine match the other
            // temporary-car lookups.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
                new MySqlParameter("rPCName", MySqlDbType.VarChar,20),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };
            // PageIndex and PageSize fill slots 9 and 10 and are passed through unchanged.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            parm[8].Value = pcName;
            parm[9].Value = PageIndex;
            parm[10].Value = PageSize;
            // The table name "ds" is not used below, because both tables are read by position.
            ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_GetList_ZT", parm, "ds");
            // Throws IndexOutOfRangeException if the procedure returns fewer than two result sets.
            dt = ds.Tables[1];
            // Returns the first result set as the page rows.
            return ds.Tables[0];
        }
        /// <summary>
        /// 导出临时车历史记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="cdKdName"></param>
        /// <param name="carNum"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHisOut(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum, string path,int payTag)
        {
            // Temporary-car history export. It sends eight filters plus rpath and rpayTag to
            // TmpCdInOutInfoHis_Export_Tao and returns the table named "ds", not a record count.
            DataSet ds = new DataSet();
            // Ten entries: the eight shared temporary-car filters, then rpath without a size and
            // rpayTag.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
                new MySqlParameter("rpayTag",MySqlDbType.Int32)
            };
            // path goes to slot 8 and payTag to slot 9.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            parm[8].Value = path;
            parm[9].Value = payTag;
            // Table name "ds" must match the name read on the return line.
            ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_Export_Tao", parm, "ds");
            // Returns null when the DataSet holds no table named "ds".
            return ds.Tables["ds"];
        }

        /// <summary>
        ///  导出临时车历史记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="cdKdName"></param>
        /// <param name="carNum"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHisOut_HFH(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum, string path)
        {
            // Same as GetTmpCdInOutInfoHisOut without payTag; it calls
            // TmpCdInOutInfoHis_Export_HFH_Tao.
            DataSet ds = new DataSet();
            // Nine entries. The trailing comma in the initializer is legal C# and adds no element.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
            };
            // path is the last value, in slot 8.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            parm[8].Value = path;
            // Runs TmpCdInOutInfoHis_Export_HFH_Tao with table name "ds".
            ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_Export_HFH_Tao", parm, "ds");
            // Looked up by name, so the result is null if there is no "ds" table.
            return ds.Tables["ds"];
        }

        /// <summary>
        /// 导出临时车历史记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="cdKdName"></param>
        /// <param name="carNum"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHisOut_ZT(string cdCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string cdKdName, string carNum)
        {
            // Unpaged temporary-car list with only the eight shared filters: no path, payTag or
            // paging.
            DataSet ds = new DataSet();
            // Eight entries, identical to the first eight of the other temporary-car lookups.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcdKdName", MySqlDbType.VarChar,10),
                new MySqlParameter("rcarNum", MySqlDbType.VarChar,20)
            };
            // carNum, in slot 7, is the last value.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = cdKdName;
            parm[7].Value = carNum;
            // Runs TmpCdInOutInfoHisOut_GetList_ZT.
            ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoHisOut_GetList_ZT", parm, "ds");
            // Null if no table named "ds" came back.
            return ds.Tables["ds"];
        }
        /// <summary>
        /// 历史记录查看优惠出口明细
        /// </summary>
        /// <param name="tckCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <returns></returns>
        public DataTable GetTckBargainInfoHis(string tckCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError)
        {
            // Discount exit detail lookup. It filters by ticket code (rtckCode) instead of a card
            // code and returns one table by name.
            DataSet ds = new DataSet();
            // Six entries; rchargeError is the only numeric filter.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rtckCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32)
            };
            // tckCode goes to slot 0 and chargeError to slot 5.
            parm[0].Value = tckCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            // Runs TckBargainInfoHis_GetList_Li with table name "ds".
            ds = DbHelperMySQL.RunProcedure("TckBargainInfoHis_GetList_Li", parm, "ds");
            // Returns null when no table is named "ds".
            return ds.Tables["ds"];
        }
        /// <summary>
        /// Same six filters plus rpath for TckBargainInfoHis_Export_Tao. Unlike the month-card
        /// exports, it returns a table, not a count.
        /// </summary>
        public DataTable ExportTckBargainInfoHis(string tckCode, string outDevName, string outUName, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string path)
        {
            DataSet ds = new DataSet();
            // Seven entries; rpath, without a size, is last. The trailing comma adds no element.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rtckCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
            };
            // path fills slot 6.
            parm[0].Value = tckCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = outTmBgn;
            parm[4].Value = outTmEnd;
            parm[5].Value = chargeError;
            parm[6].Value = path;
            // The returned DataSet is searched by the name given here.
            ds = DbHelperMySQL.RunProcedure("TckBargainInfoHis_Export_Tao", parm, "ds");
            // Null if no table named "ds" exists.
            return ds.Tables["ds"];
        }
        /// <summary>
        /// Reads the tckCode column of every row in TckBargainInfoHis with plain SQL. There is no
        /// filter, paging or parameter, so the result grows with the table.
        /// </summary>
        public DataTable GetAllTckCode()
        {

            // string.Format with no format arguments returns the text unchanged. The statement is
            // fixed, so no caller input reaches the SQL.
            DataSet ds = DbHelperMySQL.Query(string.Format("select tckCode from TckBargainInfoHis"));
            // Looked up by name, so the result is null when the helper's DataSet has no table
            // called "ds".
            return ds.Tables["ds"];
        }

        /// <summary>
        /// 历史记录查看记次卡出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="lan"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdConsumeInfoPersonalHis(string cdCode, string outDevName, string outUName, string KindName, string UserName, string UserAdr, string CarNum, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string lan, int PageIndex, int PageSize, out DataTable dt)
        {
            // Paged lookup of count-card exit records with a language switch. Both procedures
            // receive the same twelve parameters and must return two result sets.
            DataSet ds = new DataSet();
            // The first parameter is named rcdNum while the argument is cdCode. KindName,
            // UserName, UserAdr and CarNum fill slots 3 to 6.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdNum",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName", MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };
            // outTmBgn and outTmEnd fill slots 7 and 8, and chargeError slot 9. lan is not sent;
            // it only picks the procedure.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = KindName;
            parm[4].Value = UserName;
            parm[5].Value = UserAdr;
            parm[6].Value = CarNum;
            parm[7].Value = outTmBgn;
            parm[8].Value = outTmEnd;
            parm[9].Value = chargeError;
            parm[10].Value = PageIndex;
            parm[11].Value = PageSize;
            // An exact, case-sensitive string comparison. "en" picks the _EN procedure, while
            // "EN", null or any other value runs AddMonCdConsumeInfoPersonalHis_GetList_Li.
            if (lan == "en")
                ds = DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalHis_GetList_Tao_EN", parm, "ds");
            else
                ds = DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalHis_GetList_Li", parm, "ds");
            // Either branch must return a second result set, or this read throws.
            dt = ds.Tables[1];
            // Returns the first result set as the page rows.
            return ds.Tables[0];
        }

        /// <summary>
        /// 导出记次卡出口类型记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="chargeError"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdConsumeInfoPersonalHisOut(string cdCode, string outDevName, string outUName, string KindName, string UserName, string UserAdr, string CarNum, DateTime outTmBgn, DateTime outTmEnd, int chargeError, string path)
        {
            // Count-card exit export. It sends eleven parameters ending with rpath to
            // AddMonCdConsumeInfoPersonalHis_GetList_MA and returns the "ds" table. There is no
            // language switch here.
            DataSet ds = new DataSet();
            // Same first ten entries as the paged count-card lookup, with rpath in place of the
            // paging pair.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdNum",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName", MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rpath",MySqlDbType.VarChar)
            };
            // path fills slot 10.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = KindName;
            parm[4].Value = UserName;
            parm[5].Value = UserAdr;
            parm[6].Value = CarNum;
            parm[7].Value = outTmBgn;
            parm[8].Value = outTmEnd;
            parm[9].Value = chargeError;
            parm[10].Value = path;
            // Table name "ds" is used on the next line.
            ds = DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalHis_GetList_MA", parm, "ds");
            // Null if the DataSet lacks a "ds" table.
            return ds.Tables["ds"];
        }

        /// <summary>
        /// 月卡与记次卡历史记录查看月卡与记次卡历史记录
        /// </summary>
        /// <param name="cdType"></param>
        /// <param name="userName"></param>
        /// <param name="concact"></param>
        /// <param name="carNumber"></param>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="LanguageType"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetMonCdAddInfoTemp(string cdType, string userName, string concact, string carNumber, string cdCode, string cashierName, DateTime bgnTm, DateTime endTm, string LanguageType, int PageIndex, int PageSize, out DataTable dt, string GateNo)
        {
            // Paged month- and count-card top-up history. Values are assigned in array order, not
            // signature order: cdCode goes first and cdType fifth, even though cdType is the first
            // argument.
            DataSet ds = new DataSet();
            // Eleven entries. The do-time window rdoTMBgTm/rdoTmEndTm comes right after the
            // cashier, and rGateNo is last.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("rcashierName", MySqlDbType.VarChar, 10),
                new MySqlParameter("rdoTMBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("rconcactAdr", MySqlDbType.VarChar,100),
                new MySqlParameter("rcarNumber", MySqlDbType.VarChar,20),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // cashierName fills slot 1, bgnTm and endTm slots 2 and 3, and concact slot 6
            // (rconcactAdr).
            parm[0].Value = cdCode;
            parm[1].Value = cashierName;
            parm[2].Value = bgnTm;
            parm[3].Value = endTm;
            parm[4].Value = cdType;
            parm[5].Value = userName;
            parm[6].Value = concact;
            parm[7].Value = carNumber;
            parm[8].Value = PageIndex;
            parm[9].Value = PageSize;
            parm[10].Value = GateNo;
            // Only the exact string "en" picks MonCdAddMonInfoHis_GetList_TW_EN; every other
            // LanguageType, including null, runs the _CH procedure.
            if (LanguageType == "en")
                ds = DbHelperMySQL.RunProcedure("MonCdAddMonInfoHis_GetList_TW_EN", parm, "MonCdAddMonInfoTemp");
            else
                ds = DbHelperMySQL.RunProcedure("MonCdAddMonInfoHis_GetList_TW_CH", parm, "MonCdAddMonInfoTemp");
            // Reads by position, so the table name MonCdAddMonInfoTemp passed above does not
            // matter here. A second result set is required.
            dt = ds.Tables[1];
            // Returns the first result set as the page rows.
            return ds.Tables[0];
        }
        /// <summary>
        /// 导出记次卡充值记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdPrepareHisOut(string cdCode, string cashierName, string KindName, string UserName, string UserAdr, string CarNum, DateTime bgnTm, DateTime endTm, string LanguageType, string path)
        {
            // Count-card top-up export with eleven parameters. It includes a validity window that
            // no argument feeds, plus the caller's do-time window and path.
            DataSet ds = new DataSet();
            // rvalidBgn and rvalidEnd sit in slots 6 and 7, before the do-time window in slots 8
            // and 9.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                new MySqlParameter("rcashierName", MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                new MySqlParameter("rvalidBgn",MySqlDbType.DateTime),
                new MySqlParameter("rvalidEnd",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rpath",MySqlDbType.VarChar)
            };
            // cdCode through CarNum fill slots 0 to 5 in signature order.
            parm[0].Value = cdCode;
            parm[1].Value = cashierName;
            parm[2].Value = KindName;
            parm[3].Value = UserName;
            parm[4].Value = UserAdr;
            parm[5].Value = CarNum;
            // rvalidBgn gets null here. No caller value reaches it, so the only date filter from
            // the caller is bgnTm/endTm.
            parm[6].Value = null;
            // rvalidEnd also gets null, matching rvalidBgn.
            parm[7].Value = null;
            parm[8].Value = bgnTm;
            parm[9].Value = endTm;
            parm[10].Value = path;
            if (LanguageType == "en")
                ds = DbHelperMySQL.RunProcedure("AddMonCdAddMonInfoHis_Export_Tao_CH", parm, "ds");
            else
                ds = DbHelperMySQL.RunProcedure("AddMonCdAddMonInfoHis_Export_Tao_CH", parm, "ds");
            // Reads the first table by position, not by the "ds" name, so it throws if no result
            // set came back.
            return ds.Tables[0];
        }
        /// <summary>
        /// 导出月卡与记次卡历史记录
        /// </summary>
        /// <param name="cdType"></param>
        /// <param name="userName"></param>
        /// <param name="concact"></param>
        /// <param name="carNumber"></param>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="LanguageType"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable ExportMonCdAddInfoTemp(string cdType, string userName, string concact, string carNumber, string cdCode, string cashierCode, DateTime bgnTm, DateTime endTm, string LanguageType, string path, string GateNo)
        {
            // Export counterpart of GetMonCdAddInfoTemp. It uses the same first eight slots, with
            // rpath replacing the paging pair and GateNo last.
            DataSet ds = new DataSet();
            // Ten entries whose first eight match GetMonCdAddInfoTemp's array.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("rcashierName", MySqlDbType.VarChar, 10),
                new MySqlParameter("rdoTMBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("rconcactAdr", MySqlDbType.VarChar,100),
                new MySqlParameter("rcarNumber", MySqlDbType.VarChar,20),
                new MySqlParameter("rpath",MySqlDbType.VarChar),
                new MySqlParameter("rGateNo",MySqlDbType.VarChar,10)
            };
            // Assignment follows array order: cdCode goes to slot 0, although the signature lists
            // cdType first.
            parm[0].Value = cdCode;
            // cashierCode fills the slot named rcashierName.
            parm[1].Value = cashierCode;
            parm[2].Value = bgnTm;
            parm[3].Value = endTm;
            parm[4].Value = cdType;
            parm[5].Value = userName;
            parm[6].Value = concact;
            parm[7].Value = carNumber;
            parm[8].Value = path;
            parm[9].Value = GateNo;
            // Exact, case-sensitive test: only "en" selects MonCdAddMonInfoHis_Export_Tao_EN.
            if (LanguageType == "en")
                ds = DbHelperMySQL.RunProcedure("MonCdAddMonInfoHis_Export_Tao_EN", parm, "MonCdAddMonInfoTemp");
            else
                ds = DbHelperMySQL.RunProcedure("MonCdAddMonInfoHis_Export_Tao_CH", parm, "MonCdAddMonInfoTemp");
            // Reads by the name passed to the helper, MonCdAddMonInfoTemp. The result is null if
            // no table carries that name.
            return ds.Tables["MonCdAddMonInfoTemp"];
        }

        /// <summary>
        /// 历史记录查看储值卡出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <returns></returns>
        public DataTable GetNumCdInOutInfoHis(string cdCode, string outDevName, string outUName, string KindName, string UserName, string UserAdr, string CarNum, DateTime outTmBgn, DateTime outTmEnd)
        {
            // Unpaged stored-value card exit lookup with nine filters, returning the "ds" table.
            DataSet ds = new DataSet();
            // Same nine entries as the start of the count-card exit arrays, including the name
            // rcdCode in slot 0.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName", MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime)
            };
            // outTmBgn and outTmEnd are the last two values, in slots 7 and 8.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = KindName;
            parm[4].Value = UserName;
            parm[5].Value = UserAdr;
            parm[6].Value = CarNum;
            parm[7].Value = outTmBgn;
            parm[8].Value = outTmEnd;
            // Runs NumCdInOutInfoHis_GetList_TW.
            ds = DbHelperMySQL.RunProcedure("NumCdInOutInfoHis_GetList_TW", parm, "ds");
            // Null when no "ds" table is present.
            return ds.Tables["ds"];
        }

        /// <summary>
        /// 导出储值卡出口
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="outTmBgn"></param>
        /// <param name="outTmEnd"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int ExportNumCdInOutInfoHis(string cdCode, string outDevName, string outUName, string KindName, string UserName, string UserAdr, string CarNum, DateTime outTmBgn, DateTime outTmEnd, string path)
        {
            // Stored-value card exit export. It passes path as rpath and reports a count under the
            // same rule as the month-card exports.
            int RecordCount = 0;
            // Ten entries: the nine lookup filters followed by rpath.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName", MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rpath",MySqlDbType.VarChar)
            };
            // path fills slot 9.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = outUName;
            parm[3].Value = KindName;
            parm[4].Value = UserName;
            parm[5].Value = UserAdr;
            parm[6].Value = CarNum;
            parm[7].Value = outTmBgn;
            parm[8].Value = outTmEnd;
            parm[9].Value = path;
            // A helper result of zero lets RecordCount through. Example: result 0 with count 40
            // returns 40, while any nonzero result returns 0.
            if (DbHelperMySQL.RunProcedure("NumCdInOutInfoHis_Export_Tao", out RecordCount, parm) != 0)
            {
                // Also indistinguishable from a zero-row export.
                return 0;
            }
            // Count reported through the helper's out argument.
            return RecordCount;
        }

        /// <summary>
        /// 查看储值卡补溢
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="devName"></param>
        /// <param name="uName"></param>
        /// <param name="UserName"></param>
        /// <param name="Address"></param>
        /// <param name="CarNo"></param>
        /// <param name="KindName"></param>
        /// <param name="dealTmBgn"></param>
        /// <param name="dealTmEnd"></param>
        /// <returns></returns>
        public DataTable GetNumCdPassbackInOutInfoHis(string cdCode, string devName, string uName, string UserName, string Address, string CarNo, string KindName, DateTime dealTmBgn, DateTime dealTmEnd)
        {
            // Unpaged stored-value passback lookup. The signature order differs from the array:
            // KindName is sent as rcdType in slot 6.
            DataSet ds = new DataSet();
            // Nine entries using the rdevName/ruName and rdealTm names, like the month-card
            // passback lookup.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar, 50),
                new MySqlParameter("rdevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("ruName",MySqlDbType.VarChar,10),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,50),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,10),
                new MySqlParameter("rcdType", MySqlDbType.VarChar,10),
                new MySqlParameter("rdealTmBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdealTmEndTm",MySqlDbType.DateTime)
             };
            // UserName goes to slot 3 (ruserName), Address to slot 4 (rADdr) and CarNo to slot 5
            // (rcarNo).
            parm[0].Value = cdCode;
            parm[1].Value = devName;
            parm[2].Value = uName;
            parm[3].Value = UserName;
            parm[4].Value = Address;
            parm[5].Value = CarNo;
            // KindName is written into the slot named rcdType.
            parm[6].Value = KindName;
            parm[7].Value = dealTmBgn;
            parm[8].Value = dealTmEnd;
            // Runs NumCdPassbackInOutInfoHis_GetList_TW.
            ds = DbHelperMySQL.RunProcedure("NumCdPassbackInOutInfoHis_GetList_TW", parm, "ds");
            // Null if no table named "ds" is returned.
            return ds.Tables["ds"];
        }

        /// <summary>
        /// 查看储值卡充值记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="LanguageType"></param>
        /// <returns></returns>
        public DataTable GetNumCdAddInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAdr, string CarNum, DateTime bgnTm, DateTime endTm, string LanguageType)
        {
            // Unpaged stored-value top-up lookup with a language switch. It returns the table
            // named NumCdAddMonInfoTemp.
            DataSet ds = new DataSet();
            // Eight entries; the do-time window is last.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                new MySqlParameter("rcashierName", MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName",MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum", MySqlDbType.VarChar,50),
                new MySqlParameter("rdoTMBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmEndTm",MySqlDbType.DateTime)
            };
            // bgnTm and endTm fill slots 6 and 7.
            parm[0].Value = cdCode;
            parm[1].Value = cashierName;
            parm[2].Value = KindName;
            parm[3].Value = UserName;
            parm[4].Value = UserAdr;
            parm[5].Value = CarNum;
            parm[6].Value = bgnTm;
            parm[7].Value = endTm;
            // Only "en" picks NumCdAddMonInfoHis_GetList_TW_EN; anything else runs the _CH
            // procedure.
            if (LanguageType == "en")
                ds = DbHelperMySQL.RunProcedure("NumCdAddMonInfoHis_GetList_TW_EN", parm, "NumCdAddMonInfoTemp");
            else
                ds = DbHelperMySQL.RunProcedure("NumCdAddMonInfoHis_GetList_TW_CH", parm, "NumCdAddMonInfoTemp");
            // The name must match the one both branches pass; otherwise the result is null.
            return ds.Tables["NumCdAddMonInfoTemp"];
        }

        /// <summary>
        /// 历史记录查看储值卡充值记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAdr"></param>
        /// <param name="CarNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="LanguageType"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdAddInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAdr, string CarNum, DateTime bgnTm, DateTime endTm, string LanguageType, int PageIndex, int PageSize, out DataTable dt)
        {
            // Paged top-up history. It uses the same eight filters as GetNumCdAddInfoTemp plus
            // paging and splits the result into two tables.
            DataSet ds = new DataSet();
            // Ten entries: the eight top-up filters, then rPageIndex and rPageSize.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                new MySqlParameter("rcashierName", MySqlDbType.VarChar,10),
                new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                new MySqlParameter("ruserName",MySqlDbType.VarChar,10),
                new MySqlParameter("ruserAddress", MySqlDbType.VarChar,10),
                new MySqlParameter("rCarNum", MySqlDbType.VarChar,50),
                new MySqlParameter("rdoTMBgTm",MySqlDbType.DateTime),
                new MySqlParameter("rdoTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };
            // PageIndex and PageSize fill slots 8 and 9, unchanged.
            parm[0].Value = cdCode;
            parm[1].Value = cashierName;
            parm[2].Value = KindName;
            parm[3].Value = UserName;
            parm[4].Value = UserAdr;
            parm[5].Value = CarNum;
            parm[6].Value = bgnTm;
            parm[7].Value = endTm;
            parm[8].Value = PageIndex;
            parm[9].Value = PageSize;
            // Exact match on "en" selects AddMonCdAddMonInfoHis_GetList_TW_EN; every other value
            // runs the _CH procedure.
            if (LanguageType == "en")
                ds = DbHelperMySQL.RunProcedure("AddMonCdAddMonInfoHis_GetList_TW_EN", parm, "MonCdAddMonInfoTemp");
            else
                ds = DbHelperMySQL.RunProcedure("AddMonCdAddMonInfoHis_GetList_TW_CH", parm, "MonCdAddMonInfoTemp");
            // Positional read; throws if either procedure returns fewer than two result sets.
            dt = ds.Tables[1];
            // Returns the first result set as the page rows.
            return ds.Tables[0];
        }

        /// <summary>
        /// 删除临时车出口历史记录
        /// </summary>
        /// <param name="serialNum"></param>
        /// <returns></returns>
        public bool DeleteTmpCdOutInfoTempOutHis_LY(string serialNum)
        {
            // Deletes one temporary-car exit history row by serial number through RunProcedureSW.
            // Success is read from the first cell of the returned data, not from the helper's int
            // count.
            int RecordCondCount = 0;
            // A single VarChar(50) parameter; serialNum is forwarded without any check.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rserialNum",MySqlDbType.VarChar,50)
            };
            parm[0].Value = serialNum;
            DataSet ds;
            // The helper returns a DataSet, and the branches below interpret it.
            ds = DbHelperMySQL.RunProcedureSW("TmpCdOutInfoTempOutHis_Delete_LY", out RecordCondCount, parm);
            // A null DataSet from the helper is reported as false.
            if (ds == null)
            {
                return false;
            }
            else
            {
                // True only when the first cell of the first table prints as "0": a cell of 0
                // gives true, and 1 or -1 gives false. A DBNull cell does not print as "0", so it
                // gives false. A first table with no rows throws at Rows[0].
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// 删除月卡和记次卡历史记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool DeleteMonAddInfoTempHis_LY(int Id)
        {
            // Deletes one month- or count-card history row by Id, using the same null check and
            // first-cell rule as DeleteTmpCdOutInfoTempOutHis_LY.
            int RecordCondCount = 0;
            // The procedure input is declared Int64. The int Id always fits, so no value is lost.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rId",MySqlDbType.Int64)
            };
            // Id is the only value sent.
            parm[0].Value = Id;
            DataSet ds;
            // Runs MonAddInfoHis_Delete_LY through RunProcedureSW.
            ds = DbHelperMySQL.RunProcedureSW("MonAddInfoHis_Delete_LY", out RecordCondCount, parm);
            // A null DataSet means false.
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Success only when the first cell reads "0". An empty first table throws at
                // Rows[0].
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// 获取VIP续费记录
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="UserName"></param>
        /// <param name="uName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="AbNormal"></param>
        /// <param name="isCash"></param>
        /// <returns></returns>
        public DataTable GetVIPCdOutInfoTemp(string cdCode, string outDevName, string UserName, string uName, DateTime bgnTm, DateTime endTm, int AbNormal, int isCash)
        {
            // VIP renewal record lookup. The array order differs from the signature: rAbnormal and
            // rCash come before the time window.
            DataSet ds = new DataSet();
            // Eight entries. Text filters are all VarChar(50), and the card filter is named rcdId.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,50),
                new MySqlParameter("rname", MySqlDbType.VarChar,50),
                new MySqlParameter("ruName",MySqlDbType.VarChar,50),
                new MySqlParameter("rAbnormal",MySqlDbType.Int32),
                new MySqlParameter("rCash",MySqlDbType.Int32),
                new MySqlParameter("routTmBgn",MySqlDbType.DateTime),
                new MySqlParameter("routTmEnd",MySqlDbType.DateTime)
            };
            // UserName goes to rname in slot 2, and uName to ruName in slot 3.
            parm[0].Value = cdCode;
            parm[1].Value = outDevName;
            parm[2].Value = UserName;
            parm[3].Value = uName;
            parm[4].Value = AbNormal;
            // isCash fills rCash in slot 5; bgnTm and endTm follow in slots 6 and 7.
            parm[5].Value = isCash;
            parm[6].Value = bgnTm;
            parm[7].Value = endTm;
            // Runs VIPCdDealOutInfoHis_GetList_Tao with table name "ds".
            ds = DbHelperMySQL.RunProcedure("VIPCdDealOutInfoHis_GetList_Tao", parm, "ds");
            // Null when the DataSet lacks a "ds" table.
            return ds.Tables["ds"];
        }
        /// <summary>
        /// 获取市民卡出口记录
        /// </summary>
        /// <param name="outDevName"></param>
        /// <param name="outUerName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="chargeError"></param>
        /// <param name="cash"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetCitizenCdOutInfoHis(string outDevName, string outUerName, DateTime bgnTm, DateTime endTm, int chargeError, int cash, int PageIndex, int PageSize, out DataTable dt)
        {
            // Paged citizen-card exit lookup with no card-code filter. It starts from device and
            // user names and splits the result into two tables.
            DataSet ds = new DataSet();
            // Eight entries; rcash follows rchargeError, then the paging pair.
            MySqlParameter[] parm = new MySqlParameter[]{
                new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                new MySqlParameter("routUName",MySqlDbType.VarChar,10),
                new MySqlParameter("routTMBgTm",MySqlDbType.DateTime),
                new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                new MySqlParameter("rchargeError",MySqlDbType.Int32),
                new MySqlParameter("rcash",MySqlDbType.Int32),
                new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };
            // outUerName fills slot 1 (routUName); cash fills slot 5.
            parm[0].Value = outDevName;
            parm[1].Value = outUerName;
            parm[2].Value = bgnTm;
            parm[3].Value = endTm;
            parm[4].Value = chargeError;
            parm[5].Value = cash;
            parm[6].Value = PageIndex;
            parm[7].Value = PageSize;
            // Runs CitizenInOutInfoHis_GetList_Ma with table name "ds", which is not used by the
            // positional reads below.
            ds = DbHelperMySQL.RunProcedure("CitizenInOutInfoHis_GetList_Ma", parm, "ds");
            // Throws IndexOutOfRangeException if only one result set comes back.
            dt = ds.Tables[1];
            // Returns the first result set as the page rows.
            return ds.Tables[0];
        }
    }
}
