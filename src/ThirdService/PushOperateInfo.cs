/*
 * Wraps calls to stored procedures that track push operations and remaining parking spaces.
 * GetList, Exists, Add and Delete go to SQL Server through DbHelperSQL with @-prefixed
 * SqlParameters. AddLeftNum goes to MySQL through DbHelperMySQL with unprefixed names. The class
 * keeps no state, and each method builds its own parameter array, so the methods can be called in
 * any order. Only AddLeftNum catches exceptions; the others let database errors reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using Common;
namespace MySqlDAL.ThirdService
{
	/// <summary>
	/// 数据访问类:PushOperateInfo
	/// </summary>
	public class PushOperateInfo
	{
        /// <summary>
        /// Returns the procedure's result set, with its first table named "PushOperateInfo",
        /// filtered by name, target table name and push type. Each text argument is declared as
        /// VarChar(20).
        /// </summary>
        public DataSet GetList(string name, string pushtablename, int pushtype)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtablename", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtype", SqlDbType.Int)
                    };
            parameters[0].Value = name;
            parameters[1].Value = pushtablename;
            parameters[2].Value = pushtype;

            return DbHelperSQL.RunProcedure("PushOperateInfo_GetList_ZL", parameters, "PushOperateInfo");
        }

        /// <summary>
        /// Reports true only when the existence procedure returns at least one row for the server,
        /// table and push type. The row contents are not looked at.
        /// </summary>
        public bool Exists(string ServerID, string pushtablename, int pushtype)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@serverID", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtablename", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtype", SqlDbType.Int)
                    };
            parameters[0].Value = ServerID;
            parameters[1].Value = pushtablename;
            parameters[2].Value = pushtype;

            DataSet ds =  DbHelperSQL.RunProcedure("PushOperateInfo_Exits_ZL", parameters, "PushOperateInfo");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the remaining-space count for one serial number and entrance device to MySQL. The
        /// helper's out result is ignored, so the caller gets no sign of whether a row changed.
        /// </summary>
        public void AddLeftNum(string serialNum,int dealtag,int leftNum,string inDevAdr)
        {
           

            try
            {
                // 更新剩余车位
                MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum",  MySqlDbType.VarChar,50),
					new MySqlParameter("rdealtag", MySqlDbType.Int16),
                    new MySqlParameter("rleftNum", MySqlDbType.Int16),
                    new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50)};
                parameters[0].Value = serialNum;
                // dealtag and leftNum are declared as Int16 parameters although the method takes
                // them as int.
                parameters[1].Value = dealtag;
                parameters[2].Value = leftNum;
                parameters[3].Value = inDevAdr;
                
                string ProcedureName = "PushLeftNumber_AddLeftNum_Tao";

                int result;
                DbHelperMySQL.RunProcedure(ProcedureName, out result, parameters);
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog("PushLeftNumber_AddLeftNum_Tao-----" + ex.ToString());

                ExLog.WriteTxt_DORLEVIK("PushLeftNumber_AddLeftNum_Tao-----" + ex.ToString());
            }
        }
      
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(string ServerID, string pushtablename, int pushtype)
		{
            // Inserts a push-operation row and returns the integer the helper reports through its
            // out argument.
            int result;
            SqlParameter[] parameters = {
					new SqlParameter("@serverID", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtablename", SqlDbType.VarChar,20),
                    new SqlParameter("@pushtype", SqlDbType.Int),
                    new SqlParameter("@AddMessage1", SqlDbType.VarChar,50),
                    new SqlParameter("@AddMessage2", SqlDbType.VarChar,50),
                    new SqlParameter("@AddMessage3", SqlDbType.VarChar,50)
                    };
            parameters[0].Value = ServerID;
            parameters[1].Value = pushtablename;
            parameters[2].Value = pushtype;
            // The three AddMessage fields are always sent as empty strings, so callers cannot set
            // them here.
            parameters[3].Value = "";
            parameters[4].Value = "";
            parameters[5].Value = "";

            DbHelperSQL.RunProcedure("PushOperateInfo_Add_ZL", parameters, out result);
            return result;
		}

        public bool Delete(string id)
        {
            int result;
            // The string id is assigned to an Int parameter, so it must be convertible to an
            // integer when the command runs.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int)
                    };
            parameters[0].Value = id;

            DbHelperSQL.RunProcedure("PushOperateInfo_Delete_ZL", parameters, out result);
            // Any positive count from the helper counts as a successful delete. Zero or a negative
            // value gives false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

	}
}
