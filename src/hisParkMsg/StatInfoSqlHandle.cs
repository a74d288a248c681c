/*
 * Fetches parking-charge statistics from MySQL: day-end totals, charger shift records, coupon
 * records and monthly-pass deals. Most methods copy their arguments into named MySqlParameter
 * objects and run one stored procedure through DbHelperMySQL.RunProcedure, passing "ds" as the
 * table name. They then return the table of that name, the first table, or the whole DataSet.
 * GetPsName runs fixed SQL through DbHelperMySQL.Query instead. CityTmpTckGetInfoByID alone
 * converts a result row into a DayTckInfo model, parsing every column that holds text. The class
 * has no fields, so its methods are independent and can be called in any order.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.hisParkMsg;
using PMS.DBUtility;
using PMS.Common;
using PMS.Model.parkCharges;

namespace MySqlDAL.hisParkMsg
{
    /// <summary>
    /// Each method builds its own parameter array on every call, so one instance can serve repeated
    /// calls without carrying anything between them.
    /// </summary>
    public class StatInfoSqlHandle : IStatInfoSqlHandle
    {
        #region IStatInfoSqlHandle 成员

        /// <summary>
        /// Takes a user name and a start and end time, and returns whatever rows the
        /// DayStatInfo_GetList_Li procedure produces for them.
        /// </summary>
        public DataTable GetDayStatInfo(string uName, DateTime startTm, DateTime endTm)
        {
            // The name is declared as VarChar of size 10 and both times as DateTime. The same
            // three-argument shape repeats in most methods below.
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // The result is looked up by the same "ds" string passed as the third argument. A
            // DataTableCollection indexer returns null for an unknown name, so the two strings
            // must stay equal.
            return DbHelperMySQL.RunProcedure("DayStatInfo_GetList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        ///  日结统计信息(时间修改)
        /// </summary>
        /// <param name="uName"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetDayStatInfo_ZT(string uName, DateTime startTm, DateTime endTm)
        {
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // Same inputs as GetDayStatInfo; only the procedure that runs differs.
            return DbHelperMySQL.RunProcedure("DayStatInfo_GetList_ZT", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        ///查询收费员上班交接班信息
        /// </summary>
        /// <param name="uName"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetChgeUserInfo(string uName, DateTime startTm, DateTime endTm)
        {
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // Same three-argument call, sent to ChgeUserInfo_GetList_Li.
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_Li", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        ///导出查询收费员上班交接班信息
        /// </summary>
        /// <param name="uName"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetChgeUserInfoExport(string uName, DateTime startTm, DateTime endTm)
        {
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // Same inputs as GetChgeUserInfo, sent to the export procedure, so the two can return
            // different column sets for one range.
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_Export_ZL", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 导出优惠券
        /// </summary>
        /// <param name="uName"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetChgeCouponUserInfo(string uName, DateTime startTm, DateTime endTm)
        {
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // The user and time-range overload of GetChgeCouponUserInfo. The id overload below
            // reaches a different procedure.
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_Coupon_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 导出优惠券
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetChgeCouponUserInfo(int id)
        {
            // Looks up coupon records by one integer id instead of a user and a time range. No
            // size is given for the Int32 parameter.
            MySqlParameter[] parameters = { 
					new  MySqlParameter("rid",MySqlDbType.Int32)                   
                                      
					};
            parameters[0].Value = id;

            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetCoupon_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        ///查询收费员上班交接班信息(时间修改)
        /// </summary>
        /// <param name="uName"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <returns></returns>
        public DataTable GetChgeUserInfo_ZT(string uName, DateTime startTm, DateTime endTm)
        {
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruName",MySqlDbType.VarChar,10),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime)                   
                                      
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            // The ZT variant of GetChgeUserInfo takes the same three values.
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_ZT", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        ///查询收费员上班交接班信息(一分钟一条数据)
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="startTm"></param>
        /// <param name="endTm"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataSet GetChgeUserInfo_ZZW(string UserCode, DateTime startTm, DateTime endTm,int PageIndex,int PageSize)
        {
            // This variant takes a user code declared with size 16, where the others use size 10
            // for a name. It also adds two paging integers.
            MySqlParameter[] parameters = { 
					new  MySqlParameter("rUserCode",MySqlDbType.VarChar,16),
					new  MySqlParameter("rstartTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rendTm",MySqlDbType.DateTime),
                    new  MySqlParameter("rPageIndex",MySqlDbType.Int32),
                    new  MySqlParameter("rPageSize",MySqlDbType.Int32)
					};
            parameters[0].Value = UserCode;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;
            // PageIndex and PageSize pass through with no range check here, so how they map to
            // rows is left entirely to the procedure.
            parameters[3].Value = PageIndex;
            parameters[4].Value = PageSize;

            // Returns the whole DataSet rather than one table, so every result table the procedure
            // produces stays reachable by the caller.
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_ZZW", parameters, "ds");
        }
        /// <summary>
        /// 实例化一个取包月交班收费员的信息
        /// </summary>
        public DataTable GetPsChargeInfo(string uCode, DateTime tmBgn, DateTime tmEnd)
        {
            // The parameter names here are ruserCode, rtmBgn and rtmEnd, not the ruName, rstartTm
            // and rendTm set the other methods use.
            MySqlParameter[] parameters = { 
					new  MySqlParameter("ruserCode",MySqlDbType.VarChar,10),
					new  MySqlParameter("rtmBgn",MySqlDbType.DateTime),
                    new  MySqlParameter("rtmEnd",MySqlDbType.DateTime)
					};
            parameters[0].Value = uCode;
            parameters[1].Value = tmBgn;
            parameters[2].Value = tmEnd;

            // Returns the "ds" table filled by AddMonToTckDealInfo_GetList_Li for this user code
            // and time range.
            return DbHelperMySQL.RunProcedure("AddMonToTckDealInfo_GetList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 实例化一个统计收费员收费信息(临时车交班信息)
        /// </summary>
        public DataTable GetTmpChgeUserInfo_Tao(string uName, DateTime startTm, DateTime endTm)
        {
            // Same user name and time-range inputs as GetChgeUserInfo, sent to the procedure named
            // for temporary vehicles.
            MySqlParameter[] parameters = { 
					new MySqlParameter ("ruName",MySqlDbType.VarChar,10),
					new MySqlParameter ("rstartTm",MySqlDbType.DateTime),
                    new MySqlParameter ("rendTm",MySqlDbType.DateTime)
					};
            parameters[0].Value = uName;
            parameters[1].Value = startTm;
            parameters[2].Value = endTm;

            return DbHelperMySQL.RunProcedure("ChgeTmpUserInfo_GetList_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 实例化一个取包月交班收费员名的信息
        /// </summary>
        public DataTable GetPsName()
        {
            // DISTINCT returns each addMonUserCode once, however many deal rows share it. No
            // parameters are bound.
            string strSql = "select distinct addMonUserCode from AddMonTOTckDealInfo";
            
            return DbHelperMySQL.Query(strSql).Tables["ds"];
        }

        /// <summary>
        /// Returns null in two cases: the procedure yields no row, or anything inside the try
        /// throws. Otherwise it returns a model filled from the first row.
        /// </summary>
        public DayTckInfo CityTmpTckGetInfoByID(int DayEndID)
        {
            try
            {

                MySqlParameter[] parameters = {
					new  MySqlParameter("rDayEndID",MySqlDbType.Int32)
					};
                // The id is the only input. Every figure in the model comes from the procedure's
                // single result row.
                parameters[0].Value = DayEndID;
                DayTckInfo model = new DayTckInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("CityTmpDealGetInfoByID_North_TYQ", parameters, "ds");

                // Only the first row is read; later rows, if any, are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is checked for empty text before parsing. DBNull.ToString() is
                    // "", so a NULL column is skipped and that field keeps DayTckInfo's default
                    // value.
                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
                        // int.Parse needs whole-number text: "25" gives 25, but "12.50" throws. So
                        // does a column name the row lacks, at the indexer. The catch below turns
                        // either into a null result for the whole method.
                        model.opengate = int.Parse(ds.Tables[0].Rows[0]["opengate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckInNum"].ToString() != "")
                    {
                        model.tckInNum = int.Parse(ds.Tables[0].Rows[0]["tckInNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckOutNum"].ToString() != "")
                    {
                        model.tckOutNum = int.Parse(ds.Tables[0].Rows[0]["tckOutNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckNoOutNum"].ToString() != "")
                    {
                        model.tckNoOutNum = int.Parse(ds.Tables[0].Rows[0]["tckNoOutNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckFreeNum"].ToString() != "")
                    {
                        model.tckFreeNum = int.Parse(ds.Tables[0].Rows[0]["tckFreeNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckPayNum"].ToString() != "")
                    {
                        model.tckPayNum = int.Parse(ds.Tables[0].Rows[0]["tckPayNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["HalfTckNum"].ToString() != "")
                    {
                        model.HalfTckNum = int.Parse(ds.Tables[0].Rows[0]["HalfTckNum"].ToString());
                    }
                    // From here on the columns come in Num and Pay pairs read the same way. The
                    // Pay values are parsed as int too, so they must arrive as whole numbers.
                    if (ds.Tables[0].Rows[0]["HalfTckPay"].ToString() != "")
                    {
                        model.HalfTckPay = int.Parse(ds.Tables[0].Rows[0]["HalfTckPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OneTckNum"].ToString() != "")
                    {
                        model.OneTckNum = int.Parse(ds.Tables[0].Rows[0]["OneTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OneTckPay"].ToString() != "")
                    {
                        model.OneTckPay = int.Parse(ds.Tables[0].Rows[0]["OneTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["TwoTckNum"].ToString() != "")
                    {
                        model.TwoTckNum = int.Parse(ds.Tables[0].Rows[0]["TwoTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TwoTckPay"].ToString() != "")
                    {
                        model.TwoTckPay = int.Parse(ds.Tables[0].Rows[0]["TwoTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["ThreeTckNum"].ToString() != "")
                    {
                        model.ThreeTckNum = int.Parse(ds.Tables[0].Rows[0]["ThreeTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ThreeTckPay"].ToString() != "")
                    {
                        model.ThreeTckPay = int.Parse(ds.Tables[0].Rows[0]["ThreeTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["FourTckNum"].ToString() != "")
                    {
                        model.FourTckNum = int.Parse(ds.Tables[0].Rows[0]["FourTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FourTckPay"].ToString() != "")
                    {
                        model.FourTckPay = int.Parse(ds.Tables[0].Rows[0]["FourTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["FiveTckNum"].ToString() != "")
                    {
                        model.FiveTckNum = int.Parse(ds.Tables[0].Rows[0]["FiveTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FiveTckPay"].ToString() != "")
                    {
                        model.FiveTckPay = int.Parse(ds.Tables[0].Rows[0]["FiveTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["SixTckNum"].ToString() != "")
                    {
                        model.SixTckNum = int.Parse(ds.Tables[0].Rows[0]["SixTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SixTckPay"].ToString() != "")
                    {
                        model.SixTckPay = int.Parse(ds.Tables[0].Rows[0]["SixTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["SevenTckNum"].ToString() != "")
                    {
                        model.SevenTckNum = int.Parse(ds.Tables[0].Rows[0]["SevenTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SevenTckPay"].ToString() != "")
                    {
                        model.SevenTckPay = int.Parse(ds.Tables[0].Rows[0]["SevenTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["EghitTckNum"].ToString() != "")
                    {
                        model.EghitTckNum = int.Parse(ds.Tables[0].Rows[0]["EghitTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["EghitTckPay"].ToString() != "")
                    {
                        model.EghitTckPay = int.Parse(ds.Tables[0].Rows[0]["EghitTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["NineTckNum"].ToString() != "")
                    {
                        model.NineTckNum = int.Parse(ds.Tables[0].Rows[0]["NineTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["NineTckPay"].ToString() != "")
                    {
                        model.NineTckPay = int.Parse(ds.Tables[0].Rows[0]["NineTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["TenTckNum"].ToString() != "")
                    {
                        model.TenTckNum = int.Parse(ds.Tables[0].Rows[0]["TenTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TenTckPay"].ToString() != "")
                    {
                        model.TenTckPay = int.Parse(ds.Tables[0].Rows[0]["TenTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["ElTckNum"].ToString() != "")
                    {
                        model.ElTckNum = int.Parse(ds.Tables[0].Rows[0]["ElTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ElTckPay"].ToString() != "")
                    {
                        model.ElTckPay = int.Parse(ds.Tables[0].Rows[0]["ElTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["TwTckNum"].ToString() != "")
                    {
                        model.TwTckNum = int.Parse(ds.Tables[0].Rows[0]["TwTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TwTckPay"].ToString() != "")
                    {
                        model.TwTckPay = int.Parse(ds.Tables[0].Rows[0]["TwTckPay"].ToString());
                    }


                    // MoreDayTckNum and MoreDayTckPay follow the numbered pairs and are read the
                    // same way.
                    if (ds.Tables[0].Rows[0]["MoreDayTckNum"].ToString() != "")
                    {
                        model.MoreDayTckNum = int.Parse(ds.Tables[0].Rows[0]["MoreDayTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MoreDayTckPay"].ToString() != "")
                    {
                        model.MoreDayTckPay = int.Parse(ds.Tables[0].Rows[0]["MoreDayTckPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["DealBgnTm"].ToString() != "")
                    {
                        // The DateTime value goes through its text form and back with
                        // Convert.ToDateTime, so both conversions use the current culture.
                        model.DealBgnTm = Convert.ToDateTime(ds.Tables[0].Rows[0]["DealBgnTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DealEndTm"].ToString() != "")
                    {
                        model.DealEndTm = Convert.ToDateTime(ds.Tables[0].Rows[0]["DealEndTm"].ToString());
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
                // Swallows every exception, whether from the call, a missing column or a parse,
                // and reports it only as null.
                return null;
            }
        }

        /// <summary>
        /// 日结优惠券记录
        /// </summary>
        /// <param name="DayEndTime"></param>
        /// <returns></returns>
        public DataTable DayEndGetCouponInfo(string DayEndTime)
        {
            MySqlParameter[] parameters = { 
					new MySqlParameter("rDayEndTime",MySqlDbType.DateTime)
					};
            // The string is assigned directly to a DateTime-typed parameter. No parsing happens
            // here, unlike in DayEndGetErrorInfo.
            parameters[0].Value = DayEndTime;
            // Tables[0] takes the first result table whatever its name. With no try block, any
            // exception reaches the caller.
            return DbHelperMySQL.RunProcedure("DayEndGetCouponInfoByTime_Tao", parameters, "ds").Tables[0];            
        }

        /// <summary>
        /// 日结大额场内记录
        /// </summary>
        /// <param name="ShiftTime"></param>
        /// <returns></returns>
        public DataTable DayEndGetErrorInfo(string ShiftTime)
        {
            try
            {
                MySqlParameter[] parameters = { 
					new MySqlParameter("rShiftTime",MySqlDbType.DateTime)
					};
                // DateTime.Parse throws on null or unreadable text. The catch below then returns
                // null, as it does when the procedure call itself fails.
                parameters[0].Value = DateTime.Parse(ShiftTime);
                // Like DayEndGetCouponInfo, this returns the first table. Here, though, a failure
                // yields null instead of an exception.
                return DbHelperMySQL.RunProcedure("DayEndGetErrorInfoByTime_Tao", parameters, "ds").Tables[0];
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
