/*
 * Wraps four MySQL stored procedures for the parking-lot blacklist behind the
 * IT_PAK_CarkitBlackListSqlHandle interface: list, add, update and delete. Each method builds a
 * MySqlParameter array, fills it by index from the model or its arguments, and passes it to
 * DbHelperMySQL.RunProcedure. The declaration order and the index assignments must therefore stay
 * aligned. The class keeps no state between calls. GetList_ZJD hands the whole DataSet to the
 * caller, while the other three methods read only the first cell of the first result table as the
 * procedure's result code.
 */
using System;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
namespace MySqlDAL.Park_Carkit
{
	/// <summary>
	/// 数据访问类:T_PAK_CarkitBlackList
	/// </summary>
    public class T_PAK_CarkitBlackListSqlHandle : IDAL.reports.IT_PAK_CarkitBlackListSqlHandle
    {
            /// <summary>
            /// 查询车场黑名单信息
            /// 时间：2017-05-08
            /// </summary>
            public DataSet GetList_ZJD(PMS.Model.Park_Carkit.T_PAK_CarkitBlackList model, string userId, int startIndex, int endIndex)
            {
                // The fourteen parameters are filled by position below, so inserting or reordering
                // one here means renumbering every later index. rStatus, rcheck_status and
                // rAddmsg1 are typed Int64, unlike the VarChar filters around them.
                MySqlParameter[] parameters = 
				{
					new MySqlParameter("rBlackID", MySqlDbType.VarChar) ,           
                    new MySqlParameter("rCarkitNo", MySqlDbType.VarChar),
                    new MySqlParameter("rParkinglotID", MySqlDbType.VarChar) ,          
					new MySqlParameter("rOpreateUser", MySqlDbType.VarChar) ,    
					new MySqlParameter("rCTime_S", MySqlDbType.VarChar) , 
					new MySqlParameter("rCTime_E", MySqlDbType.VarChar),  
					new MySqlParameter("rStatus", MySqlDbType.Int64) , 
					new MySqlParameter("rSpecialClass", MySqlDbType.VarChar),
                     new MySqlParameter("rExtend1", MySqlDbType.VarChar),
                    new MySqlParameter("rcheck_status", MySqlDbType.Int64),
                    new MySqlParameter("rAddmsg1", MySqlDbType.Int64),
                    new MySqlParameter("rUcode", MySqlDbType.VarChar) , 
                    new MySqlParameter("rstartIndex", MySqlDbType.Int64) , 
					new MySqlParameter("rendIndex", MySqlDbType.Int64) 
				  };
                parameters[0].Value = model.BlackID;   
                parameters[1].Value = model.CarkitNo; 
                parameters[2].Value = model.ParkinglotID;
                parameters[3].Value = model.OpreateUser;
                parameters[4].Value = model.CTime_S;
                parameters[5].Value = model.CTime_E;
                parameters[6].Value = model.Status;
                parameters[7].Value = model.SpecialClass;
                parameters[8].Value = model.Extend1;
                parameters[9].Value = model.check_status; 
                parameters[10].Value = model.Addmsg1;
                // The caller's userId goes in as rUcode, separate from the model's OpreateUser,
                // which is sent as its own filter at index 3.
                parameters[11].Value = userId;
                // startIndex and endIndex are passed through unchanged as the paging window; how
                // they bound the rows is decided inside T_PAK_CarkitBlackList_GetList_ZJD.
                parameters[12].Value = startIndex;
                parameters[13].Value = endIndex;

                // The procedure's result comes back as-is, in a table named "dt". No row or null
                // check is made here, so the caller must handle an empty or null DataSet.
                return DbHelperMySQL.RunProcedure("T_PAK_CarkitBlackList_GetList_ZJD", parameters, "dt");
            }

