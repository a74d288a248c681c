/*
 * Moves park records and related settings between the application and a MySQL database: park
 * configuration, plate-colour rate bindings, special-vehicle and coupon plates, rate sync rows,
 * and Alipay/WeChat payment parameters. Most methods fill a MySqlParameter array and call a stored
 * procedure through DbHelperMySQL, and a few build SQL text and call DbHelperMySQL.Query. Each
 * parameter name is the column or JSON property name with an "r" prefix. Several methods build
 * parameters straight from JObject properties, so callers' JSON keys must match the procedure's
 * parameter names. Write methods return either the helper's int result or a bool read from a
 * status cell, where "0" means success. The class keeps no fields, so its methods can be called in
 * any order.
 */
using System;
using System.Text;
using IDAL.sysSetting;
using PMS.DBUtility;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PMS.Model.sysSetting;
using MySql.Data.MySqlClient;

namespace MySqlDAL.sysSetting
{
    public class ParkSqlHandle : IParkSqlHandle
    {
        /// <summary>
        /// The constructor does nothing and the class has no fields, so a new instance per call and
        /// a shared instance behave the same.
        /// </summary>
        public ParkSqlHandle()
        { }
        #region 修改vip停车场信息
        /// <summary>
        /// 修改vip停车场信息
        /// </summary>
        public bool Update(Park model)
        {
            int result;
            // Sixteen parameters are passed to Park_Update_Li. Their order and names must match
            // the procedure, and ADD declares the same list. A new park column therefore has to be
            // added here, in ADD, and in DataRowToModel.
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("raddr", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,200),
					new MySqlParameter("rPMSID", MySqlDbType.VarChar,50),
					new MySqlParameter("rScanPayUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rUploadUrl", MySqlDbType.VarChar,200),
					new MySqlParameter("rUnSenseServer", MySqlDbType.VarChar,50),
					new MySqlParameter("rWxChangeUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rOnlinePayUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rVIPServer", MySqlDbType.VarChar,50),
					new MySqlParameter("rClientAPIUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rVideoAPIUrl",MySqlDbType.VarChar,100),
                    new MySqlParameter("rPhotoUrl", MySqlDbType.VarChar,50),
                    new MySqlParameter("rETCUrl", MySqlDbType.VarChar,100),
                    new MySqlParameter("rETC_ParkCode", MySqlDbType.VarChar,100),
                    new MySqlParameter("rETC_CertPwd", MySqlDbType.VarChar,50),
                    
                    };
            // Each index below must line up with its position in the array above. For example,
            // inserting a parameter before rPMSID would shift PMSID into index 4 and send it under
            // the wrong name.
            parameters[0].Value = model.name;
            parameters[1].Value = model.addr;
            parameters[2].Value = model.phone;
            parameters[3].Value = model.PMSID;
            parameters[4].Value = model.ScanPayUrl;
            parameters[5].Value = model.UploadUrl;
            parameters[6].Value = model.UnSenseServer;
            parameters[7].Value = model.WxChangeUrl;
            parameters[8].Value = model.OnlinePayUrl;
            parameters[9].Value = model.VIPServer;
            parameters[10].Value = model.ClientAPIUrl;
            parameters[11].Value = model.VideoAPIUrl;
            parameters[12].Value = model.PhotoUrl;
            parameters[13].Value = model.ETCUrl;
            parameters[14].Value = model.ETC_ParkCode;
            parameters[15].Value = model.ETC_CertPwd;
            // Success is reported only when the helper's int equals exactly 1. Zero, a negative
            // value or any count above 1 all produce false.
            return DbHelperMySQL.RunProcedure("Park_Update_Li", out result, parameters) == 1;
        }
        #endregion

