/*
 * Wraps a set of MySQL stored procedures that list, page, export and delete parking-lot pass
 * records, and exposes them through the INowCdDealSqlHandle interface. Every public method follows
 * the same path: it declares a MySqlParameter array, copies its arguments into that array by
 * index, hands the procedure name and the array to DbHelperMySQL, and reshapes what comes back.
 * The reshaping varies by method: a single table picked by index or by name, the first table plus
 * the second table through an out argument, the first table plus a row count read from the second
 * table, the whole DataSet, an int from an export call, or a bool read from the first cell. A few
 * methods first choose between two procedure names, based on a language code or an infoType flag.
 * The class keeps no fields, so calls share no state and need no particular order.
 */
using IDAL.nowParkMsg;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MySqlDAL.nowParkMsg
{
    /// <summary>
    /// Implements INowCdDealSqlHandle with no fields and no constructor logic. Everything a method
    /// needs arrives in its arguments, and everything it produces leaves through its return value
    /// and out arguments, so one instance can serve any sequence of calls.
    /// </summary>
    public class NowCdDealSqlHandle : INowCdDealSqlHandle
    {
        #region 在场车辆出场记录
        /// <summary>
        /// 获取在场车辆表的出场列表
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outArea"></param>
        /// <param name="inArea"></param>
        /// <param name="outUserName"></param>
        /// <param name="outCarNo"></param>
        /// <param name="outAddr"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="Abnormal"></param>
        /// <returns></returns>
        public DataTable GetMonCdOutInfoTemp(string cdTypes, string cdCode, string outArea, string inArea, string outUserName, string outCarNo, string outAddr,
            DateTime bgnTm, DateTime endTm, int Abnormal, string GateNo, int PageIndex, int PageSize, out DataTable dt, string ParkID = "", int dealTag = -1)
        {
            // Fifteen declarations. Their order fixes the index that each assignment below relies
            // on. The first thirteen entries match the layout of GetMonCdOutInAreaInfoTemp, and
            // ParkID and dealTag fill the two extra slots at the end.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName", MySqlDbType.VarChar,20),
					new MySqlParameter("rCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rHoseNo", MySqlDbType.VarChar,100),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcdTypes",MySqlDbType.VarChar,10),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdealTag",MySqlDbType.Int32)//处理标志
            };

            // Values are placed by position, not by name, so index n here must be the n-th
            // declaration above. If a declaration were inserted near the top without renumbering
            // these lines, each later value would reach the wrong procedure parameter; for
            // example, PageIndex at index 11 would land in the rcarType slot.
            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = outUserName;
            parameters[4].Value = outCarNo;
            parameters[5].Value = outAddr;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            parameters[9].Value = Abnormal;
            // GateNo fills slot 10, which is declared under the name rcarType, so whatever the
            // caller passes as GateNo is what the procedure receives as rcarType.
            parameters[10].Value = GateNo;
            parameters[11].Value = PageIndex;
            parameters[12].Value = PageSize;
            // When the caller omits the optional arguments, ParkID is sent as an empty string and
            // dealTag as -1. Neither is dropped from the call, so the array passed on holds all
            // fifteen entries either way.
            parameters[13].Value = ParkID;
            parameters[14].Value = dealTag;
            DataSet ds = new DataSet();
            string proc = "MonCdOutInfoTemp_GetList_Li";
            // The third argument "ds" is the table name given to the helper. This method does not
            // look tables up by that name; it reads them by position on the next two lines.
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // Tables[1] requires the procedure to produce at least two result sets; with only one,
            // DataTableCollection indexing throws IndexOutOfRangeException before anything is
            // returned. The second set reaches the caller through dt and the first is the return
            // value, so one round trip yields both.
            dt = ds.Tables[1];
            return ds.Tables[0];
        }

        /// <summary>
        /// Uses the same thirteen-slot layout and the same result shape as the first thirteen slots
        /// of GetMonCdOutInfoTemp. It calls a different procedure and has no park or deal-tag
        /// filter. Callers again get the first result set as the return value and the second
        /// through dt.
        /// </summary>
        public DataTable GetMonCdOutInAreaInfoTemp(string cdTypes, string cdCode, string outArea, string inArea, string outUserName, string outCarNo, string outAddr,
           DateTime bgnTm, DateTime endTm, int Abnormal, string GateNo, int PageIndex, int PageSize, out DataTable dt)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName", MySqlDbType.VarChar,20),
					new MySqlParameter("rCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rHoseNo", MySqlDbType.VarChar,100),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcdTypes",MySqlDbType.VarChar,10),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = outUserName;
            parameters[4].Value = outCarNo;
            parameters[5].Value = outAddr;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            // Abnormal goes into rchargeError, and on the next line GateNo goes into the slot
            // named rcarType, matching the binding used by GetMonCdOutInfoTemp.
            parameters[9].Value = Abnormal;
            parameters[10].Value = GateNo;
            parameters[11].Value = PageIndex;
            parameters[12].Value = PageSize;
            DataSet ds = new DataSet();
            string proc = "MonCdOutInAreaInfoTemp_GetList_Tao";
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // As in GetMonCdOutInfoTemp, the procedure must return at least two result sets, or
            // this line throws IndexOutOfRangeException.
            dt = ds.Tables[1];
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取在场车辆表的出场列表(导出)
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outArea"></param>
        /// <param name="inArea"></param>
        /// <param name="outUserName"></param>
        /// <param name="outCarNo"></param>
        /// <param name="outAddr"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdOutInfoTempOut(string cdTypes, string cdCode, string outArea, string inArea, string outUserName, string outCarNo, string outAddr,
            DateTime bgnTm, DateTime endTm)
        {
            // Takes the first nine filters of the paged list methods and no PageIndex or PageSize,
            // so nothing sent here limits the result to one page. There is also no Abnormal or
            // GateNo slot.
            MySqlParameter[] parameters = {
				    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName", MySqlDbType.VarChar,20),
					new MySqlParameter("rCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rHoseNo", MySqlDbType.VarChar,100),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcdTypes",MySqlDbType.VarChar,10)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = outUserName;
            parameters[4].Value = outCarNo;
            parameters[5].Value = outAddr;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            string proc = "MonCdOutInfoTemp_GetList_MA";
            // The helper is asked to name its table "MonCdOutInfoTemp", and the same name is used
            // to read it back. DataTableCollection's string indexer returns null rather than
            // throwing when no table carries that name, so a caller can receive null here.
            return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdOutInfoTemp").Tables["MonCdOutInfoTemp"];
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outArea"></param>
        /// <param name="inArea"></param>
        /// <param name="outUserName"></param>
        /// <param name="outCarNo"></param>
        /// <param name="outAddr"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public int ExportMonCdOutInfoTempOut(string cdTypes, string cdCode, string outArea, string inArea, string outUserName, string outCarNo, string outAddr,
            DateTime bgnTm, DateTime endTm, string path, int Abnormal, string carType)
        {
            int count = 0;
            // Twelve declarations: the nine filters of GetMonCdOutInfoTempOut, followed by rpath
            // (declared without a size), rchargeError and rcarType.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName", MySqlDbType.VarChar,20),
					new MySqlParameter("rCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rHoseNo", MySqlDbType.VarChar,100),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcdTypes",MySqlDbType.VarChar,10),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                     new MySqlParameter("rcarType",MySqlDbType.VarChar,50)
            };
            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = outUserName;
            parameters[4].Value = outCarNo;
            parameters[5].Value = outAddr;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            // path is sent to the procedure as an ordinary string value. This method does not open
            // or check that path itself.
            parameters[9].Value = path;
            // Abnormal goes into rchargeError and carType into rcarType. The paged list methods
            // put GateNo into rcarType instead.
            parameters[10].Value = Abnormal;
            parameters[11].Value = carType;
            string proc = "MonCdOutInfoTemp_Export_Tao";
            // Uses the helper overload that takes an out int and returns an int, and passes that
            // returned int unchanged to the caller.
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);
        }
        /// <summary>
        /// Has the same twelve-slot layout and the same index binding as ExportMonCdOutInfoTempOut;
        /// only the procedure name assigned near the end differs.
        /// </summary>
        public int ExportMonCdOutInAreaInfoTempOut(string cdTypes, string cdCode, string outArea, string inArea, string outUserName, string outCarNo, string outAddr,
            DateTime bgnTm, DateTime endTm, string path, int Abnormal, string carType)
        {
            int count = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName", MySqlDbType.VarChar,20),
					new MySqlParameter("rCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rHoseNo", MySqlDbType.VarChar,100),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcdTypes",MySqlDbType.VarChar,10),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                     new MySqlParameter("rcarType",MySqlDbType.VarChar,50)
            };
            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = outUserName;
            parameters[4].Value = outCarNo;
            parameters[5].Value = outAddr;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            parameters[9].Value = path;
            parameters[10].Value = Abnormal;
            parameters[11].Value = carType;
            // The int returned here comes straight from the helper's out-count overload, as in
            // ExportMonCdOutInfoTempOut.
            string proc = "MonCdOutInAreaInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);
        }
        #endregion

        #region 在场车辆入场记录
        /// <summary>
        /// 获取在场车辆表的入场列表
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="carNo"></param>
        /// <param name="inUName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdInInfoTemp(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
            DateTime bgnTm, DateTime endTm, string GateNo, int PageIndex, int PageSize, out int RecordCount)
        {
            // Twelve declarations for the entry list. The time window uses the rinTMBgTm and
            // rinTmEndTm pair, not the routTMBgTm and routTmEndTm pair used by the exit lists
            // above.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,10),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            // GateNo is bound to rcarType, which here is declared with size 10. The export methods
            // below declare rcarType with size 50 and fill it from carType.
            parameters[9].Value = GateNo;
            parameters[10].Value = PageIndex;
            parameters[11].Value = PageSize;
            DataSet ds = new DataSet();
            string proc = "MonCdInInfoTemp_GetList_Li";
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // The pager total is read from the first cell of the second result set. If the
            // procedure returns one row whose first column holds 37, RecordCount becomes 37. A
            // database NULL in that cell makes Convert.ToInt32 throw InvalidCastException, and an
            // empty second set makes Rows[0] throw IndexOutOfRangeException, so the procedure must
            // return that count row.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0];

        }

        /// <summary>
        /// 获取在场车辆表的入场列表(增加停车场ID,信息类型)
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="carNo"></param>
        /// <param name="inUName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdInInfoTempByParkID(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
            DateTime bgnTm, DateTime endTm, string GateNo, int PageIndex, int PageSize, string ParkID, out int RecordCount, int infoType =0)
        {
            // Adds rParkID, declared without a size, as a thirteenth entry after the twelve used
            // by GetMonCdInInfoTemp. It also accepts infoType, which decides below which procedure
            // reads the data.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,10),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            parameters[9].Value = GateNo;
            parameters[10].Value = PageIndex;
            parameters[11].Value = PageSize;
            parameters[12].Value = ParkID;
            DataSet ds = new DataSet();
            // Only the value 0 selects the first procedure; every other value, for example 1 or
            // -1, takes the second branch. Both branches pass the same parameter array and table
            // name, so both procedures must accept the same thirteen parameters and return a page
            // followed by a count row for the lines after the branch to work.
            if (infoType == 0)
            {//正式表
                string proc = "MonCdInInfoTemp_GetListByParkID_ZZW";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            else
            {//历史表
                string proc = "MonCdInInfoTemp_GetListByParkID_ZZW_His";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }

            // This line runs after either branch, so whichever procedure ran must leave a second
            // result set with at least one row and a convertible first cell.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0];

        }

        /// <summary>
        /// Same twelve parameters, same GateNo-to-rcarType binding and same count extraction as
        /// GetMonCdInInfoTemp; only the procedure called differs.
        /// </summary>
        public DataTable GetMonCdInInAreaInfoTemp(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
           DateTime bgnTm, DateTime endTm, string GateNo, int PageIndex, int PageSize, out int RecordCount)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,10),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            parameters[9].Value = GateNo;
            parameters[10].Value = PageIndex;
            parameters[11].Value = PageSize;
            DataSet ds = new DataSet();
            string proc = "MonCdInOutInAreaInfoTemp_GetList_Tao";
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // RecordCount comes from the first cell of the second result set, so the procedure
            // must return that count row even when the page itself holds no rows.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0];

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="carNo"></param>
        /// <param name="inUName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public int ExportMonCdInInfoTemp(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
            DateTime bgnTm, DateTime endTm, string path, string carType)
        {
            int count = 0;
            // Eleven declarations: the nine entry-list filters, then rpath, then rcarType with
            // size 50. There are no paging slots, so nothing here limits the export to one page.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            // path and carType fill the last two slots. carType here is the caller's own argument,
            // not the GateNo value that the list methods put in rcarType.
            parameters[9].Value = path;
            parameters[10].Value = carType;
            string proc = "MonCdInInfoTemp_Export_Tao";
            // Returns the int produced by the helper's out-count overload without changing it.
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);

        }

        /// <summary>
        /// Returns the helper's int exactly as ExportMonCdInInfoTemp does, so callers can handle
        /// both exports the same way.
        /// </summary>
        public int ExportMonCdInInAreaInfoTemp(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
            DateTime bgnTm, DateTime endTm, string path, string carType)
        {
            int count = 0;
            // This has the same layout as ExportMonCdInInfoTemp.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            parameters[9].Value = path;
            parameters[10].Value = carType;
            string proc = "MonCdInInAreaInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="carNo"></param>
        /// <param name="inUName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdInInfoTempOut(string cdTypes, string cdCode, string inDevName, string inUName, string userName, string aDdr, string carNo,
            DateTime bgnTm, DateTime endTm)
        {
            // Nine filters, with no path and no paging. The result is read back by the table name
            // "MonCdInInfoTemp" given to the helper, so if no table has that name the caller gets
            // null rather than an exception.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",  MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
					new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
					new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					new MySqlParameter("rcdTypes", MySqlDbType.VarChar,10)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = userName;
            parameters[4].Value = aDdr;
            parameters[5].Value = carNo;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = cdTypes;
            string proc = "MonCdInInfoTemp_GetList_MA";
            return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdInInfoTemp").Tables["MonCdInInfoTemp"];

        }
        #endregion

        #region 无账单车辆收费
        /// <summary>
        /// 获取无账单车辆收费
        /// </summary>
        /// <param name="cashierName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdAddInfoTemp(string cdCode, string cashierName, DateTime bgnTm, DateTime endTm)
        {
            // This four-argument overload sends only cdCode, cashierName and a window on the
            // rdoTMBgTm and rdoTmEndTm pair. The fifteen-argument overload below adds paging,
            // validity bounds and a language switch.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
					new MySqlParameter("rdoTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = bgnTm;
            parameters[3].Value = endTm;
            string proc = "MonCdAddMonInfoTemp_GetList_Li";
            // Reads the table back by the name passed to the helper; a null return means no table
            // of that name was produced.
            return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdAddMonInfoTemp").Tables["MonCdAddMonInfoTemp"];
        }

        /// <summary>
        /// validBgn and validEnd are DateTime?, so either validity bound may be absent, whereas
        /// bgnTm and endTm are plain DateTime values and always carry a date.
        /// </summary>
        public DataTable GetMonCdAddInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAddress, string carNum
            , DateTime? validBgn, DateTime? validEnd, DateTime bgnTm, DateTime endTm, string LanguageType, string GateNo, int PageIndex, int PageSize, out DataTable dt)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                   new MySqlParameter("rvalidBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rvalidEnd", MySqlDbType.DateTime),
					new MySqlParameter("rdoTMBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
					new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = KindName;
            parameters[3].Value = UserName;
            parameters[4].Value = UserAddress;
            parameters[5].Value = carNum;
            // Assigning a DateTime? boxes it. A null validBgn or validEnd becomes a null reference
            // in Value, while a set one becomes a boxed DateTime.
            parameters[6].Value = validBgn;
            parameters[7].Value = validEnd;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            // GateNo again fills the slot named rcarType, matching the other paged list methods in
            // this class.
            parameters[10].Value = GateNo;
            parameters[11].Value = PageIndex;
            parameters[12].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc;
            // The == check on strings is ordinal and case-sensitive, so only exactly "en" picks
            // the first procedure. "EN", "en-US", an empty string or null all fall through to the
            // second.
            if (LanguageType == "en")
            {
                proc = "MonCdAddMonInfoTemp_GetList_Li_EN"; 
                // Both branches name the table "MonCdAddMonInfoTemp", but the lines after the
                // branch read tables by position, so that name does not decide which tables are
                // returned.
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "MonCdAddMonInfoTemp");
            }
            else
            {
                proc = "MonCdAddMonInfoTemp_GetList_Li_CH";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "MonCdAddMonInfoTemp");
            }
            // Expects at least two result sets from either procedure. The second goes to the
            // caller through dt and the first is returned.
            dt = dataSet.Tables[1];
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Uses the same filters and nullable validity bounds as the paged overload, with rpath and
        /// rcarType in place of the GateNo and paging slots, and the same "en" switch between two
        /// export procedures.
        /// </summary>
        public DataTable ExportMonCdAddInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAddress, string carNum
            , DateTime? validBgn, DateTime? validEnd, DateTime bgnTm, DateTime endTm, string LanguageType, string path, string carType)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                   new MySqlParameter("rvalidBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rvalidEnd", MySqlDbType.DateTime),
					new MySqlParameter("rdoTMBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = KindName;
            parameters[3].Value = UserName;
            parameters[4].Value = UserAddress;
            parameters[5].Value = carNum;
            parameters[6].Value = validBgn;
            parameters[7].Value = validEnd;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            parameters[10].Value = path;
            parameters[11].Value = carType;
            string proc;
            // Exactly "en" selects the first procedure; any other value, including null, uses the
            // second.
            if (LanguageType == "en")
            {
                proc = "MonCdAddMonInfoTemp_Export_Tao_EN";
                // The table is read back by name, so either branch returns null if the procedure
                // produced no table called "MonCdAddMonInfoTemp".
                return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdAddMonInfoTemp").Tables["MonCdAddMonInfoTemp"];
            }
            else
            {
                proc = "MonCdAddMonInfoTemp_Export_Tao_CH";
                return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdAddMonInfoTemp").Tables["MonCdAddMonInfoTemp"];
            }
        }
        #endregion

        #region 防逃单车录入
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="carNum"></param>
        /// <param name="userAddress"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdIConsumeInfoPersonalTempIn(string cdCode, string inDevName, string inUName, string KindName, string UserName, string carNum, string userAddress
                                                                     , DateTime bgnTm, DateTime endTm, int index, int PageSize, out int RecordCountIn)
        {
            // Eleven declarations. The first is named rcdNum, and cdCode is sent under that name
            // here, while most other lists in this class use rcdCode.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTmBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = userAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            // The argument called index is passed as rPageIndex, next to PageSize in rPageSize.
            parameters[9].Value = index;
            parameters[10].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "AddMonCdConsumeInfoPersonalTemp_GetInInfoList_Li";
            dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // The Out and AddMon variants below hand back the whole second table. This one reduces
            // the second result set to the int in its first cell, and the same NULL and empty-row
            // rules as GetMonCdInInfoTemp apply.
            RecordCountIn = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
            return dataSet.Tables[0];

        }

        /// <summary>
        /// Thirteen declarations. The out argument named RecordCountIn is a DataTable, not a count:
        /// it receives the entire second result set, and reading any total from it is left to the
        /// caller.
        /// </summary>
        public DataTable GetAddMonCdIConsumeInfoPersonalTempOut(string cdCode, string outDevName, string inDevName, string outUName, string KindName, string UserName, string UserAddress, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            string LanguageName, int index, int PageSize, out DataTable RecordCountIn)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outDevName;
            parameters[2].Value = inDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = KindName;
            parameters[5].Value = UserName;
            parameters[6].Value = UserAddress;
            parameters[7].Value = carNum;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            parameters[10].Value = chargeError;
            parameters[11].Value = index;
            parameters[12].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc;
            // Exactly "en" chooses the procedure without a language suffix. Every other value,
            // including null, chooses the one ending in _CH.
            if (LanguageName == "en")
            {
                proc = "AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_Li";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            else
            {
                proc = "AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_Li_CH";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            // Needs two result sets; the second is handed out whole through RecordCountIn.
            RecordCountIn = dataSet.Tables[1];
            return dataSet.Tables[0];

        }

        /// <summary>
        /// Twelve declarations: the filters, the nullable validity pair, the rdoTmBgTm and
        /// rdoTmEndTm window, and the two paging slots. Unlike the paged GetMonCdAddInfoTemp, there
        /// is no rcarType slot.
        /// </summary>
        public DataTable GetAddMonCdAddMonInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAddress, string carNum
           , DateTime? validBgn, DateTime? validEnd, DateTime bgnTm, DateTime endTm, string lan, int index, int PageSize, out DataTable RecordCountIn)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                    new MySqlParameter("rvalidBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rvalidEnd", MySqlDbType.DateTime),
					new MySqlParameter("rdoTmBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = KindName;
            parameters[3].Value = UserName;
            parameters[4].Value = UserAddress;
            parameters[5].Value = carNum;
            parameters[6].Value = validBgn;
            parameters[7].Value = validEnd;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            parameters[10].Value = index;
            parameters[11].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc;
            // "en" selects the procedure ending in _EN; any other lan value, null included,
            // selects the other procedure.
            if (lan == "en")
            {
                proc = "AddMonCdAddMonInfoTemp_GetList_Tao_EN";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            else
            {
                proc = "AddMonCdAddMonInfoTemp_GetList_Li";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            // As in the Out variant, the second result set is passed back whole through
            // RecordCountIn, so at least two sets must come back.
            RecordCountIn = dataSet.Tables[1];
            return dataSet.Tables[0];
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="carNum"></param>
        /// <param name="userAddress"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdIConsumeInfoPersonalTempInOut(string cdCode, string inDevName, string inUName, string KindName, string UserName, string carNum, string userAddress
                                                                     , DateTime bgnTm, DateTime endTm, string path)
        {
            // Export counterpart of GetAddMonCdIConsumeInfoPersonalTempIn: the same nine filters
            // in the same order, with rpath appended and no paging slots.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTmBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = userAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            parameters[9].Value = path;
            string proc = "AddMonCdConsumeInfoPersonalTemp_GetInInfoList_MA";
            // Returns the table the helper named "ds", or null if no table carries that name.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="inDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAddress"></param>
        /// <param name="carNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="chargeError"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdIConsumeInfoPersonalTempOutOut(string cdCode, string outDevName, string inDevName, string outUName, string KindName, string UserName, string UserAddress, string carNum, DateTime bgnTm, DateTime endTm, int chargeError, string path)
        {
            // Export counterpart of GetAddMonCdIConsumeInfoPersonalTempOut: the same ten filters
            // plus chargeError, with rpath in place of the paging slots, and one procedure with no
            // language switch.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outDevName;
            parameters[2].Value = inDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = KindName;
            parameters[5].Value = UserName;
            parameters[6].Value = UserAddress;
            parameters[7].Value = carNum;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            parameters[10].Value = chargeError;
            parameters[11].Value = path;
            string proc = "AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_MA";
            // Reads the result back by the table name "ds"; null means no table under that name
            // came back.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="cashierName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAddress"></param>
        /// <param name="carNum"></param>
        /// <param name="validBgn"></param>
        /// <param name="validEnd"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdAddMonInfoTempOut(string cdCode, string cashierName, string KindName, string UserName, string UserAddress, string carNum
            , DateTime? validBgn, DateTime? validEnd, DateTime bgnTm, DateTime endTm, string lan, string path)
        {
            // Eleven declarations: the same filters and nullable validity pair as
            // GetAddMonCdAddMonInfoTemp, with rpath in place of the two paging slots.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                   new MySqlParameter("rvalidBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rvalidEnd", MySqlDbType.DateTime),
					new MySqlParameter("rdoTmBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = KindName;
            parameters[3].Value = UserName;
            parameters[4].Value = UserAddress;
            parameters[5].Value = carNum;
            parameters[6].Value = validBgn;
            parameters[7].Value = validEnd;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;
            parameters[10].Value = path;
            DataSet dataSet = new DataSet();
            if (lan == "en")
            {
                string proc = "AddMonCdAddMonInfoTemp_Export_Tao_CH";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            else
            {
                string proc = "AddMonCdAddMonInfoTemp_Export_Tao_CH";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }

            // Reads the first result set by position, so the procedure must produce at least one
            // table; Tables[0] on an empty collection throws IndexOutOfRangeException.
            return dataSet.Tables[0];

        }
        #endregion

        #region 碰柜流水
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAddress"></param>
        /// <param name="carNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetNumCdInInfoTemp(string cdCode, string inDevName, string inUName, string KindName, string UserName, string UserAddress, string carNum
                                                              , DateTime bgnTm, DateTime endTm)

        {
            // The signature lists UserAddress before carNum, but the array declares rCarNum at
            // index 5 and ruserAddress at index 6. The assignments below follow the array, so the
            // caller's carNum still reaches rCarNum.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            string proc = "NumCdInInfoTemp_GetList_TW";
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdInInfoTemp").Tables["NumCdInInfoTemp"];

        }

        /// <summary>
        /// Same nine declarations and the same index mapping as GetNumCdInInfoTemp, including
        /// carNum at index 5; only the procedure name differs.
        /// </summary>
        public DataTable GetNumCdInInfoTempOut(string cdCode, string inDevName, string inUName, string KindName, string UserName, string UserAddress, string carNum
                                                      , DateTime bgnTm, DateTime endTm)

        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            string proc = "NumCdInInfoTemp_GetList_MA";
            // Reads the result back by the table name "NumCdInInfoTemp", which gives null if the
            // procedure produced no such table.
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdInInfoTemp").Tables["NumCdInInfoTemp"];

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inUName"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="UserAddress"></param>
        /// <param name="carNum"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int ExportNumCdInInfoTemp(string cdCode, string inDevName, string inUName, string KindName, string UserName, string UserAddress, string carNum
                                                     , DateTime bgnTm, DateTime endTm, string path)
        {
            // Export form of the same nine filters, with rpath as a tenth entry. The caller
            // receives the int from the helper's out-count overload.
            int count = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inUName;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            // As in the list methods, carNum is written to index 5 and UserAddress to index 6,
            // even though the signature orders them the other way.
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            parameters[9].Value = path;
            string proc = "NumCdInInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);
        }

        /// <summary>
        /// Out-side counterpart of GetNumCdInInfoTemp. outArea and inArea go to routDevName and
        /// rinDevName, and the window uses routTMBgTm and routTmEndTm. Here the signature already
        /// lists carNum before UserAddress, so the signature and the array agree.
        /// </summary>
        public DataTable GetNumCdOutInfoTemp(string cdCode, string outArea, string inArea, string KindName, string UserName, string carNum, string UserAddress
                                                       , DateTime bgnTm, DateTime endTm)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("routTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            string proc = "NumCdOutInfoTemp_GetList_TW";
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdOutInfoTemp").Tables["NumCdOutInfoTemp"];

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="outArea"></param>
        /// <param name="inArea"></param>
        /// <param name="KindName"></param>
        /// <param name="UserName"></param>
        /// <param name="carNum"></param>
        /// <param name="UserAddress"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int ExportNumCdOutInfoTemp(string cdCode, string outArea, string inArea, string KindName, string UserName, string carNum, string UserAddress
                                                     , DateTime bgnTm, DateTime endTm, string path)
        {
            // Ten declarations: the nine filters of GetNumCdOutInfoTemp plus rpath. The int from
            // the helper goes back to the caller unchanged.
            int count = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("routTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm",MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            parameters[9].Value = path;
            string proc = "NumCdOutInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, out count);
        }

        /// <summary>
        /// Same declarations and mapping as GetNumCdOutInfoTemp, against a different procedure. The
        /// result is read by table name, so it can be null.
        /// </summary>
        public DataTable GetNumCdOutInfoTempOut(string cdCode, string outArea, string inArea, string KindName, string UserName, string carNum, string UserAddress
                                                       , DateTime bgnTm, DateTime endTm)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("routDevName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rinDevName",MySqlDbType.VarChar,10),
					new MySqlParameter("rKindName",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruserAddress",MySqlDbType.VarChar,50),
                    new MySqlParameter("routTMBgTm",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outArea;
            parameters[2].Value = inArea;
            parameters[3].Value = KindName;
            parameters[4].Value = UserName;
            parameters[5].Value = carNum;
            parameters[6].Value = UserAddress;
            parameters[7].Value = bgnTm;
            parameters[8].Value = endTm;
            string proc = "NumCdOutInfoTemp_GetList_MA";
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdOutInfoTemp").Tables["NumCdOutInfoTemp"];

        }

        /// <summary>
        /// Ten declarations, with nullable validity bounds and no paging. The whole result comes
        /// back as one table, from one of two procedures chosen by LanguageType.
        /// </summary>
        public DataTable GetNumCdAddInfoTemp(string cdCode, string cashierName, string KindName, string UserName, string UserAddress, string carNum
            , DateTime? validBgn, DateTime? validEnd, DateTime bgnTm, DateTime endTm, string LanguageType)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rcashierName",MySqlDbType.VarChar,10),
                    new MySqlParameter("rKindName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserAddress", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCarNum", MySqlDbType.VarChar,10),
                   new MySqlParameter("rvalidBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rvalidEnd", MySqlDbType.DateTime),
					new MySqlParameter("rdoTMBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rdoTmEndTm", MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = cashierName;
            parameters[2].Value = KindName;
            parameters[3].Value = UserName;
            parameters[4].Value = UserAddress;
            parameters[5].Value = carNum;
            // A null validBgn or validEnd is boxed to a null reference here, the same as in
            // GetMonCdAddInfoTemp.
            parameters[6].Value = validBgn;
            parameters[7].Value = validEnd;
            parameters[8].Value = bgnTm;
            parameters[9].Value = endTm;


            string proc;
            // Only the exact string "en" picks the _EN procedure; "En", null or any other code
            // goes to _CH. Both branches read back the table named "NumCdAddMonInfoTemp".
            if (LanguageType == "en")
            {
                proc = "NumCdAddMonInfoTemp_GetList_TW_EN";
                return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdAddMonInfoTemp").Tables["NumCdAddMonInfoTemp"];
            }
            else
            {
                proc = "NumCdAddMonInfoTemp_GetList_TW_CH";
                return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdAddMonInfoTemp").Tables["NumCdAddMonInfoTemp"];
            }
        }

        /// <summary>
        /// Looks rows up by the two keys cdId and devAdr only, with no time window and no paging.
        /// The result is the table named "NumCdPassbackInOutInfoTemp", or null if none came back.
        /// </summary>
        public DataTable GetNumCdPassbackInOutInfoTempByCdId(string cdId, string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50)
            };

            parameters[0].Value = cdId;
            parameters[1].Value = devAdr;
            string proc = "NumCdPassbackInOutInfoTemp_GetListByCdId_TW";
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdPassbackInOutInfoTemp").Tables["NumCdPassbackInOutInfoTemp"];

        }

        public DataTable GetNumCdPassbackInOutInfoTemp(string cdCode, string devName, string uName, string pasKindName, string pasUserName, string pasCarNum, string pasAddr
                  , DateTime dealTmBgTm, DateTime dealTmEndTm)
        {
            // The array order differs from the signature. pasKindName goes to rCdKind at index 1;
            // pasUserName, pasCarNum and pasAddr go to rUserName, rCarNo and rHoseNo at indexes 2
            // to 4; devName and uName come only at indexes 5 and 6. The assignments follow this
            // array order, so reordering either list requires updating the other.
            MySqlParameter[] parameters = {
                   new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                   new MySqlParameter("rCdKind",MySqlDbType.VarChar,50),
                   new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
                   new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
                   new MySqlParameter("rHoseNo",MySqlDbType.VarChar,100),
                   new MySqlParameter("rdevName",MySqlDbType.VarChar,10),
                   new MySqlParameter("ruName",MySqlDbType.VarChar,10),
                   new MySqlParameter("rdealTmBgTm",MySqlDbType.DateTime),
                   new MySqlParameter("rdealTmEndTm",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = pasKindName;
            parameters[2].Value = pasUserName;
            parameters[3].Value = pasCarNum;
            parameters[4].Value = pasAddr;
            parameters[5].Value = devName;
            parameters[6].Value = uName;
            parameters[7].Value = dealTmBgTm;
            parameters[8].Value = dealTmEndTm;
            string proc = "NumCdPassbackInOutInfoTemp_GetList_TW";
            return DbHelperMySQL.RunProcedure(proc, parameters, "NumCdPassbackInOutInfoTemp").Tables["NumCdPassbackInOutInfoTemp"];
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="KindName"></param>
        /// <param name="devName"></param>
        /// <param name="uName"></param>
        /// <param name="pasUserName"></param>
        /// <param name="pasCarNum"></param>
        /// <param name="pasAddr"></param>
        /// <param name="dealTmBgTm"></param>
        /// <param name="dealTmEndTm"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataTable ExportMonCdPassbackInOutInfoTemp(string cdCode, string KindName, string devName, string uName, string pasUserName, string pasCarNum, string pasAddr
             , DateTime dealTmBgTm, DateTime dealTmEndTm, string path)
        {
            // This export uses another order: KindName at 1, devName and uName at 2 and 3, the pas
            // values at 4 to 6, then the deal-time pair and rpath. It matches
            // GetMonCdPassbackInOutInfoTemp below rather than GetNumCdPassbackInOutInfoTemp above.
            MySqlParameter[] parameters = {
                   new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                   new MySqlParameter("rCdKind",MySqlDbType.VarChar,50),
                   new MySqlParameter("rdevName",MySqlDbType.VarChar,10),
                   new MySqlParameter("ruName",MySqlDbType.VarChar,10),
                   new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
                   new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
                   new MySqlParameter("rHoseNo",MySqlDbType.VarChar,100),
                   new MySqlParameter("rdealTmBgTm",MySqlDbType.DateTime),
                   new MySqlParameter("rdealTmEndTm",MySqlDbType.DateTime),
                   new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = KindName;
            parameters[2].Value = devName;
            parameters[3].Value = uName;
            parameters[4].Value = pasUserName;
            parameters[5].Value = pasCarNum;
            parameters[6].Value = pasAddr;
            parameters[7].Value = dealTmBgTm;
            parameters[8].Value = dealTmEndTm;
            parameters[9].Value = path;
            string proc = "MonCdPassbackInOutInfoTemp_Export_Tao";
            // Returns the first result set by position, so at least one table must come back, or
            // Tables[0] throws IndexOutOfRangeException.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables[0];
        }

        public DataTable GetMonCdPassbackInOutInfoTemp(string cdCode, string KindName, string devName, string uName, string pasUserName, string pasCarNum, string pasAddr
            , DateTime dealTmBgTm, DateTime dealTmEndTm, int PageIndex, int PageSize, out int RecordCount)
        {
            // Paged variant with the same first nine slots as ExportMonCdPassbackInOutInfoTemp,
            // and rPageIndex and rPageSize in place of rpath.
            MySqlParameter[] parameters = {
                   new MySqlParameter("rcdCode",MySqlDbType.VarChar,50),
                   new MySqlParameter("rCdKind",MySqlDbType.VarChar,50),
                   new MySqlParameter("rdevName",MySqlDbType.VarChar,10),
                   new MySqlParameter("ruName",MySqlDbType.VarChar,10),
                   new MySqlParameter("rUserName",MySqlDbType.VarChar,20),
                   new MySqlParameter("rCarNo",MySqlDbType.VarChar,20),
                   new MySqlParameter("rHoseNo",MySqlDbType.VarChar,100),
                   new MySqlParameter("rdealTmBgTm",MySqlDbType.DateTime),
                   new MySqlParameter("rdealTmEndTm",MySqlDbType.DateTime),
                   new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                   new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = KindName;
            parameters[2].Value = devName;
            parameters[3].Value = uName;
            parameters[4].Value = pasUserName;
            parameters[5].Value = pasCarNum;
            parameters[6].Value = pasAddr;
            parameters[7].Value = dealTmBgTm;
            parameters[8].Value = dealTmEndTm;
            parameters[9].Value = PageIndex;
            parameters[10].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "MonCdPassbackInOutInfoTemp_GetList_TW";
            dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // The total is the first cell of the second result set, copied as is. If that set
            // holds one row with 120 and PageSize is 20, RecordCount is 120, not the number of
            // pages.
            RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Same lookup shape as GetNumCdPassbackInOutInfoTempByCdId, by cdId and devAdr only,
        /// against a different procedure. The table is read back by name and may be null.
        /// </summary>
        public DataTable GetMonCdPassbackInOutInfoTempByCdId(string cdId, string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50)
            };

            parameters[0].Value = cdId;
            parameters[1].Value = devAdr;
            string proc = "MonCdPassbackInOutInfoTemp_GetListByCdId_TW";
            return DbHelperMySQL.RunProcedure(proc, parameters, "MonCdPassbackInOutInfoTemp").Tables["MonCdPassbackInOutInfoTemp"];

        }

        /// <summary>
        /// 删除本地无账单数据
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool DeleteMonAddInfoTemp_LY(int Id)
        {
            // Deletes one record identified by Id through RunProcedureSW, a helper overload whose
            // argument order puts the out count before the parameter array.
            int count = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rId",MySqlDbType.Int32)
                    };

            parameters[0].Value = Id;
            string proc = "MonAddInfoTemp_Delete_LY";
            DataSet dataSet = DbHelperMySQL.RunProcedureSW(proc, out count, parameters);
            // A null DataSet from the helper maps to false, the same value returned when the
            // status cell holds anything other than "0".
            if (dataSet == null)
            {
                return false;
            }
            else
            {
                // Success depends on the first cell of the first table read as text. An integer 0
                // renders as "0" and gives true, while 1, -1, or a decimal zero rendered with
                // decimals gives false. If the DataSet has no table, or the table has no row, the
                // indexing throws instead of returning.
                if (dataSet.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 临时车记录
        /// <summary>
        /// 获取临时车记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetTmpCdInInfoTemp(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize, out int RecordCount)
        {
            // Ten declarations; C# array initializers allow the trailing comma after the last one,
            // and it adds no element. cdKdName comes first, before cdCode, unlike the Mon and Num
            // lists, which start with rcdCode.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInInfoTemp_GetList_Li";
            dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // The total comes from the first cell of the second result set via Convert.ToInt32. A
            // NULL cell or an empty set throws instead of giving zero.
            RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// 获取临时车记录(带停车场ID)
        /// </summary>
        /// <returns></returns>
        public DataTable GetTmpCdInInfoTempByParkID(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize, string ParkID, out int RecordCount, int infoType = 0)
        {
            // Same ten slots as GetTmpCdInInfoTemp, plus rParkID (declared without a size) as an
            // eleventh.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            parameters[10].Value = ParkID;
            DataSet dataSet = new DataSet();
            // infoType 0 picks the first procedure; 1, 2 or any negative value picks the _His
            // procedure. Both receive the same eleven parameters.
            if (infoType == 0)
            {//正式表
                string proc = "TmpCdInInfoTemp_GetListByParkID_ZZW";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            else
            {//历史表
                string proc = "TmpCdInInfoTemp_GetListByParkID_ZZW_His";
                dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }


            // Runs after either branch, so both procedures must return the count as the second
            // result set, with at least one row.
            RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Export form that still sends PageIndex and PageSize to the procedure, but returns only
        /// the first result set and no count. Whether the procedure applies the page is not decided
        /// in this method.
        /// </summary>
        public DataTable GetTmpCdInInfoTempExportWithTck(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInInfoTemp_GetList_Export_WithTck_ZL";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables[0];
        }
        /// <summary>
        /// Same ten parameters as GetTmpCdInInfoTempExportWithTck, calling the procedure without
        /// WithTck in its name. The first result set is returned by position.
        /// </summary>
        public DataTable GetTmpCdInInfoTempExport(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInInfoTemp_GetList_Export_ZL";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables[0];
        }

        /// <summary>
        /// Paged InArea list with the same ten-slot layout as GetTmpCdInInfoTemp. It returns the
        /// first result set and takes the count from the second.
        /// </summary>
        public DataTable GetTmpCdInAreaTemp(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize, out int RecordCount)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInoutInAreaTemp_GetList_Li";
            dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // Same count rule: the second result set must hold a row whose first cell converts to
            // an int.
            RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Export form of GetTmpCdInAreaTemp that passes the paging values through and returns only
        /// Tables[0]. A procedure that returns no table makes that index throw.
        /// </summary>
        public DataTable GetTmpCdInAreaTempExportWithTck(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInoutInAreaTemp_GetList_Export_Withtck_ZL";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables[0];
        }
        /// <summary>
        /// Same parameters and return shape as GetTmpCdInAreaTempExportWithTck; only the procedure
        /// name differs.
        /// </summary>
        public DataTable GetTmpCdInAreaTempExport(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = PageIndex;
            parameters[9].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdInoutInAreaTemp_GetList_Export_ZL";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables[0];
        }

        /// <summary>
        /// Eight filters, with no paging and no path. The table is read back by the name "ds" and
        /// is null when no table carries it.
        /// </summary>
        public DataTable GetTmpCdInInfoTemp_ZT(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            string proc = "TmpCdInInfoTemp_GetList_HFH_ZT";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// The eight filters of GetTmpCdInInfoTemp_ZT plus rpath. Unlike ExportMonCdInInfoTemp,
        /// this method returns a DataTable read by the name "ds", not an int.
        /// </summary>
        public DataTable GetTmpCdInInfoTempOut(string cdKdName, string cdCode, string inDevName, string carNum, string inUName, int chargeError, DateTime bgnTm, DateTime endTm, string path)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("rinUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError",MySqlDbType.Int32),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = inDevName;
            parameters[3].Value = carNum;
            parameters[4].Value = inUName;
            parameters[5].Value = chargeError;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            parameters[8].Value = path;
            string proc = "TmpCdInInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 获取临时车出场记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutInfoTemp(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime, string ParkID = "", int dealTag = -1)
        {
            // The caller gets this DataSet if anything in the try block throws. The catch discards
            // the exception, and the method returns this empty DataSet with no tables, so callers
            // need to check Tables.Count before indexing.
            DataSet ds = new DataSet();
            try
            {
                // Sixteen declarations. The array is built inside the try as well, so an error at
                // any step, not only during the database call, produces the empty DataSet instead
                // of an exception.
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,50),
                    new MySqlParameter("rdealTag",MySqlDbType.Int32)//处理标志
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                // With the defaults, ParkID is sent as an empty string and dealTag as -1, so the
                // array carries all sixteen values in every call.
                parameters[14].Value = ParkID;
                parameters[15].Value = dealTag;
                string proc = "TmpCdOutInfoTemp_GetList_Li";
                // On success, the helper's DataSet replaces the empty one and is returned whole.
                // Which tables it holds, and in what order, is up to the procedure.
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }


        /// <summary>
        /// 获取临时车出场记录导出
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutInfoTempExport(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // Same fourteen parameters as GetTmpCdOutInfoTemp without rParkID and rdealTag. If the
            // call throws, it returns the same empty DataSet.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                string proc = "TmpCdOutInfoTemp_GetList_Export_ZL";
                // PageIndex and PageSize still reach the procedure even though this is an export,
                // and the whole DataSet is returned.
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 获取临时车出场记录导出
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutInfoTempExportWhithTck(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // Identical to GetTmpCdOutInfoTempExport except for the procedure name. A thrown error
            // again yields a DataSet with no tables.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                string proc = "TmpCdOutInfoTemp_GetList_Export_WithTck_ZL";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取临时车出场记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutAreaTemp(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
           int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // InArea exit list with the fourteen-slot layout. It returns the whole DataSet, or a
            // table-less one if anything throws, and extracts no count.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                string proc = "TmpCdInAreaOutinfotemp_GetList_ZL";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取临时车出场记录导出
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutAreaTempExport(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // Export of the InArea exit list with the same fourteen slots, and the same catch that
            // returns the empty DataSet.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                string proc = "TmpCdInAreaOutinfotemp_GetList_Export_ZL";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取临时车出场记录导出
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutAreaTempExportWithTck(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, int payTag, int freetime)
        {
            // WithTck variant of GetTmpCdOutAreaTempExport. The parameters and failure handling
            // are the same; only the procedure differs.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32),
                    new MySqlParameter("rfreetime",MySqlDbType.Int32)
            };

                parameters[0].Value = cdKdName;
                parameters[1].Value = cdCode;
                parameters[2].Value = outDevName;
                parameters[3].Value = outUName;
                parameters[4].Value = carNum;
                parameters[5].Value = bgnTm;
                parameters[6].Value = endTm;
                parameters[7].Value = chargeError;
                parameters[8].Value = abnormal;
                parameters[9].Value = PCName;
                parameters[10].Value = PageIndex;
                parameters[11].Value = PageSize;
                parameters[12].Value = payTag;
                parameters[13].Value = freetime;
                string proc = "TmpCdInAreaOutinfotemp_GetList_Export_WithTck_ZL";
                ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// Twelve declarations, without payTag or freetime, and no try block, so an exception from
        /// the helper reaches the caller. The result is split into the first table, returned, and
        /// the second, passed out through dt.
        /// </summary>
        public DataTable GetTmpCdOutInfoTemp_ZT(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError,
            int abnormal, string PCName, int PageIndex, int PageSize, out DataTable dt)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rabnormal",MySqlDbType.Int32),
                    new MySqlParameter("rPCName",MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = outDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = carNum;
            parameters[5].Value = bgnTm;
            parameters[6].Value = endTm;
            parameters[7].Value = chargeError;
            parameters[8].Value = abnormal;
            parameters[9].Value = PCName;
            parameters[10].Value = PageIndex;
            parameters[11].Value = PageSize;
            DataSet dataSet = new DataSet();
            string proc = "TmpCdOutInfoTemp_GetList_ZT";
            dataSet = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // Needs at least two result sets; otherwise Tables[1] throws IndexOutOfRangeException.
            dt = dataSet.Tables[1];
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Ten declarations: the eight exit-list filters, rpath, and payTag last. The table is read
        /// back by the name "ds".
        /// </summary>
        public DataTable GetTmpCdOutInfoTempOut(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError, string path, int payTag)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rpath",MySqlDbType.VarChar),
                    new MySqlParameter("rpayTag",MySqlDbType.Int32)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = outDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = carNum;
            parameters[5].Value = bgnTm;
            parameters[6].Value = endTm;
            parameters[7].Value = chargeError;
            parameters[8].Value = path;
            parameters[9].Value = payTag;
            string proc = "TmpCdOutInfoTemp_Export_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// Same as GetTmpCdOutInfoTempOut without payTag, calling a different export procedure,
        /// with nine parameters in total.
        /// </summary>
        public DataTable GetTmpCdOutInfoTempOut_HFH(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError, string path)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rpath",MySqlDbType.VarChar)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = outDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = carNum;
            parameters[5].Value = bgnTm;
            parameters[6].Value = endTm;
            parameters[7].Value = chargeError;
            parameters[8].Value = path;
            string proc = "TmpCdOutInfoTemp_Export_HFH_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// Eight filters only, with no path and no paging. It returns the table named "ds", which
        /// is null if the procedure produced none under that name.
        /// </summary>
        public DataTable GetTmpCdOutInfoTempOut_ZT(string cdKdName, string cdCode, string outDevName, string outUName, string carNum, DateTime bgnTm, DateTime endTm, int chargeError)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdKdName",  MySqlDbType.VarChar,10),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
					new MySqlParameter("routUName",MySqlDbType.VarChar,10),
					new MySqlParameter("rcarNum",MySqlDbType.VarChar,20),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32)
            };

            parameters[0].Value = cdKdName;
            parameters[1].Value = cdCode;
            parameters[2].Value = outDevName;
            parameters[3].Value = outUName;
            parameters[4].Value = carNum;
            parameters[5].Value = bgnTm;
            parameters[6].Value = endTm;
            parameters[7].Value = chargeError;
            string proc = "TmpCdOutInfoTempOut_GetList_ZT";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 强开通道记录
        /// <summary>
        /// 获取强开记录
        /// </summary>
        /// <param name="timeS"></param>
        /// <param name="timeE"></param>
        /// <param name="userCode"></param>
        /// <param name="devAdr"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataSet GetGateRecord(DateTime timeS, DateTime timeE, string userCode, string devAdr, int page, int pageSize)
        {
            // Six declarations; ruserCode and rdevAdr have no declared size. The helper's DataSet
            // is returned unchanged, so callers pick the tables out of it themselves.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtimeS", MySqlDbType.DateTime),
                    new MySqlParameter("rtimeE", MySqlDbType.DateTime),
                    new MySqlParameter("ruserCode", MySqlDbType.VarChar),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rPageSize", MySqlDbType.Int32)
            };
            parameters[0].Value = timeS;
            parameters[1].Value = timeE;
            parameters[2].Value = userCode;
            parameters[3].Value = devAdr;
            parameters[4].Value = page;
            parameters[5].Value = pageSize;
            string proc = "forceopenbanister_GetList_WBM";
            // No table is singled out here. Every result set the procedure produces stays in the
            // returned DataSet, in the order the helper fills it.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds");
        }
        #endregion

        #region 交班记录
        /// <summary>
        /// 获取交班记录
        /// </summary>
        /// <param name="timeS"></param>
        /// <param name="timeE"></param>
        /// <param name="userCode"></param>
        /// <param name="pcAdr"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataSet GetClassRecord(DateTime timeS, DateTime timeE, string userCode, string pcAdr, int page, int pageSize)
        {
            // Same shape as GetGateRecord, with rpcAdr in place of rdevAdr and a different
            // procedure. The DataSet is returned as the helper produced it.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtimeS", MySqlDbType.DateTime),
                    new MySqlParameter("rtimeE", MySqlDbType.DateTime),
                    new MySqlParameter("ruserCode", MySqlDbType.VarChar),
                    new MySqlParameter("rpcAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rPageSize", MySqlDbType.Int32)
            };
            parameters[0].Value = timeS;
            parameters[1].Value = timeE;
            parameters[2].Value = userCode;
            parameters[3].Value = pcAdr;
            parameters[4].Value = page;
            parameters[5].Value = pageSize;
            string proc = "chgeuserinfo_GetList_WBM";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds");
        }
        #endregion

        #region 日统计报表
        /// <summary>
        /// 获取日统计报表记录
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataSet GetDailyRecord(int PageIndex, int PageSize)
        {
            // Only the two paging values are sent. No date or other filter is part of this call,
            // so the rows returned depend on the procedure and the page values alone.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rPageSize", MySqlDbType.Int32)
            };
            parameters[0].Value = PageIndex;
            parameters[1].Value = PageSize;
            string proc = "daystatinfo_GetList_WBM";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds");
        }

        #endregion

        #region 本地优惠券记录
        /// <summary>
        /// 获取本地优惠券通行记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="type"></param>
        /// <param name="isUse"></param>
        /// <param name="timeS"></param>
        /// <param name="timeE"></param>
        /// <returns></returns>
        public DataSet LocalCouponRecord(int page, int pageSize, int type, int isUse, DateTime timeS, DateTime timeE)
        {
            // The array puts type and isUse first and the paging pair last, so page and pageSize,
            // which come first in the signature, are written to indexes 4 and 5.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rtype", MySqlDbType.Int32),
                    new MySqlParameter("risUse", MySqlDbType.Int32),
                    new MySqlParameter("rtimeS", MySqlDbType.DateTime),
                    new MySqlParameter("rtimeE", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rPageSize", MySqlDbType.Int32)
            };
            parameters[0].Value = type;
            parameters[1].Value = isUse;
            parameters[2].Value = timeS;
            parameters[3].Value = timeE;
            parameters[4].Value = page;
            parameters[5].Value = pageSize;
            string proc = "couponbargaininfotemp_GetList_WBM";
            // Returns the whole DataSet from the helper, with no count extracted and no table
            // picked.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds");
        }

        #endregion

        #region 删除出场记录
        /// <summary>
        /// 删除出场记录
        /// </summary>
        /// <param name="serialNum"></param>
        /// <returns></returns>
        public bool DeleteTmpCdOutInfoTempOut_LY(string serialNum)
        {
            // Deletes by serial number, with the same RunProcedureSW call pattern as
            // DeleteMonAddInfoTemp_LY.
            int count = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum",  MySqlDbType.VarChar,50)
                    };

            parameters[0].Value = serialNum;
            string proc = "TmpCdOutInfoTempOut_Delete_LY";
            DataSet dataSet = DbHelperMySQL.RunProcedureSW(proc, out count, parameters);
            // A null DataSet from the helper becomes false.
            if (dataSet == null)
            {
                return false;
            }
            else
            {
                // Returns true only when the first cell of the first table renders as the text
                // "0"; any other value gives false. A result with no table or no row throws
                // instead.
                if (dataSet.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 卡授权记录
        /// <summary>
        /// 获取卡授权信息
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="User"></param>
        /// <param name="invalidBgn"></param>
        /// <param name="invalidEnd"></param>
        /// <param name="outvalidBgn"></param>
        /// <param name="outvalidEnd"></param>
        /// <returns></returns>
        public DataTable GetCardInPowerInfo(string Type, string User, DateTime? invalidBgn, DateTime? invalidEnd, DateTime? outvalidBgn, DateTime? outvalidEnd)
        {
            // Six declarations: rAddMsg and rIsTag, then two pairs of nullable dates named CheckIn
            // and CheckOut.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50),
                    new MySqlParameter("rIsTag",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCheckInBgn",MySqlDbType.DateTime),
                    new MySqlParameter("rCheckInEnd",MySqlDbType.DateTime),
                    new MySqlParameter("rCheckOutBgn",MySqlDbType.DateTime),
                    new MySqlParameter("rCheckOutEnd",MySqlDbType.DateTime)
            };

            // User goes first, into rAddMsg, and Type second, into rIsTag. This is the reverse of
            // their order in the method signature.
            parameters[0].Value = User;
            parameters[1].Value = Type;
            // The four bounds are DateTime?, so a null one is stored in Value as a null reference
            // rather than a date.
            parameters[2].Value = invalidBgn;
            parameters[3].Value = invalidEnd;
            parameters[4].Value = outvalidBgn;
            parameters[5].Value = outvalidEnd;
            string proc = "CardImpowerInfo_GetByList_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "CardImpowerInfo").Tables["CardImpowerInfo"];
        }

        /// <summary>
        /// 获取卡授权报表
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="User"></param>
        /// <param name="invalidBgn"></param>
        /// <param name="invalidEnd"></param>
        /// <param name="RoomNo"></param>
        /// <returns></returns>
        public DataTable GetReportCardInPowerInfo(string Type, string User, DateTime? invalidBgn, DateTime? invalidEnd, string RoomNo)
        {
            // Five declarations. RoomNo sits between the two string filters and the date pair, and
            // the dates go to the rOpreateTmBgn and rOpreateTmEnd pair.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50),
                    new MySqlParameter("rIsTag",MySqlDbType.VarChar,50),
                    new MySqlParameter("rRoomNo",MySqlDbType.VarChar,50),
                    new MySqlParameter("rOpreateTmBgn",MySqlDbType.DateTime),
                    new MySqlParameter("rOpreateTmEnd",MySqlDbType.DateTime)
            };

            // User and Type are again reversed relative to the signature, going to rAddMsg and
            // rIsTag. The nullable invalidBgn and invalidEnd fill indexes 3 and 4.
            parameters[0].Value = User;
            parameters[1].Value = Type;
            parameters[2].Value = RoomNo;
            parameters[3].Value = invalidBgn;
            parameters[4].Value = invalidEnd;
            string proc = "CardImpowerInfo_GetReport_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "CardImpowerInfo").Tables["CardImpowerInfo"];
        }
        #endregion

        #region （临充、无账单）VIP车辆入场记录
        /// <summary>
        /// 获取VIP入场记录查询
        /// </summary>
        /// <param name="cdCode">卡号</param>
        /// <param name="inDevName">入场设备</param>
        /// <param name="UserName">车主</param>
        /// <param name="bgnTm">开始时间</param>
        /// <param name="endTm">结束时间</param>
        /// <returns></returns>
        public DataTable GetVIPCdInInfoTemp(string cdCode, string inDevName, string UserName, DateTime bgnTm, DateTime endTm)
        {
            // cdCode is sent under the name rcdId and UserName under rname. All three strings are
            // declared with size 50.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevName",MySqlDbType.VarChar,50),
					new MySqlParameter("rname",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTmBgn",MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEnd",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = UserName;
            parameters[3].Value = bgnTm;
            parameters[4].Value = endTm;
            string proc = "VIPCdDealInInfoTemp_GetList_Tao";
            // No paging; the whole result comes back as the table named "ds", or null if no table
            // has that name.
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 查询VIP的出场记录查询
        /// </summary>
        /// <param name="cdCode">卡号</param>
        /// <param name="outDevName">出场设备</param>
        /// <param name="UserName">车主</param>
        /// <param name="uName">出场员工</param>
        /// <param name="bgnTm">开始时间</param>
        /// <param name="endTm">结束时间</param>
        /// <param name="AbNormal">是否异常</param>
        /// <param name="isCash">是否正常收费</param>
        /// <returns></returns>
        public DataTable GetVIPCdOutInfoTemp(string cdCode, string outDevName, string UserName, string uName, DateTime bgnTm, DateTime endTm, int AbNormal, int isCash)
        {
            // The two int flags are declared before the date pair, although the signature lists
            // the dates first. The assignments follow the array: AbNormal goes to index 4, isCash
            // to 5, and the dates to 6 and 7.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
					new MySqlParameter("routDevName",MySqlDbType.VarChar,50),
					new MySqlParameter("rname",MySqlDbType.VarChar,50),
                    new MySqlParameter("ruName",MySqlDbType.VarChar,50),
                    new MySqlParameter("rAbnormal",MySqlDbType.Int32),
                    new MySqlParameter("rCash",MySqlDbType.Int32),
                    new MySqlParameter("routTmBgn",MySqlDbType.DateTime),
                    new MySqlParameter("routTmEnd",MySqlDbType.DateTime)
            };

            parameters[0].Value = cdCode;
            parameters[1].Value = outDevName;
            parameters[2].Value = UserName;
            parameters[3].Value = uName;
            parameters[4].Value = AbNormal;
            parameters[5].Value = isCash;
            parameters[6].Value = bgnTm;
            parameters[7].Value = endTm;
            string proc = "VIPCdDealOutInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proc, parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 惠民卡车辆入场记录
        /// <summary>
        /// 查询惠民卡入场记录
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataTable GetCitizenCdInInfoTemp(string inDevName, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize, out int RecordCount)
        {
            // Five declarations: rinDevName, the rinTMBgTm and rinTmEndTm pair, and paging. The
            // total is read from the second result set, as in the other paged entry lists.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName",  MySqlDbType.VarChar,10),
					new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = inDevName;
            parameters[1].Value = bgnTm;
            parameters[2].Value = endTm;
            parameters[3].Value = PageIndex;
            parameters[4].Value = PageSize;
            DataSet ds = new DataSet();
            string proc = "CitizenInOutInfoTemp_GetList_Ma";
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            // Convert.ToInt32 reads the first cell of the second set; a NULL cell or a missing row
            // throws.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0];
        }

        /// <summary>
        /// 惠民卡出场记录查询
        /// </summary>
        /// <param name="outDevName"></param>
        /// <param name="bgnTm"></param>
        /// <param name="endTm"></param>
        /// <param name="chargeError"></param>
        /// <param name="cash"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable GetCitizenCdOutInfoTemp(string outDevName, string outUerName, DateTime bgnTm, DateTime endTm, int chargeError, int cash, int PageIndex, int PageSize, out DataTable dt)
        {
            // Eight declarations. The argument outUerName is sent as routUName, and the second
            // result set is passed out whole through dt rather than reduced to a count.
            MySqlParameter[] parameters = {
					new MySqlParameter("routDevName",  MySqlDbType.VarChar,10),
                     new MySqlParameter("routUName",  MySqlDbType.VarChar,10),
					new MySqlParameter("routTMBgTm", MySqlDbType.DateTime),
					new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rchargeError",MySqlDbType.Int32),
                    new MySqlParameter("rcash",MySqlDbType.Int32),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new MySqlParameter("rPageSize",MySqlDbType.Int32)
            };

            parameters[0].Value = outDevName;
            parameters[1].Value = outUerName;
            parameters[2].Value = bgnTm;
            parameters[3].Value = endTm;
            parameters[4].Value = chargeError;
            parameters[5].Value = cash;
            parameters[6].Value = PageIndex;
            parameters[7].Value = PageSize;
            DataSet ds = new DataSet();
            string proc = "CitizenOutInfoTemp_GetList_Ma";
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");
            dt = ds.Tables[1];
            return ds.Tables[0];
        }

        #endregion

        #region 再来一卷入场记录
        /// <summary>
        ///   再来一卷入场记录
        /// </summary>
        /// <param name="json"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public DataSet T_Trade_Couponinfo(string json, int page, int pageSize, out int totalcount)
        {
            // Three declarations, with rjson sized 50. pageSize is written to index 1, before page
            // at index 2, which is the reverse of the signature order.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32)
                    };

            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            string proc = "T_Trade_Couponinfo_GetListByPage_Tao";
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");

            // totalcount starts at 0, so it has a value when the helper returns null or only one
            // table; it is overwritten only when two or more tables come back.
            totalcount = 0;
            if (ds != null && ds.Tables.Count > 1)
            {
                // Reads the first cell as text and parses it with int.Parse, so "42" gives 42. A
                // NULL cell renders as an empty string, which int.Parse rejects with
                // FormatException, and a second table with no rows throws
                // IndexOutOfRangeException.
                totalcount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            }
            return ds;
        }

        /// <summary>
        /// 再来一卷记录
        /// </summary>
        /// <param name="json"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="ParkID"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public DataSet T_Trade_CouponinfoByParkID(string json, int page, int pageSize, string ParkID, out int totalcount)
        {
            // Adds rParkID, without a size, after the three slots of T_Trade_Couponinfo; pageSize
            // again comes before page in the array.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
            };

            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            parameters[3].Value = ParkID;
            string proc = "T_Trade_Couponinfo_GetListByPageByParkID_ZZW";
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");

            // Same guarded count logic: the total stays zero unless at least two tables come back.
            totalcount = 0;
            if (ds != null && ds.Tables.Count > 1)
            {
                totalcount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            }
            return ds;
        }

        /// <summary>
        /// 再来一卷免费时长使用记录
        /// </summary>
        /// <param name="json"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public DataSet T_Trade_Couponinfo_LTFreeinfo(string json, int page, int pageSize, out int totalcount)
        {
            // Same three-slot layout as T_Trade_Couponinfo, with pageSize before page, against a
            // different procedure.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32)
                    };

            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            string proc = "T_Trade_Couponinfo_LTFreeinfo_GetListByPage_Tao";
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");

            totalcount = 0;
            // The count defaults to 0 and is parsed from the second table only when that table
            // exists.
            if (ds != null && ds.Tables.Count > 1)
            {
                totalcount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            }
            return ds;
        }

        /// <summary>
        /// 再来一卷免费时长使用记录
        /// </summary>
        /// <param name="json"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="ParkID"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public DataSet T_Trade_Couponinfo_LTFreeinfoByParkID(string json, int page, int pageSize, string ParkID, out int totalcount)
        {
            // ParkID variant of T_Trade_Couponinfo_LTFreeinfo, with rParkID as a fourth slot
            // without a size.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
                    };

            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            parameters[3].Value = ParkID;
            string proc = "T_Trade_Couponinfo_LTFreeinfo_GetListByPageByParkID_ZZW";
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");

            totalcount = 0;
            // Same count rule: a second table is required for any non-zero total, and its first
            // cell must parse as an int.
            if (ds != null && ds.Tables.Count > 1)
            {
                totalcount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            }
            return ds;
        }


        /// <summary>
        /// 再来一卷核销、赠送优惠券信息查询
        /// </summary>
        /// <param name="json"></param>
        /// <param name="bgnTmD"></param>
        /// <param name="endTmD"></param>
        /// <param name="merchantName"></param>
        /// <param name="tag"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public DataSet T_Trade_Couponinfo(string json, DateTime? bgnTmD, DateTime? endTmD, string merchantName, int tag, int pageIndex, int pageSize, out int recordCount)
        {
            // Seven declarations. Unlike the other T_Trade_Couponinfo overload, pageIndex comes
            // before pageSize here, at indexes 1 and 2. The two dates are nullable, and tag is
            // sent as an int.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rbgnTmD", MySqlDbType.DateTime),
                    new MySqlParameter("rendTmD", MySqlDbType.DateTime),
                    new MySqlParameter("rmerchantName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rtag", MySqlDbType.Int32)
                    };

            parameters[0].Value = json;
            parameters[1].Value = pageIndex;
            parameters[2].Value = pageSize;
            parameters[3].Value = bgnTmD;
            parameters[4].Value = endTmD;
            parameters[5].Value = merchantName;
            parameters[6].Value = tag;
            string proc = "T_Trade_Couponinfo_GetListByPageMoreSearch_Tao";
            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure(proc, parameters, "ds");

            // recordCount stays 0 when the helper returns null or fewer than two tables; otherwise
            // it is parsed from the first cell of the second table.
            recordCount = 0;
            if (ds != null && ds.Tables.Count > 1)
            {
                recordCount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            }
            return ds;
        }
        #endregion
    }
}
