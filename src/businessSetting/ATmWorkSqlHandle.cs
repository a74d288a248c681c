/*
 * Reads and writes ATmWork rows through named MySQL stored procedures, one per operation, by way
 * of the static DbHelperMySQL helper. Each method builds its own parameter array and fills it from
 * its arguments or from an ATmWork model. It then runs the procedure and turns the helper's result
 * into a bool, an int or a model. No state is kept between calls, so the methods can be called in
 * any order.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
using PMS.Model.businessSetting;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:ATmWorkSqlHandle
    /// </summary>
    public class ATmWorkSqlHandle : IATmWorkSqlHandle
    {
        /// <summary>
        /// The class holds no fields, and each method works only from its own arguments.
        /// </summary>
        public ATmWorkSqlHandle()
        { }


        #region  ExtensionMethod
        /// <summary>
        /// 检查名称是否存在
        /// </summary>
        public bool Exists(string name)
        {
            // cmdresult is passed by reference, but its value after the call is never read. The
            // answer comes only from the helper's return value: exactly 1 gives true, and anything
            // else gives false.
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar)			};
            parameters[0].Value = name;

            if (DbHelperMySQL.RunProcedureC("ATmWork_Exists_Li", ref cmdresult, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询ATmWork是否存在
        /// </summary>
        public DataSet GetList(string name, DateTime bgnTm, DateTime endTm)
        {
            // Any filtering by name and time range happens inside the procedure. This method only
            // forwards the three values and returns the DataSet as the helper gives it.
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rbgTm", MySqlDbType.DateTime),
					new MySqlParameter("rendTm", MySqlDbType.DateTime)			};
            parameters[0].Value = name;
            parameters[1].Value = bgnTm;
            parameters[2].Value = endTm;

            return DbHelperMySQL.RunProcedure("ATmWork_GetList_Li", parameters, "ATmWork");
        }
        /// <summary>
        /// 添加数据到ATmWork
        /// </summary>
        public int Add(ATmWork model)
        {
            int control = 0;//控制
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rbgnTm", MySqlDbType.DateTime),
					new MySqlParameter("rendTm", MySqlDbType.DateTime)};
            // rid is output only: the procedure writes the new row's id into it, and the method
            // returns that value. The cast on return therefore needs the procedure to have set an
            // integer. The helper's control value is ignored.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.endtm;

            DbHelperMySQL.RunProcedure("ATmWork_ADD_Li", ref control, parameters);
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新ATmWork
        /// </summary>
        public bool Update(ATmWork model)
        {
            int control = 0;//控制
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rbgnTm", MySqlDbType.DateTime),
					new MySqlParameter("rendTm", MySqlDbType.DateTime)			};
            // Unlike in Add, rid is an input here and selects the row to change. True comes back
            // only when the helper's return value is exactly 1; any other value, such as 0, gives
            // false.
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.bgnTm;
            parameters[3].Value = model.endtm;

            return DbHelperMySQL.RunProcedure("ATmWork_Update_Li", ref control, parameters) == 1;
        }
        /// <summary>
        /// 删除ATmWork
        /// </summary>
        public int Delete(int id)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            // The helper's result is turned into a status code: a return of 1 gives 0, and
            // anything else gives 1. A caller must not read the returned int as a count.
            if (DbHelperMySQL.RunProcedure("ATmWork_Delete_Li", ref cmdresult, parameters) == 1)
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = 1;
            }
            return cmdresult;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ATmWork GetModel(string name, DateTime bgnTm, DateTime endTm)
        {
            // Any exception inside, including a failing procedure call or a bad parse, is caught
            // and turned into null. That is the same value as for no matching row, so a caller
            // cannot tell the two apart.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rbgTm", MySqlDbType.DateTime),
					new MySqlParameter("rendTm", MySqlDbType.DateTime)			};
                parameters[0].Value = name;
                parameters[1].Value = bgnTm;
                parameters[2].Value = endTm;

                ATmWork model = new ATmWork();
                // Only the first row of the first table is read, and any further rows are ignored.
                DataSet ds = DbHelperMySQL.RunProcedure("ATmWork_GetModel_TY", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Empty text, which is what a DBNull column gives from ToString, leaves the
                    // field at whatever a new ATmWork holds by default.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    // name has no empty check, so a null column is copied in as an empty string.
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    if (ds.Tables[0].Rows[0]["bgnTm"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the column's text must parse
                        // under it.
                        model.bgnTm = DateTime.Parse(ds.Tables[0].Rows[0]["bgnTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["endTm"].ToString() != "")
                    {
                        model.endtm = DateTime.Parse(ds.Tables[0].Rows[0]["endTm"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