        /// <summary>
        /// 更新车场云对应于商户ID字段
        /// </summary>
        public bool EditCompany(Park model)
        {
            // No sizes are given here, so the string lengths are left to the connector and the
            // procedure.
            MySqlParameter[] parameters = {
					new MySqlParameter("rPMSID", MySqlDbType.VarChar),
					new MySqlParameter("rCompanyID", MySqlDbType.VarChar),
					};
            parameters[0].Value = model.PMSID;
            parameters[1].Value = model.CompanyID;
            int codeNO;
            DataSet ds = DbHelperMySQL.RunProcedureSW("park_company_Edit_ZZW", out codeNO, parameters);
            // The first cell of the first table must read "0" to count as success, and any other
            // text gives false. A null DataSet also gives false. A non-null DataSet must carry at
            // least one table with one row, because the cell is read without a row-count check.
            if (ds != null && ds.Tables[0].Rows[0][0].ToString() == "0")
                return true;
            return false;
        }
        #region 增加车场信息
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int ADD(Park model)
        {
            int result;
            // This is the same sixteen-parameter list and value order as Update. Only the
            // procedure name and the way the result is returned differ.
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("raddr", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,200),
					new MySqlParameter("rPMSID", MySqlDbType.VarChar,50),
					new MySqlParameter("rScanPayUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rUploadUrl", MySqlDbType.VarChar,200),
					new MySqlParameter("rUnSenseServer", MySqlDbType.VarChar,50),
					new MySqlParameter("rWxChangeUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rOnlinePayUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rVIPServer", MySqlDbType.VarChar,50),
					new MySqlParameter("rClientAPIUrl", MySqlDbType.VarChar,100),
					new MySqlParameter("rVideoAPIUrl",MySqlDbType.VarChar,100),
                    new MySqlParameter("rPhotoUrl", MySqlDbType.VarChar,50),
                    new MySqlParameter("rETCUrl", MySqlDbType.VarChar,100),
                    new MySqlParameter("rETC_ParkCode", MySqlDbType.VarChar,100),
                    new MySqlParameter("rETC_CertPwd", MySqlDbType.VarChar,50),
                    
                    };
            parameters[0].Value = model.name;
            parameters[1].Value = model.addr;
            parameters[2].Value = model.phone;
            parameters[3].Value = model.PMSID;
            parameters[4].Value = model.ScanPayUrl;
            parameters[5].Value = model.UploadUrl;
            parameters[6].Value = model.UnSenseServer;
            parameters[7].Value = model.WxChangeUrl;
            parameters[8].Value = model.OnlinePayUrl;
            parameters[9].Value = model.VIPServer;
            parameters[10].Value = model.ClientAPIUrl;
            parameters[11].Value = model.VideoAPIUrl;
            parameters[12].Value = model.PhotoUrl;
            parameters[13].Value = model.ETCUrl;
            parameters[14].Value = model.ETC_ParkCode;
            parameters[15].Value = model.ETC_CertPwd;
            // The helper's int is returned unchanged, with no comparison against 1 as Update does.
            // Callers must interpret it themselves.
            return DbHelperMySQL.RunProcedure("Park_ADD_Li", out result, parameters);
        }
        #endregion

        #region 获得一个model
        /// <summary>
        /// No parameters are passed (null), and the result table is named "Park".
        /// </summary>
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("Park_GetList_Li", null, "Park");
        }
        /// <summary>
        /// 根据停车场ID
        /// </summary>
        public DataSet GetList(String ParkinglotID)
        {
            MySqlParameter[] parameters = {  
                                             new MySqlParameter("rParkinglotID",MySqlDbType.VarChar)};
            parameters[0].Value = ParkinglotID;

            // Filtering by the parking-lot ID is done entirely inside the procedure. The returned
            // table is again named "Park", so callers can read it the same way as the unfiltered
            // list.
            DataSet ds = DbHelperMySQL.RunProcedure("Park_GetListByParkinglotID_ZZW", parameters, "Park");
            return ds;
        }
        /// <summary>
        /// 获取车场所有商户信息
        /// </summary>
        public DataSet GetParkCompanyList()
        {
            // This also passes no parameters and names the table "Park", even though the rows come
            // from the company-list procedure.
            DataSet ds = DbHelperMySQL.RunProcedure("park_company_GetList_ZZW", null, "Park");
            return ds;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(JObject obj_park, int StartIndex = -1, int EndIndex = -1)
        {
            // The array holds one slot per JSON property plus two paging slots. For
            // {"name":"A","PMSID":"P1"} it has length 4: rname, rPMSID, rStartIndex, rEndIndex.
            MySqlParameter[] parameters = new MySqlParameter[obj_park.Count + 2];
            int index = 0;
            foreach (JToken jToken in obj_park.Children())
            {
                JProperty jProperty = jToken as JProperty;
                // Each property becomes an "r"-prefixed VarChar parameter. Its Value is the JToken
                // itself, not its string text, and the JSON key order decides the parameter order.
                parameters[index++] = new MySqlParameter("r" + jProperty.Name, MySqlDbType.VarChar) { Value = jProperty.Value };
            }
            // The paging bounds default to -1 when the caller omits them. How -1 is treated is
            // left to Park_GetListByPage_ZZW.
            parameters[index++] = new MySqlParameter("rStartIndex", MySqlDbType.Int32) { Value = StartIndex };
            parameters[index++] = new MySqlParameter("rEndIndex", MySqlDbType.Int32) { Value = EndIndex };

            DataSet ds = DbHelperMySQL.RunProcedure("Park_GetListByPage_ZZW", parameters, "Park");
            return ds;
        }

        /// <summary>
        /// Converts one park row into a Park. Every column named below must exist in the row's
        /// table, because the DataRow indexer throws for an unknown column name. GetModel relies on
        /// this mapping.
        /// </summary>
        public Park DataRowToModel(DataRow row)
        {
            Park model = new Park();
            // A null row yields a Park with all fields at their defaults rather than null.
            if (row != null)
            {
                // A database NULL reads as DBNull.Value, whose ToString is empty, so the
                // empty-text test skips it. Any non-empty text that is not an integer makes
                // int.Parse throw.
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                // For the string columns, DBNull.Value also passes the null test, so a database
                // NULL becomes an empty string on the model.
                if (row["name"] != null)
                {
                    model.name = row["name"].ToString();
                }
                if (row["addr"] != null)
                {
                    model.addr = row["addr"].ToString();
                }
                if (row["phone"] != null)
                {
                    model.phone = row["phone"].ToString();
                }
                if (row["PMSID"] != null)
                {
                    model.PMSID = row["PMSID"].ToString();
                }
                if (row["ScanPayUrl"] != null)
                {
                    model.ScanPayUrl = row["ScanPayUrl"].ToString();
                }
                if (row["UploadUrl"] != null)
                {
                    model.UploadUrl = row["UploadUrl"].ToString();
                }
                if (row["UnSenseServer"] != null)
                {
                    model.UnSenseServer = row["UnSenseServer"].ToString();
                }
                if (row["WxChangeUrl"] != null)
                {
                    model.WxChangeUrl = row["WxChangeUrl"].ToString();
                }
                if (row["OnlinePayUrl"] != null)
                {
                    model.OnlinePayUrl = row["OnlinePayUrl"].ToString();
                }
                if (row["VIPServer"] != null)
                {
                    model.VIPServer = row["VIPServer"].ToString();
                }
                if (row["ETCUrl"] != null)
                {
                    model.ETCUrl = row["ETCUrl"].ToString();
                }
                if (row["ETC_ParkCode"] != null)
                {
                    model.ETC_ParkCode = row["ETC_ParkCode"].ToString();
                }
                if (row["ETC_CertPwd"] != null)
                {
                    model.ETC_CertPwd = row["ETC_CertPwd"].ToString();
                }
                if (row["ClientAPIUrl"] != null)
                {
                    model.ClientAPIUrl = row["ClientAPIUrl"].ToString();
                }
                if (row["VideoAPIUrl"] != null)
                {
                    model.VideoAPIUrl = row["VideoAPIUrl"].ToString();
                }
                if (row["PhotoUrl"] != null)
                {
                    model.PhotoUrl = row["PhotoUrl"].ToString();
                }

                // CompanyID is read here but not written by ADD or Update. It is set only through
                // EditCompany.
                if (row["CompanyID"] != null)
                {
                    model.CompanyID = row["CompanyID"].ToString();
                }
              

            }
            return model;
        }

        #endregion

        #region 新版(修改）登记车牌颜色
        /// <summary>
        /// The method signature lists ParkingAreaID before RateType, but the parameter array places
        /// RateType at index 5, ParkID at 6 and ParkingAreaID at 7. The value assignments below
        /// follow the array, not the signature.
        /// </summary>
        public int Add_RatePlateColor(string plateColor, string commRateID, string holidayRateID, string weekEndRateID, int Status, string ParkingAreaID, string RateType, string parkId, string package_id)
        {

            int result = 0;
            // The Status parameter is declared Int16, so the int argument is sent under a 16-bit
            // type.
            MySqlParameter[] parameters ={
                    new MySqlParameter("rplateColor",MySqlDbType.VarChar,20),
                    new MySqlParameter("rcommRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rholidayRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rweekEndRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus",MySqlDbType.Int16),
                    new MySqlParameter("rRateType",MySqlDbType.VarChar,20),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,45), //车场ID
                    new MySqlParameter("rParkingAreaID",MySqlDbType.VarChar,45), //区域ID;
            new MySqlParameter("rpackage_id",MySqlDbType.VarChar,45),
                    };
            parameters[0].Value = plateColor;
            parameters[1].Value = commRateID;
            parameters[2].Value = holidayRateID;
            parameters[3].Value = weekEndRateID;
            parameters[4].Value = Status;
            parameters[5].Value = RateType;
            // parkId goes into rParkID and ParkingAreaID into rParkingAreaID. Swapping these two
            // lines would store the area under the park and the park under the area.
            parameters[6].Value = parkId;
            parameters[7].Value = ParkingAreaID;
            parameters[8].Value = package_id;

            return DbHelperMySQL.RunProcedure("T_PAK_RatePlateColor_Add_C_WJ", out result, parameters);
        }

        /// <summary>
        /// 新版(修改）登记车牌颜色
        /// </summary>
        /// <param name="plateColor"></param>
        /// <param name="commRateID"></param>
        /// <param name="holidayRateID"></param>
        /// <param name="weekEndRateID"></param>
        /// <param name="Status"></param>
        /// <param name="ParkingAreaID"></param>
        /// <param name="RateType"></param>
        /// <param name="parkId"></param>
        /// <param name="package_id"></param>
        /// <returns></returns>
        public int Add_RatePlateColor_WBM(int id, string plateColor, string commRateID, string holidayRateID, string weekEndRateID, int Status, string ParkingAreaID, string RateType, string parkId, string package_id)
        {

            int result = 0;
            // This is the same list as Add_RatePlateColor with rid added at index 0. Every other
            // value therefore sits one index later than in that method.
            MySqlParameter[] parameters ={
                    new MySqlParameter("rid",MySqlDbType.Int32),
                    new MySqlParameter("rplateColor",MySqlDbType.VarChar,20),
                    new MySqlParameter("rcommRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rholidayRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rweekEndRateID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus",MySqlDbType.Int16),
                    new MySqlParameter("rRateType",MySqlDbType.VarChar,20),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,45), //车场ID
                    new MySqlParameter("rParkingAreaID",MySqlDbType.VarChar,45), //区域ID;
            new MySqlParameter("rpackage_id",MySqlDbType.VarChar,45),
                    };
            // The id is sent as Int32 alongside the same plate-colour fields, to a separate
            // procedure with the _WBM suffix.
            parameters[0].Value = id;
            parameters[1].Value = plateColor;
            parameters[2].Value = commRateID;
            parameters[3].Value = holidayRateID;
            parameters[4].Value = weekEndRateID;
            parameters[5].Value = Status;
            parameters[6].Value = RateType;
            parameters[7].Value = parkId;
            parameters[8].Value = ParkingAreaID;
            parameters[9].Value = package_id;

            return DbHelperMySQL.RunProcedure("T_PAK_RatePlateColor_Add_C_WJ_WBM", out result, parameters);
        }

        #endregion

        #region 增加车场信息：其他信息
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int ADD_Other(JObject obj_OSS, JObject obj_Push)
        {
            int result;

            // The array size is the combined property count of both objects. For three OSS keys
            // and two Push keys it holds five parameters.
            MySqlParameter[] parameters = new MySqlParameter[obj_OSS.Count + obj_Push.Count];

            int paramsIndex = 0;
            // OSS properties are added first and Push properties after them. If both objects share
            // a key, two parameters with the same "r"-prefixed name are created.
            foreach (JToken jToken in obj_OSS.Children())
            {
                JProperty jProperty = jToken as JProperty;

                parameters[paramsIndex++] = new MySqlParameter("r" + jProperty.Name, MySqlDbType.VarChar);
                // The value is the token's ToString text. A JSON string arrives without quotes,
                // and a nested object or array arrives as its JSON text.
                parameters[paramsIndex - 1].Value = (jProperty.Value).ToString();
            }

            // paramsIndex carries on from the OSS loop, so Push parameters fill the slots after
            // the OSS ones.
            foreach (JToken jToken in obj_Push.Children())
            {
                JProperty jProperty = jToken as JProperty;
                parameters[paramsIndex++] = new MySqlParameter("r" + jProperty.Name, MySqlDbType.VarChar);
                parameters[paramsIndex - 1].Value = (jProperty.Value).ToString();
            }

            return DbHelperMySQL.RunProcedure("Park_ADD_Other_C_WJ", out result, parameters);
        }
        #endregion
        #region 删除车场(作废)
        /// <summary>
        /// 删除车场
        /// </summary>
        /// <param name="obj_Park"></param>
        /// <returns></returns>
        public bool DeletePark(JObject obj_Park)
        {
            // Everything in the method runs inside the try block. Any exception, including one
            // from a DataSet with no tables or rows, is logged and turned into false.
            try
            {
                MySqlParameter[] parameters = new MySqlParameter[obj_Park.Count];

                int parameIndex = 0;
                foreach (JToken jToken in obj_Park.Children())
                {
                    JProperty jProperty = jToken as JProperty;
                    // One VarChar parameter is made per JSON property. As in GetListByPage, its
                    // Value is the JToken object and not its string text.
                    parameters[parameIndex++] = new MySqlParameter("r" + jProperty.Name,
                        MySqlDbType.VarChar) { Value = jProperty.Value };
                }
                int codeNO;
                DataSet ds = DbHelperMySQL.RunProcedureSW("park_Delete_ZZW", out codeNO, parameters);
                // As in EditCompany, a first cell of "0" means the procedure accepted the delete.
                if (ds != null && ds.Tables[0].Rows[0][0].ToString() == "0")
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The exception text goes to the shared log before false is returned, so the
                // caller sees only false.
                Common.ExLog.ExceptionLog(ex.ToString());
                return false;
            }
        }
        #endregion

        #region  根据车场ID获取车场信息：其他信息
        /// <summary>
        /// 根据车场ID获取车场信息：其他信息
        /// </summary>
        /// <param name="ParkID"></param>
        /// <returns></returns>
        public DataSet GetListByParkID_Other(string ParkID)
        {
            MySqlParameter[] parameters = {  
                                             new MySqlParameter("rParkID",MySqlDbType.VarChar)};
            parameters[0].Value = ParkID;
            // The result table is named "ds" here, unlike the "Park" name used by the other park
            // reads.
            DataSet ds = DbHelperMySQL.RunProcedure("Park_GetListByParkID_Other_ZZW", parameters, "ds");
            return ds;
        }
        #endregion

        #region 设置车场微信和支付宝配置(作废，使用新改的 AddWechatAndAlipayConfig_ZZW)
        /// <summary>
        /// 设置车场微信和支付宝配置
        /// </summary>
        public bool AddWechatAndAlipayConfig(JObject obj_Wechat, JObject obj_Alipay)
        {
            // The size is the sum of both objects' property counts. Alipay properties fill the
            // first slots and WeChat properties follow.
            MySqlParameter[] parameters = new MySqlParameter[obj_Wechat.Count + obj_Alipay.Count];

            int parameIndex = 0;
            foreach (JToken jToken in obj_Alipay.Children())
            {
                JProperty jProperty = jToken as JProperty;
                // Alipay values get a 3000-character VarChar size, while WeChat values below get
                // 200.
                parameters[parameIndex++] = new MySqlParameter("r" + jProperty.Name,
                    MySqlDbType.VarChar, 3000) { Value = jProperty.Value };

            }
            foreach (JToken jToken in obj_Wechat.Children())
            {
                JProperty jProperty = jToken as JProperty;
                // The index continues after the last Alipay slot. The JToken is passed as the
                // value without conversion to text.
                parameters[parameIndex++] = new MySqlParameter("r" + jProperty.Name,
                    MySqlDbType.VarChar, 200) { Value = jProperty.Value };
            }
            DataSet ds = DbHelperMySQL.RunProcedure("Park_AddWechatAndAlipayConfig_Tao", parameters, "Park_Wechat_Alipay");
            // This checks the row count before reading the status cell. An empty first table
            // therefore yields false, but the DataSet still has to contain a table.
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "0")
                return true;
            else
                return false;
        }
        #endregion

        #region 设置车场微信和支付宝配置
        /// <summary>
        /// 设置车场微信和支付宝配置
        /// </summary>
        public bool AddWechatAndAlipayConfig_ZZW(JObject obj_Wechat, JObject obj_Alipay)
        {
            // Parameters are built exactly as in AddWechatAndAlipayConfig: Alipay first at size
            // 3000, then WeChat at size 200. Only the procedure name changes below.
            MySqlParameter[] parameters = new MySqlParameter[obj_Wechat.Count + obj_Alipay.Count];

            int parameIndex = 0;
            foreach (JToken jToken in obj_Alipay.Children())
            {
                JProperty jProperty = jToken as JProperty;
                parameters[parameIndex++] = new MySqlParameter("r" + jProperty.Name,
                    MySqlDbType.VarChar, 3000) { Value = jProperty.Value };
            }
            foreach (JToken jToken in obj_Wechat.Children())
            {
                JProperty jProperty = jToken as JProperty;
                parameters[parameIndex++] = new MySqlParameter("r" + jProperty.Name,
                    MySqlDbType.VarChar, 200) { Value = jProperty.Value };
            }
            // The success test is the same as in the other config method: a non-null DataSet, at
            // least one row, and a first cell of "0".
            DataSet ds = DbHelperMySQL.RunProcedure("Park_AddWechatAndAlipayConfig_ZZW", parameters, "Park_Wechat_Alipay");
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "0")
                return true;
            else
                return false;
        }
        #endregion

        #region 将T_PAK_Rate费率，同步至T_PAK_Rate_ToSecRate
        /// <summary>
        /// 将T_PAK_Rate费率，同步至T_PAK_Rate_ToSecRate
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public int Add_T_PAK_Rate_ToSecRate(DataRow dr)
        {
            // Every listed column must exist in the row, and each is read as text through
            // ToString. A DBNull becomes an empty string.
            string RateOneID_SecID = dr["RateOneID_SecID"].ToString();
            // Status is parsed with int.Parse. A NULL or non-numeric value, which gives "" or
            // other text, throws FormatException, and this method does not catch it.
            int Status = int.Parse(dr["Status"].ToString());
            string RateOneID = dr["RateOneID"].ToString();
            // Dates are sent as VarChar text. If the column holds DateTime values, the text
            // follows the current culture's ToString format.
            string Begin_Date = dr["Begin_Date"].ToString();
            string End_Date = dr["End_Date"].ToString();
            string RateTag = dr["RateTag"].ToString();
            string ParkId = dr["ParkId"].ToString();

            MySqlParameter[] parameters = {
                    new MySqlParameter("rRateOneID_SecID",MySqlDbType.VarChar,50),
                    new MySqlParameter("rStatus",MySqlDbType.Int32),
                    new MySqlParameter("rRateOneID",MySqlDbType.VarChar,50),
                    new MySqlParameter("rBegin_Date",MySqlDbType.VarChar,30),
                    new MySqlParameter("rEnd_Date",MySqlDbType.VarChar,30),
                    new MySqlParameter("rRateTag",MySqlDbType.VarChar,10),
                    new MySqlParameter("rParkId",MySqlDbType.VarChar,50),
                    };
            parameters[0].Value = RateOneID_SecID;
            parameters[1].Value = Status;
            parameters[2].Value = RateOneID;
            parameters[3].Value = Begin_Date;
            parameters[4].Value = End_Date;
            parameters[5].Value = RateTag;
            parameters[6].Value = ParkId;
            int result;
            // The helper's int result is returned as-is to the caller.
            return DbHelperMySQL.RunProcedure("T_PAK_Rate_ToSecRate_ADDCloud_Tao", out result, parameters);
        }
        #endregion

        #region 获取支付宝支付参数、微信支付参数
        /// <summary>
        /// 获取支付宝配置参数
        /// </summary>
        public JObject GetModel_Alipay()
        {
            // The result is built key by key from the first payment-parameter row. Column names
            // are renamed, for example alipay_rsa_public_key becomes "ali_public_key" and
            // alipay_pid becomes "pid".
            JObject obj_Res = new JObject();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            // The query has no ORDER BY, so which row "limit 1" returns is decided by the server
            // when more than one row exists.
            strSql.Append(" from t_pak_alipay_payparams limit 1");
            DataSet ds = DbHelperMySQL.Query(strSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                obj_Res.Add("ali_public_key", row["alipay_rsa_public_key"].ToString());
                obj_Res.Add("rsa_private_key", row["rsa_private_key"].ToString());
                obj_Res.Add("pid", row["alipay_pid"].ToString());
                obj_Res.Add("TagName", row["TagName"].ToString());
                obj_Res.Add("GoodsName", row["GoodsName"].ToString());
                obj_Res.Add("appID", row["alipay_app_id"].ToString());
                obj_Res.Add("charset", row["alipay_charset"].ToString());
                obj_Res.Add("sign_type", row["alipay_sign_type"].ToString());
            }
            else
            {
                // When no payment-parameter row exists, null is returned and the park lookup below
                // is skipped.
                return null;
            }
            //增加车场ID和车场名称
            StringBuilder strSqlPark = new StringBuilder();
            strSqlPark.Append("select * ");
            // Park identity is taken from the first row of the park table, with no filter. PMSID
            // is returned as "parkId".
            strSqlPark.Append(" from park limit 1 ");
            ds = DbHelperMySQL.Query(strSqlPark.ToString());
            // If the park table is empty, the object is still returned, but it lacks the parkId
            // and parkName keys.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow rowpk = ds.Tables[0].Rows[0];
                obj_Res.Add("parkId", rowpk["PMSID"].ToString());//车场ID
                obj_Res.Add("parkName", rowpk["name"].ToString());
            }
            return obj_Res;
        }

        /// <summary>
        /// 获取微信支付参数
        /// </summary>
        public JObject GetModel_WechatPay()
        {
            JObject obj_Res = new JObject();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from t_pak_wechat_payparams limit 1");
            DataSet ds = DbHelperMySQL.Query(strSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // WeChat columns are renamed to upper-case keys, for example WeChatAPPID becomes
                // "APPID" and WeChatKEY becomes "KEY".
                obj_Res.Add("APPID", row["WeChatAPPID"].ToString());
                obj_Res.Add("MCHID", row["WeChatMCHID"].ToString());
                obj_Res.Add("subMCHID", row["WeChatSubMCHID"].ToString());
                obj_Res.Add("KEY", row["WeChatKEY"].ToString());
                // IP is always added as an empty string, because this table has no column for it.
                obj_Res.Add("IP", "");
                obj_Res.Add("SSLCERT_PASSWORD", row["WeChatSSLCERT_PASSWORD"].ToString());
                obj_Res.Add("TagName", row["TagName"].ToString());
                obj_Res.Add("GoodsName", row["GoodsName"].ToString());
            }
            else
            {
                return null;
            }
            //增加车场ID和车场名称
            StringBuilder strSqlPark = new StringBuilder();
            strSqlPark.Append("select * ");
            strSqlPark.Append(" from park limit 1 ");
            ds = DbHelperMySQL.Query(strSqlPark.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow rowpk = ds.Tables[0].Rows[0];
                obj_Res.Add("parkId", rowpk["PMSID"].ToString());//车场ID
                obj_Res.Add("parkName", rowpk["name"].ToString());
            }
            return obj_Res;
        }
        #endregion

        #region 车牌颜色相关

        #region  获取车牌颜色列表(包括特殊车辆)、
        /// <summary>
        /// 获取车牌颜色列表、
        /// </summary>
        /// <param name="ParkID">所属车场</param>
        /// <returns></returns>
        public DataSet GetT_PAK_RatePlateColorList(string ParkID, string SeachType = "")
        {
            // With an empty or null SeachType, ParkID is ignored and every row is returned without
            // the parkName column. SeachType's own value matters only in that it is non-empty.
            if (string.IsNullOrEmpty(SeachType))
            {
                StringBuilder strSqlNoPark = new StringBuilder();
                strSqlNoPark.Append("select *,(RateType) as RateTypeValue,(case when RateType='color' then '车牌颜色' when RateType='SpecialCar' then '特殊车辆' else '' end ) as RateTypeShow");
                strSqlNoPark.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = CommRateID LIMIT 1) AS CommRateName"); //普通费率
                strSqlNoPark.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = HolidayRateID LIMIT 1) AS HolidayRateName"); //节假日费率
                strSqlNoPark.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = WeekEndRateID LIMIT 1) AS WeekEndRateName"); //周末费率
                strSqlNoPark.Append(" from T_PAK_RatePlateColor");
                return DbHelperMySQL.Query(strSqlNoPark.ToString());
            }
            // ParkID passes through MySqlHelper.EscapeString before being spliced into the SQL
            // text, and null is treated as "".
            string safeParkID = MySqlHelper.EscapeString(ParkID ?? "");
            StringBuilder strSql = new StringBuilder();
            // RateTypeShow maps 'color' and 'SpecialCar' to display labels and anything else to
            // ''. Each rate-name subquery takes the first matching rateName from rateinfoall.
            strSql.Append("select *,(RateType) as RateTypeValue, (case when RateType='color' then '车牌颜色' when RateType='SpecialCar' then '特殊车辆' else '' end ) as RateTypeShow,(SELECT `name` FROM park WHERE 1=1 AND PMSID=T_PAK_RatePlateColor.ParkID limit 1) AS parkName ");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = CommRateID LIMIT 1) AS CommRateName"); //普通费率
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = HolidayRateID LIMIT 1) AS HolidayRateName"); //节假日费率
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = WeekEndRateID LIMIT 1) AS WeekEndRateName"); //周末费率
            strSql.Append(" from T_PAK_RatePlateColor where 1=1 ");
            // An empty ParkID matches every row. Otherwise both sides are wrapped in commas and
            // tested for containment. For example, "P1,P2" becomes ",P1,P2,", and a row ParkID of
            // " P2" becomes ",P2," after ltrim, which is found. Only leading spaces on the row
            // value are trimmed.
            strSql.Append(" and (IFNULL('" + safeParkID + @"','')='' OR instr(concat(',','" + safeParkID + @"',','),concat(',',ltrim(ParkID),','))>0) ");
            return DbHelperMySQL.Query(strSql.ToString());
        }
        #endregion

        #endregion

        #region 特殊车牌 相关

        #region 特殊车牌数据增加，云有云无增加
        /// <summary>
        /// 特殊车牌数据增加，云有云无增加
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public int AddCatc_t_road_within_special_vehicle(DataRow dr)
        {
            // All ten values, including the timestamps, are read as text, so a DBNull becomes "".
            // Every named column must exist in the row.
            string id = dr["id"].ToString();
            string plate_number = dr["plate_number"].ToString();
            string plate_type = dr["plate_type"].ToString();
            string remark = dr["remark"].ToString();
            string del_flag = dr["del_flag"].ToString();
            string cre_user_id = dr["cre_user_id"].ToString();
            string cre_time = dr["cre_time"].ToString();
            string up_user_id = dr["up_user_id"].ToString();
            string up_time = dr["up_time"].ToString();
            string ParkID = dr["ParkID"].ToString();

            // The row's ParkID column is sent as rparkId, and each index below must stay aligned
            // with this list.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid",MySqlDbType.VarChar,50),
                    new MySqlParameter("rplate_number",MySqlDbType.VarChar,50),
                    new MySqlParameter("rplate_type",MySqlDbType.VarChar,50),
                    new MySqlParameter("rremark",MySqlDbType.VarChar,30),
                    new MySqlParameter("rdel_flag",MySqlDbType.VarChar,30),
                    new MySqlParameter("rcre_user_id",MySqlDbType.VarChar,50),
                    new MySqlParameter("rcre_time",MySqlDbType.VarChar,50),
                    new MySqlParameter("rup_user_id",MySqlDbType.VarChar,30),
                    new MySqlParameter("rup_time",MySqlDbType.VarChar,50),
                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45),
                    };
            parameters[0].Value = id;
            parameters[1].Value = plate_number;
            parameters[2].Value = plate_type;
            parameters[3].Value = remark;
            parameters[4].Value = del_flag;
            parameters[5].Value = cre_user_id;
            parameters[6].Value = cre_time;
            parameters[7].Value = up_user_id;
            parameters[8].Value = up_time;
            parameters[9].Value = ParkID;
            int result;
            return DbHelperMySQL.RunProcedure("Catc_t_road_within_special_vehicle_ADDCloud_C_WJ", out result, parameters);
        }
        #endregion

        #region 优惠车牌数据增加，云有云无增加
        /// <summary>
        /// 优惠车牌数据增加，云有云无增加
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public int AddT_Trade_CouponInfo_Plate(DataRow dr)
        {
            // Twelve columns are copied as text. DBNull becomes "", and a missing column throws
            // from the DataRow indexer.
            string serialNum = dr["serialNum"].ToString();
            string car_no = dr["car_no"].ToString();
            string TypeID = dr["TypeID"].ToString();
            string BIZID = dr["BIZID"].ToString();
            string dealTag = dr["dealTag"].ToString();
            string dealTime = dr["dealTime"].ToString();
            string deadline = dr["deadline"].ToString();
            string status = dr["status"].ToString();
            string subscribeInTm = dr["subscribeInTm"].ToString();
            string EmploymentsId = dr["EmploymentsId"].ToString();
            string RelieveTm = dr["RelieveTm"].ToString();
            string ParkID = dr["ParkID"].ToString();

            // No sizes are set, so every value goes as a VarChar of the connector's chosen length.
            // ParkID maps to rparkId.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rserialNum",MySqlDbType.VarChar),
                    new MySqlParameter("rcar_no",MySqlDbType.VarChar),
                    new MySqlParameter("rTypeID",MySqlDbType.VarChar),
                    new MySqlParameter("rBIZID",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTag",MySqlDbType.VarChar),
                    new MySqlParameter("rdealTime",MySqlDbType.VarChar),
                    new MySqlParameter("rdeadline",MySqlDbType.VarChar),
                    new MySqlParameter("rstatus",MySqlDbType.VarChar),
                    new MySqlParameter("rsubscribeInTm",MySqlDbType.VarChar),
                    new MySqlParameter("rEmploymentsId",MySqlDbType.VarChar),
                    new MySqlParameter("rRelieveTm",MySqlDbType.VarChar),
                    new MySqlParameter("rparkId",MySqlDbType.VarChar),
                    };
            parameters[0].Value = serialNum;
            parameters[1].Value = car_no;
            parameters[2].Value = TypeID;
            parameters[3].Value = BIZID;
            parameters[4].Value = dealTag;
            parameters[5].Value = dealTime;
            parameters[6].Value = deadline;
            parameters[7].Value = status;
            parameters[8].Value = subscribeInTm;
            parameters[9].Value = EmploymentsId;
            parameters[10].Value = RelieveTm;
            parameters[11].Value = ParkID;
            int result;
            return DbHelperMySQL.RunProcedure("T_Trade_CouponInfo_Plate_Add_Cloud_C_WJ", out result, parameters);
        }


        #endregion

        #region 获取优惠缴费的状态
        /// <summary>
        /// 获取优惠缴费的状态
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public int Gett_trade_couponinfo_plate(string plate)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The plate is escaped with MySqlHelper.EscapeString and spliced into the SQL
                // text. Only a row with status=0 is considered.
                strSql.Append("SELECT * FROM t_trade_couponinfo_plate where car_no='" + MySqlHelper.EscapeString(plate ?? "") + "' and status=0 limit 1 ");
                DataSet ds = DbHelperMySQL.Query(strSql.ToString());
                // The method returns 2 when the query gives null or the first table has no rows.
                if (ds == null || (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count <= 0))
                {
                    return 2;
                }
                else
                {
                    // Otherwise the first row's dealTag is parsed. Non-numeric text or a DataSet
                    // with no tables throws into the catch below.
                    return int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }

            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                // Any exception returns 0. A stored dealTag of 0 also returns 0, so the two cases
                // look the same to the caller.
                return 0;
            }
        }
        #endregion

        #endregion

        #region 查询参数
        public Park GetModel(String parkId)
        {
            MySqlParameter[] parameters = { new MySqlParameter("rPMSID", MySqlDbType.VarChar) };
            parameters[0].Value = parkId;

            // The lookup is keyed on PMSID through rPMSID. The method assumes a non-null DataSet
            // with at least one table.
            DataSet ds = DbHelperMySQL.RunProcedure("Park_GetModel_C_WJ", parameters, "ds");
            // Only the first row is mapped through DataRowToModel, and null is returned when no
            // park matches.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        #endregion
    }
}
