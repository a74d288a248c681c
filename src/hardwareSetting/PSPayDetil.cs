/*
 * Inserts one payment record by passing every field of a PSPaydetail model to a stored procedure.
 * It then turns the first cell the procedure returns into a 1-or-0 success flag. Add builds a
 * fixed-order parameter array and fills it by index from the model. It runs the procedure through
 * DbHelperMySQL.RunProcedureSW and judges the outcome from the returned DataSet rather than from
 * the ref value.
 */
using System;
using System.Data.SqlClient;
using PMS.Model.hardwareSetting;
using PMS.DBUtility;
using System.Data;
using MySql.Data.MySqlClient;
using Common;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// The class declares no fields, so one instance can serve any number of Add calls without
    /// carrying anything between them.
    /// </summary>
    public class PSPayDetil : IDAL.hardwareSetting.IPSPayDetil
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PSPaydetail model)
        {
            // result goes to the helper by ref, but every path below overwrites it before
            // returning. The method's answer therefore depends only on the DataSet, or on its
            // absence.
            int result = 0;
            DataSet DS;
            // This array's order is what the index assignments below rely on. Slot 0 is the rID
            // output and slots 1 to 31 take model fields in the same order. Inserting or removing
            // a parameter here shifts every later index, so both blocks must change together.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {                    
					new MySql.Data.MySqlClient.MySqlParameter("rID",MySqlDbType.Int32,4),
                    new MySql.Data.MySqlClient.MySqlParameter("rPSPayDetilID", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rTradingID", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rPayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rShouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rRealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rOddChange", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill1", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill5", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill10", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill20", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill50", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill100", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Bill500", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Coin1", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rR_Coin05", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Coin1", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Coin05", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill1", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill5", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill10", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill20", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill50", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rC_Bill100", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySql.Data.MySqlClient.MySqlParameter("rPayMode", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rPayAdress", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rChargeMode", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rDataStatus", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rUpDownTime", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rAddMsg1", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rAddMsg2", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rAddMsg3", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};            
			// rID is marked Output so the procedure can write a value back into it; it receives no
			// input value from the model.
			parameters[0].Direction = ParameterDirection.Output;
            // Each model field is copied into the slot whose name matches it, for example PayTm
            // into slot 3 (rPayTm) and AddMsg3 into slot 31 (rAddMsg3).
            parameters[1].Value = model.PSPayDetailID;
            parameters[2].Value = model.TradingID;
            parameters[3].Value = model.PayTm;
            parameters[4].Value = model.ShouldPay;
            parameters[5].Value = model.RealPay;
            parameters[6].Value = model.OddChange;
            parameters[7].Value = model.R_Bill1;
            parameters[8].Value = model.R_Bill5;
            parameters[9].Value = model.R_Bill10;
            parameters[10].Value = model.R_Bill20;
            parameters[11].Value = model.R_Bill50;
            parameters[12].Value = model.R_Bill100;
            parameters[13].Value = model.R_Bill500;
            parameters[14].Value = model.R_Coin1;
            parameters[15].Value = model.R_Coin05;
            parameters[16].Value = model.C_Coin1;
            parameters[17].Value = model.C_Coin05;
            parameters[18].Value = model.C_Bill1;
            parameters[19].Value = model.C_Bill5;
            parameters[20].Value = model.C_Bill10;
            parameters[21].Value = model.C_Bill20;
            parameters[22].Value = model.C_Bill50;
            parameters[23].Value = model.C_Bill100;
            parameters[24].Value = model.PayMode;
            parameters[25].Value = model.PayAdress;
            parameters[26].Value = model.ChargeMode;
            parameters[27].Value = model.DataStatus;
            parameters[28].Value = model.UpDownTime;
            parameters[29].Value = model.AddMsg1;
            parameters[30].Value = model.AddMsg2;
            parameters[31].Value = model.AddMsg3;
            // The procedure's first result set is what decides success below, not the number of
            // affected rows.
            DS = DbHelperMySQL.RunProcedureSW("PSPayDetil_ADD_TY", ref result, parameters);
            // A null DataSet from the helper is reported as 0, the same answer as a failed insert.
            if (DS==null)
            {
                return 0;
            }
            // The procedure must return at least one table with at least one row, since an empty
            // result makes this indexing throw. A first cell reading "0" maps to 1 (success). Any
            // other text, for example "1" or "-1", maps to 0.
            if (DS.Tables[0].Rows[0][0].ToString()=="0")
            {
                result = 1;
            }else
            {
                result = 0;
            }
            // Only 0 or 1 can reach this return, so callers can treat the value as a flag.
            return result;
        }
    }
}
