/*
 * Reads photo-related records from MySQL by calling stored procedures, and runs two update
 * procedures. Each query method builds a MySqlParameter array whose names and order match one
 * procedure, copies its own arguments into that array by index, runs the procedure through
 * DbHelperMySQL.RunProcedure, and returns the table stored under the name "ds". The C# side does
 * no filtering or checking, so the named procedure alone decides which rows come back. The class
 * has no fields, so calls share no state and can be made in any order. Several methods take
 * identical arguments and differ only in the procedure name they run.
 */
using IDAL.nowParkMsg;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;

namespace MySqlDAL.nowParkMsg
{
    /// <summary>
    /// 实时处理图片走动态sql查询  MYSQL
    /// </summary>
    public class NowDealPhotoSqlHandle : INowDealPhotoSqlHandle
    {

        /// <summary>
        ///  获取月保临时表入场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetMonCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {

            // Each name, including its r prefix, has to match a parameter declared by the stored
            // procedure. The assignments below fill the entries by array index, not by name.
            // Adding, removing or reordering an entry therefore means renumbering those
            // assignments too, or values will land in the wrong procedure parameter.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
					    new MySqlParameter("ruserName", MySqlDbType.VarChar,20) 
                        };
            // The mapping is positional. Index 0 is the entry device name, indexes 1 and 2 are the
            // begin and end of the entry time window, index 3 is the car number, index 4 is the
            // address and index 5 is the user name. DateTime is a value type, so both time bounds
            // always carry a value. Any meaning given to empty strings is decided inside the
            // procedure.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;

