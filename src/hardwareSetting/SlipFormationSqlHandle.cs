/*
 * Reads and writes receipt templates in the SlipFormation table. Update, delete and ID lookup go
 * through stored procedures, while reading and inserting use inline parameterised SQL. The three
 * single-record readers select the same column list and hand the first row to DataRowToModel.
 * DataRowToModel converts text, flag, integer and date columns into a SlipFormation model, and the
 * readers return null when nothing matched. GetListLK returns raw rows for a caller-supplied
 * condition. No state is kept, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using PMS.DBUtility;
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.MySqlClient;
using PMS.Model;
using PMS.Model.hardwareSetting;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 数据访问类:SlipFormationSqlHandle
    /// </summary>
    public class SlipFormationSqlHandle
    {
        #region  BasicMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(SlipFormation model)
        {
            // result starts at 1 and is passed by ref to the helper, but the outcome below is
            // decided by the helper's return value, not by result.
            int result = 1;
            // This order fixes the indices used below. The nine Bit parameters from rcode to
            // rneedLogo each carry one boolean field of the model.
            MySqlParameter[] parameters = {
					new MySqlParameter("rslipName", MySqlDbType.VarChar,50),
					new MySqlParameter("rsliptTitle", MySqlDbType.VarChar,200),
					new MySqlParameter("rslipRemark1", MySqlDbType.VarChar,200),
					new MySqlParameter("rslipRemark2", MySqlDbType.VarChar,200),
					new MySqlParameter("rcode", MySqlDbType.Bit,1),
					new MySqlParameter("rentryTm", MySqlDbType.Bit,1),
					new MySqlParameter("rpayTm", MySqlDbType.Bit,1),
					new MySqlParameter("rexpirationTm", MySqlDbType.Bit,1),
					new MySqlParameter("rshouldPay", MySqlDbType.Bit,1),
					new MySqlParameter("rrealPay", MySqlDbType.Bit,1),
					new MySqlParameter("rchange", MySqlDbType.Bit,1),
					new MySqlParameter("rretensionTm", MySqlDbType.Bit,1),
					new MySqlParameter("rneedLogo", MySqlDbType.Bit,1),
					new MySqlParameter("rdevType", MySqlDbType.VarChar,50),
                    new MySqlParameter("rslipType",MySqlDbType.Int32,4) };
            parameters[0].Value = model.slipName;
            parameters[1].Value = model.sliptTitle;
            parameters[2].Value = model.slipRemark1;
            parameters[3].Value = model.slipRemark2;
            parameters[4].Value = model.code;
            parameters[5].Value = model.entryTm;
            parameters[6].Value = model.payTm;
            parameters[7].Value = model.expirationTm;
            parameters[8].Value = model.shouldPay;
            parameters[9].Value = model.realPay;
            parameters[10].Value = model.change;
            parameters[11].Value = model.retensionTm;
            parameters[12].Value = model.needLogo;
            parameters[13].Value = model.devType;
            parameters[14].Value = model.slipType;

            // The update runs through the ADDByName procedure, which receives the name, the device
            // type and every field together.
            int ret = DbHelperMySQL.RunProcedure("SlipFormation_ADDByName_WBQ", ref result, parameters);
            // true when ret is 0 or negative, for example 0 or -1; a ret of 1 or more gives false.
            return ret <= 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(SlipFormation model)
        {
            int result = 1;
            // Only the template name and device type are sent; no id is needed to pick the row.
            MySqlParameter[] parameters = {
					new MySqlParameter("rslipName", MySqlDbType.VarChar,50),
                     new MySqlParameter("rdevType", MySqlDbType.VarChar, 50) };
            parameters[0].Value = model.slipName;
            parameters[1].Value = model.devType;

            int ret = DbHelperMySQL.RunProcedure("SlipFormation_DeleteByName_WBQ", ref result, parameters);
            // Same rule as Update: true for a ret of 0 or less, false for 1 or more.
            return ret <= 0;
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.SlipFormation GetModel(string slipID)
        {
            StringBuilder strSql = new StringBuilder();
            // `change` is wrapped in backticks because CHANGE is a reserved word in MySQL; without
            // them the statement fails to parse. The list must include every column DataRowToModel
            // reads, because a missing column makes the DataRow indexer throw.
            strSql.Append("select id,slipID,slipName,sliptTitle,slipRemark1,slipRemark2,code,entryTm,payTm,expirationTm,shouldPay,realPay,`change`,retensionTm,needLogo,devType,CTime,MTime,downDevAdr,addMsg1,addMsg2,addMsg3,slipType from SlipFormation ");
            strSql.Append(" where slipID=@rslipID");
            // LIMIT 1 returns at most one row, even if several rows share the slipID.
            strSql.Append(" LIMIT 1");
            MySqlParameter[] parameters = {
                    new MySqlParameter("rslipID", MySqlDbType.VarChar,50)            };
            parameters[0].Value = slipID;

            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // An empty first table gives null, so callers must handle a missing template.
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
        /// 获得模版为小票的打印格式。
        /// </summary>
        /// <returns></returns>
        public PMS.Model.hardwareSetting.SlipFormation GetModelMon()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,slipID,slipName,sliptTitle,slipRemark1,slipRemark2,code,entryTm,payTm,expirationTm,shouldPay,realPay,`change`,retensionTm,needLogo,devType,CTime,MTime,downDevAdr,addMsg1,addMsg2,addMsg3,slipType from SlipFormation ");
            // The filter is fixed at slipType 2 and devType 'Manual'. If several rows match, LIMIT
            // 1 without ORDER BY leaves the server to choose which one comes back.
            strSql.Append(" where slipType=2 and devType='Manual'");
            strSql.Append(" LIMIT 1");

            // An empty array is passed because the query has no placeholders.
            MySqlParameter[] parameters = new MySqlParameter[0];

            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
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
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.SlipFormation DataRowToModel(DataRow row)
        {
            // A model is always returned; a null row yields one with only default values.
            PMS.Model.hardwareSetting.SlipFormation model = new PMS.Model.hardwareSetting.SlipFormation();
            if (row != null)
            {
                // Indexing a DataRow gives DBNull.Value rather than null for a SQL NULL. DBNull's
                // ToString is an empty string, so the != "" test is what skips NULL columns here.
                // int.Parse throws on non-numeric text.
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                if (row["slipID"] != null)
                {
                    // Text columns have only the null check, so a SQL NULL arrives as an empty
                    // string rather than null.
                    model.slipID = row["slipID"].ToString();
                }
                if (row["slipName"] != null)
                {
                    model.slipName = row["slipName"].ToString();
                }
                if (row["sliptTitle"] != null)
                {
                    model.sliptTitle = row["sliptTitle"].ToString();
                }
                if (row["slipRemark1"] != null)
                {
                    model.slipRemark1 = row["slipRemark1"].ToString();
                }
                if (row["slipRemark2"] != null)
                {
                    model.slipRemark2 = row["slipRemark2"].ToString();
                }
                if (row["code"] != null && row["code"].ToString() != "")
                {
                    // Flags accept "1" or a case-insensitive "true". For example, a bit read back
                    // as True prints "True", lowers to "true", and sets the flag, while "0" or
                    // "False" clears it. An empty or NULL value leaves the model's default
                    // untouched.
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
                if (row["payTm"] != null && row["payTm"].ToString() != "")
                {
                    if ((row["payTm"].ToString() == "1") || (row["payTm"].ToString().ToLower() == "true"))
                    {
                        model.payTm = true;
                    }
                    else
                    {
                        model.payTm = false;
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
                if (row["shouldPay"] != null && row["shouldPay"].ToString() != "")
                {
                    if ((row["shouldPay"].ToString() == "1") || (row["shouldPay"].ToString().ToLower() == "true"))
                    {
                        model.shouldPay = true;
                    }
                    else
                    {
                        model.shouldPay = false;
                    }
                }
                if (row["realPay"] != null && row["realPay"].ToString() != "")
                {
                    if ((row["realPay"].ToString() == "1") || (row["realPay"].ToString().ToLower() == "true"))
                    {
                        model.realPay = true;
                    }
                    else
                    {
                        model.realPay = false;
                    }
                }
                if (row["change"] != null && row["change"].ToString() != "")
                {
                    if ((row["change"].ToString() == "1") || (row["change"].ToString().ToLower() == "true"))
                    {
                        model.change = true;
                    }
                    else
                    {
                        model.change = false;
                    }
                }
                if (row["retensionTm"] != null && row["retensionTm"].ToString() != "")
                {
                    if ((row["retensionTm"].ToString() == "1") || (row["retensionTm"].ToString().ToLower() == "true"))
                    {
                        model.retensionTm = true;
                    }
                    else
                    {
                        model.retensionTm = false;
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
                if (row["CTime"] != null && row["CTime"].ToString() != "")
                {
                    // DateTime.Parse reads the ToString text under the current culture, so the
                    // text must parse back under that same culture.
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
                if (row["slipType"] != null && row["slipType"].ToString() != "")
                {
                    // int.Parse throws on text that is not a whole number, such as "2.5".
                    model.slipType = int.Parse(row["slipType"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 根据模板名称,设备类型,打印类型获取模板ID
        /// </summary>
        /// <param name="slipName"></param>
        /// <param name="devType"></param>
        /// <param name="slipType"></param>
        /// <returns></returns>
        public string GetIDByNameDevType(string slipName, string devType, int slipType)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rslipName", MySqlDbType.VarChar,50),       
                       new MySqlParameter("rdevType", MySqlDbType.VarChar,50),        
                        new MySqlParameter("rslipType", MySqlDbType.Int32,4)       
                };
            parameters[0].Value = slipName;
            parameters[1].Value = devType;
            parameters[2].Value = slipType;
            DataSet ds = DbHelperMySQL.RunProcedure("SlipFormation_GetIDByNameDevType_LK", parameters, "ds");
            // This reader also checks Tables.Count, so a procedure that returns no result set
            // yields null instead of throwing. Otherwise it returns the first column of the first
            // row as text.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(string sliptHead1, string sliptHead2, string slipTicketNoTitle, string slipEntryTmTitle, string slipExpirationTmTitle, string slipStayTmTitle, string slipTotalPayTitle, string slipWebSiteTitle, string slipWebSiteContent, string addMsg1, string addMsg2, string addMsg3, string informationContent, int slipType, string Gst, string InclusiveGST)
        {
            StringBuilder strSql = new StringBuilder();
            // slipID gets a fresh UUID() from the server, and CTime and MTime both get NOW(), so
            // callers supply none of the three. This insert fills header and title columns, not
            // the flag columns that Update and GetModel handle.
            strSql.Append("insert into SlipFormation(slipID,sliptHead1,sliptHead2,slipTicketNoTitle,slipEntryTmTitle,slipExpirationTmTitle,slipStayTmTitle,slipTotalPayTitle,slipWebSiteTitle,slipWebSiteContent,addMsg1,addMsg2,addMsg3,informationContent,slipType,Gst,InclusiveGST,CTime,MTime)");
            strSql.Append(" values (UUID(),@rsliptHead1,@rsliptHead2,@rslipTicketNoTitle,@rslipEntryTmTitle,@rslipExpirationTmTitle,@rslipStayTmTitle,@rslipTotalPayTitle,@rslipWebSiteTitle,@rslipWebSiteContent,@raddMsg1,@raddMsg2,@raddMsg3,@rinformationContent,@rslipType,@rGst,@rInclusiveGST,NOW(),NOW())");
            // Sixteen parameters, one for each @r placeholder in the values list; the index
            // assignments below follow this order.
            MySqlParameter[] parameters = {
					new MySqlParameter("rsliptHead1", MySqlDbType.VarChar,50),
					new MySqlParameter("rsliptHead2", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipTicketNoTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipEntryTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipExpirationTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipStayTmTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipTotalPayTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipWebSiteTitle", MySqlDbType.VarChar,50),
					new MySqlParameter("rslipWebSiteContent", MySqlDbType.VarChar,200),
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("rinformationContent", MySqlDbType.VarChar,200),
					new MySqlParameter("rslipType", MySqlDbType.Int32,4),
					new MySqlParameter("rGst", MySqlDbType.VarChar,50),
					new MySqlParameter("rInclusiveGST", MySqlDbType.VarChar,50)};
            parameters[0].Value = sliptHead1;
            parameters[1].Value = sliptHead2;
            parameters[2].Value = slipTicketNoTitle;
            parameters[3].Value = slipEntryTmTitle;
            parameters[4].Value = slipExpirationTmTitle;
            parameters[5].Value = slipStayTmTitle;
            parameters[6].Value = slipTotalPayTitle;
            parameters[7].Value = slipWebSiteTitle;
            parameters[8].Value = slipWebSiteContent;
            parameters[9].Value = addMsg1;
            parameters[10].Value = addMsg2;
            parameters[11].Value = addMsg3;
            parameters[12].Value = informationContent;
            parameters[13].Value = slipType;
            parameters[14].Value = Gst;
            parameters[15].Value = InclusiveGST;
            // true when ExecuteSql reports more than zero affected rows, so one inserted row gives
            // true.
            return DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 根据条件获取控制列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        public DataSet GetListLK(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM SlipFormation ");
            // strWhere must not be null, since Trim is called on it; an empty or blank string
            // selects every row. Any other text is appended as-is after " where ", so it must be a
            // complete SQL condition, such as "slipType=2".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 根据模板名称,设备类型,打印类型获取模板
        /// </summary>
        public PMS.Model.hardwareSetting.SlipFormation GetModelBySlipType(string slipName, string devType, int slipType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,slipID,slipName,sliptTitle,slipRemark1,slipRemark2,code,entryTm,payTm,expirationTm,shouldPay,realPay,`change`,retensionTm,needLogo,devType,CTime,MTime,downDevAdr,addMsg1,addMsg2,addMsg3,slipType ");
            strSql.Append(" FROM SlipFormation ");
            // strWhere is a constant here, so the Trim check below always succeeds and the where
            // clause is always added.
            string strWhere = "slipName=@rslipName and devType=@rdevType and slipType=@rslipType";

            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            MySqlParameter[] parameters = {
                    new MySqlParameter("rslipName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevType", MySqlDbType.VarChar,50),
                    new MySqlParameter("rslipType", MySqlDbType.Int32,4)
                };
            parameters[0].Value = slipName;
            parameters[1].Value = devType;
            parameters[2].Value = slipType;
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            // There is no LIMIT, so several matching rows may come back and only the first is
            // converted. Without ORDER BY, the server decides which row is first. No matches gives
            // null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        #endregion  ExtensionMethod
    }
}