            /// <summary>
            /// 添加车场黑名单信息
            /// 时间：2017-05-08
            /// </summary>
            public string Add_ZJD(PMS.Model.Park_Carkit.T_PAK_CarkitBlackList model)
            {
                // rBlackID is the only sized parameter and is marked as output below, so its value
                // comes from the procedure rather than from the model.
                MySqlParameter[] parameters = 
				{
					new MySqlParameter("rBlackID", MySqlDbType.VarChar,50),           
					new MySqlParameter("rCarkitNo", MySqlDbType.VarChar),           
					new MySqlParameter("rParkinglotID", MySqlDbType.VarChar), 
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar), 
					new MySqlParameter("rOpreateUser", MySqlDbType.VarChar),
                    new MySqlParameter("rRemark", MySqlDbType.VarChar),
                    new MySqlParameter("rExtend1", MySqlDbType.VarChar),
                    new MySqlParameter("rExtend2", MySqlDbType.VarChar),
                    new MySqlParameter("rExtend3", MySqlDbType.VarChar), 
                    new MySqlParameter("rbegin_Time", MySqlDbType.VarChar),
                    new MySqlParameter("rend_Time", MySqlDbType.VarChar),
                    new MySqlParameter("rSpecialClass", MySqlDbType.VarChar),
                    new MySqlParameter("rrecord_id", MySqlDbType.VarChar) ,
                    new MySqlParameter("ridentity_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("ridentity_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdriving_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdriving_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdriver_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdriver_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdisable_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdisable_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rcheck_status", MySqlDbType.Int64)  
				  };
                // No value is assigned to index 0, so model.BlackID is ignored on insert. The new
                // ID is read back from this parameter after the call.
                parameters[0].Direction = ParameterDirection.Output;
                parameters[1].Value = model.CarkitNo;
                parameters[2].Value = model.ParkinglotID;
                parameters[3].Value = model.ParkingAreaID;
                parameters[4].Value = model.OpreateUser;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.Extend1;
                parameters[7].Value = model.Extend2;
                parameters[8].Value = model.Extend3;
                parameters[9].Value = model.begin_Time;
                parameters[10].Value = model.end_Time;
                parameters[11].Value = model.SpecialClass;
                parameters[12].Value = model.record_id;
                parameters[13].Value = model.identity_photo_face;
                parameters[14].Value = model.identity_photo_back;
                parameters[15].Value = model.driving_photo_face;
                parameters[16].Value = model.driving_photo_back;
                parameters[17].Value = model.driver_photo_face;
                parameters[18].Value = model.driver_photo_back;
                parameters[19].Value = model.disable_photo_face;
                parameters[20].Value = model.disable_photo_back;
                // check_status, SpecialClass, Extend3 and record_id are sent on insert, but
                // Update_ZJD does not pass any of them.
                parameters[21].Value = model.check_status;  
                DataSet ds = new DataSet();
                // The empty DataSet created on the line above is replaced by the procedure's
                // result, in a table named "ds".
                ds = DbHelperMySQL.RunProcedure("T_PAK_CarkitBlackList_ADD_ZJD", parameters, "ds");
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // A first cell of "0" marks success, and only then is the output ID returned.
                    // For example, a result row of 0 with rBlackID filled returns that ID, while a
                    // code such as "1" returns an empty string.
                    if (ds.Tables[0].Rows[0][0].ToString() == "0" && parameters[0] != null && parameters[0].Value != null)
                    {
                        return parameters[0].Value.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                // An empty string also covers a null DataSet or a first table with no rows, so
                // callers test for "" rather than for null.
                return "";
            }

            /// <summary>
            /// 更新车场黑名单信息
            /// 时间：2017-05-08
            /// </summary>
            public int Update_ZJD(PMS.Model.Park_Carkit.T_PAK_CarkitBlackList model)
            {
                // Any exception, whether from the call or from parsing the result, is swallowed
                // and falls through to the final return of -1.
                try
                {
                    // There are eighteen parameters, and Extend1 is declared last, so it sits at
                    // index 17 rather than next to Extend2. SpecialClass, Extend3, record_id and
                    // check_status are not passed here.
                    MySqlParameter[] parameters = 
				{
					new MySqlParameter("rBlackID", MySqlDbType.VarChar) ,           
					new MySqlParameter("rCarkitNo", MySqlDbType.VarChar) ,           
					new MySqlParameter("rParkinglotID", MySqlDbType.VarChar) , 
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar), 
					new MySqlParameter("rOpreateUser", MySqlDbType.VarChar), 
					new MySqlParameter("rRemark", MySqlDbType.VarChar), 
					new MySqlParameter("rExtend2", MySqlDbType.VarChar), 
					new MySqlParameter("rbegin_Time", MySqlDbType.VarChar),
                    new MySqlParameter("rend_Time", MySqlDbType.VarChar),
                    new MySqlParameter("ridentity_photo_face", MySqlDbType.VarChar),
                    new MySqlParameter("ridentity_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdriving_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdriving_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdriver_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdriver_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rdisable_photo_face", MySqlDbType.VarChar),
                     new MySqlParameter("rdisable_photo_back", MySqlDbType.VarChar),
                    new MySqlParameter("rExtend1", MySqlDbType.VarChar)
				  };
                    parameters[0].Value = model.BlackID;
                    parameters[1].Value = model.CarkitNo;
                    parameters[2].Value = model.ParkinglotID;
                    parameters[3].Value = model.ParkingAreaID;
                    parameters[4].Value = model.OpreateUser;
                    parameters[5].Value = model.Remark;
                    parameters[6].Value = model.Extend2;
                    parameters[7].Value = model.begin_Time;
                    parameters[8].Value = model.end_Time;
                    parameters[9].Value = model.identity_photo_face;
                    parameters[10].Value = model.identity_photo_back;
                    parameters[11].Value = model.driving_photo_face;
                    parameters[12].Value = model.driving_photo_back;
                    parameters[13].Value = model.driver_photo_face;
                    parameters[14].Value = model.driver_photo_back;
                    parameters[15].Value = model.disable_photo_face;
                    parameters[16].Value = model.disable_photo_back;
                    parameters[17].Value = model.Extend1; 
                    DataSet ds = new DataSet();
                    ds = DbHelperMySQL.RunProcedure("T_PAK_CarkitBlackList_Update_ZJD", parameters, "ds");
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // The first cell is parsed as an int and returned unchanged. A non-numeric
                        // value throws, is caught and becomes -1, so a parse failure looks the
                        // same as a procedure that returned -1.
                        return int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
                catch (Exception)
                {

                }
                // This is reached when the DataSet is null, when its first table has no rows, or
                // when an exception was caught.
                return -1;
            }

            /// <summary>
            /// 删除车场黑名单信息
            /// 时间:2017-05-16
            /// </summary>
            /// <param name="BlackID">名单ID（主键）</param>
            /// <param name="userId">修改用户</param>
            /// <returns>1成功，-1失败</returns>
            public int Del_ZJD(string BlackID,string userId)
            {
                try
                {
                    // The row is named by BlackID alone, and userId is passed as rOpreateUser.
                    MySqlParameter[] parameters = {
                        new MySqlParameter("rBlackID", MySqlDbType.VarChar),
                        new MySqlParameter("rOpreateUser", MySqlDbType.VarChar)
                     };

                    parameters[0].Value =  BlackID;
                    parameters[1].Value =  userId;
                    
                    DataSet ds = new DataSet();
                    ds = DbHelperMySQL.RunProcedure("T_PAK_CarkitBlackList_Del_ZJD", parameters, "ds");
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // As in Update_ZJD, the first cell is parsed as the result code. A value
                        // that cannot be parsed ends up as -1 through the catch.
                        return int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
                catch (Exception)
                {

                }
                return -1;
            }
	}
}
