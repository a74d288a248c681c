/*
 * Reads and writes LED screen settings by calling MySQL stored procedures through DbHelperMySQL.
 * Every method builds its parameter array, fills values by index and makes one procedure call, and
 * no state is kept between calls. The LedDevInfo_* procedures handle the display text for entry
 * and exit screens, and the LedSettingInfo_* procedures add, delete and list screen records. The
 * two Update overloads turn the helper's integer into a bool. The parameterless GetList and
 * GetListByParkId catch every exception and return null, while the other methods let exceptions
 * reach the caller.
 */
using IDAL.hardwareSetting;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using PMS.Model.hardwareSetting;
using System;
using System.Data;

namespace MySqlDAL.hardwareSetting
{
    public class LedDevInfo : ILedDevInfo
    {
        /// <summary>
        /// 修改LED屏设置
        /// </summary>
        /// <param name="showType">屏幕显示类型（入口、出口）</param>
        /// <param name="inWord">入口文字</param>
        /// <param name="outWord">出口文字</param>
        /// <returns></returns>
        public Boolean Update(string showType, string inWord, string outWord)
        {
            int i;
            // Values are assigned by array index below, so the order of this array and the index
            // assignments must stay in step; the sizes limit each value to 20 or 50 characters.
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rshowType",MySqlDbType.VarChar,20),  
                                    new MySqlParameter("rinWord",MySqlDbType.VarChar,50),  
                                    new MySqlParameter("routWord",MySqlDbType.VarChar,50) 
                                    
                                    };
            parameters[0].Value = showType;
            parameters[1].Value = inWord;
            parameters[2].Value = outWord;
            // Only a helper result of exactly 1 gives true; 0, 2 or any other value gives false.
            if (DbHelperMySQL.RunProcedure("LedDevInfo_Update_YS", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public DataTable GetList()
        {
            try
            {
                // Passing null sends no parameters; the result is read from Tables[0], so an empty
                // DataSet throws and ends up in the catch.
                DataSet data = DbHelperMySQL.RunProcedure("LedDevInfo_GetList_ZL", null, "ds");
                DataTable table = data.Tables[0];
                return table;
            }
            catch 
            {
                // Any failure, including a database error, comes back as null instead of an
                // exception, so callers must check for null.
                return null;
            }
        }
        /// <summary>
        /// 查询多个控制器设置
        /// </summary>
        /// <param name="parkId">停车场编号</param>
        /// <returns>控制器集合</returns>
        public DataTable GetListByParkId(string parkId)
        {
            try
            {
                MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45) 
                                    
                                    };
                parameters[0].Value = parkId;
                // This follows the same pattern as GetList: one park filter, first table returned,
                // null on any exception.
                DataSet data = DbHelperMySQL.RunProcedure("LedDevInfo_GetList_C_WJ", parameters, "ds");
                DataTable table = data.Tables[0];
                return table;
            }
            catch
            {
                return null;
            }
        }
        public int Add(LED model)
        {
            int i;
            MySqlParameter[] parameters ={  
                                
                                    new MySqlParameter("rcardNum",MySqlDbType.VarChar,10),
                                    new MySqlParameter("rcardName",MySqlDbType.VarChar,50),
                                    new MySqlParameter("rCommunicationMode",MySqlDbType.VarChar,10),
                                    new MySqlParameter("rscreenWidth",MySqlDbType.VarChar,10),
                                    new MySqlParameter("rscreenHeight",MySqlDbType.VarChar,10),
                                    new MySqlParameter("rserialBaund",MySqlDbType.VarChar,10),
                                    new MySqlParameter("rserialNum",MySqlDbType.VarChar,10),
                                    new MySqlParameter("ripAddress",MySqlDbType.VarChar,50)
                                    };

            // The model's Adr goes into rcardNum, limited to 10 characters like most fields here;
            // the ip address allows 50.
            parameters[0].Value = model.Adr;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.CommunicationMode;
            parameters[3].Value = model.ScreemWidth;
            parameters[4].Value = model.ScreemHeight;
            parameters[5].Value = model.SerialBaud;
            parameters[6].Value = model.SerialNum;
            parameters[7].Value = model.IpAddress;

            // The helper's integer is returned as it is, not turned into a bool as Update does.
            return DbHelperMySQL.RunProcedure("LedSettingInfo_ADD_TY", out i, parameters);
        }
        public int Delete(String cardNum)
        {       
            int i;
            MySqlParameter[] parameters ={        
                                    new MySqlParameter("rcardNum",MySqlDbType.VarChar,10),
                                    };
            parameters[0].Value = cardNum;

            // A single card number identifies what is deleted, and the helper's integer is passed
            // back unchanged.
            return DbHelperMySQL.RunProcedure("LedSettingInfo_Delete_TY", out i, parameters); 
        }
        //多屏使用
        /// <summary>
        /// 查询LED集合列表
        /// </summary>
        /// <param name="lan">语言版本</param>
        /// <returns>ds</returns>
        public DataSet GetListLedInfo(string lan)
        {
            // The comparison is exact and case-sensitive, so "EN", null or any other code takes
            // the else branch.
            if (lan == "en")//泰语版
            {
                return DbHelperMySQL.RunProcedure("LedSettingInfo_GetList_Tao", null, "LedSettingInfo"); 
            }
            else//中英语版
            {
                return DbHelperMySQL.RunProcedure("LedSettingInfo_GetList_TY", null, "LedSettingInfo"); 
            }
        }
        /// <summary>
        /// 修改LED屏设置
        /// </summary>
        /// <param name="showType">屏幕显示类型（入口、出口）</param>
        /// <param name="inWord">入口文字</param>
        /// <param name="outWord">出口文字</param>
        /// <param name="thirdWord">第三显示行</param>
        /// <param name="insecondWord">第二显示行</param>
        /// <returns></returns>
        public Boolean Update(string showType, string inWord, string outWord, string thirdWord, string insecondWord,string parkId)
        {
            int i;
            MySqlParameter[] parameters ={ 
                                    new MySqlParameter("rshowType",MySqlDbType.VarChar,20),  
                                    new MySqlParameter("rinWord",MySqlDbType.VarChar,50),  
                                    new MySqlParameter("routWord",MySqlDbType.VarChar,50),
                                    new MySqlParameter("rthirdWord",MySqlDbType.VarChar,50),
                                    new MySqlParameter("rinsecondWord",MySqlDbType.VarChar,50),
                                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45) 
                                    };
            parameters[0].Value = showType;
            parameters[1].Value = inWord;
            parameters[2].Value = outWord;
            parameters[3].Value = thirdWord;
            parameters[4].Value = insecondWord;
            parameters[5].Value = parkId;
            // This overload sends five text fields plus the park id, and it maps a result of
            // exactly 1 to true in the same way as the three-argument Update.
            if (DbHelperMySQL.RunProcedure("LedDevInfo_Update_C_WJ", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// type =0.默认双行；type=1.单行
        /// </summary> 
        /// <returns></returns>
        public DataSet GetList(string type) 
        {
            // The type is sent as a string of up to 10 characters, for example "0" or "1" as
            // described above; this call has no try/catch, so exceptions reach the caller.
            MySqlParameter[] parameters = {
										new MySqlParameter("rType", MySqlDbType.VarChar,10)};
            parameters[0].Value = type;
            return DbHelperMySQL.RunProcedure("LedDevInfo_GetList_YS", parameters, "ds");
        }
        public DataSet GetListByParkID(string type, string ParkID)
        {
            // Neither VarChar parameter is given a size, unlike the other parameters in this
            // class.
            MySqlParameter[] parameters = {
										new MySqlParameter("rType", MySqlDbType.VarChar),
										new MySqlParameter("rParkID", MySqlDbType.VarChar)
										};
            parameters[0].Value = type;
            parameters[1].Value = ParkID;
            return DbHelperMySQL.RunProcedure("LedDevInfo_GetListByParkID_ZZW", parameters, "ds");
        }
        public DataSet Getled_dictionary()
        {
            // This call takes no parameters and returns the whole DataSet under the table name
            // "ds".
            return DbHelperMySQL.RunProcedure("Led_Dictionary_GetList_Tao", null, "ds"); 
        }
    }
}
