/*
 * Wraps the parking system's financial and traffic reports, plus a few settlement writes, in one
 * data-access class behind IReportsSqlHandle. Nearly every method builds an array of
 * MySqlParameter objects whose names must match the stored procedure's parameters, fills the
 * values by array index, and hands the array to DbHelperMySQL. Each method then returns the first
 * or the "ds" table, the whole DataSet, or a bool or int derived from the helper's return value.
 * DateTime arguments are turned into text by GetTimeFormat before binding, and a LanguageName of
 * exactly "en" switches several reports to their _En_ procedures. A few methods run inline SELECT
 * statements instead, through the shared conn and da fields. CityTmpTckGetInfo and AddCityTmp read
 * and write the DayTckInfo model.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System.Data;
using IDAL.reports;
using PMS.Model;
using PMS.Model.parkCharges;

namespace MySqlDAL.reports
{
    /// <summary>
    /// 财务统计
    /// </summary>
    public class ReportsSqlHandle : IReportsSqlHandle
    {
        /// <summary>
        /// Connection used only by the inline-SQL methods (the coupon queries and GetMonCdUseInfo).
        /// It is built once per instance from DbHelperMySQL.connectionString. The stored-procedure
        /// methods go through DbHelperMySQL and do not touch it.
        /// </summary>
        private readonly MySqlConnection conn = new MySqlConnection(DbHelperMySQL.connectionString);
        /// <summary>
        /// Adapter slot that the inline-SQL methods replace with a new MySqlDataAdapter for every
        /// statement, so after a call it holds the adapter of the last query run. It is instance
        /// state, so two threads sharing one ReportsSqlHandle would overwrite each other's adapter.
        /// </summary>
        private MySqlDataAdapter da = new MySqlDataAdapter();

        /// <summary>
        /// 取得场内月卡车信息
        /// </summary>
        /// <param name="inDevName">入口设备名称</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>场内月卡车信息</returns>
        public DataTable GetParkInnerCars(string inDevName, string LanguageName)
        {
            // Two inputs. The entrance device name is bound unchanged, with no % wrapping, unlike
            // the income-detail methods below. rmsg carries a caption whose text is chosen by the
            // language branch.
            IDataParameter[] parameters = {
                new MySqlParameter("rinDevName", MySqlDbType.String),
                new MySqlParameter("rmsg", MySqlDbType.String)
            };
            parameters[0].Value = inDevName;
            // Only the exact, case-sensitive string "en" picks the English procedure and its
            // caption. Any other value, including null or "EN", falls through to the default
            // procedure with an empty rmsg. Both paths return the first table of the result by
            // index.
            if (LanguageName == "en")
            {
                parameters[1].Value = "Monthly Card Users";
                return DbHelperMySQL.RunProcedure("ParkInnerCars_En_ZT", parameters, "ParkInnerCars").Tables[0];
            }
            parameters[1].Value = "";
            return DbHelperMySQL.RunProcedure("ParkInnerCars_ZT", parameters, "ParkInnerCars").Tables[0];
        }
        /// <summary>
        /// 今日款台收费统计明细
        /// </summary>
        /// <param name="payPcName">收费设备名称</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>今日款台收费统计明细</returns>
        public DataTable GetHisDayIncomeDetail(string payPcName, string LanguageName)
        {
            // The device name is wrapped in % on both sides so the procedure can match it with
            // LIKE. For "PC1" the bound value is "%PC1%". A null or empty name gives "%%", which
            // in a LIKE matches every non-null value, so the report covers all devices.
            string str = "%" + payPcName + "%";
            IDataParameter[] parameters;
            // Both branches bind identical parameters: the same names, declared sizes 10 and 20,
            // and the same values. The language only decides which procedure runs. The result is
            // read from the table named "ds", not by index.
            if (LanguageName == "en")
            {
                parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String,10),
                    new MySqlParameter("rmsg",MySqlDbType.String,20)
                };
                parameters[0].Value = str;
                parameters[1].Value = "";
                return DbHelperMySQL.RunProcedure("HisDayIncomeDetail_En_ZT", parameters, "ds").Tables["ds"];
            }
            parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String,10),
                    new MySqlParameter("rmsg",MySqlDbType.String,20)
                };
            parameters[0].Value = str;
            parameters[1].Value = "";
            return DbHelperMySQL.RunProcedure("HisDayIncomeDetail_ZT", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 今日款台收费统计明细
        /// </summary>
        /// <param name="payPcName">收费设备名称</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>今日款台收费统计明细</returns>
        public DataTable GetHisDayIncomeDetail_ZT(string payPcName, string LanguageName)
        {
            // Uses the same two parameters and the same %name% wrapping as GetHisDayIncomeDetail,
            // and always calls the _HFH_ variant of the daily income-detail procedure.
            string str = "%" + payPcName + "%";
            IDataParameter[] parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String,10),
                    new MySqlParameter("rmsg",MySqlDbType.String,20)
                };
            parameters[0].Value = str;
            parameters[1].Value = "";
            // The table is fetched by the name "ds" passed to the helper. If the DataSet held no
            // table of that name, the indexer would return null rather than throw.
            return DbHelperMySQL.RunProcedure("HisDayIncomeDetail_HFH_ZT", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 本班款台收费统计明细
        /// </summary>
        /// <param name="payPcName">收费设备名称</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>本班款台收费统计明细</returns>
        public DataTable GetTmpDayIncomeDetail(string payPcName, string LanguageName)
        {
            // Uses the same %name% wrapping as the history version. Here the two parameters carry
            // no declared size. The "en" test again changes only the procedure name.
            string str = "%" + payPcName + "%";
            IDataParameter[] parameters;
            if (LanguageName == "en")
            {
                parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String),
                    new MySqlParameter("rmsg",MySqlDbType.String)
                };
                parameters[0].Value = str;
                parameters[1].Value = "";
                return DbHelperMySQL.RunProcedure("TmpDayIncomeDetail_En_ZT", parameters, "ds").Tables["ds"];
            }
            parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String),
                    new MySqlParameter("rmsg",MySqlDbType.String)
                };
            parameters[0].Value = str;
            parameters[1].Value = "";
            return DbHelperMySQL.RunProcedure("TmpDayIncomeDetail_ZT", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 本班款台收费统计明细
        /// </summary>
        /// <param name="payPcName">收费设备名称</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>本班款台收费统计明细</returns>
        public DataTable GetTmpDayIncomeDetail_ZT(string payPcName, string LanguageName)
        {
            // Mirrors GetTmpDayIncomeDetail's parameters and wildcard wrapping and always calls
            // the _HFH_ per-shift procedure.
            string str = "%" + payPcName + "%";
            IDataParameter[] parameters = new MySqlParameter[]{
                    new MySqlParameter("rpcName",MySqlDbType.String),
                    new MySqlParameter("rmsg",MySqlDbType.String)
                };
            parameters[0].Value = str;
            parameters[1].Value = "";
            return DbHelperMySQL.RunProcedure("TmpDayIncomeDetail_HFH_ZT", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 历史停车信息
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史停车信息</returns>
        public DataTable GetHisInOutInfo(string LanguageName)
        {
            // No filter is sent: null is passed where the parameter array would go. The exact "en"
            // test alone picks between the English and default history procedures.
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("HisInOutInfo_En_ZT", null, "ds").Tables["ds"];
            }
            return DbHelperMySQL.RunProcedure("HisInOutInfo_ZT", null, "ds").Tables["ds"];
        }

        /// <summary>
        /// 停车信息
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>停车信息</returns>
        public DataTable GetTmpInOutInfo(string LanguageName)
        {
            // Same pattern as GetHisInOutInfo, aimed at the current-period (Tmp) procedures rather
            // than the history (His) ones.
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("TmpInOutInfo_En_ZT", null, "ds").Tables["ds"];
            }
            return DbHelperMySQL.RunProcedure("TmpInOutInfo_ZT", null, "ds").Tables["ds"];
        }
        /// <summary>
        /// 历史收费异常交易信息
        /// </summary>
        /// <param name="UName">操作员</param>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史收费异常交易信息</returns>
        public DataTable GetHisChargeError(string UName, string LanguageName)
        {
            // The operator name gets the same %...% wrapping. A partial name such as "li" matches
            // any operator name containing it, and an empty name matches every non-null name.
            string rUName = "%" + UName + "%";
            IDataParameter[] parameters = {
                    new MySqlParameter("rUName",MySqlDbType.String)
                };
            parameters[0].Value = rUName;
            // The one parameter array built above serves both branches. Only the procedure name
            // changes with the language.
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("HisChargeError_En_ZT", parameters, "ds").Tables["ds"];
            }
            return DbHelperMySQL.RunProcedure("HisChargeError_ZT", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 历史收费异常交易信息
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史收费异常交易信息</returns>
        public DataTable GetHisChargeError_ZT(string LanguageName)
        {
            // Takes no filter and returns the "ds" table of the _HFH_ history charge-error
            // procedure.
            return DbHelperMySQL.RunProcedure("HisChargeError_HFH_ZT", null, "ds").Tables["ds"];
        }


        /// <summary>
        /// 历史强制抬杆异常交易信息
        /// </summary>
        /// <returns>历史强制抬杆异常交易信息</returns>
        public DataTable GetForceOpenBanisterInfo()
        {
            // Parameterless call returning the "ds" table. No language switch applies to this
            // report.
            return DbHelperMySQL.RunProcedure("ForceOpenBanisterInfo_ZT", null, "ds").Tables["ds"];
        }

        /// <summary>
        /// 获取月卡情况
        /// </summary>
        /// <param name="tm_st">开始时间</param>
        /// <param name="tm_ov">结束时间</param>
        /// <param name="cdCode">卡号</param>
        /// <param name="uName">操作员</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="kd_id">卡状态</param>
        /// <param name="tmDoTmBgn">执行开始时间</param>
        /// <param name="tmDoTmEnd">执行结束时间</param>
        /// <returns>月卡情况</returns>
        public DataTable GetMonCdBscInfo(DateTime tm_st, DateTime tm_ov,string cdCode, string uName, string carNo, string kd_id ,DateTime tmDoTmBgn, DateTime tmDoTmEnd)
        {
            // Eight parameters in the order the procedure expects: three text filters, the card
            // state, then two time windows (validity start/end and execution-time start/end). The
            // indexes below follow this array order, not the order of the C# arguments.
            IDataParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.String),
                    new MySqlParameter("ruName",MySqlDbType.String),
                    new MySqlParameter("rcarNo",MySqlDbType.String),
                    new MySqlParameter("rkd_id",MySqlDbType.String),
                    new MySqlParameter("rtm_st",MySqlDbType.String),
                    new MySqlParameter("rtm_ov",MySqlDbType.String),
                    new MySqlParameter("rtm_doTm_st",MySqlDbType.String),
                    new MySqlParameter("rtm_doTm_ov",MySqlDbType.String)
                };
            // Card number, operator and plate are LIKE-wrapped, so "123" matches any card code
            // containing 123. An empty or null filter becomes "%%" and does not narrow the result
            // for non-null columns. kd_id is bound as-is, so the state must be given exactly.
            parameters[0].Value = "%" + cdCode + "%";
            parameters[1].Value = "%" + uName + "%";
            parameters[2].Value = "%" + carNo + "%";
            parameters[3].Value = kd_id;
            // Each DateTime goes through GetTimeFormat, so the procedure receives text shaped like
            // "yyyy-MM-dd HH:mm:ss" rather than a typed date value.
            parameters[4].Value = GetTimeFormat(tm_st); ;
            parameters[5].Value = GetTimeFormat(tm_ov);
            parameters[6].Value = GetTimeFormat(tmDoTmBgn);
            parameters[7].Value = GetTimeFormat(tmDoTmEnd);
            return DbHelperMySQL.RunProcedure("GetMonCdBscInfo_ZT", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 获取月卡续期历史交易明细
        /// </summary>
        /// <param name="tm_st">开始时间</param>
        /// <param name="tm_ov">结束时间</param>
        /// <param name="cdCode">卡号</param>
        /// <param name="uName">操作员</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="kd_id">卡状态</param>
        /// <returns>月卡续期历史交易明细</returns>
        public DataTable GetAddMonCdBscInfo(DateTime tm_st, DateTime tm_ov, string cdCode, string uName, string carNo, string kd_id)
        {
            // Uses the same filter scheme as GetMonCdBscInfo without the execution-time window.
            // There are six parameters: wildcard text filters, an exact kd_id, and formatted start
            // and end times.
            IDataParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.String),
                    new MySqlParameter("ruName",MySqlDbType.String),
                    new MySqlParameter("rcarNo",MySqlDbType.String),
                    new MySqlParameter("rkd_id",MySqlDbType.String),
                    new MySqlParameter("rtm_st",MySqlDbType.String),
                    new MySqlParameter("rtm_ov",MySqlDbType.String)
                };
            parameters[0].Value = "%" + cdCode + "%";
            parameters[1].Value = "%" + uName + "%";
            parameters[2].Value = "%" + carNo + "%";
            parameters[3].Value = kd_id;
            parameters[4].Value = GetTimeFormat(tm_st); ;
            parameters[5].Value = GetTimeFormat(tm_ov);
            return DbHelperMySQL.RunProcedure("GetAddMonCdBscInfo_ZT", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 获取固定卡历史交易明细
        /// </summary>
        /// <param name="tm_st">开始时间</param>
        /// <param name="tm_ov">结束时间</param>
        /// <param name="cdCode">卡号</param>
        /// <param name="uName">操作员</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="kd_id">卡状态</param>
        /// <returns></returns>
        public DataTable GetNumCdBscInfo(DateTime tm_st, DateTime tm_ov, string cdCode, string uName, string carNo, string kd_id)
        {
            // Binds exactly as GetAddMonCdBscInfo does. Only the procedure name differs, and the
            // first table of the returned DataSet is taken by index.
            IDataParameter[] parameters = {
                    new MySqlParameter("rcdCode",MySqlDbType.String),
                    new MySqlParameter("ruName",MySqlDbType.String),
                    new MySqlParameter("rcarNo",MySqlDbType.String),
                    new MySqlParameter("rkd_id",MySqlDbType.String),
                    new MySqlParameter("rtm_st",MySqlDbType.String),
                    new MySqlParameter("rtm_ov",MySqlDbType.String)
                };
            parameters[0].Value = "%" + cdCode + "%";
            parameters[1].Value = "%" + uName + "%";
            parameters[2].Value = "%" + carNo + "%";
            parameters[3].Value = kd_id;
            parameters[4].Value = GetTimeFormat(tm_st);
            parameters[5].Value = GetTimeFormat(tm_ov);
            return DbHelperMySQL.RunProcedure("GetNumCdBscInfo_ZT", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 获取停车记录数据
        /// </summary>
        /// <param name="bgnTm">开始时间</param>
        /// <param name="endTm">结束时间</param>
        /// <returns></returns>
        public DataTable GetParkNum(DateTime bgnTm, DateTime endTm)
        {
            // Both bounds of the report window are formatted by GetTimeFormat and bound as
            // strings. The first table of the result is returned.
            IDataParameter[] parameters = {
                    new MySqlParameter("rbgTm", MySqlDbType.String),
                    new MySqlParameter("rendTm", MySqlDbType.String)
            };
            parameters[0].Value = GetTimeFormat(bgnTm);
            parameters[1].Value = GetTimeFormat(endTm);
            return DbHelperMySQL.RunProcedure("GetParkNum_Tao", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 所有区域车场报表
        /// </summary>
        /// <param name="province">省</param>
        /// <param name="city">市</param>
        /// <returns>所有区域车场报表</returns>
        public DataTable GetTmpCdIncomeStatistics(string province, string city)
        {
            // Province and city are passed verbatim with no wildcard wrapping. How an empty value
            // filters is therefore decided inside the procedure.
            IDataParameter[] parameters = {
                    new MySqlParameter("rprovince", MySqlDbType.String),
                    new MySqlParameter("rcity", MySqlDbType.String)
            };
            parameters[0].Value = province;
            parameters[1].Value = city;
            return DbHelperMySQL.RunProcedure("TmpCdIncomeStatistics_LY", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 历史抵用券统计
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史抵用券统计</returns>
        public DataTable GetCouponInfo(string LanguageName)
        {
            DataTable dt = new DataTable();
            // Inline join of coupon definitions with the history deal table on coupon name, newest
            // DealTime first. CouponNum is cast to decimal(18,2), so that column arrives with two
            // decimal places. Fill opens the shared connection if it is closed and closes it again
            // afterwards, so no explicit Open or Close is needed here.
            da = new MySqlDataAdapter(@"SELECT CouponBscInfo.name ,SendCompany ,CAST(CouponNum AS decimal(18,2)) CouponNum ,TotalMoney,DealTime,CouponBargainInfoHis.AddMsg2  FROM CouponBscInfo,CouponBargainInfoHis where CouponBscInfo.name=CouponBargainInfoHis.name order by DealTime desc",conn);
            da.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 临时抵用券统计
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>临时抵用券统计</returns>
        public DataTable GetCouponTempInfo(string LanguageName)
        {
            DataTable dt = new DataTable();
            // Same query shape as GetCouponInfo, joined against the temporary (current) deal table
            // instead of the history one. It is still ordered by DealTime descending.
            da = new MySqlDataAdapter(@"SELECT CouponBscInfo.name ,SendCompany ,CAST(CouponNum AS decimal(18,2)) CouponNum ,TotalMoney,DealTime,CouponBargainInfoTemp.AddMsg2  FROM CouponBscInfo,CouponBargainInfoTemp where CouponBscInfo.name=CouponBargainInfoTemp.name  order by DealTime desc",conn);
            da.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 历史停车交易
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史停车交易</returns>
        public DataTable GetTmpCenterIncomeTemp(string LanguageName)
        {
            // Parameterless procedure call. Its "ds" table is returned directly.
            return DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetTmpList_Tao", null, "ds").Tables["ds"];
        }
        /// <summary>
        /// 历史停车交易
        /// </summary>
        /// <param name="LanguageName">语言</param>
        /// <returns>历史停车交易</returns>
        public DataTable GetTmpCenterIncomeHis(string LanguageName)
        {
            DataTable dt = new DataTable();
            if (LanguageName == "en")
            {
                dt = DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_GetHisList_Tao", null, "ds").Tables["ds"];
            }
            else
            {
                dt = DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_GetHisList_Tao", null, "ds").Tables["ds"];
            }
            return dt;
        }

        /// <summary>
        /// VIP交易
        /// </summary>
        /// <param name="payPcName">支付设备</param>
        /// <param name="cdId">卡号</param>
        /// <param name="userName">操作员</param>
        /// <param name="tag">状态</param>
        /// <returns>VIP交易</returns>
        public DataTable GetVIPIncomeTemp(string payPcName, string cdId, string  userName, int tag)
        {
            // The four filters are bound verbatim, without %...% wrapping. Any partial matching on
            // device, card or operator must happen inside the procedure. tag is the only numeric
            // filter.
            IDataParameter[] parameters = {
                    new MySqlParameter("rpcName",MySqlDbType.String),
                    new MySqlParameter("rcdId",MySqlDbType.String),
                    new MySqlParameter("ruserName",MySqlDbType.String),
                    new MySqlParameter("rtag",MySqlDbType.Int16)
                };
            parameters[0].Value = payPcName;
            parameters[1].Value = cdId;
            parameters[2].Value = userName;
            parameters[3].Value = tag;
            return DbHelperMySQL.RunProcedure("VIPCdDealInfoTemp_GetList_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// VIP交易
        /// </summary>
        /// <param name="payPcName">支付设备</param>
        /// <param name="cdId">卡号</param>
        /// <param name="userName">操作员</param>
        /// <param name="tag">状态</param>
        /// <returns>VIP交易</returns>
        public DataTable GetVIPIncomeHis(string payPcName, string cdId, string userName, int tag)
        {
            // Sends the same four filters as GetVIPIncomeTemp to the history procedure and returns
            // its "ds" table.
            IDataParameter[] parameters = {
                    new MySqlParameter("rpcName",MySqlDbType.String),
                    new MySqlParameter("rcdId",MySqlDbType.String),
                    new MySqlParameter("ruserName",MySqlDbType.String),
                    new MySqlParameter("rtag",MySqlDbType.Int32)
                };
            parameters[0].Value = payPcName;
            parameters[1].Value = cdId;
            parameters[2].Value = userName;
            parameters[3].Value = tag;
            return DbHelperMySQL.RunProcedure("VIPCdDealInfoHis_GetList_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Reads the first row of CityTmpDealGetInfo_North_TYQ into a DayTckInfo. Each counter
        /// column is copied only when its text is non-empty. A NULL column comes back as DBNull,
        /// whose ToString() is "", so the model keeps its default value for it. Returns null when
        /// the first table has no rows, and also when anything in the body throws, so a caller
        /// cannot tell an empty result from a failure.
        /// </summary>
        public DayTckInfo CityTmpTckGetInfo()
        {
            try
            {
                DayTckInfo model = new DayTckInfo();
                // Only Tables[0].Rows[0] is read; any further rows in the result are ignored.
                DataSet ds = DbHelperMySQL.RunProcedure("CityTmpDealGetInfo_North_TYQ", null, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // int.Parse runs on the column's text. A value that is not a plain integer,
                    // such as "3.00" from a decimal column or a number beyond the int range,
                    // throws. A column missing from the result throws as well. Every such case
                    // ends in the catch below, which returns null for the whole model.
                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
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
                    // The column names, including "EghitTckNum" and "EghitTckPay", must match the
                    // procedure's result exactly. A mismatch throws on the indexer and turns the
                    // whole call into null.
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
                    if (ds.Tables[0].Rows[0]["MoreDayTckNum"].ToString() != "")
                    {
                        model.MoreDayTckNum = int.Parse(ds.Tables[0].Rows[0]["MoreDayTckNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MoreDayTckPay"].ToString() != "")
                    {
                        model.MoreDayTckPay = int.Parse(ds.Tables[0].Rows[0]["MoreDayTckPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MoreDayTckDays"].ToString() != "")
                    {
                        model.MoreDayTckDays = int.Parse(ds.Tables[0].Rows[0]["MoreDayTckDays"].ToString());
                    }
                    // An empty begin time falls back to the current clock time instead of
                    // DateTime's default. Non-empty text is parsed by Convert.ToDateTime with the
                    // current culture. If it cannot be parsed, the exception leads to a null
                    // result.
                    if (ds.Tables[0].Rows[0]["DealBgnTm"].ToString() != null && ds.Tables[0].Rows[0]["DealBgnTm"].ToString() != "")
                    {
                        model.DealBgnTm = Convert.ToDateTime(ds.Tables[0].Rows[0]["DealBgnTm"].ToString());
                    }
                    else
                    {
                        model.DealBgnTm = DateTime.Now;
                    }
                    // Same fallback for the end time. A row with both times empty therefore gets
                    // begin and end set to roughly the moment of the call.
                    if (ds.Tables[0].Rows[0]["DealEndTm"].ToString() != null && ds.Tables[0].Rows[0]["DealEndTm"].ToString() != "")
                    {
                        model.DealEndTm = Convert.ToDateTime(ds.Tables[0].Rows[0]["DealEndTm"].ToString());
                    }
                    else
                    {
                        model.DealEndTm = DateTime.Now;
                    }
                    return model;
                }
                else
                {
                    // An empty first table yields null before any column is read.
                    return null;
                }

            }
            catch
            {
                // Any exception, whether from the procedure call or from parsing, is swallowed
                // here and reported to the caller only as null.
                return null;
            }
        }

        /// <summary>
        /// Sends every counter and both times of a DayTckInfo to CityTmpDayDealInfo_ADD_North_Tao.
        /// Returns true only when the helper's integer return value is exactly 1, and false for 0
        /// or any other value.
        /// </summary>
        public bool AddCityTmp(DayTckInfo model)
        {
            int result = 0;
            // There are 36 parameters: six totals, 14 Num/Pay pairs (Half, One through Tw,
            // MoreDay) and two times. Names must match the procedure. Each entry's position must
            // also match its spot in the i++ assignment sequence below.
            IDataParameter[] parameters = {
                    new MySqlParameter("ropengate",MySqlDbType.Int32),
                    new MySqlParameter("rtckInNum",MySqlDbType.Int32),
                    new MySqlParameter("rtckOutNum",MySqlDbType.Int32),
                    new MySqlParameter("rtckNoOutNum",MySqlDbType.Int32),
                    new MySqlParameter("rtckFreeNum",MySqlDbType.Int32),
                    new MySqlParameter("rtckPayNum",MySqlDbType.Int32),
                    new MySqlParameter("rHalfTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rHalfTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rOneTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rOneTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rTwoTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rTwoTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rThreeTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rThreeTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rFourTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rFourTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rFiveTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rFiveTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rSixTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rSixTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rSevenTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rSevenTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rEghitTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rEghitTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rNineTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rNineTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rTenTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rTenTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rElTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rElTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rTwTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rTwTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rMoreDayTckNum",MySqlDbType.Int32),
                    new MySqlParameter("rMoreDayTckPay",MySqlDbType.Int32),
                    new MySqlParameter("rDealBgnTm",MySqlDbType.String),
                    new MySqlParameter("rDealEndTm",MySqlDbType.String)
                };
            // The running index ties each model property to the array slot at the same position.
            // Adding a parameter to the array without adding its assignment at the same place
            // shifts every later value into the wrong parameter without any error.
            int i = 0;
            parameters[i++].Value = model.opengate;
            parameters[i++].Value = model.tckInNum;
            parameters[i++].Value = model.tckOutNum;
            parameters[i++].Value = model.tckNoOutNum;
            parameters[i++].Value = model.tckFreeNum;
            parameters[i++].Value = model.tckPayNum;
            parameters[i++].Value = model.HalfTckNum;
            parameters[i++].Value = model.HalfTckPay;
            parameters[i++].Value = model.OneTckNum;
            parameters[i++].Value = model.OneTckPay;
            parameters[i++].Value = model.TwoTckNum;
            parameters[i++].Value = model.TwoTckPay;
            parameters[i++].Value = model.ThreeTckNum;
            parameters[i++].Value = model.ThreeTckPay;
            parameters[i++].Value = model.FourTckNum;
            parameters[i++].Value = model.FourTckPay;
            parameters[i++].Value = model.FiveTckNum;
            parameters[i++].Value = model.FiveTckPay;
            parameters[i++].Value = model.SixTckNum;
            parameters[i++].Value = model.SixTckPay;
            parameters[i++].Value = model.SevenTckNum;
            parameters[i++].Value = model.SevenTckPay;
            parameters[i++].Value = model.EghitTckNum;
            parameters[i++].Value = model.EghitTckPay;
            parameters[i++].Value = model.NineTckNum;
            parameters[i++].Value = model.NineTckPay;
            parameters[i++].Value = model.TenTckNum;
            parameters[i++].Value = model.TenTckPay;
            parameters[i++].Value = model.ElTckNum;
            parameters[i++].Value = model.ElTckPay;
            parameters[i++].Value = model.TwTckNum;
            parameters[i++].Value = model.TwTckPay;
            parameters[i++].Value = model.MoreDayTckNum;
            parameters[i++].Value = model.MoreDayTckPay;
            // The two times are bound as "yyyy-MM-dd HH:mm:ss" strings. After the last assignment
            // i equals 36, the array length, which is a quick check that both lists stay in step.
            parameters[i++].Value = GetTimeFormat(model.DealBgnTm);
            parameters[i++].Value = GetTimeFormat(model.DealEndTm);
            // Success is judged only from the helper's return value being 1. result is handed over
            // by reference.
            if (DbHelperMySQL.RunProcedure("CityTmpDayDealInfo_ADD_North_Tao", ref result, parameters) == 1)
            {

                return true;
            }
            return false;
        }

        /// <summary>
        /// 车辆进出记录
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="inoutStTm">进场时间</param>
        /// <param name="inoutEdTm">出场时间</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="CdKdName">卡类型</param>
        /// <returns>车辆进出记录</returns>
        public DataTable TmpCdInOutInforYear(string uCode, DateTime inoutStTm, DateTime inoutEdTm, string carNo, string CdKdName)
        {
            // The filters are bound verbatim with no wildcards. uCode and CdKdName are declared
            // with size 10 and carNo with size 50. The trailing comma in the initializer is legal
            // C# and adds no element, so the array has five entries.
            IDataParameter[] parameters = {
                        new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rinoutStTm", MySqlDbType.String),
                        new MySqlParameter("rinoutEdTm", MySqlDbType.String),
                        new MySqlParameter("rcarNo", MySqlDbType.String,50),
                        new MySqlParameter("rCdKdName", MySqlDbType.String,10),
                    };
            parameters[0].Value = uCode;
            parameters[1].Value = GetTimeFormat(inoutStTm);
            parameters[2].Value = GetTimeFormat(inoutEdTm);
            parameters[3].Value = carNo;
            parameters[4].Value = CdKdName;
            return DbHelperMySQL.RunProcedure("TmpCdInOutInforYear_Report_WBQ", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 车辆进出记录
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="inoutStTm">进场时间</param>
        /// <param name="inoutEdTm">出场时间</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="CdKdName">卡类型</param>
        /// <returns>车辆进出记录</returns>
        public DataTable TmpCdInOutInforTemp(DateTime inoutStTm, DateTime inoutEdTm, string uCode, string carNo, int Flag, string CdKdName)
        {
            // The C# argument order (times first, then uCode) differs from the array order (uCode
            // first). The index assignments below follow the array, which is the order the
            // procedure sees. Flag is the only integer filter.
            IDataParameter[] parameters = {
                        new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rinoutStTm", MySqlDbType.String),
                        new MySqlParameter("rinoutEdTm", MySqlDbType.String),
                        new MySqlParameter("rcarNo", MySqlDbType.String,50),
                        new MySqlParameter("rFlag", MySqlDbType.Int32),
                        new MySqlParameter("rCdKdName", MySqlDbType.String,10)
                    };
            parameters[0].Value = uCode;
            parameters[1].Value = GetTimeFormat(inoutStTm);
            parameters[2].Value = GetTimeFormat(inoutEdTm);
            parameters[3].Value = carNo;
            parameters[4].Value = Flag;
            parameters[5].Value = CdKdName;
            return DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_Report_WBQ", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// 车辆进出记录
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="inoutStTm">进场时间</param>
        /// <param name="inoutEdTm">出场时间</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="CdKdName">卡类型</param>
        /// <returns>车辆进出记录</returns>
        public DataTable TmpCdInOutInforHis(DateTime inoutStTm, DateTime inoutEdTm, string uCode, string carNo, int Flag, string CdKdName, string statCode, DateTime statstTm, DateTime statedTm)
        {
            // Extends TmpCdInOutInforTemp's six parameters with a second time window
            // (rstatStTm/rstatEdTm) and rstatCode, for nine parameters in all.
            IDataParameter[] parameters = {
                        new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rinoutStTm", MySqlDbType.String),
                        new MySqlParameter("rinoutEdTm", MySqlDbType.String),
                        new MySqlParameter("rcarNo", MySqlDbType.String,50),
                        new MySqlParameter("rFlag", MySqlDbType.Int32),
                        new MySqlParameter("rCdKdName", MySqlDbType.String,10),
                        new MySqlParameter("rstatStTm", MySqlDbType.String),
                        new MySqlParameter("rstatEdTm", MySqlDbType.String),
                        new MySqlParameter("rstatCode", MySqlDbType.String,10)
                    };
            // Indexes 0 to 5 are bound exactly as in TmpCdInOutInforTemp, so the shared parameters
            // behave the same in both reports.
            parameters[0].Value = uCode;
            parameters[1].Value = GetTimeFormat(inoutStTm);
            parameters[2].Value = GetTimeFormat(inoutEdTm);
            parameters[3].Value = carNo;
            parameters[4].Value = Flag;
            parameters[5].Value = CdKdName;
            // statCode is bound last although it comes first among these three arguments.
            parameters[6].Value = GetTimeFormat(statstTm);
            parameters[7].Value = GetTimeFormat(statedTm);
            parameters[8].Value = statCode;
            return DbHelperMySQL.RunProcedure("TmpCdInOutInforHis_Report_WBQ", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// 优惠券统计报表
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="inoutStTm">进场时间</param>
        /// <param name="inoutEdTm">出场时间</param>
        /// <param name="coup">优惠券</param>
        /// <param name="cardnum">卡编号</param>
        /// <param name="cdid">操作员</param>
        /// <returns>优惠券统计报表</returns>
        public DataTable CouponInfoReportTemp(DateTime inoutStTm, DateTime inoutEdTm, string uCode, string coup, string cardnum, string cdid)
        {
            // Six parameters. The value passed as cdid is bound to the parameter named rcarno, so
            // the procedure receives it under that name. Coupon, card-number and plate fields
            // allow 50 and 70 characters.
            IDataParameter[] parameters = {
                        new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rStTm", MySqlDbType.String),
                        new MySqlParameter("rEdTm", MySqlDbType.String),
                        new MySqlParameter("rcoup", MySqlDbType.String,50),
                        new MySqlParameter("rcardnum", MySqlDbType.String,70),
                        new MySqlParameter("rcarno", MySqlDbType.String,70)
                    };
            // The text filters are bound verbatim, with no % wrapping, and the two times are
            // formatted by GetTimeFormat.
            parameters[0].Value = uCode;
            parameters[1].Value = GetTimeFormat(inoutStTm);
            parameters[2].Value = GetTimeFormat(inoutEdTm);
            parameters[3].Value = coup;
            parameters[4].Value = cardnum;
            parameters[5].Value = cdid;
            return DbHelperMySQL.RunProcedure("CouponInfoTemp_View_WBQ", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// 优惠券统计报表
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="inoutStTm">进场时间</param>
        /// <param name="inoutEdTm">出场时间</param>
        /// <param name="coup">优惠券</param>
        /// <param name="cardnum">卡编号</param>
        /// <param name="cdid">操作员</param>
        /// <returns>优惠券统计报表</returns>
        public DataTable CouponInfoReportHis(DateTime inoutStTm, DateTime inoutEdTm, string uCode, string coup, string cardnum, string cdid)
        {
            // Binds exactly as CouponInfoReportTemp does, including cdid going to rcarno, and
            // sends the values to the history procedure.
            IDataParameter[] parameters = {
                        new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rStTm", MySqlDbType.String),
                        new MySqlParameter("rEdTm", MySqlDbType.String),
                        new MySqlParameter("rcoup", MySqlDbType.String,50),
                        new MySqlParameter("rcardnum", MySqlDbType.String,70),
                        new MySqlParameter("rcarno", MySqlDbType.String,70)
                    };
            parameters[0].Value = uCode;
            parameters[1].Value = GetTimeFormat(inoutStTm);
            parameters[2].Value = GetTimeFormat(inoutEdTm);
            parameters[3].Value = coup;
            parameters[4].Value = cardnum;
            parameters[5].Value = cdid;
            return DbHelperMySQL.RunProcedure("CouponInfoHis_View_WBQ", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// 剩余时间结算
        /// </summary>
        /// <param name="uCode">操作员</param>
        /// <param name="stTm">开始时间</param>
        /// <param name="edTm">结束时间</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="flag">车辆类型</param>
        /// <param name="CdKdName">卡类型</param>
        /// <param name="PayUcode">操作员编号</param>
        /// <returns>车辆进出记录</returns>
        public bool AccountTempToHis(string PayUcode, DateTime stTm, DateTime edTm, string uCode, string carNo,int flag, string CdKdName)
        {
            int result = 0;
            // Seven parameters, with PayUcode first and ahead of uCode. The index assignments
            // below depend on this order and must change with it.
            IDataParameter[] parameters = {
                 new MySqlParameter("rPayUcode", MySqlDbType.String,10),
                new MySqlParameter("ruCode", MySqlDbType.String,10),
                        new MySqlParameter("rinoutStTm", MySqlDbType.String),
                        new MySqlParameter("rinoutEdTm", MySqlDbType.String),
                        new MySqlParameter("rcarNo", MySqlDbType.String,50),
                        new MySqlParameter("rFlag", MySqlDbType.Int32),
                        new MySqlParameter("rCdKdName", MySqlDbType.String,10)
                    };
             parameters[0].Value = PayUcode;
            parameters[1].Value = uCode;
            parameters[2].Value = GetTimeFormat(stTm);
            parameters[3].Value = GetTimeFormat(edTm);
            parameters[4].Value = carNo;
            parameters[5].Value = flag;
            parameters[6].Value = CdKdName;
            // RunProcedureSW returns a DataSet here. The method reports success only when the
            // first cell of the first row of the first table reads "0"; any other value gives
            // false. A result with no table or no row throws instead of returning false, and that
            // exception reaches the caller.
            if (DbHelperMySQL.RunProcedureSW("AccountTempToHis_WBQ", ref result, parameters).Tables[0].Rows[0][0].ToString() == "0")
            {

                return true;
            }
            return false;
        }
        /// <summary>
        /// 月卡使用情况
        /// </summary>
        /// <param name="cdCode">月卡号码</param>
        /// <returns>月卡使用情况</returns>
        public DataSet GetMonCdUseInfo(string cdCode)
        {
            // Builds one DataSet with three tables, "MonCdBscInfo", "inOutInfo" and
            // "monCdAddMonInfo". Each comes from an inline query filtered by the same card number.
            DataSet ds = new DataSet();
            string sql = "select cdCode,name,st_tm,ov_tm,carNum from monCdBscInfo";
            // An empty cdCode leaves out the WHERE clause, so every card's rows are returned.
            // Otherwise the number is matched anywhere in cdCode through CONCAT('%', @cdCode,
            // '%'), for example "12" matches "A123". The value stays a bound parameter and is not
            // pasted into the SQL text.
            if (cdCode != "")
            {
                sql += " where cdCode like CONCAT('%', @cdCode, '%')";
            }
            // Each query gets a fresh adapter on the shared connection. Fill opens that connection
            // when it is closed and closes it again after reading, so the three queries run one
            // after another without explicit connection handling.
            da = new MySqlDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@cdCode", cdCode);
            da.Fill(ds, "MonCdBscInfo");

            DataTable dt = new DataTable();
            // Second query: in/out movement rows for the card from MonCdInOutInfoHisViewLi, with
            // the same optional filter.
            sql = "select cdCode, inTm,inDevName,inUName,inCarNo,outTm,outDevName,outUName,outCarNo,leaveTm from MonCdInOutInfoHisViewLi";
            if (cdCode != "")
            {
                sql += " where cdCode like CONCAT('%', @cdCode, '%')";
            }
            da = new MySqlDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@cdCode", cdCode);
            da.Fill(dt);
            // Filling with a table name stores these rows in ds under "inOutInfo", alongside the
            // basic-info table already loaded.
            da.Fill(ds, "inOutInfo");


            // Third query: renewal payment rows for the card from MonCdAddMonInfoHisViewLi, stored
            // in ds as "monCdAddMonInfo".
            sql = "select doTm,cdCode,uName,shouldPay,realPay,presentPay,pcName from MonCdAddMonInfoHisViewLi";
            if (cdCode != "")
            {
                sql += " where cdCode like CONCAT('%', @cdCode, '%')";
            }
            da = new MySqlDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@cdCode", cdCode);
            da.Fill(ds, "monCdAddMonInfo");
            return ds;
        }

        /// <summary>
        /// 月卡及信用卡充值情况表
        /// </summary>
        /// <param name="cdId">信用卡卡号</param>
        /// <param name="Cashier">操作员</param>
        /// <param name="stTm">开始时间</param>
        /// <param name="edTm">结束时间</param>
        /// <returns>月卡及信用卡充值情况表</returns>
        public DataTable GetMonthlyCardRecharge(string cdId, string Cashier, DateTime stTm, DateTime edTm)
        {
            // Card id and cashier are declared with size 10 and passed verbatim. The time range
            // becomes two formatted strings.
            IDataParameter[] parameters = {
                    new MySqlParameter("rcdId",MySqlDbType.String,10),
                    new MySqlParameter("rcashierName",MySqlDbType.String,10),
                    new MySqlParameter("rdoTMBgTm",MySqlDbType.String),
                    new MySqlParameter("rdoTmEndTm",MySqlDbType.String),
                };
            parameters[0].Value = cdId;
            parameters[1].Value = Cashier;
            parameters[2].Value = GetTimeFormat(stTm);
            parameters[3].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("MonCdAddMonInfoTemp_GetList_Report_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 取得停车数量
        /// </summary>
        /// <param name="stTm">开始时间</param>
        /// <param name="edTm">结束时间</param>
        /// <returns>停车数量</returns>
        public DataTable GetParkIncome(DateTime stTm, DateTime edTm)
        {
            // Sends only a two-bound time window and returns the "ds" table of the parking-income
            // procedure.
            IDataParameter[] parameters = {
                    new MySqlParameter("rstartTm",MySqlDbType.String),
                    new MySqlParameter("rendTime",MySqlDbType.String),
                };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("GetParkingIncome_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 取得收款汇总表（按日期）
        /// </summary>
        /// <param name="stTm">开始时间</param>
        /// <param name="edTm">结束时间</param>
        /// <returns>取得收款汇总表（按日期）</returns>
        public DataTable GetParkDaliyIncome(DateTime stTm, DateTime edTm)
        {
            // Uses the same window parameter names as GetParkIncome (rstartTm, rendTime) and calls
            // the summary procedure instead.
            IDataParameter[] parameters = {
                    new MySqlParameter("rstartTm",MySqlDbType.String),
                    new MySqlParameter("rendTime",MySqlDbType.String),
            };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("SummaryReport_Tao", parameters, "ds").Tables["ds"];
        }

        #region 收银统计

        /// <summary>
        /// The cashier-statistics methods in this region share one four-parameter shape: operator
        /// code, formatted start and end, and the pay-station value. They differ only in the
        /// procedure called: coin or cash, add or clear, current or history.
        /// </summary>
        public DataTable GetAddCoinReport(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            // payname is bound to the parameter named rpaystationid. The array index decides where
            // each value lands, not the C# argument name. Operator code and station are declared
            // with size 20.
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("add_coin_dev_info_tmp_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Binds exactly as GetAddCoinReport does and calls the current-period cash procedure.
        /// </summary>
        public DataTable GetAddCashReport(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("add_cash_dev_info_tmp_report_ZL", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// History counterpart of GetAddCoinReport, with identical binding.
        /// </summary>
        public DataTable GetAddCoinReportHis(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                      new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("add_coin_dev_info_his_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of GetAddCashReport, with identical binding.
        /// </summary>
        public DataTable GetAddCashReportHis(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                      new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("add_cash_dev_info_his_report_ZL", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// Clear-cash report for the current period, using the same four parameters.
        /// </summary>
        public DataTable GetClearCashReport(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("clear_cash_dev_info_tmp_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of GetClearCashReport.
        /// </summary>
        public DataTable GetClearCashReportHis(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("clear_cash_dev_info_his_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Clear-coin report for the current period, using the same four parameters.
        /// </summary>
        public DataTable GetClearCoinReport(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)
           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("clear_coin_dev_info_tmp_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of GetClearCoinReport. The blank line inside the initializer adds no
        /// element, so the array still has four entries.
        /// </summary>
        public DataTable GetClearCoinReportHis(DateTime stTm, DateTime edTm, string ucode, string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rucode",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("rpaystationid",MySqlDbType.String,20)

           };
            parameters[0].Value = ucode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = payname;
            return DbHelperMySQL.RunProcedure("clear_coin_dev_info_his_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Single parameter named payname, declared with size 20. No time window is sent, so the
        /// procedure alone decides which period it reports.
        /// </summary>
        public DataTable GetPaystationChange(string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("payname",MySqlDbType.String,20)
           };
            parameters[0].Value = payname;
            return DbHelperMySQL.RunProcedure("paystation_now_changecash_report_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same single-parameter call as GetPaystationChange, aimed at the receive-cash procedure.
        /// </summary>
        public DataTable GetPaystationReceive(string payname)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("payname",MySqlDbType.String,20)
           };
            parameters[0].Value = payname;
            return DbHelperMySQL.RunProcedure("paystation_now_receivecash_report_ZL", parameters, "ds").Tables["ds"];
        }

        #endregion

        /// <summary>
        /// Day report over a time window from the Temp procedure. Gettdayinfohis and
        /// GettdayinfohisAll send the same two parameters to the history and aggregate procedures.
        /// </summary>
        public DataTable Gettdayinfo(DateTime stTm, DateTime edTm)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rpaystatm",MySqlDbType.String),
                     new MySqlParameter("rpayendtm",MySqlDbType.String),
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_Report_Day_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Identical binding to Gettdayinfo; only the history procedure name differs.
        /// </summary>
        public DataTable Gettdayinfohis(DateTime stTm, DateTime edTm)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rpaystatm",MySqlDbType.String),
                     new MySqlParameter("rpayendtm",MySqlDbType.String),
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_Report_Day_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same two-bound window, sent to the aggregate day-report list procedure.
        /// </summary>
        public DataTable GettdayinfohisAll(DateTime stTm, DateTime edTm)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rpaystatm",MySqlDbType.String),
                     new MySqlParameter("rpayendtm",MySqlDbType.String),
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            return DbHelperMySQL.RunProcedure("addmontotmpdealdayreport_Report_GetList_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Returns the whole DataSet rather than one table, so the caller gets every result set the
        /// procedure produces. The card id is bound verbatim with size 20.
        /// </summary>
        public DataSet GetDayDetails(DateTime stTm, DateTime edTm, string cdcode)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rpaystatm",MySqlDbType.String),
                     new MySqlParameter("rpayendtm",MySqlDbType.String),
                     new MySqlParameter("rcdid",MySqlDbType.String,20)
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = cdcode;
            return DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_Report_Details_ZL", parameters, "ds");
        }
        /// <summary>
        /// Same parameters as GetDayDetails, sent to a different procedure. The full DataSet is
        /// returned.
        /// </summary>
        public DataSet GetDayDetailshis(DateTime stTm, DateTime edTm, string cdcode)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rpaystatm",MySqlDbType.String),
                     new MySqlParameter("rpayendtm",MySqlDbType.String),
                     new MySqlParameter("rcdid",MySqlDbType.String,20)
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = cdcode;
            return DbHelperMySQL.RunProcedure("addmontotmpdealtempreport_GetList_ZL", parameters, "ds");
        }

        /// <summary>
        /// 添加人流统计数据
        /// </summary>
        /// <param name="dater"></param>
        /// <returns></returns>
        public int AddEntranceExit(string dater)
        {
            // Passes the date string unchanged to the procedure parameter named Yesterday and
            // returns the helper's integer result directly. No formatting or parsing happens here,
            // so the caller must supply text the procedure accepts.
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("Yesterday",MySqlDbType.String,20)
           };
            parameters[0].Value = dater;
            return DbHelperMySQL.RunProcedure("entranceexit_add_ZL", ref result, parameters);
        }

        /// <summary>
        /// 添加人流统计数据
        /// </summary>
        /// <param name="dater"></param>
        /// <returns></returns>
        public int AddEntranceExitForce(string dater)
        {
            // Same call shape as AddEntranceExit, aimed at the Force procedure. The helper's
            // return value is passed straight back.
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("Yesterday",MySqlDbType.String,20)
           };
            parameters[0].Value = dater;
            return DbHelperMySQL.RunProcedure("entranceexit_addForce_ZL", ref result, parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string date)
        {
            // True only when RunProcedureC returns exactly 1; any other value, including 0 or a
            // count above 1, gives false. The date text is bound unchanged.
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("dater",MySqlDbType.String)
           };
            parameters[0].Value = date;
            if (DbHelperMySQL.RunProcedureC("entranceexit_exit_ZL", ref result, parameters) == 1)
            {

                return true;
            }
            return false;
        }
        /// <summary>
        /// 取得数据
        /// </summary>
        /// <param name="stTm">开始时间</param>
        /// <param name="edTm">结束时间</param>
        /// <param name="ucode">操作员编码</param>
        /// <returns>数据</returns>
        public DataSet GetDailyReport(DateTime stTm, DateTime edTm, string ucode)
        {
            // Operator code is declared with size 20 and bound verbatim. The whole DataSet is
            // returned so every result set of the procedure reaches the caller.
            IDataParameter[] parameters =  {
                     new MySqlParameter("rstartTm",MySqlDbType.String),
                     new MySqlParameter("rendTm",MySqlDbType.String),
                     new MySqlParameter("rucode",MySqlDbType.String,20)
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = ucode;
            return DbHelperMySQL.RunProcedure("ChgeUserInfo_GetList_Report_ZL", parameters, "ds");
        }

        /// <summary>
        /// 获得人流统计数据
        /// </summary>
        /// <param name="stTm"></param>
        /// <param name="entranceexit"></param>
        /// <returns></returns>
        public DataSet GetDailyEntranceExitReport(string stTm, int entranceexit)
        {
            // The integer state tag comes first and the date second, matching the procedure's
            // parameter order rather than the C# argument order.
            IDataParameter[] parameters =  {
                     new MySqlParameter("rstateTag",MySqlDbType.Int32),
                     new MySqlParameter("rdate",MySqlDbType.String),
           };
            parameters[0].Value = entranceexit;
            // A null or empty stTm means "now". Other text is parsed by Convert.ToDateTime with
            // the current culture and rewritten as "yyyy-MM-dd HH:mm:ss". Unparseable text
            // therefore throws FormatException here, before the procedure runs.
            parameters[1].Value = GetTimeFormat(string.IsNullOrEmpty(stTm) ? DateTime.Now : Convert.ToDateTime(stTm));
            return DbHelperMySQL.RunProcedure("GetEntry_Exit_Number_Tao", parameters, "ds");
        }

        /// <summary>
        /// Passes 300 as the timeout argument of RunProcedureByTimeout, where the other writers use
        /// the plain RunProcedure overload. The date string is sent unchanged as "yesterday".
        /// </summary>
        public int AddAddmonReport(string dater)
        {
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("yesterday",MySqlDbType.String,20)
           };
            parameters[0].Value = dater;
            return DbHelperMySQL.RunProcedureByTimeout("addmontotmpdealtempreport_add_ZL", ref result, parameters,300);
        }

        /// <summary>
        /// Same timeout call for the day-report procedure, with the date under rdate. The helper's
        /// integer result is returned as-is.
        /// </summary>
        public int AddAddmonDayReport(string dater)
        {
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("rdate",MySqlDbType.String,20)
           };
            parameters[0].Value = dater;
            return DbHelperMySQL.RunProcedureByTimeout("addmontotmpdealdayreport_add_ZL", ref result, parameters,300);
        }

        /// <summary>
        /// Card id first, then the formatted window, then the two integer bounds countstart and
        /// countend. The whole DataSet is returned.
        /// </summary>
        public DataSet GetDayTmpcount(DateTime stTm, DateTime edTm, string cdcode, int countstart, int countend)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("rcdId",MySqlDbType.String,20),
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("startcount",MySqlDbType.Int32),
                     new MySqlParameter("endcount",MySqlDbType.Int32),
           };
            parameters[0].Value = cdcode;
            parameters[1].Value = GetTimeFormat(stTm);
            parameters[2].Value = GetTimeFormat(edTm);
            parameters[3].Value = countstart;
            parameters[4].Value = countend;
            return DbHelperMySQL.RunProcedure("tmpcdinout_report_ZL", parameters, "ds");
        }


        /// <summary>
        /// True only when the helper returns exactly 1. PayMon is bound as MySqlDbType.Decimal, so
        /// the amount reaches the procedure as a number with no string formatting. Account and
        /// serial number allow 50 characters.
        /// </summary>
        public bool updateTmpCdInOutInforTempAcountTag(string PayAccount, decimal PayMon, string SerialNum)
        {
            int result = 0;
            IDataParameter[] parameters =  {
                     new MySqlParameter("rPayAccount",MySqlDbType.String,50),
                     new MySqlParameter("rPayMon",MySqlDbType.Decimal),
                     new MySqlParameter("rSerialNum",MySqlDbType.String,50)
               };
            parameters[0].Value = PayAccount;
            parameters[1].Value = PayMon;
            parameters[2].Value = SerialNum;
            if (DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_UpdateAccountTag_Tao", ref result, parameters) == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// ETC checkout report: formatted window, card code of size 20 and an integer checkout
        /// type. The whole DataSet is returned.
        /// </summary>
        public DataSet GetETCCheckout(DateTime stTm, DateTime edTm, string cdcode, int checkoutType)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("cdcode",MySqlDbType.String,20),
                     new MySqlParameter("checkouttype",MySqlDbType.Int32),
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = cdcode;
            parameters[3].Value = checkoutType;
            return DbHelperMySQL.RunProcedure("ETCCheckout_report_zl", parameters, "ds");
        }

        /// <summary>
        /// Same four parameters as GetETCCheckout, sent to the Dragon checkout procedure.
        /// </summary>
        public DataSet GetDragonCheckout(DateTime stTm, DateTime edTm, string cdcode, int checkoutType)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("cdcode",MySqlDbType.String,20),
                     new MySqlParameter("checkouttype",MySqlDbType.Int32),
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = cdcode;
            parameters[3].Value = checkoutType;
            return DbHelperMySQL.RunProcedure("DragonCheckout_report_zl", parameters, "ds");
        }
        /// <summary>
        /// Same four parameters again, sent to the UnionPay checkout procedure.
        /// </summary>
        public DataSet GetUnionpayCheckout(DateTime stTm, DateTime edTm, string cdcode, int checkoutType)
        {
            IDataParameter[] parameters =  {
                     new MySqlParameter("startTm",MySqlDbType.String),
                     new MySqlParameter("endTm",MySqlDbType.String),
                     new MySqlParameter("cdcode",MySqlDbType.String,20),
                     new MySqlParameter("checkouttype",MySqlDbType.Int32)
           };
            parameters[0].Value = GetTimeFormat(stTm);
            parameters[1].Value = GetTimeFormat(edTm);
            parameters[2].Value = cdcode;
            parameters[3].Value = checkoutType;
            return DbHelperMySQL.RunProcedure("UnionpayCheckout_report_zl", parameters, "ds");
        }
        /// <summary>
        /// Parameterless list of UnionPay accounts; the full DataSet is returned.
        /// </summary>
        public DataSet GetUnionPayAccount()
        {
            return DbHelperMySQL.RunProcedure("unionpayaccountinfo_GetList_ZL", null, "ds");
        }
        /// <summary>
        /// Parameterless list of UnionPay records; the full DataSet is returned.
        /// </summary>
        public DataSet GetUnionPayInfo()
        {
            return DbHelperMySQL.RunProcedure("unionpayinfo_GetList_ZL", null, "ds");
        }
        /// <summary>
        /// flag chooses which pair of time parameters carries values. The other pair is sent as
        /// null, so the procedure filters on either entry times or exit times.
        /// </summary>
        public DataTable prt_ACSReport(DateTime bgnTm, DateTime dealTm, int flag, int CardType, string cardNumber) //临时车辆进出场统计报表ACS
        {
            DataTable dt = new DataTable();
             MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_in", MySqlDbType.String),
                        new MySqlParameter("rdealTm_out", MySqlDbType.String),
                        new MySqlParameter("rdealTm_in_bgn", MySqlDbType.String),
                        new MySqlParameter("rdealTm_out_bgn", MySqlDbType.String),
                        new MySqlParameter("rCardType", MySqlDbType.Int32),
                        new MySqlParameter("rcdCode", MySqlDbType.String)
                    };
            // flag 1 fills the entry pair (rdealTm_in gets dealTm, rdealTm_in_bgn gets bgnTm) and
            // nulls the exit pair. Any other flag, such as 0 or 2, does the reverse. dealTm lands
            // in the first slot of its pair and bgnTm in the second, the opposite of the argument
            // order.
            if (flag == 1)
            {
                parameters[0].Value = GetTimeFormat(dealTm);
                parameters[1].Value = null;
                parameters[2].Value = GetTimeFormat(bgnTm);
                parameters[3].Value = null;
            }
            else
            {
                parameters[0].Value = null;
                parameters[1].Value = GetTimeFormat(dealTm);
                parameters[2].Value = null;
                parameters[3].Value = GetTimeFormat(bgnTm);
            }
            parameters[4].Value = CardType;
            parameters[5].Value = cardNumber;
            return DbHelperMySQL.RunProcedure("ACSReport_WBQ", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// Binds exactly as prt_ACSReport does, including the flag switch, and calls the history
        /// ACS procedure.
        /// </summary>
        public DataTable prt_ACSReportHis(DateTime bgnTm, DateTime dealTm, int flag, int CardType, string cardNumber) //临时车辆进出场统计报表ACS
        {
            DataTable dt = new DataTable();
             MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_in", MySqlDbType.String),
                        new MySqlParameter("rdealTm_out", MySqlDbType.String),
                        new MySqlParameter("rdealTm_in_bgn", MySqlDbType.String),
                        new MySqlParameter("rdealTm_out_bgn", MySqlDbType.String),
                        new MySqlParameter("rCardType", MySqlDbType.Int32),
                        new MySqlParameter("rcdCode", MySqlDbType.String)
                    };
            if (flag == 1)
            {
                parameters[0].Value = GetTimeFormat(dealTm);
                parameters[1].Value = null;
                parameters[2].Value = GetTimeFormat(bgnTm);
                parameters[3].Value = null;
            }
            else
            {
                parameters[0].Value = null;
                parameters[1].Value = GetTimeFormat(dealTm);
                parameters[2].Value = null;
                parameters[3].Value = GetTimeFormat(bgnTm);
            }
            parameters[4].Value = CardType;
            parameters[5].Value = cardNumber;
            return DbHelperMySQL.RunProcedure("ACSReport_His_ZL", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// One formatted time point plus the device address; returns the "ds" table.
        /// </summary>
        public DataTable prt_LCReport(DateTime dealTm, string pcAdr)//历史交易记录--值班清帐明细
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm);
            parameters[1].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("LCReport_WBQ", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// Lower and upper time bounds plus a verbatim device address. The same three-parameter
        /// shape is used by every prt_ method below except prt_LCReport and prt_DLCReport.
        /// </summary>
        public DataTable prt_SDReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("SDReport_WBQ", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_SDReport, with identical binding.
        /// </summary>
        public DataTable prt_SDReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("SDReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same three-parameter shape, sent to the charge-record procedure.
        /// </summary>
        public DataTable prt_SRReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--收费记录
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("SRReport_WBQ", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_SRReport, with identical binding.
        /// </summary>
        public DataTable prt_SRReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("SRReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Cashier is declared with size 50 and lane with size 200. The procedure's whole DataSet
        /// is returned, so callers get every result set it produces.
        /// </summary>
        public DataSet prt_DLCReport(DateTime dealTm_less, DateTime dealTm_most, string chshier, string Lane)
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rchshier", MySqlDbType.String,50),
                        new MySqlParameter("rlane",MySqlDbType.String,200)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = chshier;
            parameters[3].Value = Lane;
            DataSet ds = new DataSet();
            return DbHelperMySQL.RunProcedure("Counttotal_WBQ", parameters, "ds");
        }

        /// <summary>
        /// Same three-parameter shape, sent to DSDReport_ZL.
        /// </summary>
        public DataTable prt_DSDReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)
        {
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSDReport_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_DSDReport.
        /// </summary>
        public DataTable prt_DSDReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)
        {
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSDReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same three-parameter shape, sent to the entry/exit summary procedure.
        /// </summary>
        public DataTable prt_DSEReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--进出汇总统计
        {
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSEReport_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_DSEReport.
        /// </summary>
        public DataTable prt_DSEReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--收费记录
        {
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSEReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same three-parameter shape, sent to the entry/exit detail procedure.
        /// </summary>
        public DataTable prt_DSExitReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--进出车场明细统计
        {
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSExitReport_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_DSExitReport.
        /// </summary>
        public DataTable prt_DSExitReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--进出车场明细统计
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSExitReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// Same three-parameter shape, sent to the entry/exit journal procedure.
        /// </summary>
        public DataTable prt_DSEntryexitReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--出入流水
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSEntryexitReport_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// History counterpart of prt_DSEntryexitReport.
        /// </summary>
        public DataTable prt_DSEntryexitReportHis(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//历史交易记录--出入流水
        {
            MySqlParameter[] parameters = {
                        new MySqlParameter("rdealTm_less", MySqlDbType.String),
                        new MySqlParameter("rdealTm_most", MySqlDbType.String),
                        new MySqlParameter("rpcAdr", MySqlDbType.String)
                    };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            parameters[2].Value = pcAdr;
            return DbHelperMySQL.RunProcedure("DSEntryexitReport_His_ZL", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 发票统计
        /// </summary>
        /// <param name="dealTm_less">开始时间</param>
        /// <param name="dealTm_most">结束时间</param>
        /// <param name="pcAdr">款台设备</param>
        /// <returns></returns>
        public DataTable InvoiceReport(DateTime dealTm_less, DateTime dealTm_most, string pcAdr)//发票统计
        {
            // Four parameters. The device address from pcAdr is bound to rlane, not to a device
            // parameter.
            IDataParameter[] parameters = {
                    new MySqlParameter("rdealTm_less",MySqlDbType.String),
                    new MySqlParameter("rdealTm_most",MySqlDbType.String),
                    new MySqlParameter("rcashier",MySqlDbType.String),
                    new MySqlParameter("rlane",MySqlDbType.String)
                };
            parameters[0].Value = GetTimeFormat(dealTm_less);
            parameters[1].Value = GetTimeFormat(dealTm_most);
            // rcashier is always sent as an empty string, so this method provides no cashier
            // filter. Whatever the procedure does with an empty value decides the result.
            parameters[2].Value = "";
            parameters[3].Value = pcAdr;

            return DbHelperMySQL.RunProcedure("InvoiceReport_Tao", parameters, "ds").Tables[0];
        }
        /// <summary>
        /// Converts a date into the "yyyy-MM-dd HH:mm:ss" text that every procedure here receives
        /// for time parameters. The parameter is nullable. A plain DateTime argument converts
        /// implicitly and always has a value. Only a null argument makes .Value throw
        /// InvalidOperationException, which the catch turns into "".
        /// </summary>
        private string GetTimeFormat(DateTime? dateTime)
        {
            try
            {
                // HH writes 24-hour hours, so 2:30 PM becomes 14:30:00. MM is the month and mm the
                // minutes, so swapping their case would corrupt the value.
                return dateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                // Any failure yields an empty string, which is then bound as the time text in
                // place of a real date.
                return "";
            }
        }
    }
}
