/*
 * Wraps the stored procedures for communication devices, each identified by a device address and
 * carrying an IP and a type. Each method builds named MySqlParameter objects and calls
 * DbHelperMySQL. Add, Update and Delete drop the outcome. GetModel and GetVedioIP read the first
 * row into a model or string, and the list methods return the DataSet unchanged. No state is held
 * between calls.
 */
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.hardwareSetting;
using PMS.DBUtility;//Please add references
using Common;
using PMS.Model.hardwareSetting;

namespace MySqlDAL.hardwareSetting
{
    public class CommunicateDevManagerSqlHandle : ICommunicateDevManagerSqlHandle
    {
        //是否存在
        public bool Exists(string devAdr)
        {
            // rc is never read. The answer depends only on RunProcedureC returning exactly 1.
            int rc;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)			};
            parameters[0].Value = devAdr;
            if (DbHelperMySQL.RunProcedureC("CommunicateDevManager_Exists_TY", out rc, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The helper's return value and out result are discarded, so callers learn of a failure
        /// only if the helper throws.
        /// </summary>
        public void Add(CommunicateDevManager model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevIP", MySqlDbType.VarChar,20),
					new MySqlParameter("rdevType", MySqlDbType.VarChar,10)};
            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.devIP;
            parameters[2].Value = model.devType;
            DbHelperMySQL.RunProcedure("CommunicateDevManager_ADD_TY", out result, parameters);
        }
        /// <summary>
        /// Same three parameters as Add. The row to change is identified by rdevAdr, so the address
        /// itself is not changed through this call.
        /// </summary>
        public void Update(CommunicateDevManager model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevIP", MySqlDbType.VarChar,20),
					new MySqlParameter("rdevType", MySqlDbType.VarChar,10)};
            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.devIP;
            parameters[2].Value = model.devType;
            DbHelperMySQL.RunProcedure("CommunicateDevManager_Update_TY", out result, parameters);
        }
        /// <summary>
        /// Like Add, the outcome is discarded.
        /// </summary>
        public void Delete(string devAdr)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)};
            parameters[0].Value = devAdr;
            DbHelperMySQL.RunProcedure("CommunicateDevManager_Delete_TY", out result, parameters);
        }
        /// <summary>
        /// 更具区域编号DevAdr获取对象
        /// </summary>
        /// <param name="devAdr">区域编号</param>
        /// <returns>通信机管理对象</returns>
        public CommunicateDevManager GetModel(string devAdr)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)  };
                parameters[0].Value = devAdr;

                // Columns are copied through ToString, so a NULL column becomes "". Any exception,
                // such as one from a missing result set, is caught and gives null, the same as not
                // found.
                CommunicateDevManager model = new CommunicateDevManager();
                DataSet ds = DbHelperMySQL.RunProcedure("CommunicateDevManager_GetModel_TY", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.devAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                    model.devIP = ds.Tables[0].Rows[0]["devIP"].ToString();
                    model.devType = ds.Tables[0].Rows[0]["devType"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

         }

        /// <summary>
        /// 获取所有通信机所有信息
        /// </summary>
        /// <returns>ds</returns>
        public DataSet GetList()
        {
            // No parameters are passed, so every row is returned. The DataSet is passed through
            // unchanged.
            return DbHelperMySQL.RunProcedure("CommunicateDevManager_GetLists_TY", null, "ds");
        }

        /// <summary>
        /// 获通信机设备类型type
        /// </summary>
        /// <returns>ds</returns>
        public DataSet GetTypeByIP(string devIP)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevIP", MySqlDbType.VarChar,50)  };
            parameters[0].Value = devIP;
            // The raw DataSet is returned, and reading the type out of it is left to the caller.
            return DbHelperMySQL.RunProcedure("CommunicateDevManager_GetTypeByIP_TY", parameters, "ds");
        }

        /// <summary>
        /// 获通信机设备IP
        /// </summary>
        /// <returns>ds</returns>
        public DataSet GetIPByType(string devType)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevType", MySqlDbType.VarChar,50)  };
            parameters[0].Value = devType;
            // The raw DataSet from the type-filtered procedure is returned as is, so the caller
            // picks the IP out of it.
            return DbHelperMySQL.RunProcedure("CommunicateDevManager_GetModelByType_Tao", parameters, "ds");
        }

        /// <summary>
        /// 获取VedioServer的IP地址
        /// </summary>
        /// <param name="devAdr">设备编号</param>
        /// <returns>IP地址</returns>
        public string GetVedioIP(string devAdr)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)  };
                parameters[0].Value = devAdr;
                DataSet ds = DbHelperMySQL.RunProcedure("Device_GetVedioServerIp_LI", parameters, "ds");
                // There are three outcomes: the first cell of the first row as text, string.Empty
                // when there are no rows, or null on any exception. Callers must handle both an
                // empty string and null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
