/*
 * Implements IEmploymentPowInfo against MySQL for a permission record that belongs to a user code.
 * Update passes uCode and eleven permission text fields to the stored procedure
 * EmploymentPowInfo_Update_YS. GetModel reads the same fields plus id back through
 * EmploymentPowInfo_GetModel_YS. The class holds no state, and the two methods share nothing but
 * the DbHelperMySQL helper.
 */
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using IDAL.userInfoSetting;
using System.Data;

namespace MySqlDAL.userInfoSetting
{
    public class EmploymentPowInfo : IEmploymentPowInfo
    {
        public EmploymentPowInfo()
        {

        }

        public bool Update(PMS.Model.userInfoSetting.EmploymentPowInfo model)
        {
            int result = 0;
            // ruCode is declared here with size 10, while GetModel declares the same parameter
            // name with size 50.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rsysMsg", MySqlDbType.VarChar,50),
					new MySqlParameter("rhardwareMsg", MySqlDbType.VarChar,20),
					new MySqlParameter("rbusinessMsg", MySqlDbType.VarChar,20),
					new MySqlParameter("rareaMsg", MySqlDbType.VarChar,20),
					new MySqlParameter("ruserMsg", MySqlDbType.VarChar,20),
                    new MySqlParameter("rnowConsumeMsg", MySqlDbType.VarChar,20),
                    new MySqlParameter("rhisConsumeMsg", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdoLogMsg", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdayCash", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdataMng", MySqlDbType.VarChar,20),
                    new MySqlParameter("rspecial", MySqlDbType.VarChar,20)};
            parameters[0].Value = model.uCode;
            parameters[1].Value = model.sysMsg;
            parameters[2].Value = model.hardwareMsg;
            parameters[3].Value = model.businessMsg;
            parameters[4].Value = model.areaMsg;
            parameters[5].Value = model.userMsg;
            parameters[6].Value = model.nowConsumeMsg;
            parameters[7].Value = model.hisConsumeMsg;
            parameters[8].Value = model.doLogMsg;
            parameters[9].Value = model.dayCash;
            parameters[10].Value = model.dataMng;
            parameters[11].Value = model.special;

            result = DbHelperMySQL.RunProcedure("EmploymentPowInfo_Update_YS", ref result, parameters);
            // Success means the returned value is exactly 1. For example, 0, 2 or a negative value
            // all give false, which is stricter than the "> 0" checks of the handlers above.
            if (result == 1)
            {
                return true;

            }
            else
            {
                return false;
            }



        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.userInfoSetting.EmploymentPowInfo GetModel(string uCode)
        {

            MySqlParameter[] parameters = {
                     new MySqlParameter("ruCode", MySqlDbType.VarChar,50)};
            parameters[0].Value = uCode;
            PMS.Model.userInfoSetting.EmploymentPowInfo model = new PMS.Model.userInfoSetting.EmploymentPowInfo();
            DataSet ds = new DataSet();
            // The procedure decides which row matches uCode. The empty DataSet created just above
            // is replaced by its result.
            ds = DbHelperMySQL.RunProcedure("EmploymentPowInfo_GetModel_YS", parameters, "ds");

            // No matching row returns null, so callers must check for null before reading
            // permissions.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // id is parsed only when its text is non-empty, so a NULL id leaves the default
                // value. The text fields use ToString() directly, which turns a NULL column into
                // an empty string.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.uCode = ds.Tables[0].Rows[0]["uCode"].ToString();
                model.sysMsg = ds.Tables[0].Rows[0]["sysMsg"].ToString();
                model.hardwareMsg = ds.Tables[0].Rows[0]["hardwareMsg"].ToString();
                model.businessMsg = ds.Tables[0].Rows[0]["businessMsg"].ToString();
                model.areaMsg = ds.Tables[0].Rows[0]["areaMsg"].ToString();
                model.userMsg = ds.Tables[0].Rows[0]["userMsg"].ToString();
                model.nowConsumeMsg = ds.Tables[0].Rows[0]["nowConsumeMsg"].ToString();
                model.hisConsumeMsg = ds.Tables[0].Rows[0]["hisConsumeMsg"].ToString();
                model.doLogMsg = ds.Tables[0].Rows[0]["doLogMsg"].ToString();
                model.dayCash = ds.Tables[0].Rows[0]["dayCash"].ToString();
                model.dataMng = ds.Tables[0].Rows[0]["dataMng"].ToString();
                model.special = ds.Tables[0].Rows[0]["special"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }
    }
}
