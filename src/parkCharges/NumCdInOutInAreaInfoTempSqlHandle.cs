/*
 * Stores and fetches in-area entry/exit records for numbered cards through MySQL stored
 * procedures. Add sends only the entry-side fields. Update sends the full record, including the
 * row id. GetModel reads the first row returned for a card id back into a model, and that is where
 * the id used by Update is filled in. Each method builds its own parameter array and runs one
 * procedure, so nothing is shared between calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:NumCdInOutInAreaInfoTemp
    /// </summary>
    public class NumCdInOutInAreaInfoTempSqlHandle : INumCdInOutInAreaInfoTempSqlHandle
    {
        public NumCdInOutInAreaInfoTempSqlHandle()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.NumCdInOutInAreaInfoTemp model)
        {
            int result = 0;
            // Only seven entry-side parameters are sent: exit fields, leave time and tags are left
            // out of the insert. The index assignments below depend on this order.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20)
                                        };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.inDevAdr;
            parameters[5].Value = model.inUserCode;
            parameters[6].Value = model.inCarNo;

            string strSql = "NumCdInOutInAreaInfoTemp_ADD_TW";


            // True only when the helper returns exactly 1.
            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.parkCharges.NumCdInOutInAreaInfoTemp model)
        {
            int result = 0;
            // Sixteen parameters. The index in each assignment below must match its position here;
            // for example, slot 13 is ris_stat and carries model.statTag.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,11),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("routTm", MySqlDbType.DateTime),
					new MySqlParameter("routPic", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("routUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rleaveTm", MySqlDbType.Int32,11),
					new MySqlParameter("rdealTag", MySqlDbType.Int32,11),
					new MySqlParameter("ris_stat", MySqlDbType.Int32,11),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("routCarNo", MySqlDbType.VarChar,20)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.cdId;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inDevAdr;
            parameters[6].Value = model.inUserCode;
            parameters[7].Value = model.outTm;
            parameters[8].Value = model.outPic;
            parameters[9].Value = model.outDevAdr;
            parameters[10].Value = model.outUserCode;
            parameters[11].Value = model.leaveTm;
            parameters[12].Value = model.dealTag;
            // statTag is sent under the parameter name ris_stat, so a rename on either side must
            // keep this pairing.
            parameters[13].Value = model.statTag;
            parameters[14].Value = model.inCarNo;
            parameters[15].Value = model.outCarNo;

            string strSql = "NumCdInOutInAreaInfoTemp_Update_TW";


            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public PMS.Model.parkCharges.NumCdInOutInAreaInfoTemp GetModel(string cdId)
        {

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            // The card id is the only input, bound as VarChar with size 50.
            parameters[0].Value = cdId;

            // The model is created before the query but is returned only if a row comes back.
            // Otherwise the method returns null, so callers must check for null.
            PMS.Model.parkCharges.NumCdInOutInAreaInfoTemp model = new PMS.Model.parkCharges.NumCdInOutInAreaInfoTemp();
            string strSql = "NumCdInOutInAreaInfoTemp_GetModel_TW";

            // The method expects the procedure to return at least one result table. Only the first
            // row of the first table is read, and any further rows are ignored.
            DataSet ds = DbHelperMySQL.RunProcedure(strSql, parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column becomes an empty string through DBNull.ToString, so these checks
                // keep the model's default instead of parsing. Non-numeric text would make
                // int.Parse throw, and with no catch here the exception reaches the caller.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    // When the cell holds a DateTime, ToString and DateTime.Parse both use the
                    // current culture, so the round trip holds on the same thread culture.
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
                // String columns are copied without a null check, so a NULL value becomes an empty
                // string, not null.
                model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                {
                    model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                }
                model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                {
                    // leaveTm must be whole-number text. For example, "35" parses to 35, while
                    // "35.5" makes int.Parse throw.
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();

                return model;
            }
            else
            {
                // An empty result gives null rather than a blank model.
                return null;
            }

        }

    }
}
