/*
 * Handles role records in the EmpRole table behind the IEmpRoleSqlHandle interface. Most of the
 * work goes to MySQL stored procedures through the DbHelperMySQL helper, and two reads are sent as
 * plain SQL text. Each method builds a fresh MySqlParameter array whose names and order must match
 * the procedure's parameters. It fills that array from its arguments or model, makes one helper
 * call and turns the reply into a bool, an int, a string or a DataSet. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.userInfoSetting;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.userInfoSetting
{
    /// <summary>
    /// 数据访问类:EmpRole
    /// </summary>
    public class EmpRoleSqlHandle : IEmpRoleSqlHandle
    {
        /// <summary>
        /// 是否存在权限组名称
        /// </summary>
        public bool Exists(string name)
        {
            // count goes to the helper by reference and is not read afterwards; the answer depends
            // only on the helper's return value and is true just when that value equals 1.
            int count = 2; //Please set the default value
            string procedureName = "EmpRole_Exists_Li";
            MySqlParameter[] parameters = {new MySqlParameter("rname", MySqlDbType.VarChar) };
            parameters[0].Value = name;
            if (DbHelperMySQL.RunProcedureC(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.userInfoSetting.EmpRole model)
        {
            int result=0;
            string procedureName = "EmpRole_ADD_Li";
            MySqlParameter[] parameters = {new MySqlParameter("rid",MySqlDbType.Int32),
					new MySqlParameter("rpmt_id",MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar),
                    new MySqlParameter("rValues", MySqlDbType.Int32)
             };
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.pmt_id;
            parameters[2].Value = model.name;
            parameters[3].Value = model.rValues;

            // The helper's count lands in result and is thrown away; the method's value is read
            // from the rid output parameter, so that read must stay after this call.
            DbHelperMySQL.RunProcedure(procedureName, ref result, parameters);
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.userInfoSetting.EmpRole model)
        {
            int count = 2; //Please set the default value
            string procedureName = "EmpRole_Update_Li";
            MySqlParameter[] parameters = {new MySqlParameter("rid",MySqlDbType.Int32),
					new MySqlParameter("rpmt_id",MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar),
                     new MySqlParameter("rValues", MySqlDbType.Int32)
             };
            parameters[0].Value = model.id;
            parameters[1].Value = model.pmt_id;
            parameters[2].Value = model.name;
            parameters[3].Value = model.rValues;
            // Success is judged from the first cell of the first returned table: the text "0"
            // gives true and anything else gives false. At least one table with one row must come
            // back, or the indexing throws.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, ref count, parameters);
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int result = 0;
            string procedureName = "EmpRole_Delete_Li";
            MySqlParameter[] parameters ={
                 new MySqlParameter("rid", MySqlDbType.Int32)
            };
            parameters[0].Value = id;
            // This uses the same first-cell check as Update but maps it to an int: "0" yields 0
            // and any other text yields 1, so 0 here pairs with the case Update reports as true.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, ref result, parameters);
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string name, string pmtName)
        {
            string procedureName = "EmpRole_GetList_Li";
            MySqlParameter[] parameters ={
                 new MySqlParameter("rname", MySqlDbType.VarChar),
                 new MySqlParameter("rpmtName", MySqlDbType.VarChar)
             };
            parameters[0].Value = name;
            parameters[1].Value = pmtName;
            return DbHelperMySQL.RunProcedure(procedureName, parameters, "EmpRole");
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int pmtId)
        {
            string procedureName = "EmpRole_GetRoleName_Li";
            MySqlParameter[] parameters ={
                 new MySqlParameter("rpmt_id", MySqlDbType.Int32)
             };
            parameters[0].Value = pmtId;
            return DbHelperMySQL.RunProcedure(procedureName, parameters, "EmpRole");
        }
        /// <summary>
        /// 获得权限类型
        /// </summary>
        public string GetPmt(int roleId)
        {
            // roleId is an int, so the concatenated text is only digits. The subquery maps the
            // role to its pmt_id and the outer query fetches that parkpmt name. If the helper
            // returns null or DBNull, Convert.ToString gives an empty string.
            return Convert.ToString(DbHelperMySQL.GetSingle("select name from parkpmt where id=(select pmt_id from EmpRole where id=" + roleId.ToString() + ")"));
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // The query text is built piece by piece: for Top=10, strWhere="" and filedOrder="id"
            // the result is select  id,pmt_id,name,rValues  FROM EmpRole  order by id limit 10.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" id,pmt_id,name,rValues ");
            strSql.Append(" FROM EmpRole ");
            // strWhere must not be null, because Trim is called on it; empty or blank text leaves
            // out the where clause, and any other text is inserted as written.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            // A Top of zero or below adds no limit clause, so every row that matches comes back.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }
    }
}
