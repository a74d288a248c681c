/*
 * Reads and writes a park's rest-day settings through MySQL stored procedures, which DbHelperMySQL
 * calls. Add and Update send the same nine parameters: the seven weekday values plus the park ID
 * and the rest ID. They differ only in the procedure they call and in how they report the helper's
 * result. The list methods pick an English or a Chinese procedure from the language code, and one
 * of them also filters by park ID.
 */
using IDAL.businessSetting;
using PMS.DBUtility;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:RestDayInfo。
    /// </summary>
    public class RestDayInfoSqlHandle : IRestDayInfoSqlHandle
    {
        public RestDayInfoSqlHandle()
        { }
        #region 1.BasicMethod
      
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.RestDayInfo model)
        {
            // o first takes the helper's out value, but the mapping below overwrites it, so only
            // the mapped code is returned.
            int o = 0;
            // Each name must match a parameter of the procedure. The assignments below rely on
            // these array positions, so adding a parameter in the middle shifts every index after
            // it.
            MySqlParameter[] parameters = {
					new MySqlParameter("rSunday", MySqlDbType.VarChar,10),
					new MySqlParameter("rMonday", MySqlDbType.VarChar,10),
					new MySqlParameter("rTuesday", MySqlDbType.VarChar,10),
					new MySqlParameter("rWednesday", MySqlDbType.VarChar,10),
					new MySqlParameter("rThursday", MySqlDbType.VarChar,10),
					new MySqlParameter("rFriday", MySqlDbType.VarChar,10),
					new MySqlParameter("rSaturday", MySqlDbType.VarChar,10),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar, 100),
                    new MySqlParameter("rRestID", MySqlDbType.VarChar, 100)
                    };
            parameters[0].Value = model.Sunday;
            parameters[1].Value = model.Monday;
            parameters[2].Value = model.Tuesday;
            parameters[3].Value = model.Wednesday;
            parameters[4].Value = model.Thursday;
            parameters[5].Value = model.Friday;
            parameters[6].Value = model.Saturday;
            parameters[7].Value = model.ParkID;
            parameters[8].Value = model.RestID;
            // This reverses Update's convention: a helper return of 1 gives 0 and any other return
            // gives 1. Callers of Add therefore test for 0, while callers of Update test for true.
            if(DbHelperMySQL.RunProcedure("RestDayInfo_ADD_C_WJ", out o, parameters) == 1)
                o = 0;
            else
                o = 1;
            return o;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.RestDayInfo model)
        {
            int Flag = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rSunday", MySqlDbType.VarChar,10),
					new MySqlParameter("rMonday", MySqlDbType.VarChar,10),
					new MySqlParameter("rTuesday", MySqlDbType.VarChar,10),
					new MySqlParameter("rWednesday", MySqlDbType.VarChar,10),
					new MySqlParameter("rThursday", MySqlDbType.VarChar,10),
					new MySqlParameter("rFriday", MySqlDbType.VarChar,10),
					new MySqlParameter("rSaturday", MySqlDbType.VarChar,10),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,100),
                    new MySqlParameter("rRestID", MySqlDbType.VarChar, 100)
                    };
            parameters[0].Value = model.Sunday;
            parameters[1].Value = model.Monday;
            parameters[2].Value = model.Tuesday;
            parameters[3].Value = model.Wednesday;
            parameters[4].Value = model.Thursday;
            parameters[5].Value = model.Friday;
            parameters[6].Value = model.Saturday;
            parameters[7].Value = model.ParkID;
            parameters[8].Value = model.RestID;
            // Returns true only when the helper returns exactly 1. The helper fills Flag, but
            // nothing reads it.
            return DbHelperMySQL.RunProcedure("RestDayInfo_Update_C_WJ", out Flag, parameters) == 1;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // Passing null sends no parameters, and the result table is named RestDayInfo.
            return DbHelperMySQL.RunProcedure("RestDayInfo_GetList_Li", null,"RestDayInfo");
        }
        public DataSet GetList(string LanguageType)
        {
            // The comparison is exact and case-sensitive. Only "en" selects the English procedure,
            // so "EN", null or any other code falls through to the Chinese one.
            if(LanguageType == "en")
                return DbHelperMySQL.RunProcedure("RestDayInfo_GetList_Li_EN", null, "RestDayInfo");
            else
                return DbHelperMySQL.RunProcedure("RestDayInfo_GetList_Li_CH", null, "RestDayInfo");
        }

        public DataSet GetListByParkID(string LanguageType, string ParkID)
        {
            MySqlParameter[] parms = {
					new MySqlParameter("rParkID", MySqlDbType.VarChar)};
            parms[0].Value = ParkID;
            // The result table here is named ds rather than RestDayInfo, which matters to any
            // caller that looks the table up by name.
            if (LanguageType == "en")
                return DbHelperMySQL.RunProcedure("RestDayInfo_GetListByParkID_ZZW_EN", parms, "ds");
            else
                return DbHelperMySQL.RunProcedure("RestDayInfo_GetListByParkID_ZZW_CH", parms, "ds");
            
        }
        #endregion  BasicMethod
    }
}
