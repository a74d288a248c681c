/*
 * Reads and writes VIP card records in MySQL by calling stored procedures through DbHelperMySQL.
 * Each method builds a MySqlParameter array, fills it by index from a model or from arguments,
 * runs one procedure, and turns the helper's result into a flag, a row-count check or a model. The
 * methods share no state, so they can be called in any order. Lookups use the first row of the
 * first returned table. Writes never return the stored row itself.
 */
using System;
using PMS.Model.businessSetting;
using System.Data;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
    public class VIPCdKdInfo:IDAL.businessSetting.IVIPCdKdInfo
    {
        public VIPCdKdInfo()
        { }
        /// <summary>
        /// Passes the column "id" and the table VIPCdKdInfo to the shared helper, so the result
        /// depends only on that table's id column and on no argument.
        /// </summary>
        public int GetMaxId()
        {
            return PMS.DBUtility.DbHelperMySQL.GetMaxID("id", "VIPCdKdInfo");
        }


        /// <summary>
        /// Asks the exists procedure about a name. Only a helper result of exactly 1 counts as
        /// present; 0 or any other value gives false.
        /// </summary>
        public bool Exists(string name)
        {
            int result=0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = name;

            // The helper also fills result through ref, but the decision rests on the returned
            // value alone.
            if (DbHelperMySQL.RunProcedureC("VIPCdKdInfo_Exists_Tao",ref result, parameters)==1)
            {

                return true;
            }
            else
            {
                return false;
            }
        }        
        /// <summary>
        /// Inserts a record through the add procedure. The return is a flag, not the new key: 1
        /// when the helper returns 0, otherwise 0. The id filled through ref is not passed on.
        /// </summary>
        public int Add(PMS.Model.businessSetting.VIPCdKdInfo model)
        {
            int id=0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rrateId", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rStIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rEndIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rMsg1", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rMsg2", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rExchangeInte", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rExchangeMoney", MySql.Data.MySqlClient.MySqlDbType.Int32,3)};
            // Values are set by index, so each index must match the parameter declared at that
            // position above. Reordering one list without the other sends a value under the wrong
            // name.
            parameters[0].Value = model.name;
            parameters[1].Value = model.rateId;
            parameters[2].Value = model.StIntegral;
            parameters[3].Value = model.EndIntegral;
            parameters[4].Value = model.Msg1;
            parameters[5].Value = model.Msg2;
            parameters[6].Value = model.ExchangeInte;
            parameters[7].Value = model.ExchangeMoney;

            if (DbHelperMySQL.RunProcedure("VIPCdKdInfo_ADD_Tao",ref id, parameters)==0)
            {

                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Judges success by the row count written back through ref, not by the helper's return
        /// value. Because rowsAffected starts at 0, the result is also false when the helper leaves
        /// it untouched or no row has the given id.
        /// </summary>
        public bool Update(PMS.Model.businessSetting.VIPCdKdInfo model)
        {
            int rowsAffected=0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rrateId", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rStIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rEndIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rMsg1", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rMsg2", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rExchangeInte", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rExchangeMoney", MySql.Data.MySqlClient.MySqlDbType.Int32,3)};
            // Unlike Add, the id comes first, as rid, so the procedure can find the row to change.
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.rateId;
            parameters[3].Value = model.StIntegral;
            parameters[4].Value = model.EndIntegral;
            parameters[5].Value = model.Msg1;
            parameters[6].Value = model.Msg2;
            parameters[7].Value = model.ExchangeInte;
            parameters[8].Value = model.ExchangeMoney;

            DbHelperMySQL.RunProcedure("VIPCdKdInfo_Update_Tao", ref rowsAffected, parameters);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        
        /// <summary>
        /// Removes the row with the given id. As in Update, true needs a positive row count written
        /// back through ref, so an id with no row gives false.
        /// </summary>
        public bool Delete(int id)
        {
            int rowsAffected=0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,3)};
            parameters[0].Value = id;

            DbHelperMySQL.RunProcedure("VIPCdKdInfo_Delete_Tao", ref rowsAffected, parameters);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
      
      /// <summary>
      /// Looks up one record by an integral value and a name, and maps the first returned row onto
      /// a new model. Extra rows are ignored, and null is returned when the procedure yields no
      /// rows.
      /// </summary>
      public PMS.Model.businessSetting.VIPCdKdInfo GetModel(int Integral, string name)
      {
          MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rIntegral",MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = Integral;
            parameters[1].Value = name;

            PMS.Model.businessSetting.VIPCdKdInfo model = new PMS.Model.businessSetting.VIPCdKdInfo();

            DataSet ds = DbHelperMySQL.RunProcedure("VIPCdKdInfo_GetModel_Tao", parameters, "ds");

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Each column is copied only when it is neither null nor empty text. A database
                // NULL comes back as DBNull, whose ToString is empty, so the property keeps its
                // default: a NULL Msg2 leaves model.Msg2 unset, while a rateId of "7" becomes 7.
                // Numeric columns go through int.Parse, which throws if the text is not an
                // integer.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["name"] != null && ds.Tables[0].Rows[0]["name"].ToString() != "")
                {
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                }
                if (ds.Tables[0].Rows[0]["rateId"] != null && ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["StIntegral"] != null && ds.Tables[0].Rows[0]["StIntegral"].ToString() != "")
                {
                    model.StIntegral = int.Parse(ds.Tables[0].Rows[0]["StIntegral"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndIntegral"] != null && ds.Tables[0].Rows[0]["EndIntegral"].ToString() != "")
                {
                    model.EndIntegral = int.Parse(ds.Tables[0].Rows[0]["EndIntegral"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExchangeInte"] != null && ds.Tables[0].Rows[0]["ExchangeInte"].ToString() != "")
                {
                    model.ExchangeInte = int.Parse(ds.Tables[0].Rows[0]["ExchangeInte"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExchangeMoney"] != null && ds.Tables[0].Rows[0]["ExchangeMoney"].ToString() != "")
                {
                    model.ExchangeMoney = int.Parse(ds.Tables[0].Rows[0]["ExchangeMoney"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Msg1"] != null && ds.Tables[0].Rows[0]["Msg1"].ToString() != "")
                {
                    model.Msg1 = ds.Tables[0].Rows[0]["Msg1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Msg2"] != null && ds.Tables[0].Rows[0]["Msg2"].ToString() != "")
                {
                    model.Msg2 = ds.Tables[0].Rows[0]["Msg2"].ToString();
                }

                // Properties whose columns were skipped above keep the values they had when the
                // model was constructed.
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the list procedure with no parameters and returns its DataSet unchanged, naming the
        /// result table VIPCdKdInfo so callers can fetch it by that name.
        /// </summary>
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("VIPCdKdInfo_GetList_Tao", null, "VIPCdKdInfo");
        }
    
      
    }
}
