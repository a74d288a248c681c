/*
 * Turns NumCdBscInfo records into MySQL calls, mostly stored procedures run through DbHelperMySQL.
 * Writes build a positional MySqlParameter array whose names start with "r", fill it by index from
 * the model and pass it to one procedure per operation. Reads either map the first row of a
 * procedure result back into a model (GetModel) or build a plain SELECT over the NumCdBscInfo
 * table (the GetList overloads). Nothing is kept between calls, so the methods can be called in
 * any order. Some methods return the helper's own return value and others the value it hands back
 * through its out argument.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System.Text;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:NumCdBscInfo
    /// </summary>
    public class NumCdBscInfoSqlHandle : IDAL.businessSetting.INumCdBscInfoSqlHandle
    {

        /// <summary>
        /// Holds no state; each method builds its own parameters and calls the helper on its own.
        /// </summary>
        public NumCdBscInfoSqlHandle()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string cdId, string cdCode)
        {
            // Must be declared to satisfy RunProcedureC's out argument; its value is never read
            // afterwards.
            int result;

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;
            parameters[1].Value = cdCode;


            // Only a return value of exactly 1 counts as found; 0, 2 or any other value gives
            // false.
            if (DbHelperMySQL.RunProcedureC("NumCdBscInfo_Exists_TW", out result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a record through NumCdBscInfo_ADD_TW and returns the helper's return value as it
        /// is, not the out value.
        /// </summary>
        public int Add(PMS.Model.businessSetting.NumCdBscInfo model)
        {
            int Result;
            // The procedure receives these 18 parameters in this order, and the index assignments
            // below depend on that order; inserting or reordering one means renumbering every
            // later index.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,8),
					new MySqlParameter("rallNum", MySqlDbType.Int32),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen",MySqlDbType.Int32),
                    new MySqlParameter("rcdTag",MySqlDbType.Int32)
              };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            parameters[10].Value = model.inStatus;
            // allAddMon and allNum are fixed to 0 whatever the model holds, so a new record starts
            // with both totals at zero.
            parameters[11].Value = 0;
            parameters[12].Value = 0; ;
            parameters[13].Value = model.devTag;
            parameters[14].Value = model.carColor;
            parameters[15].Value = model.carType;
            parameters[16].Value = model.isOpen;
            parameters[17].Value = model.cdTag;


            // Result is filled by the helper but not returned; callers get the RunProcedure return
            // value.
            return DbHelperMySQL.RunProcedure("NumCdBscInfo_ADD_TW", out Result, parameters); ;

        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PMS.Model.businessSetting.NumCdBscInfo model)
        {
            int Result;

            // The order here differs from Add: allAddMon, allNum and lastDoTm are included, and
            // isOpen comes before carColor and carType, with inStatus last. The indexes below
            // follow this array, not the one in Add.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,8),
					new MySqlParameter("rallNum", MySqlDbType.Int32),  
					new MySqlParameter("rlastDoTm", MySqlDbType.DateTime), 
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
                    new MySqlParameter("risOpen",MySqlDbType.Int32),
                    new MySqlParameter("rcarColor",MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
                    new MySqlParameter("rinStatus",MySqlDbType.VarChar,10)
              };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            // Unlike Add, the model's own totals are passed through, so whatever the caller set
            // for allAddMon and allNum overwrites the stored values.
            parameters[10].Value = model.allAddMon;
            parameters[11].Value = model.allNum;
            parameters[12].Value = model.lastDoTm;
            parameters[13].Value = model.devTag;
            parameters[14].Value = model.isOpen;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.carType;
            parameters[17].Value = model.inStatus;

            DbHelperMySQL.RunProcedure("NumCdBscInfo_Update_TW", out  Result, parameters);

            return Result;
        }

        /// <summary>
        /// Sends only the two dates to NumCdBscInfo_Update_NorthD_LY. No record key is passed, so
        /// which rows change is decided entirely inside the procedure.
        /// </summary>
        public int UpdateDate(PMS.Model.businessSetting.NumCdBscInfo model)
        {
            int Result;

            MySqlParameter[] parameters = {
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime)
					};
            parameters[0].Value = model.st_tm;
            parameters[1].Value = model.ov_tm;


            DbHelperMySQL.RunProcedure("NumCdBscInfo_Update_NorthD_LY", out Result, parameters);

            return Result;
        }
        /// <summary>
        /// Same two dates as UpdateDate, plus model.cdId as the first parameter, sent to
        /// NumCdBscInfo_Update_North_LY.
        /// </summary>
        public int UpdateDateD(PMS.Model.businessSetting.NumCdBscInfo model)
        {
            int Result;

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime)
					};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.st_tm;
            parameters[2].Value = model.ov_tm;


            DbHelperMySQL.RunProcedure("NumCdBscInfo_Update_North_LY", out Result, parameters);

            return Result;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string cdId, string cashierCode)
        {
            int Result;

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10)
			};

            parameters[0].Value = cdId;
            parameters[1].Value = cashierCode;
            return DbHelperMySQL.RunProcedure("NumCdBscInfo_Delete_TW", out Result, parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.NumCdBscInfo GetModel(string cdId)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
                parameters[0].Value = cdId;

                PMS.Model.businessSetting.NumCdBscInfo model = new PMS.Model.businessSetting.NumCdBscInfo();
                // The "ds" argument is passed as the helper's table-name argument; the code below
                // reads only Tables[0].
                DataSet ds = DbHelperMySQL.RunProcedure("NumCdBscInfo_GetModel_TW", parameters, "ds");
                // Only row 0 is used; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    // A database NULL becomes "" through ToString, so this check skips the parse
                    // and leaves the model's default value for kd_id.
                    if (ds.Tables[0].Rows[0]["kd_id"].ToString() != "")
                    {
                        model.kd_id = int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
                    }
                    model.cdCode = ds.Tables[0].Rows[0]["cdCode"].ToString();
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    model.uIdCdNum = ds.Tables[0].Rows[0]["uIdCdNum"].ToString();
                    model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    model.uAddr = ds.Tables[0].Rows[0]["uAddr"].ToString();
                    model.carNum = ds.Tables[0].Rows[0]["carNum"].ToString();
                    model.carColor = ds.Tables[0].Rows[0]["carColor"].ToString();
                    model.carType = ds.Tables[0].Rows[0]["carType"].ToString();
                    // cdTag is parsed without an empty check, so a NULL cdTag makes int.Parse
                    // throw and the whole call ends in the catch block with null.
                    model.cdTag = int.Parse(ds.Tables[0].Rows[0]["cdTag"].ToString());
                    // The dates go through DateTime.Parse on the string form of the value, so the
                    // result depends on the current culture's date format.
                    if (ds.Tables[0].Rows[0]["st_tm"].ToString() != "")
                    {
                        model.st_tm = DateTime.Parse(ds.Tables[0].Rows[0]["st_tm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ov_tm"].ToString() != "")
                    {
                        model.ov_tm = DateTime.Parse(ds.Tables[0].Rows[0]["ov_tm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["lastDoTm"].ToString() != "")
                    {
                        model.lastDoTm = DateTime.Parse(ds.Tables[0].Rows[0]["lastDoTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isOpen"].ToString() != "")
                    {
                        model.isOpen = int.Parse(ds.Tables[0].Rows[0]["isOpen"].ToString());
                    }
                    // outStatus is read here but is not among the parameters sent by Add or
                    // Update.
                    model.outStatus = ds.Tables[0].Rows[0]["outStatus"].ToString();
                    model.inStatus = ds.Tables[0].Rows[0]["inStatus"].ToString();
                    if (ds.Tables[0].Rows[0]["allAddMon"].ToString() != "")
                    {
                        model.allAddMon = decimal.Parse(ds.Tables[0].Rows[0]["allAddMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["devTag"].ToString() != "")
                    {
                        model.devTag = int.Parse(ds.Tables[0].Rows[0]["devTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["allNum"].ToString() != "")
                    {
                        model.allNum = int.Parse(ds.Tables[0].Rows[0]["allNum"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Common.ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select cdId,kd_id,cdCode,name,uIdCdNum,phone,uAddr,carNum,st_tm,ov_tm,lastDoTm,outStatus,inStatus,allAddMon,allNum ");
            strSql.Append(" FROM NumCdBscInfo ");
            // strWhere is appended verbatim after "where" and must be a complete condition. A
            // blank or whitespace-only string means no filter, and null makes Trim throw.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" cdId,kd_id,cdCode,name,uIdCdNum,phone,uAddr,carNum,st_tm,ov_tm,lastDoTm,outStatus,inStatus,allAddMon,allNum ");
            strSql.Append(" FROM NumCdBscInfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order clause is always added, so filedOrder has to hold at least one column. For
            // example, Top = 10, strWhere = "" and filedOrder = "cdId desc" produce "select ...
            // FROM NumCdBscInfo  order by cdId desc limit 10".
            strSql.Append(" order by " + filedOrder);
            // A Top of 0 or less adds no limit and returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // Passes no parameters (null) and names the result table "NumCdBscInfo"; the rows come
            // from NumCdBscInfo_GetList_TW.
            return DbHelperMySQL.RunProcedure("NumCdBscInfo_GetList_TW", null, "NumCdBscInfo");
        }

        /// <summary>
        /// Sends an id, a status and a tag, all as strings, to NumCdBscInfo_UpdateCdStatus_TW.
        /// </summary>
        public bool UpdateCdStatus(string cdId, string status, string tag)
        {

            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rstatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rtag", MySqlDbType.VarChar,10)		};
            parameters[0].Value = cdId;
            parameters[1].Value = status;
            parameters[2].Value = tag;



            // As in Exists, only a return value of exactly 1 maps to true.
            return DbHelperMySQL.RunProcedure("NumCdBscInfo_UpdateCdStatus_TW", out result, parameters) == 1 ? true : false; ;
        }

        /// <summary>
        /// Changes only allNum for the given cdId, through NumCdBscInfo_UpdateNum_TW, and returns
        /// the out value.
        /// </summary>
        public int UpdateCdNum(PMS.Model.businessSetting.NumCdBscInfo model)
        {
            int Result;

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rallNum", MySqlDbType.Int32)
              };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.allNum;

            DbHelperMySQL.RunProcedure("NumCdBscInfo_UpdateNum_TW", out Result, parameters);

            return Result;
        }

        /// <summary>
        /// Builds the same 18 parameters as Add, in the same order, but calls
        /// NumCdBscInfo_ADDFromMon_ZT. Any change to the parameter list in Add has to be matched
        /// here.
        /// </summary>
        public int AddNumFromMon(PMS.Model.businessSetting.NumCdBscInfo numCdBscInfoModel)
        {
            int Result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,8),
					new MySqlParameter("rallNum", MySqlDbType.Int32),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarType",MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen",MySqlDbType.Int32),
                    new MySqlParameter("rcdTag",MySqlDbType.Int32)
              };
            parameters[0].Value = numCdBscInfoModel.cdId;
            parameters[1].Value = numCdBscInfoModel.kd_id;
            parameters[2].Value = numCdBscInfoModel.cdCode;
            parameters[3].Value = numCdBscInfoModel.name;
            parameters[4].Value = numCdBscInfoModel.uIdCdNum;
            parameters[5].Value = numCdBscInfoModel.phone;
            parameters[6].Value = numCdBscInfoModel.uAddr;
            parameters[7].Value = numCdBscInfoModel.carNum;
            parameters[8].Value = numCdBscInfoModel.st_tm;
            parameters[9].Value = numCdBscInfoModel.ov_tm;
            parameters[10].Value = numCdBscInfoModel.inStatus;
            // As in Add, both totals are sent as 0 regardless of the model.
            parameters[11].Value = 0;
            parameters[12].Value = 0; ;
            parameters[13].Value = numCdBscInfoModel.devTag;
            parameters[14].Value = numCdBscInfoModel.carColor;
            parameters[15].Value = numCdBscInfoModel.carType;
            parameters[16].Value = numCdBscInfoModel.isOpen;
            parameters[17].Value = numCdBscInfoModel.cdTag;


            // Returns the helper's return value, not Result.
            return DbHelperMySQL.RunProcedure("NumCdBscInfo_ADDFromMon_ZT", out Result, parameters); ;
        }
    }
}
