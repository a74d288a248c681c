/*
 * Reads and writes a temporary consumption record through three MySQL stored procedures. Add sends
 * only cdId, serialNum and the in-side fields. Update sends every column, including the out-side
 * and payment fields, keyed by id. GetModel loads one row into a new model using a single combined
 * key. Add and Update go through DbHelperMySQL.RunProcedureSW and succeed only when the first
 * returned cell is "0". GetModel uses RunProcedure and maps columns by name, leaving model
 * defaults wherever a column is empty.
 */
using IDAL.parkCharges;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.Model.parkCharges;
using PMS.DBUtility;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:AddMonCdConsumeInfoPersonalTemp
    /// </summary>
    public class AddMonCdConsumeInfoPersonalTemp : IAddMonCdConsumeInfoPersonalTemp
    {
        /// <summary>
        /// The class holds no fields; each call builds its own parameters.
        /// </summary>
        public AddMonCdConsumeInfoPersonalTemp()
        { }
        #region BasicMethod
        /// <summary>
        /// 添加自动添加账期的临时数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.AddMonCdConsumeInfoPersonalTemp model)
        {
            int retrunVal;
            // There are seven parameters with fixed sizes, covering cdId, serialNum and the
            // in-side columns only. No id is sent, so the row's id is not chosen here.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.inCarNo;
            parameters[5].Value = model.inDevAdr;
            parameters[6].Value = model.inUserCode;

            string procedureName = "AddMonCdConsumeInfoPersonalTemp_ADD_YS";
            // RunProcedureSW returns a DataSet and also fills retrunVal; success here is judged
            // only from the DataSet.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, out retrunVal, parameters);
            // A null DataSet counts as failure and is returned before Tables is touched.
            if (ds == null)
            {
                return false;
            }

            // A first cell of "0" means success; any other value, such as "1", returns false.
            if ((ds.Tables[0].Rows[0][0].ToString() == "0"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 更新自动添加账期的临时数据
        /// </summary>
        public bool Update(PMS.Model.parkCharges.AddMonCdConsumeInfoPersonalTemp model)
        {
            int retrunVal;
            // Every model field is sent, so unset fields go to the procedure with their default
            // values. Callers therefore usually fill the model completely, for example from
            // GetModel, before calling.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("routTm", MySqlDbType.DateTime),
					new MySqlParameter("routPic", MySqlDbType.VarChar,50),
					new MySqlParameter("routCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("routDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("routUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rleaveTm", MySqlDbType.Int32,4),
					new MySqlParameter("rpayMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rrealPay", MySqlDbType.Decimal,9),
					new MySqlParameter("rremarks", MySqlDbType.VarChar,50),
					new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdealTag", MySqlDbType.Int32,4),
					new MySqlParameter("rstatTag", MySqlDbType.Int32,4),
					new MySqlParameter("risPerson", MySqlDbType.Int32,4)};
            // Indexes 0 to 20 must follow the declaration order above, with the id at index 0.
            parameters[0].Value = model.id;
            parameters[1].Value = model.cdId;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.outTm;
            parameters[9].Value = model.outPic;
            parameters[10].Value = model.outCarNo;
            parameters[11].Value = model.outDevAdr;
            parameters[12].Value = model.outUserCode;
            parameters[13].Value = model.leaveTm;
            parameters[14].Value = model.payMon;
            parameters[15].Value = model.realPay;
            parameters[16].Value = model.remarks;
            parameters[17].Value = model.payPcAdr;
            parameters[18].Value = model.dealTag;
            parameters[19].Value = model.statTag;
            // isPerson is written here, and GetModel reads it back, so a round trip keeps the
            // stored value.
            parameters[20].Value = model.isPerson;

            string procedureName = "AddMonCdConsumeInfoPersonalTemp_Update_YS";
            // The call and the success rule are the same as in Add; only the procedure name and
            // the parameter set differ.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, out retrunVal, parameters);
            if (ds == null)
            {
                return false;
            }

            // A first cell of "0" is success; anything else is failure.
            if ((ds.Tables[0].Rows[0][0].ToString() == "0"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.AddMonCdConsumeInfoPersonalTemp GetModel(string cdId_serialNum)
        {
            try
            {
                // The single key argument is passed through unchanged as rcdId_serialNum, which is
                // sized 50.
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId_serialNum", MySqlDbType.VarChar,50)	};
                parameters[0].Value = cdId_serialNum;

                // The model is created before the call but is returned only when a row comes back.
                PMS.Model.parkCharges.AddMonCdConsumeInfoPersonalTemp model = new PMS.Model.parkCharges.AddMonCdConsumeInfoPersonalTemp();
                string procedureName = "AddMonCdConsumeInfoPersonalTemp_GetModel_YS";
                DataSet ds = DbHelperMySQL.RunProcedure(procedureName, parameters, "ds");
                // Only the first row is read; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric and date columns are parsed only when their text is non-empty. A
                    // database NULL turns into "" through ToString, so those model fields keep
                    // their defaults instead of throwing.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    // String columns are copied without a check, so a NULL becomes an empty
                    // string.
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the text form returned by
                        // the procedure has to be readable in that culture.
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["payMon"].ToString() != "")
                    {
                        model.payMon = decimal.Parse(ds.Tables[0].Rows[0]["payMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    model.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isPerson"].ToString() != "")
                    {
                        model.isPerson = int.Parse(ds.Tables[0].Rows[0]["isPerson"].ToString());
                    }

                    return model;
                }
                else
                {
                    // No rows means no record exists for the key, and this is reported as null.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through Common.ExLog and turned into null, for example a
                // missing column name or a failed parse. Callers cannot tell this apart from a
                // missing record.
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        #endregion BasicMethod

        #region ExtensionMethod
        #endregion ExtensionMethod
    }
}
