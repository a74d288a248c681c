/*
 * Updates and lists entry-area device settings in MySQL, using stored procedures only. Update
 * copies a model's area name, device address and 29 line values into 31 positional parameters and
 * runs the update procedure. GetListDevAdr runs a listing procedure that takes no arguments and
 * returns its result set as it comes. The class keeps no state, so the two methods can be called
 * in any order, and each one goes straight through DbHelperMySQL.
 */
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.hardwareSetting;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 数据访问类:TckInInfo
	/// </summary>
    public class TckInInfo : ITckInInfo
	{
       
        #region  BasicMethod


        #region  ExtensionMethod
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Update(PMS.Model.hardwareSetting.TckInInfo model)
        {
            int rows = 0;
            // Names and order here must match the parameter list of the stored procedure. The
            // values are set by index below: index 0 is the area name (up to 10 characters), index
            // 1 is the device address, and index n+1 holds line n, so line29 lands in
            // parameters[30].
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaName", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rline1", MySqlDbType.VarChar,50),
					new MySqlParameter("rline2", MySqlDbType.VarChar,50),
					new MySqlParameter("rline3", MySqlDbType.VarChar,50),
					new MySqlParameter("rline4", MySqlDbType.VarChar,50),
					new MySqlParameter("rline5", MySqlDbType.VarChar,50),
					new MySqlParameter("rline6", MySqlDbType.VarChar,50),
					new MySqlParameter("rline7", MySqlDbType.VarChar,50),
					new MySqlParameter("rline8", MySqlDbType.VarChar,50),
					new MySqlParameter("rline9", MySqlDbType.VarChar,50),
					new MySqlParameter("rline10", MySqlDbType.VarChar,50),
					new MySqlParameter("rline11", MySqlDbType.VarChar,50),
					new MySqlParameter("rline12", MySqlDbType.VarChar,50),
					new MySqlParameter("rline13", MySqlDbType.VarChar,50),
					new MySqlParameter("rline14", MySqlDbType.VarChar,50),
					new MySqlParameter("rline15", MySqlDbType.VarChar,50),
					new MySqlParameter("rline16", MySqlDbType.VarChar,50),
					new MySqlParameter("rline17", MySqlDbType.VarChar,50),
					new MySqlParameter("rline18", MySqlDbType.VarChar,50),
					new MySqlParameter("rline19", MySqlDbType.VarChar,50),
					new MySqlParameter("rline20", MySqlDbType.VarChar,50),
					new MySqlParameter("rline21", MySqlDbType.VarChar,50),
					new MySqlParameter("rline22", MySqlDbType.VarChar,50),
					new MySqlParameter("rline23", MySqlDbType.VarChar,50),
					new MySqlParameter("rline24", MySqlDbType.VarChar,50),
					new MySqlParameter("rline25", MySqlDbType.VarChar,50),
					new MySqlParameter("rline26", MySqlDbType.VarChar,50),
					new MySqlParameter("rline27", MySqlDbType.VarChar,50),
					new MySqlParameter("rline28", MySqlDbType.VarChar,50),
					new MySqlParameter("rline29", MySqlDbType.VarChar,50)};
            // Each assignment depends on the array order above. Adding a parameter in the middle
            // moves every later index and quietly feeds each line value into the wrong procedure
            // argument.
            parameters[0].Value = model.areaName;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.line1;
            parameters[3].Value = model.line2;
            parameters[4].Value = model.line3;
            parameters[5].Value = model.line4;
            parameters[6].Value = model.line5;
            parameters[7].Value = model.line6;
            parameters[8].Value = model.line7;
            parameters[9].Value = model.line8;
            parameters[10].Value = model.line9;
            parameters[11].Value = model.line10;
            parameters[12].Value = model.line11;
            parameters[13].Value = model.line12;
            parameters[14].Value = model.line13;
            parameters[15].Value = model.line14;
            parameters[16].Value = model.line15;
            parameters[17].Value = model.line16;
            parameters[18].Value = model.line17;
            parameters[19].Value = model.line18;
            parameters[20].Value = model.line19;
            parameters[21].Value = model.line20;
            parameters[22].Value = model.line21;
            parameters[23].Value = model.line22;
            parameters[24].Value = model.line23;
            parameters[25].Value = model.line24;
            parameters[26].Value = model.line25;
            parameters[27].Value = model.line26;
            parameters[28].Value = model.line27;
            parameters[29].Value = model.line28;
            parameters[30].Value = model.line29;

            // The device address is sent as an ordinary parameter, so the procedure decides which
            // row it updates. Update returns nothing, so the caller gets no count of changed rows.
            DbHelperMySQL.RunProcedure("TckInInfo_Update_YS", ref rows, parameters);
        }

        #endregion  ExtensionMethod

        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 获取入口区域所有设备地址
        /// </summary>
        public DataSet GetListDevAdr()
        {
            // Null stands in for the parameter array because this procedure takes no arguments.
            // The rows come back in a DataSet table under the name "ds".
            return DbHelperMySQL.RunProcedure("TckInInfo_GetListDevAdr_YS", null, "ds");
        }

        #endregion  ExtensionMethod
    }
}
