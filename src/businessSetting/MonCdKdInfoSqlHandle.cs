/*
 * Reads and writes monthly card types, their area links, their area rules with weekday time
 * limits, the rule-to-package links, and blacklist entries in MySQL through the static
 * DbHelperMySQL helper. Most methods build a MySqlParameter array in a fixed order, fill it by
 * position and call a stored procedure. A few compose SQL text directly. Results come back as raw
 * DataSet or DataTable objects, int or bool status codes, or models mapped by GetModel,
 * DataRowToModel and DataToModel_AreaRule. The class keeps no fields, so calls need no particular
 * order and one instance can serve any number of calls.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:MonCdKdInfo
    /// </summary>
    public class MonCdKdInfoSqlHandle : IMonCdKdInfoSqlHandle
    {
        /// <summary>
        /// The constructor sets nothing; every method gets its own parameter array and goes through
        /// the static helper, so instances carry no state between calls.
        /// </summary>
        public MonCdKdInfoSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string name)
        {
            // The out value from the helper is never read here; the answer comes only from the
            // helper's return value.
            int result;
            // The procedure takes the card type name as its single input, bound as rname.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rname", MySqlDbType.VarChar)
    
                    };
            parameters[0].Value = name;
            // True only when the helper returns exactly 1; 0, any larger count or any other code
            // gives false.
            if (DbHelperMySQL.RunProcedureC("MonCdKdInfo_Exists_Li", out result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region  ExtensionMethod
 
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add_Cloud(PMS.Model.businessSetting.MonCdKdInfo model, PMS.Model.businessSetting.MonCdLimitTmInfo model2)
        {
          
            // One procedure call stores a card type together with its time-limit settings. The
            // card model supplies the pricing, status, validity and money fields, and model2
            // supplies the weekday windows, LimDay and IsFreeHolidays. The array holds 30
            // parameters indexed 0 to 29, and the assignments below fill them strictly by
            // position. Any parameter added or moved here needs its Value line at the same index,
            // or every later value lands in the wrong slot.
            MySqlParameter[] parameters = {
					             
                     new MySqlParameter("rname", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rpsbkSta", MySqlDbType.Int32),	
                    		             
                     new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),	
                    		             
                     new MySqlParameter("rrestDaySta", MySqlDbType.Int32),	
                    		             
                     new MySqlParameter("rshouldPay", MySqlDbType.Float,8),	
                    		             
                     new MySqlParameter("rmonths", MySqlDbType.Int32),	
                    		             
                     new MySqlParameter("rIntervalTm", MySqlDbType.Int32),	
                    		             
                     new MySqlParameter("rStatus", MySqlDbType.Int16),	                                        
                     new MySqlParameter("rMonKdID", MySqlDbType.VarChar,20),	                        
                     new MySqlParameter("rPaytmType", MySqlDbType.Int16),	                        
                     new MySqlParameter("rrateId", MySqlDbType.VarChar,20),	   
					                     
                     new MySqlParameter("rSunday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rMonday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rTuesday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rWednesday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rThursday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rFriday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rSaturday", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rLimDay", MySqlDbType.VarChar,50),	
                    		             
                     new MySqlParameter("rclearTag", MySqlDbType.Int16), //清除标记0.不清除 1.定期车卡清0 2.包年车卡清0                                        
                     new MySqlParameter("rst_tm", MySqlDbType.DateTime), //开始时间                                        
                     new MySqlParameter("rov_tm", MySqlDbType.DateTime), //到期时间                                        
                     new MySqlParameter("rSpaces", MySqlDbType.Int16), //占车位数                                        
                     new MySqlParameter("ralarmMon", MySqlDbType.Float,8), //报警金额                                        
                     new MySqlParameter("rleftMon", MySqlDbType.Float,8), //最小可用金额                                        
                     new MySqlParameter("rallAddMon", MySqlDbType.Float,8), //续费总金额                                        
                     new MySqlParameter("rIsFreeHolidays", MySqlDbType.VarChar,2), //节假日免费                                        
                     new MySqlParameter("rparkId", MySqlDbType.VarChar,45),
                     new MySqlParameter("rLEDShow", MySqlDbType.VarChar), //LED显示内容                                        
                     new MySqlParameter("rLEDVoice", MySqlDbType.VarChar)//语音播报内容                                        
                     };

            // The i++ counter walks the array in declaration order. For example, model.name goes
            // to index 0 (rname), model.RateId to index 10 (rrateId), model2.Sunday to index 11
            // (rSunday) and model.LEDVoice to index 29 (rLEDVoice).
            int i = 0;
            parameters[i++].Value = model.name;			
            parameters[i++].Value = model.psbkSta;			
            parameters[i++].Value = model.feteDaySta;			
            parameters[i++].Value = model.restDaySta;			
            parameters[i++].Value = model.shouldPay;			
            parameters[i++].Value = model.months;			
            parameters[i++].Value = model.IntervalTm;			
            parameters[i++].Value = model.Status;					
            parameters[i++].Value = model.MonKdID;					
            parameters[i++].Value = model.PaytmType;					
            parameters[i++].Value = model.RateId;			

            // Indexes 11 to 18 take the seven weekday strings and LimDay from the time-limit
            // model, matching rSunday through rLimDay in the array above.
            parameters[i++].Value = model2.Sunday;			
            parameters[i++].Value = model2.Monday;			
            parameters[i++].Value = model2.Tuesday;			
            parameters[i++].Value = model2.Wednesday;			
            parameters[i++].Value = model2.Thursday;			
            parameters[i++].Value = model2.Friday;			
            parameters[i++].Value = model2.Saturday;			
            parameters[i++].Value = model2.LimDay;			
            // From index 19 the values come from the card model again, in the order rclearTag,
            // rst_tm, rov_tm, rSpaces and the three money fields.
            parameters[i++].Value = model.ClearTag;			
            parameters[i++].Value = model.st_tm;			
            parameters[i++].Value = model.ov_tm;			
            parameters[i++].Value = model.Spaces;			
            parameters[i++].Value = model.AlarmMon;			
            parameters[i++].Value = model.LeftMon;			
            parameters[i++].Value = model.AllAddMon;			
            // IsFreeHolidays is read from model2 even though it sits among card-model fields; it
            // has to stay at index 26 to line up with rIsFreeHolidays.
            parameters[i++].Value = model2.IsFreeHolidays;			
            parameters[i++].Value = model.ParkID;			
            parameters[i++].Value = model.LEDShow;			
            parameters[i++].Value = model.LEDVoice;	

            int result;
            // The out result is not used. Success is read from the first cell of the first
            // returned table.
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdKdInfo_ADD_Cloud_C_WJ", out result, parameters);
            // A null DataSet from the helper is reported as 0, the same value as a failed insert.
            if (ds == null)
            {
                return 0;
            }
            else
            {
                // The procedure signals success with the text "0", and this method turns that into
                // 1. For example, a first cell of "0" returns 1, while "1" or "-1" returns 0. The
                // indexing expects at least one table with at least one row.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.MonCdKdInfo model)
        {
            // Add sends only the basic pricing fields plus areaInfo. Unlike Add_Cloud, it gets the
            // new row's id back through an output parameter.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
                    new MySqlParameter("rname", MySqlDbType.VarChar,50),			
                    new MySqlParameter("rpsbkSta", MySqlDbType.Int32),			
                    new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),			
                    new MySqlParameter("rrestDaySta", MySqlDbType.Int32),			
                    new MySqlParameter("rshouldPay", MySqlDbType.Float,8),			
                    new MySqlParameter("rmonths", MySqlDbType.Int32),			
                    new MySqlParameter("rIntervalTm", MySqlDbType.Int32),			
                    new MySqlParameter("rareaInfo", MySqlDbType.VarChar)};
            // rid is output-only and gets no input Value; the procedure fills it, and it is read
            // once the call returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.psbkSta;
            parameters[3].Value = model.feteDaySta;
            parameters[4].Value = model.restDaySta;
            parameters[5].Value = model.shouldPay;
            parameters[6].Value = model.months;
            parameters[7].Value = model.IntervalTm;
            parameters[8].Value = model.areaInfo;

            // The helper's return value is discarded; only the output parameter matters to the
            // caller.
            DbHelperMySQL.RunProcedure("MonCdKdInfo_ADD_Li", out result, parameters);
            // The cast unboxes the output value and expects a boxed int there; DBNull or any other
            // type makes it throw an InvalidCastException.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.MonCdKdInfo model)
        {
            int result;
            // Same field set and order as Add, but rid is an input that names the row to change,
            // so model.id must already hold the stored id.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
                    new MySqlParameter("rname", MySqlDbType.VarChar,10),
                    new MySqlParameter("rpsbkSta", MySqlDbType.Int32),
                    new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),
                    new MySqlParameter("rrestDaySta", MySqlDbType.Int32),
                    new MySqlParameter("rshouldPay", MySqlDbType.Float,8),
                    new MySqlParameter("rmonths", MySqlDbType.Int32),
                    new MySqlParameter("rIntervalTm", MySqlDbType.Int32),
                    new MySqlParameter("rareaInfo", MySqlDbType.VarChar)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.psbkSta;
            parameters[3].Value = model.feteDaySta;
            parameters[4].Value = model.restDaySta;
            parameters[5].Value = model.shouldPay;
            parameters[6].Value = model.months;
            parameters[7].Value = model.IntervalTm;
            parameters[8].Value = model.areaInfo;
            // The result is true only when the helper returns exactly 1; 0 or any larger number
            // gives false.
            int rows = DbHelperMySQL.RunProcedure("MonCdKdInfo_Update_Li", out result, parameters);
            if (rows == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // The out variable is passed to the helper and then reused below as the method's own
            // return code.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;
            // The single rid parameter names the card type to delete, and the procedure answers
            // with a result table.
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdKdInfo_Delete_Li", out result, parameters);

            // In this method 0 means the procedure reported "0" and 1 means anything else,
            // including a null DataSet. That is the reverse of Add_Cloud, which returns 1 for the
            // same "0" answer, so callers must not treat the two codes alike.
            if (ds == null)
            {
                return 1;
            }
            else
            {
                // A first cell of "0" makes the method return 0, and any other text such as "1" or
                // "2" makes it return 1; at least one table and row must come back.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
            return result;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.MonCdKdInfo GetModel(int id, int color)
        {
            // The lookup takes both an id and a color, and both are passed to the procedure
            // unchanged.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
                    new MySqlParameter("rcolor", MySqlDbType.Int32)};
            parameters[0].Value = id;
            parameters[1].Value = color;

            // Any exception from the call or from parsing is logged and turned into null, so a
            // null result can mean either "no such row" or "failed".
            try
            {
                PMS.Model.businessSetting.MonCdKdInfo model = new PMS.Model.businessSetting.MonCdKdInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdKdInfo_GetModel_Li", parameters, "ds");
                // Only the first returned row is mapped; an empty table yields null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull converts to an empty string through ToString. Checking for ""
                    // therefore skips int.Parse for null columns and leaves the model's default
                    // value.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }			
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();			
                    if (ds.Tables[0].Rows[0]["psbkSta"].ToString() != "")
                    {
                        model.psbkSta = int.Parse(ds.Tables[0].Rows[0]["psbkSta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["feteDaySta"].ToString() != "")
                    {
                        model.feteDaySta = int.Parse(ds.Tables[0].Rows[0]["feteDaySta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["restDaySta"].ToString() != "")
                    {
                        model.restDaySta = int.Parse(ds.Tables[0].Rows[0]["restDaySta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        // shouldPay is parsed as a float here, while the money fields further down
                        // are parsed as decimal.
                        model.shouldPay = float.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["months"].ToString() != "")
                    {
                        model.months = int.Parse(ds.Tables[0].Rows[0]["months"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IntervalTm"].ToString() != "")
                    {
                        model.IntervalTm = int.Parse(ds.Tables[0].Rows[0]["IntervalTm"].ToString());
                    }
                    // The Columns.Contains checks let one mapper accept result sets with or
                    // without these optional columns; a missing column leaves the model default
                    // untouched.
                    if (ds.Tables[0].Columns.Contains("PaytmType"))
                    {
                        if (ds.Tables[0].Rows[0]["PaytmType"].ToString() != "")
                        {
                            model.PaytmType = int.Parse(ds.Tables[0].Rows[0]["PaytmType"].ToString());
                        }
                    }
                    if (ds.Tables[0].Columns.Contains("rateId"))
                    {
                        model.RateId = ds.Tables[0].Rows[0]["rateId"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("MonKdID"))
                    {
                        #region 云端赋值
                        model.MonKdID = ds.Tables[0].Rows[0]["MonKdID"].ToString();

                        #endregion
                    }
                    // leftMon and alarmMon go through decimal.Parse with no empty-string check. A
                    // DBNull in either column therefore throws, ends in the catch block and makes
                    // the method return null.
                    if (ds.Tables[0].Columns.Contains("leftMon"))
                    {
                        model.LeftMon = decimal.Parse(ds.Tables[0].Rows[0]["leftMon"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("alarmMon"))
                    {
                        model.AlarmMon = decimal.Parse(ds.Tables[0].Rows[0]["alarmMon"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("RowID"))
                    {
                        model.RowID = ds.Tables[0].Rows[0]["RowID"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("ParkID"))
                    {
                        model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("LEDShow"))
                    {
                        model.LEDShow = ds.Tables[0].Rows[0]["LEDShow"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("LEDShow"))
                    {
                        model.LEDVoice = ds.Tables[0].Rows[0]["LEDVoice"].ToString();
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the shared log before null is returned.
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.MonCdKdInfo GetModel(string name)
        {
            // Unlike the procedure-based lookups, this one binds @rname into inline SQL.
            MySqlParameter[] parameters = {
                    new MySqlParameter("@rname", MySqlDbType.VarChar,50)
                    };
            parameters[0].Value = name;
            // "limit 1" keeps only one match, and with no ORDER BY, which row comes back for a
            // duplicated name is left to MySQL.
            DataSet ds = DbHelperMySQL.Query("SELECT * FROM moncdkdinfo where name=@rname limit 1", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Mapping goes to DataRowToModel, which also accepts Yes/No display text in the
                // two day-status columns.
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // No parameters are passed; the procedure decides the columns and rows, and the result
            // table is named MonCdKdInfo.
            return DbHelperMySQL.RunProcedure("MonCdKdInfo_GetList_Li", null, "MonCdKdInfo");
        }
        public DataSet GetList(string LanguageType)
        {
            // Only the exact string "en" selects the English procedure. Null, "EN" or any other
            // value falls through to the Chinese one.
            if (LanguageType == "en")
            {
                return DbHelperMySQL.RunProcedure("MonCdKdInfo_GetList_Li_EN", null, "MonCdKdInfo");
            }
            else
            {
                return DbHelperMySQL.RunProcedure("MonCdKdInfo_GetList_Li_CH", null, "MonCdKdInfo");
            }
        }
        /// <summary>
        /// This overload queries a different procedure family (MonOffCdKdInfo) filtered by user
        /// name and card number, and names its table MonOffCdKdInfo.
        /// </summary>
        public DataSet GetList(string userName, string cardNum, string LanguageType)
        {
            // userName is bound as VarChar 10 and cardNum as VarChar 20.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcardNum", MySqlDbType.VarChar,20)};
            parameters[0].Value = userName;
            parameters[1].Value = cardNum;
            if (LanguageType == "en")
            {
                return DbHelperMySQL.RunProcedure("MonOffCdKdInfo_GetList_TY_EN", parameters, "MonOffCdKdInfo");
            }
            else
            {
                return DbHelperMySQL.RunProcedure("MonOffCdKdInfo_GetList_TY_CH", parameters, "MonOffCdKdInfo");
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // The statement is assembled from strings. strWhere and filedOrder are inserted
            // verbatim, so the caller must supply them as finished SQL fragments.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" id,name,psbkSta,feteDaySta,restDaySta,shouldPay ");
            strSql.Append(" FROM MonCdKdInfo ");
            // A null strWhere throws at Trim. An empty or whitespace-only strWhere leaves out the
            // WHERE clause and returns every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // ORDER BY is appended unconditionally, so filedOrder must name at least one column
            // for the statement to be valid.
            strSql.Append(" order by " + filedOrder);
            // Top of 0 or less means no row limit. For example, Top=10, strWhere "psbkSta=1" and
            // filedOrder "id" give "... where psbkSta=1 order by id limit 10".
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }


        /// <summary>
        /// The procedure returns the time-limit rows for one card type id, and only its first table
        /// is handed back.
        /// </summary>
        public DataTable GetLimList(int kd_id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rkd_id", MySqlDbType.Int32)
                    };
            parameters[0].Value = kd_id;
            return DbHelperMySQL.RunProcedure("MonCdLimitTmInfo_GetModel_Tao", parameters, "ds").Tables[0];
        }

        /// <summary>
        /// This mapper handles rows from the name lookup above or from list queries, and reads only
        /// id, name, the status fields, shouldPay, IntervalTm and the optional cloud columns.
        /// </summary>
        public PMS.Model.businessSetting.MonCdKdInfo DataRowToModel(DataRow row)
        {
            PMS.Model.businessSetting.MonCdKdInfo model = new PMS.Model.businessSetting.MonCdKdInfo();
            // The empty-string check treats DBNull as "leave the default", the same as in
            // GetModel.
            if (row["id"].ToString() != "")
            {

                model.id = int.Parse(row["id"].ToString());
            }
            model.name = row["name"].ToString();
            if (row["psbkSta"].ToString() != "")
            {
                model.psbkSta = int.Parse(row["psbkSta"].ToString());
            }
            if (row["feteDaySta"].ToString() != "")
            {
                // The first assignment is overwritten on every branch. "Yes" or "是" maps to 1,
                // "No" or "否" maps to 0, and any other text is parsed as an int: "2" gives 2,
                // while "abc" throws FormatException.
                model.feteDaySta = 0;
                if (row["feteDaySta"].ToString() == "Yes" || row["feteDaySta"].ToString() == "是")
                {
                    model.feteDaySta = 1;
                }
                else if (row["feteDaySta"].ToString() == "No" || row["feteDaySta"].ToString() == "否")
                {
                    model.feteDaySta = 0;
                }
                else
                {
                    model.feteDaySta = int.Parse(row["feteDaySta"].ToString());
                }
            }
            // Same mapping as feteDaySta, so rows from both the localized lists and the raw table
            // can be mapped.
            if (row["restDaySta"].ToString() != "")
            {
                if (row["restDaySta"].ToString() == "Yes" || row["restDaySta"].ToString() == "是")
                {
                    model.restDaySta = 1;
                }
                else if (row["restDaySta"].ToString() == "No" || row["restDaySta"].ToString() == "否")
                {
                    model.restDaySta = 0;
                }
                else
                {
                    model.restDaySta = int.Parse(row["restDaySta"].ToString());
                }
            }
            if (row["shouldPay"].ToString() != "")
            {
                model.shouldPay = float.Parse(row["shouldPay"].ToString());
            }
            if (row["IntervalTm"].ToString() != "")
            {
                model.IntervalTm = int.Parse(row["IntervalTm"].ToString());
            }
            // MonKdID is copied only when the row's table carries that column.
            if (row.Table.Columns.Contains("MonKdID"))
            {
                #region 云端赋值
                model.MonKdID = row["MonKdID"].ToString();

                #endregion
            }
            // Once the column exists, PaytmType is parsed with no empty check, so a DBNull value
            // throws FormatException out of this method.
            if (row.Table.Columns.Contains("PaytmType"))
            {
                #region 云端赋值

                model.PaytmType = int.Parse(row["PaytmType"].ToString());
                #endregion
            }
            if (row.Table.Columns.Contains("rateId"))
            {
                model.RateId = row["rateId"].ToString();
            }
            return model;
        }
        #endregion  BasicMethod


        #region  ExtensionMethod
        /// <summary>
        /// 添加包月车卡
        /// </summary>
        public int Add_Qf_MonCardType(Newtonsoft.Json.Linq.JObject obj1)
        {
            // Each field is read from the JSON object by exact key. A missing key gives a null
            // token, and calling ToString on it throws, so all 14 keys must be present.
            string id = obj1["Id"].ToString();
            string name = obj1["name"].ToString();
            string accountType = obj1["accountType"].ToString();
            string accountDesc = obj1["accountDesc"].ToString();
            string parkingLotSeq = obj1["parkingLotSeq"].ToString();
            string usedCars = obj1["usedCars"].ToString();
            string isRefCalculation = obj1["isRefCalculation"].ToString();

            string applyDate = obj1["applyDate"].ToString();
            string applyTime = obj1["applyTime"].ToString();
            string startDate = obj1["startDate"].ToString();
            string endDate = obj1["endDate"].ToString();
            string startTime = obj1["startTime"].ToString();
            string endTime = obj1["endTime"].ToString();
            string faceValue = obj1["faceValue"].ToString();

            // result2 only satisfies the helper's out parameter and is never read.
            int result2 = 0;
            // All 14 values are sent as VarChar 45 strings, in the same order as the local
            // variables above.
            MySqlParameter[] para2 = {
					     new MySqlParameter("rid", MySqlDbType.VarChar,45), 
					     new MySqlParameter("rname", MySqlDbType.VarChar,45), 
					     new MySqlParameter("raccountType", MySqlDbType.VarChar,45),
					     new MySqlParameter("raccountDesc", MySqlDbType.VarChar,45),
					     new MySqlParameter("rparkingLotSeq", MySqlDbType.VarChar,45),
					     new MySqlParameter("rusedCars", MySqlDbType.VarChar,45),
					     new MySqlParameter("risRefCalculation", MySqlDbType.VarChar,45),
					     new MySqlParameter("rapplyDate", MySqlDbType.VarChar,45),
					     new MySqlParameter("rapplyTime", MySqlDbType.VarChar,45),
					     new MySqlParameter("rstartDate", MySqlDbType.VarChar,45),
					     new MySqlParameter("rendDate", MySqlDbType.VarChar,45),
					     new MySqlParameter("rstartTime", MySqlDbType.VarChar,45),
					     new MySqlParameter("rendTime", MySqlDbType.VarChar,45),
					     new MySqlParameter("rfaceValue", MySqlDbType.VarChar,45),
                    };
            int i = 0;
            para2[i++].Value = id;
            para2[i++].Value = name;
            para2[i++].Value = accountType;
            para2[i++].Value = accountDesc;
            para2[i++].Value = parkingLotSeq;
            para2[i++].Value = usedCars;
            para2[i++].Value = isRefCalculation;
            para2[i++].Value = applyDate;
            para2[i++].Value = applyTime;
            para2[i++].Value = startDate;
            para2[i++].Value = endDate;
            para2[i++].Value = startTime;
            para2[i++].Value = endTime;
            para2[i++].Value = faceValue;
            // The helper's integer return value is passed straight back to the caller.
            return DbHelperMySQL.RunProcedure("Add_Qf_MonCardType_Tao", out result2, para2);
        }

        /// <summary>
        /// 更新包月关联
        /// </summary>
        public int MonKd_Area_Add_Cloud(string MonKdID, string AreaId)
        {
            int result;
            // Each call adds one link between one cloud package id and one area id.
            MySqlParameter[] parameters = {
					new MySqlParameter("rMonKdID", MySqlDbType.VarChar,30),	
                    new MySqlParameter("rAreaId", MySqlDbType.VarChar,30)};
            parameters[0].Value = MonKdID;
            parameters[1].Value = AreaId;
            return DbHelperMySQL.RunProcedure("MonCdKdToArea_ADD_Cloud_Tao", out result, parameters);
        }
        /// <summary>
        /// 删除原包月关联
        /// </summary>
        public int MonKd_Area_Delete_Cloud(string MonKdID)
        {
            // Only the package id is sent, so the delete is not limited to a particular area.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rMonKdID", MySqlDbType.VarChar,30)	
                    };
            parameters[0].Value = MonKdID;
            return DbHelperMySQL.RunProcedure("MonCdKdToArea_Delete_Cloud_Tao", out result, parameters);
        }
        /// <summary>
        /// 添加月卡策略
        /// </summary>
        public void AddAreaRule(DataRow dataRow, PMS.Model.businessSetting.MonCdLimitTmInfo monCdLimitTmInfoModel)
        {
            int result;
            // The parameter list joins rule columns from the DataRow with the weekday windows from
            // the time-limit model: 19 parameters, indexed 0 to 18, filled by position.
            MySqlParameter[] parameters = {
					
                     new MySqlParameter("rRuleName", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rRuleId", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rAreaId", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rLimitTimeId", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rParkId", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rRateID", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rHolidayRateID", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rWeekEndRateID", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rParkType", MySqlDbType.Int16),	
                    		             
                    new MySqlParameter("rSettle_tag", MySqlDbType.Int16), //是否按日结算    1:是 0：否
                       		                     
                    new MySqlParameter("rStatus", MySqlDbType.Int16),	
                                    
                    new MySqlParameter("rSunday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rMonday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rTuesday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rWednesday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rThursday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rFriday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rSaturday", MySqlDbType.VarChar,50),	
                    		             
                    new MySqlParameter("rLimDay", MySqlDbType.VarChar,50)
                     };

            // The row values are passed as strings even for ParkType, Settle_tag and Status, which
            // are declared Int16. The row must contain every column read here except Settle_tag,
            // or the indexer throws.
            int i = 0;
            parameters[i++].Value = dataRow["RuleName"].ToString();
            parameters[i++].Value = dataRow["RuleId"].ToString();
            parameters[i++].Value = dataRow["AreaId"].ToString();
            parameters[i++].Value = dataRow["LimitTimeId"].ToString();
            parameters[i++].Value = dataRow["ParkId"].ToString();
            parameters[i++].Value = dataRow["RateID"].ToString();
            parameters[i++].Value = dataRow["HolidayRateID"].ToString();
            parameters[i++].Value = dataRow["WeekEndRateID"].ToString();
            parameters[i++].Value = dataRow["ParkType"].ToString();
            // Settle_tag is optional in the source row and defaults to "0" when the column is
            // absent. Both branches advance i, so rStatus stays at index 10 either way.
            if (dataRow.Table.Columns.Contains("Settle_tag"))
            {
                parameters[i++].Value = dataRow["Settle_tag"].ToString();
            }
            else
            {
                parameters[i++].Value = "0";
            }
            parameters[i++].Value = dataRow["Status"].ToString();

            // Indexes 11 to 18 take Sunday through Saturday and LimDay from the time-limit model.
            parameters[i++].Value = monCdLimitTmInfoModel.Sunday;
            parameters[i++].Value = monCdLimitTmInfoModel.Monday;
            parameters[i++].Value = monCdLimitTmInfoModel.Tuesday;
            parameters[i++].Value = monCdLimitTmInfoModel.Wednesday;
            parameters[i++].Value = monCdLimitTmInfoModel.Thursday;
            parameters[i++].Value = monCdLimitTmInfoModel.Friday;
            parameters[i++].Value = monCdLimitTmInfoModel.Saturday;
            parameters[i++].Value = monCdLimitTmInfoModel.LimDay;

            // The helper's return value and the out result are both dropped, so the caller gets no
            // success signal.
            DbHelperMySQL.RunProcedure("MoncdKdAreaRule_Add_Cloud_Tao", out result, parameters);
        }
        /// <summary>
        /// 添加包月与月卡策略关联表
        /// </summary>
        public void AddMonToAreaRule(DataRow dataRow)
        {
            int result;
            // Three parameters link a rule id to a package id, plus an optional park id.
            MySqlParameter[] parameters = {
					
                     new MySqlParameter("rRuleId", MySqlDbType.VarChar,30),	
                    		             
                    new MySqlParameter("rpackageId", MySqlDbType.VarChar,30),	
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)
                     };

            int i = 0;
            // ParkID defaults to an empty string when the source row has no ParkID column; RuleId
            // and packageId must be present.
            string ParkID = string.Empty;
            if (dataRow.Table.Columns.Contains("ParkID"))
            {
                ParkID = dataRow["ParkID"].ToString();
            }
            parameters[i++].Value = dataRow["RuleId"].ToString();
            parameters[i++].Value = dataRow["packageId"].ToString();
            parameters[i++].Value = ParkID;
            DbHelperMySQL.RunProcedure("MoncdKdToAreaRule_Add_Cloud_C_WJ", out result, parameters);
        }
        public void DeleteMonToAreaRule(string packageId)
        {
            int result;
            MySqlParameter[] parameters = {
					
                     new MySqlParameter("rpackageId", MySqlDbType.VarChar,30)
                     };

            // The single package id is the only filter passed to the delete procedure.
            int i = 0;
            parameters[i++].Value = packageId;
            DbHelperMySQL.RunProcedure("MoncdKdToAreaRule_Delete_Cloud_Tao", out result, parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.T_PAK_MonthPackageInfo_AreaRule GetAreaRule(string areaId, string monKdId)
        {
            // Both ids are bound as VarChar 20 and passed to the procedure.
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,20),
                    new MySqlParameter("rmonKdId", MySqlDbType.VarChar,20)};
            parameters[0].Value = areaId;
            parameters[1].Value = monKdId;
            // There is no try block here, so errors from the call or from mapping reach the
            // caller; an empty result becomes null in DataToModel_AreaRule.
            DataSet ds = DbHelperMySQL.RunProcedure("MonCdKdAreaRule_GetModel_Tao", parameters, "ds");
            return DataToModel_AreaRule(ds);
        }
        /// <summary>
        /// 数据集转化为月卡策略类
        /// </summary>
        /// <param name="DS"></param>
        /// <returns></returns>
        private PMS.Model.businessSetting.T_PAK_MonthPackageInfo_AreaRule DataToModel_AreaRule(DataSet DS)
        {
            // The first table must exist; a DataSet without tables throws here.
            DataTable dt = DS.Tables[0];
            if (DS.Tables[0].Rows.Count <= 0)
                return null;
            // RuleId, ParkId, RuleName, AreaId and ParkType are required columns. The names and
            // rate ids below are copied only when present.
            var model = new PMS.Model.businessSetting.T_PAK_MonthPackageInfo_AreaRule
            {
                RuleId = dt.Rows[0]["RuleId"].ToString(),
                ParkId = dt.Rows[0]["ParkId"].ToString()
            };
            if (dt.Columns.Contains("ParkName"))
            {
                model.ParkName = dt.Rows[0]["ParkName"].ToString();
            }
            model.RuleName = dt.Rows[0]["RuleName"].ToString();
            model.AreaId = dt.Rows[0]["AreaId"].ToString();
            if (dt.Columns.Contains("AreaName"))
            {
                model.AreaName = dt.Rows[0]["AreaName"].ToString();
            }
            
            // ParkType goes through Convert.ToInt32 on its string form, so a DBNull (which gives
            // "") throws FormatException.
            model.ParkType = Convert.ToInt32(dt.Rows[0]["ParkType"].ToString());
            if (dt.Columns.Contains("Settle_tag"))
            {
                // Settle_tag is optional, but when present it is converted the same way, so an
                // empty value also throws.
                model.Settle_tag = Convert.ToInt32(dt.Rows[0]["Settle_tag"].ToString());
            }
            if (dt.Columns.Contains("RateID"))
            {
                model.RateID = dt.Rows[0]["RateID"].ToString();
            }
            if (dt.Columns.Contains("RateName"))
            {
                model.RateName = dt.Rows[0]["RateName"].ToString();
            }
            
            if (dt.Columns.Contains("HolidayRateID"))
            {
                model.HolidayRateID = dt.Rows[0]["HolidayRateID"].ToString();
            }
            if (dt.Columns.Contains("HolidayRateName"))
            {
                model.HolidayRateName = dt.Rows[0]["HolidayRateName"].ToString();
            }
            if (dt.Columns.Contains("WeekEndRateID"))
            {
                model.WeekEndRateID = dt.Rows[0]["WeekEndRateID"].ToString();
            }
            if (dt.Columns.Contains("WeekEndRateName"))
            {
                model.WeekEndRateName = dt.Rows[0]["WeekEndRateName"].ToString();
            }
            return model;
        }

        /// <summary>
        /// The procedure returns the time-limit rows attached to one area rule, and only the first
        /// table is handed back.
        /// </summary>
        public DataTable GetLimList_AreaRule(string ruleId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rruleId", MySqlDbType.VarChar,20)
                    };
            parameters[0].Value = ruleId;
            return DbHelperMySQL.RunProcedure("MonCdLimitTmInfo_AreaRule_GetModel_Tao", parameters, "ds").Tables[0];
        }

        //根据云端包月Id获取终端包月Code
        public int GetMonKdIDModel(string monKdID)
        {
            // The query finds the local integer id for a cloud package id (MonKdID).
            MySqlParameter[] parameters = {
                    new MySqlParameter("@rMonKdID", MySqlDbType.VarChar)
                    };
            parameters[0].Value = monKdID;
            // "limit 1" takes one matching row, so duplicate MonKdID values still yield a single
            // id.
            object obj = DbHelperMySQL.GetSingle("SELECT id FROM moncdkdinfo where MonKdID=@rMonKdID limit 1", parameters);
            // When the helper returns null, the method returns 0 as its "not found" result.
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public DataSet GetListByPage(string json, int pageSize, int page, ref string totalcount)
        {
            // rjson carries the filter text to the procedure and is declared at 50 characters. The
            // procedure is expected to return the page rows in table 0 and the total count in
            // table 1.
            MySqlParameter[] parameters = {
					new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32)
                    };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("MonCdKdInfo_GetListByPage_Tao", parameters, "ds");
            // totalcount is reset to "0" first, so it stays "0" when the DataSet is null or has
            // only one table. For example, a second table whose first cell is "37" sets it to
            // "37".
            totalcount = "0";
            if (ds != null && ds.Tables.Count > 1)
            {
                totalcount = ds.Tables[1].Rows[0][0].ToString();
            }
            return ds;
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public DataSet GetListByPage_ParkID(string json, string ParkID, int pageSize, int page, ref string totalcount)
        {
            // Same paging contract as GetListByPage, but rjson has no declared size and the park
            // id is passed as a fourth parameter.
            MySqlParameter[] parameters = {
					new MySqlParameter("rjson", MySqlDbType.VarChar),
                    new MySqlParameter("rpageSize", MySqlDbType.Int32),
                    new MySqlParameter("rpage", MySqlDbType.Int32),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar)
                    };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            parameters[3].Value = ParkID;

            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("MonCdKdInfo_GetListByPage_ParkID_ZZW", parameters, "ds");
            totalcount = "0";
            if (ds != null && ds.Tables.Count > 1)
            {
                totalcount = ds.Tables[1].Rows[0][0].ToString();
            }
            return ds;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListKdToArea(string strWhere)
        {
            // strWhere is appended verbatim, so it must be a finished SQL condition; null throws
            // at Trim, and empty returns every link row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" * ");
            strSql.Append(" FROM moncdkdtoarea ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListAreaRule(string v)
        {
            // The CASE turns ParkType codes '0', '1' and '2' into labels and returns any other
            // value unchanged. Each rate-name subquery takes at most one row, so a missing rate
            // gives NULL and a duplicated rate gives whichever row MySQL returns first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" *,(case when ParkType='0' then '免费' when ParkType='1' then '临停' when ParkType='2' then '限时' else ParkType end) as ParkTypeName ");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE rateinfoall.RateID = moncdkdarearule.RateID LIMIT 1) AS RateName");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = HolidayRateID LIMIT 1) AS HolidayRateName");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = WeekEndRateID LIMIT 1) AS WeekEndRateName");
            strSql.Append(" FROM moncdkdarearule ");
            return DbHelperMySQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListAreaRuleByParkID(string ParkID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" *,(case when ParkType='0' then '免费' when ParkType='1' then '临停' when ParkType='2' then '限时' else ParkType end) as ParkTypeName ");
            // The ParkID alias and parkName are added for callers that read those names; parkName
            // is the first park row whose PMSID equals the rule's ParkId.
            strSql.Append(",ParkId as ParkID,(SELECT `name` FROM park WHERE 1=1 AND PMSID=ParkId limit 1) AS parkName ");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE rateinfoall.RateID = moncdkdarearule.RateID LIMIT 1) AS RateName");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = HolidayRateID LIMIT 1) AS HolidayRateName");
            strSql.Append(", (SELECT rateName FROM rateinfoall WHERE RateID = WeekEndRateID LIMIT 1) AS WeekEndRateName");
            strSql.Append(" FROM moncdkdarearule ");
            // A null or empty @rParkID matches every rule. Otherwise it is a comma-separated list,
            // and wrapping both sides in commas matches whole items only: "P1,P2" becomes
            // ",P1,P2,", which contains ",P2," (a rule with ParkId P2 is kept) but not ",P," (a
            // rule with ParkId P is dropped). Only rows with Status=0 are returned.
            strSql.Append(" where 1=1 AND (IFNULL(@rParkID,'')='' OR instr(concat(',',@rParkID,','),concat(',',ltrim(ParkID),','))>0) AND Status=0");
            // The park list is bound as a parameter instead of being concatenated into the SQL
            // text.
            MySqlParameter[] parameters = {
                    new MySqlParameter("@rParkID", MySqlDbType.VarChar)
                    };
            parameters[0].Value = ParkID;
            return DbHelperMySQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListKdToAreaRule(string strWhere)
        {
            // strWhere is appended verbatim as in GetListKdToArea; null throws at Trim, and empty
            // returns the whole link table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" * ");
            strSql.Append(" FROM moncdkdtoarearule ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 删除原包月策略带出来的月卡策略
        /// </summary>
        public bool DeleteMonByMonKd(string monKdID)
        {
            // The out result is never read, so nothing from the procedure reaches the caller.
            int result;
            MySqlParameter[] parameters = {
					
                     new MySqlParameter("rpackageId", MySqlDbType.VarChar,30)
                     };

            int i = 0;
            parameters[i++].Value = monKdID;
            // The procedure is called with the package id as rpackageId.
            DbHelperMySQL.RunProcedure("MonCdbscInfo_DeleteByMonKdID_Tao", out result, parameters);
            // The method returns true on every path that doesn't throw, whatever the procedure
            // did.
            return true;
        }

        #endregion  ExtensionMethod

        public int CarkitBlackList_Add(PMS.Model.Park_Carkit.T_PAK_CarkitBlackList model)
        {

            // All 16 blacklist fields, times included, are sent as VarChar 30 strings and filled
            // by position from the model.
            MySqlParameter[] parameters = {

                     new MySqlParameter("rBlackID", MySqlDbType.VarChar,30),
                     new MySqlParameter("rCarkitNo", MySqlDbType.VarChar,30),
                     new MySqlParameter("rParkinglotID", MySqlDbType.VarChar,30),
                     new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,30),
                     new MySqlParameter("rOpreateUser", MySqlDbType.VarChar,30),
                     new MySqlParameter("rCTime", MySqlDbType.VarChar,30),
                     new MySqlParameter("rMTime", MySqlDbType.VarChar,30),
                     new MySqlParameter("rRemark", MySqlDbType.VarChar,30),
                     new MySqlParameter("rStatus", MySqlDbType.VarChar,30),
                     new MySqlParameter("rExtend1", MySqlDbType.VarChar,30),
                     new MySqlParameter("rExtend2", MySqlDbType.VarChar,30),
                     new MySqlParameter("rExtend3", MySqlDbType.VarChar,30),
                     new MySqlParameter("rbegin_Time", MySqlDbType.VarChar,30),
                     new MySqlParameter("rend_Time", MySqlDbType.VarChar,30),
                     new MySqlParameter("rSpecialClass", MySqlDbType.VarChar,30),
                     new MySqlParameter("rrecord_id", MySqlDbType.VarChar,30)

                     };

            int i = 0;
            parameters[i++].Value = model.BlackID;
            parameters[i++].Value = model.CarkitNo;
            parameters[i++].Value = model.ParkinglotID;
            parameters[i++].Value = model.ParkingAreaID;
            parameters[i++].Value = model.OpreateUser;
            parameters[i++].Value = model.CTime;
            parameters[i++].Value = model.MTime;
            parameters[i++].Value = model.Remark;
            parameters[i++].Value = model.Status;
            parameters[i++].Value = model.Extend1;
            parameters[i++].Value = model.Extend2;
            parameters[i++].Value = model.Extend3;
            parameters[i++].Value = model.begin_Time;
            parameters[i++].Value = model.end_Time;
            parameters[i++].Value = model.SpecialClass;
            parameters[i++].Value = model.record_id;

            // Unlike Add_Cloud and Delete, this call goes through RunProcedure rather than
            // RunProcedureSW, but the answer is read the same way from the first cell.
            DataSet ds = DbHelperMySQL.RunProcedure("T_PAK_CarkitBlackList_Add_WBM", parameters, "ds");

            // A null DataSet is reported as 0.
            if (ds == null)
            {
                return 0;
            }
            else
            {
                // The procedure's "0" becomes 1 (added) and any other text becomes 0; at least one
                // table and one row must come back.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
