/*
 * Maps TmpCdBscInfo records to and from MySQL stored procedures through the shared DbHelperMySQL
 * helper, and builds no SQL text of its own. Each method fills a MySqlParameter array by position
 * from its arguments or model, runs one named procedure, and turns the outcome into a bool, an int
 * code, a model or a DataSet. The write methods read a verdict from the first cell of the first
 * returned table. In every one of them a null DataSet maps to the same value as a verdict other
 * than "0". The class keeps no fields, so calls need no particular order.
 */
using System;
using IDAL.businessSetting;
using PMS.Model.businessSetting;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace MySqlDAL.businessSetting
{
    public class TmpCdBscInfoSqlHandle : ITmpCdBscInfoSqlHandle
    {
        public TmpCdBscInfoSqlHandle()
        { }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string cdId,string cdCode)
        {
            // result is passed by ref but never read afterwards. Only the helper's return value
            // decides: the record counts as existing only when it is exactly 1, so 0, 2 or any
            // other number gives false.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50)            };
            parameters[0].Value = cdId;
            parameters[1].Value = cdCode;
            string procName = "TmpCdBscInfo_Exists_Li";
            if( DbHelperMySQL.RunProcedureC(procName, ref result, parameters) == 1 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TmpCdBscInfo model)
        {
            // result only carries the by-ref slot for the helper; the method's answer comes from
            // the returned DataSet.
            int result = 0;
            // Values are assigned by index below, so this declaration order and the index
            // assignments must stay in step or values reach the wrong parameter names.
            MySqlParameter[] parameters = {					
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32,12),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen", MySqlDbType.Int32,4),
					new MySqlParameter("rcdTag", MySqlDbType.Int32,4),
					new MySqlParameter("rst_tm", MySqlDbType.VarChar,20),
                    new MySqlParameter("rov_tm", MySqlDbType.VarChar,20),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)                     
            };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.IsOpen;
            parameters[4].Value = model.cdTag;
            parameters[5].Value = model.st_tm;
            parameters[6].Value = model.ov_tm;
            parameters[7].Value = model.ParkID;
            string procName = "TmpCdBscInfo_ADD_C_WJ";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            // A null DataSet is reported as 1, the same code as a verdict other than "0", so 1
            // covers both outcomes.
            if (ds == null)
            {
                return 1;
            }
            else
            {
                // Only the first cell of the first table is read. The text "0" gives 0, and
                // anything else, such as "1" or "-1", gives 1. An empty result table would throw
                // here, because Rows[0] is indexed without a count check.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
                return result;
            }
        }
        /// <summary>
        /// Same shape as Add but for another procedure, sending MonKdID and Status instead of
        /// kd_id. The return codes run the other way: a "0" verdict gives 1, and any other verdict
        /// or a null DataSet gives 0.
        /// </summary>
        public int Add_Cloud(TmpCdBscInfo model)
        {
            int result = 0;
            // i walks the array so each assignment lines up with the declaration order. There are
            // nine assignments for nine parameters, so one more would overrun the array.
            int i = 0;
            MySqlParameter[] parameters = {					
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen", MySqlDbType.Int32,4),
					new MySqlParameter("rcdTag", MySqlDbType.Int32,4),
					new MySqlParameter("rst_tm", MySqlDbType.VarChar,20),
                    new MySqlParameter("rov_tm", MySqlDbType.VarChar,20),
                    new MySqlParameter("rMonKdID", MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus", MySqlDbType.Int32,4),      
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)                     
            };
            parameters[i++].Value = model.cdId;
            parameters[i++].Value = model.cdCode;
            parameters[i++].Value = model.IsOpen;
            parameters[i++].Value = model.cdTag;
            parameters[i++].Value = model.st_tm;
            parameters[i++].Value = model.ov_tm;
            parameters[i++].Value = model.MonKdID;
            parameters[i++].Value = model.Status;
            parameters[i++].Value = model.ParkID;
            string procName = "TmpCdBscInfo_ADD_Cloud_C_WJ";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return 0;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TmpCdBscInfo model)
        {
            // Sends six parameters, without cdTag or ParkID. Returns true only when the verdict
            // cell reads "0"; a null DataSet or any other text gives false.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32,12),						
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen", MySqlDbType.Int32,4),
					new MySqlParameter("rst_tm", MySqlDbType.VarChar,20),
                    new MySqlParameter("rov_tm", MySqlDbType.VarChar,20)
            };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.IsOpen;
            parameters[4].Value = model.st_tm;
            parameters[5].Value = model.ov_tm;
            string procName = "TmpCdBscInfo_Update_Li";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string cdId, string cashierCode)
        {
            // Besides the id, the cashier code goes to the procedure as rcashierCode, declared
            // VarChar with size 10. Returns 0 for a "0" verdict, otherwise 1, and also 1 for a
            // null DataSet.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10)

            };
            parameters[0].Value = cdId;
            parameters[1].Value = cashierCode;

            string procName = "TmpCdBscInfo_Delete_Li";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return 1;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
                return result;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TmpCdBscInfo GetModel(string cdId)
        {

            // Any exception while building, running or parsing is logged through Common.ExLog and
            // turned into null. A null result therefore means either no matching row or a failure.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
                parameters[0].Value = cdId;

                PMS.Model.businessSetting.TmpCdBscInfo model = new PMS.Model.businessSetting.TmpCdBscInfo();
                string procName = "TmpCdBscInfo_GetModel_Li";
                DataSet ds = DbHelperMySQL.RunProcedure(procName, parameters, "ds");
                // Only the first row is used; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    // kd_id is parsed only when its text is non-empty, and a DBNull value gives ""
                    // from ToString, so it keeps the model's default. isopen and cdTag have no
                    // such guard: an empty value makes int.Parse throw, and the catch turns that
                    // into null.
                    if (ds.Tables[0].Rows[0]["kd_id"].ToString() != "")
                    {
                        model.kd_id = int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
                    }
                    model.cdCode = ds.Tables[0].Rows[0]["cdCode"].ToString();
                    model.cdStatus = ds.Tables[0].Rows[0]["cdStatus"].ToString();
                    model.IsOpen = int.Parse(ds.Tables[0].Rows[0]["isopen"].ToString());
                    model.cdTag = int.Parse(ds.Tables[0].Rows[0]["cdTag"].ToString());
                    model.st_tm = ds.Tables[0].Rows[0]["st_tm"].ToString();
                    model.ov_tm = ds.Tables[0].Rows[0]["ov_tm"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // No parameters are sent (null array), and the result table is named "TmpCdBscInfo".
            return DbHelperMySQL.RunProcedure("TmpCdBscInfo_GetList_Li", null, "TmpCdBscInfo");
        }
        public DataSet GetList(string LanguageType)
        {
            // Only the exact, case-sensitive "en" picks the English procedure. Any other value,
            // including "EN" or null, falls through to the Chinese one.
            if (LanguageType == "en")
            {
                return DbHelperMySQL.RunProcedure("TmpCdBscInfo_GetList_Li_EN", null, "TmpCdBscInfo");
            }
            else
            {
                return DbHelperMySQL.RunProcedure("TmpCdBscInfo_GetList_Li_CH", null, "TmpCdBscInfo");
            }
        }
        public DataSet ExportTmpCdBscInfo(string path)
        {
            // rpath has no declared size. The path string goes to the procedure unchanged, and
            // whatever the procedure returns comes back as a DataSet with the table name
            // TmpCdBscInfo.
            MySqlParameter[] paramenters = {
                                        new MySqlParameter("rpath", MySqlDbType.VarChar)};
            paramenters[0].Value = path;
            string strSql = "TmpCdBscInfo_Export_ZL";
            return DbHelperMySQL.RunProcedure(strSql, paramenters, "TmpCdBscInfo");
        }

        //初始化机柜
        public bool InitCd(string cdId)
        {
            // The verdict is read the same way as in Update: true only when the first cell of the
            // first table reads "0", and false for a null DataSet.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = cdId;
            string procName = "TmpCdBscInfo_InitCd_Li";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        public bool UpdateCdStatus(string cdId, string status)
        {
            // This calls the ref overload of RunProcedure rather than RunProcedureSW. true means
            // its return value is exactly 1, and the ref result is not read.
            int result = 0;
            MySqlParameter[] parameters = {
                                            new MySqlParameter("rcdId",MySqlDbType.VarChar,50),
                                            new MySqlParameter("rstatus",MySqlDbType.VarChar,10)
                                          };
            parameters[0].Value = cdId;
            parameters[1].Value = status;
            string procName = "TmpCdBscInfo_UpdateCdStatus_TW";
            return DbHelperMySQL.RunProcedure(procName, ref result, parameters) == 1 ? true : false;
        }

        public void DeleteAllTmp()
        {
            // The procedure runs with no parameters and the returned DataSet is discarded, so
            // callers get no success or failure signal.
            DbHelperMySQL.RunProcedure("TmpCdBscInfo_Delete_North_ZT", null, "TmpCdBscInfo");
        }
        /// <summary>
        /// Takes no page number or page size. Four filter values go to one procedure by index, and
        /// cdkd and isopen are declared Int16.
        /// </summary>
        public DataSet GetListBypage(int cdkd, string cdid, int isopen, string cdCode)
        {
            MySqlParameter[] paramenters = {
                                         new MySqlParameter("rcdkd",MySqlDbType.Int16),
                                         new MySqlParameter("rcdid",MySqlDbType.VarChar,50),
                                         new MySqlParameter("risopen", MySqlDbType.Int16),
                                         new MySqlParameter("rcdCode",MySqlDbType.VarChar,50)
                                     };

            paramenters[0].Value = cdkd;
            paramenters[1].Value = cdid;
            paramenters[2].Value = isopen;
            paramenters[3].Value = cdCode;
            string procName = "TmpCdBscInfo_GetListByUser_Tao";
            return DbHelperMySQL.RunProcedure(procName, paramenters, "TmpCdBscInfo");
        }
    }
}
