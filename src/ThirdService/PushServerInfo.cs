/*
 * Reads one active push-destination entry from MySQL by ServerID and maps it onto a model. The
 * query is built from fixed text, and the ServerID goes in as a ?ServerID parameter rather than
 * being concatenated, so its content cannot change the statement. Rows whose DataStatus is not 1
 * are never returned. A miss or any exception gives null.
 */
using System.Data;
using IDAL.ThirdService;
using PMS.Model.PushInfo;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Text;
namespace MySqlDAL.ThirdService
{
    /// <summary>
	/// 数据访问类:推送目的IP表
	/// </summary>
    public class PushServerInfo : IPushServerInfo
    {
        public PushServerInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.PushInfo.PushServerInfo GetModel(string ServerID)
        {
            try
            {

                // The column list is fixed, and every column named here is read below. Adding a
                // column to the mapping means adding it here too.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select id, AddMessage3, DataStatus, ServerID, Name, IPAddress, Port, Url, TransportType, AddMessage1, AddMessage2  ");
                strSql.Append(" from PushServerInfo ");
                // DataStatus=1 limits the lookup to active entries, so a disabled server behaves
                // exactly like an unknown one.
                strSql.Append(" where ServerID=?ServerID and DataStatus=1");
                MySqlParameter[] parameters = {
					new MySqlParameter("?ServerID", MySqlDbType.VarChar,50)			};
                parameters[0].Value = ServerID;

                PMS.Model.PushInfo.PushServerInfo model = new PMS.Model.PushInfo.PushServerInfo();
                DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
                // Only the first matching row is used if more than one active entry shares a
                // ServerID.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The empty check skips parsing for NULL, which turns into "" through
                    // ToString(). A NULL id leaves the model's default.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.AddMessage3 = ds.Tables[0].Rows[0]["AddMessage3"].ToString();
                    if (ds.Tables[0].Rows[0]["DataStatus"].ToString() != "")
                    {
                        model.DataStatus = int.Parse(ds.Tables[0].Rows[0]["DataStatus"].ToString());
                    }
                    model.ServerID = ds.Tables[0].Rows[0]["ServerID"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.IPAddress = ds.Tables[0].Rows[0]["IPAddress"].ToString();
                    // Port is kept as text, so no numeric check happens here.
                    model.Port = ds.Tables[0].Rows[0]["Port"].ToString();
                    model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
                    if (ds.Tables[0].Rows[0]["TransportType"].ToString() != "")
                    {
                        model.TransportType = int.Parse(ds.Tables[0].Rows[0]["TransportType"].ToString());
                    }
                    model.AddMessage1 = ds.Tables[0].Rows[0]["AddMessage1"].ToString();
                    model.AddMessage2 = ds.Tables[0].Rows[0]["AddMessage2"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // Query and parse errors are swallowed and returned as null, just like a missing
                // row.
                return null;
            }
        }


        #endregion  BasicMethod
    }
}
