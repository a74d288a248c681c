/*
 * Data access for holiday records, each holding a day, a name, a discount and a park ID, kept in
 * MySQL and reached only through stored procedures run by DbHelperMySQL. Writes and the existence
 * check build parameter arrays whose names start with "r", call the procedure and turn the
 * helper's integer result into a bool or a status code. Reads return the procedure's DataSet
 * unchanged. Add and Delete return 0 when the helper returned 1 and 1 otherwise. Exists and Update
 * return true only for a helper result of 1.
 */
using System;
using System.Data;
using PMS.Common;
using PMS.DBUtility;  //Please add references
using IDAL;
namespace MySqlDAL.businessSetting
{
	public class FeteDayInfoSqlHandle:IDAL.businessSetting.IFeteDayInfoSqlHandle
	{
        public FeteDayInfoSqlHandle()
		{}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string theDay)
        {
            int result;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtheDay", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)			};
            parameters[0].Value = theDay;

            string sProcedure = "FeteDayInfo_Exists_Li";

            // RunProcedureC's return value alone decides the answer: exactly 1 means the day
            // exists, and 0, 2 or any other count gives false. The out value is not used.
            int iResult = DbHelperMySQL.RunProcedureC(sProcedure, out result, parameters);
            if (iResult == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.FeteDayInfo model)
		{
            int result;
			MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtheDay", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),			
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),			
					new MySql.Data.MySqlClient.MySqlParameter("rDiscount", MySql.Data.MySqlClient.MySqlDbType.Decimal,2),
                    new MySql.Data.MySqlClient.MySqlParameter("rParkID", MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
			parameters[0].Value = model.theDay;
			parameters[1].Value = model.name;			
			parameters[2].Value = model.Discount;
            parameters[3].Value = model.ParkID;
            string sProcedure = "FeteDayInfo_ADD_C_WJ";

            // The out result is overwritten below, so the returned code comes solely from the
            // helper's return value.
            int iResult = DbHelperMySQL.RunProcedure(sProcedure, out result, parameters);

            // Inverted status: a helper result of 1 becomes 0 for the caller, and any other value,
            // including 0 or 2, becomes 1.
            if (iResult == 1)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.FeteDayInfo model)
        {
            int result;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtheDay", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),			
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),			
					new MySql.Data.MySqlClient.MySqlParameter("rDiscount", MySql.Data.MySqlClient.MySqlDbType.Decimal,2)};
            parameters[0].Value = model.theDay;
            parameters[1].Value = model.name;
            parameters[2].Value = model.Discount;

            string sProcedure = "FeteDayInfo_Update_Li";

            int iResult = DbHelperMySQL.RunProcedure(sProcedure, out result, parameters);
            // Unlike Add and Delete, the helper's result is returned as a bool, true only for
            // exactly 1.
            return iResult == 1;
        }

        /// <summary>
        /// 查询节假日设置
        /// </summary>
        public DataSet GetList(string name)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar)			};
            parameters[0].Value = name;

            string sProcedure = "FeteDayInfo_GetList_Li";

            return DbHelperMySQL.RunProcedure(sProcedure, parameters, "FeteDayInfo");
        }
        /// <summary>
        /// 查询节假日设置
        /// </summary>
        public DataSet GetListByParkID(string ParkID)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rParkID", MySql.Data.MySqlClient.MySqlDbType.VarChar)			};
            parameters[0].Value = ParkID;

            string sProcedure = "FeteDayInfo_GetListByParkID_ZZW";

            // The third argument is "ds" here and in GetServerTime, but "FeteDayInfo" in GetList
            // and GetModel; keep each one as it is when editing.
            return DbHelperMySQL.RunProcedure(sProcedure, parameters, "ds");
        }
        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="Day"></param>
        /// <returns></returns>
        public DataSet GetModel(string Day)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rDay", MySql.Data.MySqlClient.MySqlDbType.VarChar)			};
            parameters[0].Value = Day;

            string sProcedure = "FeteDayInfo_GetModel_Tao";

            return DbHelperMySQL.RunProcedure(sProcedure, parameters, "FeteDayInfo");
        }
        /// <summary>
        /// 获得数据库系统时间
        /// </summary>
        public DataSet GetServerTime()
        {

            // The procedure takes no parameters, so null is passed instead of an array. The
            // current time comes back inside the DataSet rather than as a value.
            return DbHelperMySQL.RunProcedure("GetServerTime_Tao", null, "ds");

        }


        /// <summary>
        /// 删除记录
        /// </summary>
        public int Delete(string theDay, string parkID)
        {
            int result;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtheDay", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkID", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
            parameters[0].Value = theDay;
            parameters[1].Value = parkID;

            string sProcedure = "FeteDayInfo_Delete_C_Tao";

            int iResult = DbHelperMySQL.RunProcedure(sProcedure, out result, parameters);

            // Same inverted mapping as Add: a helper result of 1 gives 0, and anything else gives
            // 1. The record is matched on both day and park ID.
            if (iResult == 1)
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
}
