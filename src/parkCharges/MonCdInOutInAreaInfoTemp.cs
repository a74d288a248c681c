/*
 * Stores and reads in-area records for a card. An entry row is added with card, serial number,
 * entry time, picture, device, user, plate and park, and it is later rewritten with exit details.
 * Records are looked up by card id or by card id plus entry time. Writes use RunProcedureSW and
 * read the first returned cell as a status. Lookups use RunProcedure and share DataRowToModel,
 * which maps only the first returned row. Every lookup catches all exceptions, logs them through
 * ExLog and returns null, so a null result can mean either no row or a failure.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;//Please add references
using PMS.Model.parkCharges;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:MonCdInOutInAreaInfoTemp
    /// </summary>
    public class MonCdInOutInAreaInfoTemp : IMonCdInOutInAreaInfoTemp
    {
        /// <summary>
        /// Returns true only when the first cell of the first result table is "0". A null DataSet
        /// or any other value gives false. The monthly payment handler reads "0" the opposite way,
        /// so check the procedure before copying either mapping.
        /// </summary>
        public bool Add(PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model)
        {

            int rows = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rparkId", MySqlDbType.VarChar,10)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.inDevAdr;
            parameters[5].Value = model.inUserCode;
            parameters[6].Value = model.inCarNo;
            parameters[7].Value = model.ParkID;

            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInAreaInfoTemp_ADD_C_WJ", out rows, parameters);
            if (ds == null)
            {
                return false;
            }
            // There is no try block here, so an empty result table makes this indexing throw to
            // the caller.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Passes all 17 columns, with id as the key plus every entry and exit field. Fields left
        /// unset on the model are therefore sent as the model's current values. A caller recording
        /// only an exit should start from a loaded record, for example one from GetModel.
        /// </summary>
        public bool Update(PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model)
        {
            int rows = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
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
					new MySqlParameter("rleaveTm", MySqlDbType.Int32),
					new MySqlParameter("rdealTag", MySqlDbType.Int32),
					new MySqlParameter("ris_stat", MySqlDbType.Int32),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("routCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rparkId", MySqlDbType.VarChar,10)};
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
            // The model's is_stat is sent as ris_stat but is read back from the statTag column in
            // DataRowToModel.
            parameters[13].Value = model.is_stat;
            parameters[14].Value = model.inCarNo;
            parameters[15].Value = model.outCarNo;
            parameters[16].Value = model.ParkID;

            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdInOutInAreaInfoTemp_Update_C_WJ", out rows, parameters);
            if (ds == null)
            {
                return false;
            }
            // Uses the same status mapping as Add: "0" gives true, and a null DataSet or any other
            // value gives false.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Looks up by card id alone. If the procedure returns several rows, only the first is
        /// mapped.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp GetModel(string cdId)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
                parameters[0].Value = cdId;

                PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoTemp_GetModel_C_WJ", parameters, "ds");
                return DataRowToModel(model, ds);
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Works like GetModel but calls the _TY procedure instead.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp GetModelTY(string cdId)
        {
            // 查询 in_temp表  特色停车场
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
                parameters[0].Value = cdId;

                PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoTemp_GetModel_TY", parameters, "ds");
                return DataRowToModel(model, ds);
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// 查询 in_temp表  特色停车场
        /// </summary>
        /// <param name="cdId"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp GetModelDescId(string cdId)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
                parameters[0].Value = cdId;

                PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp();
                // Calls the same _TY procedure with the same single parameter as GetModelTY, so
                // both methods return the same record for a given cdId.
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoTemp_GetModel_TY", parameters, "ds");
                return DataRowToModel(model, ds);
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Fills the passed model from row 0 of table 0 and returns it, or returns null when that
        /// table is empty. Numeric and date columns are parsed only when their text is non-empty.
        /// This covers DBNull, whose ToString is empty, and such fields keep the new model's
        /// starting values. Text columns are copied as they are, so a NULL becomes "". Unparseable
        /// text makes int.Parse or DateTime.Parse throw, and each caller catches that and returns
        /// null.
        /// </summary>
        private static PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp DataRowToModel(PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model, DataSet ds)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    // The value is converted to text and parsed back with the current culture. If
                    // the column arrives as a DateTime, this round trip through the default format
                    // keeps only whole seconds.
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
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
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                // The statTag column fills the model's is_stat field.
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.is_stat = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                // Unlike the other text columns, ParkID is assigned only when non-empty, so an
                // empty value leaves whatever the new model held.
                if (ds.Tables[0].Rows[0]["ParkID"].ToString() != "")
                {
                    model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                }
                return model;
            }
            return null;
        }
        /// <summary>
        /// Narrows the lookup to a card and an entry time, so a caller can pick one visit when a
        /// card has several. Whether the time must match exactly is decided inside the _Tao
        /// procedure.
        /// </summary>
        public PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp GetInAreaModelByInTm(string cdId, DateTime inTm)
        {

            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTm", MySqlDbType.DateTime)};
                parameters[0].Value = cdId;
                parameters[1].Value = inTm;
                PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp model = new PMS.Model.parkCharges.MonCdInOutInAreaInfoTemp();
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoTemp_GetModel_Tao", parameters, "ds");
                return DataRowToModel(model, ds);
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 只查询有效的车牌号 后补充 数据，保证车牌号一致性
        /// </summary>
        public DataTable GetModelNew(string cdId, DateTime NewInTm)
        {

            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rinTm", MySqlDbType.DateTime)};
                parameters[0].Value = cdId;
                parameters[1].Value = NewInTm;
                // Returns the raw first table without mapping, so the caller gets every row the
                // procedure yields rather than a single model. On any exception the method logs it
                // and returns null.
                return DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoTemp_GetModelNewTable_Tao", parameters, "ds").Tables[0];
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
    }
}
