/*
 * Reads and writes the ticket layout kept in the MySQL TicketFormat table: two header lines, field
 * captions, a format code and three extra message lines. Update writes all eleven text columns
 * from a TicketFormat model in one parameterized statement. GetModel reads the first row back into
 * a new model, so values saved by Update are what GetModel returns next. Both methods go through
 * DbHelperMySQL, and the class keeps no state between calls.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace PMS.DAL.devInfo
{
    /// <summary>
    /// 发票格式设定
    /// </summary>
    public class TicketFormationSqlHandle
    {
        public TicketFormationSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.devInfo.TicketFormat model)
        {
            // The statement has no WHERE clause, so every row in TicketFormat receives the same
            // values. This keeps whichever row GetModel's LIMIT 1 picks in step with the saved
            // layout. An UPDATE alone never adds a row, so it writes nothing while the table is
            // empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TicketFormat set ");
            strSql.Append("ticketHead1=@rticketHead1,");
            strSql.Append("ticketHead2=@rticketHead2,");
            strSql.Append("ticketNoTitle=@rticketNoTitle,");
            strSql.Append("entryTmTitle=@rentryTmTitle,");
            strSql.Append("payTmTitle=@rpayTmTitle,");
            strSql.Append("totalPayTitle=@rtotalPayTitle,");
            strSql.Append("expirationTmTitle=@rexpirationTmTitle,");
            strSql.Append("ticFormat=@rticFormat,");
            strSql.Append("addMsg2=@raddMsg2,");
            strSql.Append("addMsg3=@raddMsg3,");
            strSql.Append("addMsg4=@raddMsg4");
            
            // Each name must match a placeholder in the SQL above. The array order fixes the index
            // that the assignments below use, so a new column needs a placeholder, a parameter and
            // an assignment at the same position. The declared size is 50 characters for every
            // field except ticFormat, which is 10.
            MySqlParameter[] parameters = {
					new MySqlParameter("rticketHead1", MySqlDbType.VarChar,50),
					new MySqlParameter("rticketHead2", MySqlDbType.VarChar,50),
					new MySqlParameter("rticketNoTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rentryTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rpayTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rtotalPayTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rexpirationTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rticFormat", MySqlDbType.VarChar,10),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg4", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.ticketHead1;
            parameters[1].Value = model.ticketHead2;
            parameters[2].Value = model.ticketNoTitle;
            parameters[3].Value = model.entryTmTitle;
            parameters[4].Value = model.payTmTitle;
            parameters[5].Value = model.totalPayTitle;
            parameters[6].Value = model.expirationTmTitle;
            parameters[7].Value = model.ticFormat;
            parameters[8].Value = model.addMsg2;
            parameters[9].Value = model.addMsg3;
            parameters[10].Value = model.addMsg4;
           

            // rows is the count ExecuteSql returns, and any value above zero counts as success.
            // For example, 1 gives true and 0, as with an empty table, gives false.
            int rows = DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

      
        /// <summary>
        /// 查询出发票样式
        /// </summary>
        public PMS.Model.devInfo.TicketFormat GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            // LIMIT 1 without ORDER BY takes whichever row MySQL returns first, so the table is
            // read as holding a single layout.
            strSql.Append("select ticketHead1,ticketHead2,ticketNoTitle,entryTmTitle,payTmTitle,totalPayTitle,expirationTmTitle,ticFormat,addMsg2,addMsg3,addMsg4 from TicketFormat LIMIT 1");

            // The model is created before the query. Columns that are NULL or empty leave its
            // default values in place instead of overwriting them.
            PMS.Model.devInfo.TicketFormat model = new PMS.Model.devInfo.TicketFormat();

            // This read goes through DbHelperMySQL, the same helper Update uses, so a saved layout
            // is read back from the same database.
            DataSet ds = DbHelperMySQL.Query(strSql.ToString());
            // With no row stored, the method returns null rather than an empty model, so callers
            // must check for null before reading fields.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column comes back as DBNull, not null, and DBNull.ToString() is empty. It
                // is the empty-string test that skips both NULL and blank values, which the null
                // test alone would not catch.
                if (ds.Tables[0].Rows[0]["ticketHead1"] != null && ds.Tables[0].Rows[0]["ticketHead1"].ToString() != "")
                {
                    model.ticketHead1 = ds.Tables[0].Rows[0]["ticketHead1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ticketHead2"] != null && ds.Tables[0].Rows[0]["ticketHead2"].ToString() != "")
                {
                    model.ticketHead2 = ds.Tables[0].Rows[0]["ticketHead2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ticketNoTitle"] != null && ds.Tables[0].Rows[0]["ticketNoTitle"].ToString() != "")
                {
                    model.ticketNoTitle = ds.Tables[0].Rows[0]["ticketNoTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["entryTmTitle"] != null && ds.Tables[0].Rows[0]["entryTmTitle"].ToString() != "")
                {
                    model.entryTmTitle = ds.Tables[0].Rows[0]["entryTmTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["payTmTitle"] != null && ds.Tables[0].Rows[0]["payTmTitle"].ToString() != "")
                {
                    model.payTmTitle = ds.Tables[0].Rows[0]["payTmTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["totalPayTitle"] != null && ds.Tables[0].Rows[0]["totalPayTitle"].ToString() != "")
                {
                    model.totalPayTitle = ds.Tables[0].Rows[0]["totalPayTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["expirationTmTitle"] != null && ds.Tables[0].Rows[0]["expirationTmTitle"].ToString() != "")
                {
                    model.expirationTmTitle = ds.Tables[0].Rows[0]["expirationTmTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ticFormat"] != null && ds.Tables[0].Rows[0]["ticFormat"].ToString() != "")
                {
                    model.ticFormat = ds.Tables[0].Rows[0]["ticFormat"].ToString();
                }
                if (ds.Tables[0].Rows[0]["addMsg2"] != null && ds.Tables[0].Rows[0]["addMsg2"].ToString() != "")
                {
                    model.addMsg2 = ds.Tables[0].Rows[0]["addMsg2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["addMsg3"] != null && ds.Tables[0].Rows[0]["addMsg3"].ToString() != "")
                {
                    model.addMsg3 = ds.Tables[0].Rows[0]["addMsg3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["addMsg4"] != null && ds.Tables[0].Rows[0]["addMsg4"].ToString() != "")
                {
                    model.addMsg4 = ds.Tables[0].Rows[0]["addMsg4"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