            // This string is the only thing that selects the procedure. The other methods in this
            // class that have identical parameter lists differ from this one solely here.
            string proceduceName = "MonCdInPhotoInfoTemp_GetList_Li";
            // RunProcedure is given the table name "ds", and the result is read back from Tables
            // under the same key, so the two strings must stay equal. For example, if only the
            // first were changed to "dt", the lookup for "ds" would find no table. The
            // DataTableCollection indexer returns null for a missing name, so the caller would get
            // null instead of a table.
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        /// 获取月保临时表入场记录  有位置信息缩略图处理  区域
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetMonCdInInAreaPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName, int abnormal)
        {

             // This uses the same six entries as GetMonCdInPhotoInfo, plus a seventh Int32 entry
             // named radnormal for the abnormal flag. That entry is appended last, so indexes 0 to
             // 5 keep the same meaning in both methods.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                        new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                        new MySqlParameter("radnormal", MySqlDbType.Int32)
                        };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;
            // The abnormal value is passed through unchanged. No range is checked here, so which
            // integers are accepted is decided by the procedure.
            parameters[6].Value = abnormal;

            // Apart from the extra flag at index 6, this procedure name is the only difference
            // from GetMonCdInPhotoInfo.
            string proceduceName = "MonCdInInAreaPhotoInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取月保临时表数据  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, 
            DateTime outTmBgTm, DateTime outTmEndTm,string addr,string userName,string carNum)
        {
             // Two filter windows are sent. The entry side takes a device name plus begin and end
             // times at indexes 0 to 2, and the exit side takes the same at indexes 3 to 5.
             // Address, user name and car number follow at indexes 6 to 8.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                        new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
                         new MySqlParameter("ruserName",MySqlDbType.VarChar,20),
                          new MySqlParameter("rcarNo",MySqlDbType.VarChar,20)
                        };
            // Indexes follow the method's parameter order one to one. A caller that swaps the
            // entry and exit windows still compiles, because both are DateTime pairs, but the
            // procedure would then filter entry times by the exit range.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = addr;
            parameters[7].Value = userName;
            parameters[8].Value = carNum;

            // This procedure receives the nine values above and shapes the returned table. Nothing
            // on the C# side adjusts the windows or the car number first.
            string proceduceName = "MonCdOutPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }


         /// <summary>
        ///  获取月保临时表数据  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdOutPhotoInAreaInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, 
            DateTime outTmBgTm, DateTime outTmEndTm, string addr, string userName, string carNum)
        {
             // The nine entries are the same as in GetMonCdOutPhotoInfo, in the same order, so a
             // caller can switch between the two methods without changing its arguments.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                         new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
                         new MySqlParameter("ruserName",MySqlDbType.VarChar,20),
                          new MySqlParameter("rcarNo",MySqlDbType.VarChar,20)
                        };
            // As in GetMonCdOutPhotoInfo, indexes 0 to 8 follow the method signature directly,
            // with carNum last under the name rcarNo.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = addr;
            parameters[7].Value = userName;
            parameters[8].Value = carNum;

            // This procedure name is the only difference from GetMonCdOutPhotoInfo. Any
            // area-specific selection therefore happens in the procedure.
            string proceduceName = "MonCdOutInAreaPhotoInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }


        /// <summary>
        ///  获取月保临时表入场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetMonCdPassbackPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {
            // The layout is identical to GetMonCdInPhotoInfo: six entries with the same names,
            // types and positions.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
                        new MySqlParameter("ruserName",MySqlDbType.VarChar,20)
                        };
            // The values map exactly as in GetMonCdInPhotoInfo: the device name, the entry window,
            // the car number, the address and the user name at indexes 0 to 5.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;

            // This method shares its summary text with GetMonCdInPhotoInfo, but it runs a separate
            // procedure, so the two can return different rows for the same arguments.
            string proceduceName = "MonCdPsPhotoInfoTemp_GetList_TY";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取临时表入场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string cdid)
        {
                // There are five entries. After the usual four entry filters, index 4 carries
                // rcdid, declared up to 50 characters, where the entry queries above had address
                // and user name instead.
                MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rcdid", MySqlDbType.VarChar,50)
                        };
            // The values go in signature order. The cdid argument ends up at index 4 as rcdid.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = cdid;

            // This procedure receives the device name, the time window, the car number and rcdid,
            // and returns the rows under "ds".
            string proceduceName = "TmpCdInPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取临时表入场记录  有位置信息缩略图处理   导出时  时间与查询入口不一致问题
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInPhotoInfoExport(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string cdid)
        {
            // The five parameters are identical to GetTmpCdInPhotoInfo, so an export can be called
            // with the very arguments the list query used.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rcdid", MySqlDbType.VarChar,50)
                        };
            // The time bounds are forwarded exactly as received, with no shifting or rounding in
            // C#.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = cdid;

            // Any difference between export and on-screen results has to come from this procedure,
            // because the arguments and their handling match GetTmpCdInPhotoInfo exactly.
            string proceduceName = "TmpCdInPhotoInfoTemp_GetList_Export_ZL";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取临时表入场记录  有位置信息缩略图处理   导出时  时间与查询入口不一致问题
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInPhotoInfoExportWithTck(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string cdid)
        {
            // This is the same five-entry layout as the two methods above. Keeping it identical
            // lets callers pick between the plain, export and WithTck variants by method alone.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rcdid", MySqlDbType.VarChar,50)
                        };
            // The mapping is the same as in GetTmpCdInPhotoInfoExport, with cdid at index 4.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = cdid;

            // Only the procedure name distinguishes this method from GetTmpCdInPhotoInfoExport.
            string proceduceName = "TmpCdInPhotoInfoTemp_GetList_Export_WithTck_ZL";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }



        /// <summary>
        ///  获取临时表入场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInPhotoInAreaInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, int abnormal, string cdid)
        {

            // Here the abnormal flag sits at index 4, under the name radnoemal, and rcdid moves to
            // index 5. GetMonCdInInAreaPhotoInfo, by contrast, puts its flag last. The index used
            // below must match whichever entry is edited.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					    new MySqlParameter("radnoemal", MySqlDbType.Int32),
                        new MySqlParameter("rcdid", MySqlDbType.VarChar,50)
                        };
            // The method signature lists abnormal before cdid, matching the array order, so
            // indexes 4 and 5 line up with it.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = abnormal;
            parameters[5].Value = cdid;

            // This procedure name has the TmpCdInoutInAreaInfoTemp prefix. The exit-side area
            // query in GetTmpCdOutPhotoInAreaInfo uses the same prefix with OutGetList.
            string proceduceName = "TmpCdInoutInAreaInfoTemp_GetList_ZL";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取临时表数据  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetTmpCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm, string outCarNum, string outticcode)
        {
                // For this group, the exit queries end with routCarNo and routticcode at indexes 6
                // and 7, both declared with length 10, instead of the address and user name used
                // by the MonCd exit queries.
                MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                        new MySqlParameter("routCarNo",MySqlDbType.VarChar,10),
                        new MySqlParameter("routticcode",MySqlDbType.VarChar,10)
                        };
            // Values follow the signature order. outCarNum goes to index 6 and outticcode to index
            // 7.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outCarNum;
            parameters[7].Value = outticcode;

            // This procedure gets both windows plus the car number and ticket code, and its table
            // is returned as is.
            string proceduceName = "TmpCdOutPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取临时表数据  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetTmpCdOutPhotoInAreaInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm, string outCarNum, string outticcode)
        {
                // The layout and names are identical to GetTmpCdOutPhotoInfo, so the same argument
                // list works for both.
                MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                        new MySqlParameter("routCarNo",MySqlDbType.VarChar,10),
                        new MySqlParameter("routticcode",MySqlDbType.VarChar,10)
                        };
            // The mapping is the same as in GetTmpCdOutPhotoInfo: both windows at indexes 0 to 5,
            // then car number and ticket code.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outCarNum;
            parameters[7].Value = outticcode;

            // This procedure name is the only difference from GetTmpCdOutPhotoInfo.
            string proceduceName = "TmpCdInoutInAreaInfoTemp_OutGetList_ZL";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        /// This method sends only the device names and the two time windows, with no car number,
        /// ticket code or user filter, to TmpCdAllPhotoInfoTemp_GetList_Tao, and returns the "ds"
        /// table.
        /// </summary>
        public DataTable GetTmpCdOutAllPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm)
        {
             // There are six entries, the same first six as in GetTmpCdOutPhotoInfo. Because the
             // later entries are absent, the procedure must not expect them.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime)
                        };
            // Indexes 0 to 5 map the signature in order, exactly as in the other exit queries.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;

            // This procedure alone decides how much is returned when only time windows narrow the
            // query.
            string proceduceName = "TmpCdAllPhotoInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }


        /// <summary>
        ///  获取提卡表入场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetTckBargainInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string tckCode)
        {
                // rtckCode at index 4 takes the place that rcdid has in the TmpCd entry queries,
                // and it has the same declared length of 50.
                MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rtckCode", MySqlDbType.VarChar,50)
                        };
            // The values go in signature order, with tckCode last at index 4.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = tckCode;

            // This procedure returns the entry rows for the given device, window, car number and
            // code.
            string proceduceName = "TckBargainInPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取提卡表出场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetTckBargainOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm, string tckCode)
        {
                // There are seven entries: the two windows at indexes 0 to 5, then rtckCode at
                // index 6. No car number is sent for the exit side here.
                MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                       new MySqlParameter("rtckCode", MySqlDbType.VarChar,50)
                        };
            // tckCode, the final argument, maps to index 6.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = tckCode;

            // This is the exit-side counterpart of TckBargainInPhotoInfoTemp_GetList_Li, with the
            // same naming pattern.
            string proceduceName = "TckBargainOutPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        /// 获取个人临时表入场记录  
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdPersonalTmpInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo)
        {
             // Only the four basic entry filters are sent: device name, window and car number.
             // There is no address, user name or code, so any further narrowing is left to the
             // procedure.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20) 
                        };
            // The values follow signature order at indexes 0 to 3.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;

            // This procedure shares the AddMonCdConsumeInfoPersonalTemp prefix with the exit query
            // below, and the In or Out in the name selects the direction.
            string proceduceName = "AddMonCdConsumeInfoPersonalTemp_GetInPhotoList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }


        /// <summary>
        /// 获取个人临时表出场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdPersonalTmOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm)
        {
             // There are six entries, covering only the two windows. Like GetTmpCdOutAllPhotoInfo,
             // this sends no car number or user filter.
             MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime)
                        };
            // Indexes 0 to 5 match the signature order.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;

            // This is the exit-side partner of AddMonCdConsumeInfoPersonalTemp_GetInPhotoList_Li.
            string proceduceName = "AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];


        }

        /// <summary>
        ///  获取总领收费记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetNumCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm,string outUserCode, string addr, string userName, string carNum)
        {
            // There are ten entries, the most in this class. The two windows come first, then
            // routUserCode at index 6 with length 10, then address, user name and car number at
            // indexes 7 to 9.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                        new MySqlParameter("routUserCode",MySqlDbType.VarChar,10),
                        new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
                         new MySqlParameter("ruserName",MySqlDbType.VarChar,20),
                          new MySqlParameter("rcarNo",MySqlDbType.VarChar,20)
                        };
            // outUserCode sits between the exit window and addr in the signature, so it lands at
            // index 6 and shifts addr, userName and carNum to 7, 8 and 9.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            parameters[7].Value = addr;
            parameters[8].Value = userName;
            parameters[9].Value = carNum;

            // This procedure gets all ten values, and its result is returned without
            // post-processing.
            string proceduceName = "NumCdOutPhotoInfoTemp_GetList_Li";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];


        }


        /// <summary>
        ///  获取总领收费记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetNumCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {

            // The layout is the same as in GetMonCdInPhotoInfo: six entries in the same order with
            // the same names.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
					    new MySqlParameter("ruserName", MySqlDbType.VarChar,20) 
                        };
            // The mapping is identical to GetMonCdInPhotoInfo, from the device name at 0 through
            // the user name at 5.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;

            // Only this procedure name separates this method from GetMonCdInPhotoInfo.
            string proceduceName = "NumCdInPhotoInfoTemp_GetList_TW";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        ///  获取总领返场记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <returns></returns>
        public DataTable GetNumCdPassbackPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {

            // This is again the six-entry entry layout, with address and user name at indexes 4
            // and 5.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                        new MySqlParameter("rADdr",MySqlDbType.VarChar,100),
                        new MySqlParameter("ruserName",MySqlDbType.VarChar,20)
                        };
            // The values go in signature order, matching GetMonCdPassbackPhotoInfo.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;

            // This method has the same arguments as GetMonCdPassbackPhotoInfo but calls a
            // different procedure.
            string proceduceName = "NumCdPsPhotoInfoTemp_GetList_MXX";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }



        /// <summary>
        ///  获取VIP记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetVIPCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string userName)
        {

            // There are four entries with no car number: the device name, the entry window, and
            // the user name at index 3.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("ruserName", MySqlDbType.VarChar,20) 
                        };
            // userName maps to index 3 as ruserName, directly after the time window.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = userName;

            // This procedure receives only the device, the time window and the user name.
            string proceduceName = "VIPCdInPhotoInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }


        /// <summary>
        ///  获取VIP记录  有位置信息缩略图处理
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetVIPCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName,
            DateTime outTmBgTm, DateTime outTmEndTm,string outUserCode,string userName)
        {
            // There are eight entries. Compared with GetNumCdOutPhotoInfo, this keeps routUserCode
            // at index 6 and ruserName at index 7, but sends no address or car number.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
					    new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.DateTime),
					    new MySqlParameter("routTmEndTm", MySqlDbType.DateTime),
                        new MySqlParameter("routUserCode",MySqlDbType.VarChar,10),
                        new MySqlParameter("ruserName",MySqlDbType.VarChar,20)
                        };
            // Indexes follow the signature, with outUserCode at 6 and userName at 7.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            parameters[7].Value = userName;
            // The procedure name is set directly after the values. The call pattern is otherwise
            // the same as in every query method above.
            string proceduceName = "VIPCdOutPhotoInfoTemp_GetList_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, parameters, "ds").Tables["ds"];

        }

        /// <summary>
        /// This method runs a stored procedure that takes a serial number and a code. Unlike the
        /// query methods, it uses the RunProcedure overload with an out argument and returns that
        /// call's int result instead of a table.
        /// </summary>
        public int UpdateTmpInInareaInfo(string sernum, string cdcode)
        {
            // This variable receives the out argument that this RunProcedure overload requires.
            // The method returns the call's own return value instead.
            int result;
            // There are two entries, both declared with length 50. Their order must stay matched
            // to the index assignments below.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rsernum", MySqlDbType.VarChar,50),
                        new MySqlParameter("rcdcode", MySqlDbType.VarChar,50)
                        };

            // sernum goes to rsernum at index 0 and cdcode to rcdcode at index 1.
            parameters[0].Value = sernum;
            parameters[1].Value = cdcode;

            // This procedure receives the two values. Whatever it changes is defined there, not in
            // C#.
            string proceduceName = "tmpcdinoutinareainfotemp_updatecdId_ZL";
            return DbHelperMySQL.RunProcedure(proceduceName, out result, parameters);
        }

        /// <summary>
        /// This method has the same two parameters and call shape as UpdateTmpInInareaInfo. The
        /// procedure names differ only in that one contains inoutinareainfo and the other
        /// inoutinfo.
        /// </summary>
        public int UpdateTmpInCarNoInfo(string sernum, string cdcode)
        {
            int result;
            // The layout is identical to UpdateTmpInInareaInfo, so the same pair of arguments can
            // be passed to either method.
            MySqlParameter[] parameters ={
					    new MySqlParameter("rsernum", MySqlDbType.VarChar,50),
                        new MySqlParameter("rcdcode", MySqlDbType.VarChar,50)
                        };

            // The mapping is the same as in UpdateTmpInInareaInfo: sernum at 0 and cdcode at 1.
            parameters[0].Value = sernum;
            parameters[1].Value = cdcode;

            // The return value comes straight from RunProcedure, just as in UpdateTmpInInareaInfo.
            string proceduceName = "tmpcdinoutinfotemp_updatecdId_Tao";
            return DbHelperMySQL.RunProcedure(proceduceName, out result, parameters);
        }
    }
}
