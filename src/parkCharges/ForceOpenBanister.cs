/*
 * Wraps three stored procedures for forced barrier openings. One records an opening by user,
 * device, picture and reason. One lists openings for a user name within a time span. One runs an
 * export procedure that also receives a path. Each method fills a positional MySqlParameter array
 * and hands it to DbHelperMySQL, and no state is kept between calls.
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
	/// 数据访问类:强开道闸	
	/// </summary>
	public class ForceOpenBanister : IForceOpenBanister
    {
        public ForceOpenBanister()
		{
        }

        /// <summary>
        /// Values are assigned by array index, so the order of the parameter declarations and the
        /// index assignments below must stay in step with each other and with the procedure's
        /// argument list.
        /// </summary>
        public bool Add(PMS.Model.parkCharges.ForceOpenBanister model)
        {
            int rows = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevPic", MySqlDbType.VarChar,50),
					new MySqlParameter("ropenReason", MySqlDbType.VarChar,100)};
            parameters[0].Value = model.userCode;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.devPic;
            parameters[3].Value = model.openReason;

            // Success is reported only when the helper returns exactly 1. The rows out value is
            // never consulted.
            return (DbHelperMySQL.RunProcedure("ForceOpenBanister_ADD_YS", out rows, parameters) == 1);
        }

        /// <summary>
        /// The result is the table named "ds" that the helper fills. tmBgn and tmEnd are passed
        /// through unchanged, so the procedure decides whether the bounds are inclusive.
        /// </summary>
        public DataTable GetForceOpenBanister(string uName, DateTime tmBgn, DateTime tmEnd)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
                    new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
            parameters[0].Value = uName;
            parameters[1].Value = tmBgn;
            parameters[2].Value = tmEnd;

            return DbHelperMySQL.RunProcedure("ForceOpenBanister_GetList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// Takes the same filters as GetForceOpenBanister plus a path, which is sent as rpath with
        /// no declared size. The method itself writes nothing and returns whatever table the
        /// procedure yields.
        /// </summary>
        public DataTable ExportForceOpenBanister(string uName, DateTime tmBgn, DateTime tmEnd, string path)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime),
                    new MySqlParameter("rpath", MySqlDbType.VarChar)};
            parameters[0].Value = uName;
            parameters[1].Value = tmBgn;
            parameters[2].Value = tmEnd;
            parameters[3].Value = path;

            return DbHelperMySQL.RunProcedure("ForceOpenBanister_Export_Tao", parameters, "ds").Tables["ds"];
        }
    }
}
