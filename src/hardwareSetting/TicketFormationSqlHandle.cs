/*
 * Stores and reads ticket print formats in MySQL. The writes (Update, Add, Delete) go through
 * stored procedures keyed by ticket name and device type, and each reports success as a bool. The
 * two GetModel overloads run parameterized SELECTs against TicketFormat and pass the first row to
 * DataRowToModel, which turns text, flag, date and integer columns into model fields. GetList
 * merges ticket formats and slip formats into one labelled list, and GetListNormal lists
 * TicketFormat alone. Both list methods append the caller's WHERE text as it is.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.hardwareSetting;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 数据访问类:TicketFormationSqlHandle
    /// </summary>
    public class TicketFormationSqlHandle
    {

        #region  扩展方法
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.TicketFormat model)
        {
            // result is passed to the helper by reference, but success below is judged from the
            // helper's return value ret, not from result.
            int result = 1;
            // The names and order must match the stored procedure. The four flags travel as Bit
            // parameters, and the ticket type is sent as an Int32.
            MySqlParameter[] parameters = {
					new MySqlParameter("rticketName", MySqlDbType.VarChar,50),
					new MySqlParameter("rticketTitle", MySqlDbType.VarChar,200),
					new MySqlParameter("rticketRemark1", MySqlDbType.VarChar,200),
					new MySqlParameter("rticketRemark2", MySqlDbType.VarChar,200),
					new MySqlParameter("rcode", MySqlDbType.Bit,1),
					new MySqlParameter("rentryTm", MySqlDbType.Bit,1),
					new MySqlParameter("rexpirationTm", MySqlDbType.Bit,1),
					new MySqlParameter("rneedLogo", MySqlDbType.Bit,1),
					new MySqlParameter("rdevType", MySqlDbType.VarChar,10),
                    new MySqlParameter("rticketType",MySqlDbType.Int32,4) };
            parameters[0].Value = model.ticketName;
            parameters[1].Value = model.ticketTitle;
            parameters[2].Value = model.ticketRemark1;
            parameters[3].Value = model.ticketRemark2;
            parameters[4].Value = model.code;
            parameters[5].Value = model.entryTm;
            parameters[6].Value = model.expirationTm;
            parameters[7].Value = model.needLogo;
            parameters[8].Value = model.devType;
            parameters[9].Value = model.TicketType;

            int ret = DbHelperMySQL.RunProcedure("TicketFormat_ADDByName_WBQ", ref result, parameters);//插入时检查票名是否重复
            // Success is read as ret <= 0. A return of 0 or -1 gives true, and any positive number
            // gives false, for example a procedure that rejects a duplicate name.
            return ret <= 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(PMS.Model.hardwareSetting.TicketFormat model)
        {
            // Delete selects the format by name and device type together, so the same name can
            // exist under several device types.
            int result = 1;
            MySqlParameter[] parameters = {
					new MySqlParameter("rticketName", MySqlDbType.VarChar,50),
                     new MySqlParameter("rdevType", MySqlDbType.VarChar, 10) };
            parameters[0].Value = model.ticketName;
            parameters[1].Value = model.devType;

            int ret = DbHelperMySQL.RunProcedure("TicketFormat_DeleteByName_WBQ", ref result, parameters);
            // The same rule as Update applies: a non-positive helper return counts as success.
            return ret <= 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.TicketFormat GetModel(string ticketID)
        {

            // The column list must include every column that DataRowToModel reads by name. If one
            // is missing, the DataRow indexer throws for the unknown column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ticketID,ticketName,ticketTitle,ticketRemark1,ticketRemark2,code,entryTm,expirationTm,needLogo,devType,addMsg1,addMsg2,addMsg3,CTime,MTime,downDevAdr,ticketType from TicketFormat ");
            // The ID is bound as @rticketID. LIMIT 1 caps the result at one row, even if several
            // rows share the ID.
            strSql.Append(" where ticketID=@rticketID");
            strSql.Append(" LIMIT 1");
            MySqlParameter[] parameters = {
					new MySqlParameter("rticketID", MySqlDbType.VarChar,50)			};
            parameters[0].Value = ticketID;

            PMS.Model.hardwareSetting.TicketFormat model = new PMS.Model.hardwareSetting.TicketFormat();
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // A missing ticket gives null here, so callers must check for null before they use the
            // result.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据设备类型、车票类型查询车票格式
        /// </summary>
        public PMS.Model.hardwareSetting.TicketFormat GetModel(string devType, int ticketType)
        {
            // Looks up the single format for a device type and ticket type pair. If several rows
            // match, LIMIT 1 keeps whichever one MySQL returns first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ticketID,ticketName,ticketTitle,ticketRemark1,ticketRemark2,code,entryTm,expirationTm,needLogo,devType,addMsg1,addMsg2,addMsg3,CTime,MTime,downDevAdr,ticketType from TicketFormat ");
            strSql.Append(" where devType=@rdevType and ticketType=@rticketType");
            strSql.Append(" LIMIT 1");
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevType", MySqlDbType.VarChar,50),
                    new MySqlParameter("rticketType",MySqlDbType.Int32,4)			};
            parameters[0].Value = devType;
            parameters[1].Value = ticketType;

            PMS.Model.hardwareSetting.TicketFormat model = new PMS.Model.hardwareSetting.TicketFormat();
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                // No matching pair also gives null rather than an empty model.
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.TicketFormat DataRowToModel(DataRow row)
        {
            // A fresh model is filled field by field, so a column that is absent or empty leaves
            // that property at its default.
            PMS.Model.hardwareSetting.TicketFormat model = new PMS.Model.hardwareSetting.TicketFormat();
            // A null row gives back an empty model, not null.
            if (row != null)
            {
                // A database null prints as "", so the second test skips it and id stays at its
                // default. Any other non-numeric text makes int.Parse throw.
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                // Text columns are copied through ToString, so a database null becomes an empty
                // string, not null.
                if (row["ticketID"] != null)
                {
                    model.ticketID = row["ticketID"].ToString();
                }
                if (row["ticketName"] != null)
                {
                    model.ticketName = row["ticketName"].ToString();
                }
                if (row["ticketTitle"] != null)
                {
                    model.ticketTitle = row["ticketTitle"].ToString();
                }
                if (row["ticketRemark1"] != null)
                {
                    model.ticketRemark1 = row["ticketRemark1"].ToString();
                }
                if (row["ticketRemark2"] != null)
                {
                    model.ticketRemark2 = row["ticketRemark2"].ToString();
                }
                // A flag counts as true only when its text is "1" or "true" in any letter case, so
                // a driver value of 1 or True both work. Any other non-empty text, such as "0",
                // sets false. An empty value or database null leaves the default.
                if (row["code"] != null && row["code"].ToString() != "")
                {
                    if ((row["code"].ToString() == "1") || (row["code"].ToString().ToLower() == "true"))
                    {
                        model.code = true;
                    }
                    else
                    {
                        model.code = false;
                    }
                }
                if (row["entryTm"] != null && row["entryTm"].ToString() != "")
                {
                    if ((row["entryTm"].ToString() == "1") || (row["entryTm"].ToString().ToLower() == "true"))
                    {
                        model.entryTm = true;
                    }
                    else
                    {
                        model.entryTm = false;
                    }
                }
                if (row["expirationTm"] != null && row["expirationTm"].ToString() != "")
                {
                    if ((row["expirationTm"].ToString() == "1") || (row["expirationTm"].ToString().ToLower() == "true"))
                    {
                        model.expirationTm = true;
                    }
                    else
                    {
                        model.expirationTm = false;
                    }
                }
                if (row["needLogo"] != null && row["needLogo"].ToString() != "")
                {
                    if ((row["needLogo"].ToString() == "1") || (row["needLogo"].ToString().ToLower() == "true"))
                    {
                        model.needLogo = true;
                    }
                    else
                    {
                        model.needLogo = false;
                    }
                }
                if (row["devType"] != null)
                {
                    model.devType = row["devType"].ToString();
                }
                if (row["addMsg1"] != null)
                {
                    model.addMsg1 = row["addMsg1"].ToString();
                }
                if (row["addMsg2"] != null)
                {
                    model.addMsg2 = row["addMsg2"].ToString();
                }
                if (row["addMsg3"] != null)
                {
                    model.addMsg3 = row["addMsg3"].ToString();
                }
                // Dates are rebuilt by parsing their text form with DateTime.Parse under the
                // current culture. An empty value leaves the default.
                if (row["CTime"] != null && row["CTime"].ToString() != "")
                {
                    model.CTime = DateTime.Parse(row["CTime"].ToString());
                }
                if (row["MTime"] != null && row["MTime"].ToString() != "")
                {
                    model.MTime = DateTime.Parse(row["MTime"].ToString());
                }
                if (row["downDevAdr"] != null)
                {
                    model.downDevAdr = row["downDevAdr"].ToString();
                }
                // The ticketType column fills the model property TicketType. Empty or null text
                // leaves the default, and non-numeric text throws.
                if (row["ticketType"] != null && row["ticketType"].ToString() != "")
                {
                    model.TicketType = int.Parse(row["ticketType"].ToString());
                }
            }
            return model;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.hardwareSetting.TicketFormat model)
        {
            // Adding uses the same path as Update: the same procedure, which checks for duplicate
            // names, and the same rule that a non-positive return means success.
            return Update(model);
        }

        /// <summary>
        /// 获取所有车票列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Builds one list from two tables, labelling each row 'Ticket' or 'Slip' and turning
            // numeric type codes into text. For example, ticketType 0 becomes 'Lost Ticket' and
            // slipType 2 becomes 'Recharge'. A code that no WHEN branch covers yields NULL,
            // because the CASE has no ELSE.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append("FROM (SELECT 'Ticket' AS TicketOrSlip, devType, ");
            strSql.Append("CASE WHEN ticketType = 0 THEN 'Lost Ticket' ");
            strSql.Append("WHEN ticketType = 1 THEN 'Manual' END AS ticketType, ");
            strSql.Append("ticketName, ticketID ");
            strSql.Append("FROM TicketFormat ");
            // UNION ALL keeps duplicate rows. Both halves must produce the same five columns in
            // the same order, which is why the slip columns are renamed.
            strSql.Append("UNION ALL ");
            strSql.Append("SELECT 'Slip' AS TicketOrSlip, devType, ");
            strSql.Append("CASE WHEN slipType = 0 THEN 'Normal' ");
            strSql.Append("WHEN slipType = 1 THEN 'Lost Ticket' ");
            strSql.Append("WHEN slipType = 2 THEN 'Recharge' END AS ticketType, ");
            strSql.Append("slipName AS ticketName, slipID AS ticketID ");
            // The merged set is wrapped as the derived table AA, so a filter can use the merged
            // names. A filter on ticketType therefore compares the text label, not the number.
            strSql.Append("FROM SlipFormation) AS AA ");


            // Null or empty text returns every row. Any other text is placed after WHERE
            // unchanged.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取所有普通车票列表
        /// </summary>
        public DataSet GetListNormal(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM TicketFormat ");
            // Unlike GetList, this method needs a non-null strWhere, because Trim is called on it.
            // Text that is only whitespace counts as no filter.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Returns every TicketFormat column, with no slip rows and no type labels.
            return DbHelperMySQL.Query(strSql.ToString());
        }
        #endregion  扩展方法
    }
}
