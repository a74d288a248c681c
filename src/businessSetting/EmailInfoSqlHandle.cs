/*
 * Stores and reads mail-sending settings in a MySQL database. Add and Update copy eight sender,
 * recipient and message values into VarChar(253) parameters and run a stored procedure through
 * DbHelperMySQL.RunProcedureSW. They report success only when the procedure's first returned cell
 * reads "0". GetModel runs a lookup procedure and maps the first returned row onto an EmailInfo
 * object, or returns null when nothing comes back. The two GetList overloads build a select over
 * the emailinfo table as text, append the caller's filter, ordering and row limit, and run it
 * through DbHelperMySQL.Query.
 */
using System;
using System.Text;
using PMS.Common;
using PMS.DBUtility;  //Please add references
using System.Data;
using MySql.Data.MySqlClient;

namespace MySqlDAL.businessSetting
{
	public class EmailInfoSqlHandle
	{
        public EmailInfoSqlHandle()
		{ }

        /// <summary>
		/// 增加一条数据
        /// </summary>
        public bool Add(string SenderAddress, string SenderUserName, string SenderPwd, string RecipientAddress, string CCAddress,
            string MailSubject, string MailContent, string MailAttachments)
		{
			// Parameter order matters: values are assigned below by index 0 to 7, so inserting or
			// reordering an entry here shifts every later value into the wrong parameter. Each
			// parameter is capped at 253 characters.
			MySqlParameter[] parameters = {
					new MySqlParameter("rSenderAddress", MySqlDbType.VarChar,253),			
					new MySqlParameter("rSenderUserName", MySqlDbType.VarChar,253),					
					new MySqlParameter("rSenderPwd", MySqlDbType.VarChar,253),
                    new MySqlParameter("rRecipientAddress", MySqlDbType.VarChar,253),			
					new MySqlParameter("rCCAddress", MySqlDbType.VarChar,253),					
					new MySqlParameter("rMailSubject", MySqlDbType.VarChar,253),
                    new MySqlParameter("rMailContent", MySqlDbType.VarChar,253),			
					new MySqlParameter("rMailAttachments", MySqlDbType.VarChar,253)
                    };

            parameters[0].Value = SenderAddress;
            parameters[1].Value = SenderUserName;
            parameters[2].Value = SenderPwd;
            parameters[3].Value = RecipientAddress;
            parameters[4].Value = CCAddress;
            parameters[5].Value = MailSubject;
            parameters[6].Value = MailContent;
            parameters[7].Value = MailAttachments;

            string sProcedure = "EmailInfo_ADD_DJH";

            int rowsAffected;
            // The rows-affected count is received but not used; the outcome is read from the
            // returned data instead.
            DataSet ds = DbHelperMySQL.RunProcedureSW(sProcedure, out rowsAffected, parameters);

            if (ds == null)
            {
                return false;
            }
            else
            {
                // Success is signalled by the procedure returning "0" in the first column of the
                // first row; any other value, such as "1", yields false. This indexing expects at
                // least one table with one row whenever the DataSet is non-null.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.EmailInfo model)
        {
            // Same eight parameters in the same order as Add, filled from the model's properties
            // instead of from separate arguments.
            MySqlParameter[] parameters = {
					new MySqlParameter("rSenderAddress", MySqlDbType.VarChar,253),			
					new MySqlParameter("rSenderUserName", MySqlDbType.VarChar,253),					
					new MySqlParameter("rSenderPwd", MySqlDbType.VarChar,253),
                    new MySqlParameter("rRecipientAddress", MySqlDbType.VarChar,253),			
					new MySqlParameter("rCCAddress", MySqlDbType.VarChar,253),					
					new MySqlParameter("rMailSubject", MySqlDbType.VarChar,253),
                    new MySqlParameter("rMailContent", MySqlDbType.VarChar,253),			
					new MySqlParameter("rMailAttachments", MySqlDbType.VarChar,253)
                    };

            parameters[0].Value = model.SenderAddress;
            parameters[1].Value = model.SenderUserName;
            parameters[2].Value = model.SenderPwd;
            parameters[3].Value = model.RecipientAddress;
            parameters[4].Value = model.CCAddress;
            parameters[5].Value = model.MailSubject;
            parameters[6].Value = model.MailContent;
            parameters[7].Value = model.MailAttachments;
        
            string sProcedure = "EmailInfo_Update_DJH";

            int rowsAffected;
            DataSet ds = DbHelperMySQL.RunProcedureSW(sProcedure, out rowsAffected, parameters);

            if (ds == null)
            {
                return false;
            }
            else
            {
                // The same rule as Add applies: "0" in the first cell means the update succeeded,
                // and anything else returns false.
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
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.EmailInfo GetModel(int id)
        {

            // The integer id is assigned to a parameter declared as VarChar.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.VarChar,253)
                                          };
    		parameters[0].Value = id;        
            
            // The model is created before the query but returned only when a row is found;
            // otherwise the method returns null.
            PMS.Model.hardwareSetting.EmailInfo model = new PMS.Model.hardwareSetting.EmailInfo();

            string sProcedure = "EmailInfo_GetModel_DJH";

            int rowsAffected;
            DataSet ds = DbHelperMySQL.RunProcedureSW(sProcedure, out rowsAffected, parameters);

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {

                // Only the first row is read. A database NULL in any column becomes an empty
                // string through DBNull.ToString.
                model.SenderAddress = ds.Tables[0].Rows[0]["SenderAddress"].ToString();
                model.SenderUserName = ds.Tables[0].Rows[0]["SenderUserName"].ToString();
                model.SenderPwd = ds.Tables[0].Rows[0]["SenderPwd"].ToString();
                model.RecipientAddress = ds.Tables[0].Rows[0]["RecipientAddress"].ToString();
                model.CCAddress = ds.Tables[0].Rows[0]["CCAddress"].ToString();
                model.MailSubject = ds.Tables[0].Rows[0]["MailSubject"].ToString();
                model.MailContent = ds.Tables[0].Rows[0]["MailContent"].ToString();
                model.MailAttachments = ds.Tables[0].Rows[0]["MailAttachments"].ToString();
                return model;

            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is appended as raw SQL text after "where". It must not be null, because
			// Trim would throw, and a blank or whitespace-only value leaves the query unfiltered.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select SenderAddress,SenderUserName,SenderPwd,RecipientAddress,CCAddress,MailSubject,MailContent,MailAttachments ");
			strSql.Append(" FROM emailinfo ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        /// <param name="filedOrder"> 排序字段</param>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" SenderAddress,SenderUserName,SenderPwd,RecipientAddress,CCAddress,MailSubject,MailContent,MailAttachments ");
			strSql.Append(" FROM emailinfo ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order-by clause is always added, so filedOrder must hold a column expression; a
			// limit is added only for a positive Top. Example: Top = 5, strWhere = "", filedOrder
			// = "MailSubject" gives "... FROM emailinfo  order by MailSubject limit 5", while Top
			// = 0 returns all rows.
			strSql.Append(" order by " + filedOrder);
			if(Top>0)
			{
				strSql.Append(" limit "+Top.ToString());
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}
    }
}
