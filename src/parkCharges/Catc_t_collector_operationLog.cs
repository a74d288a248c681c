/*
 * Inserts one collector operation-log record through a MySQL stored procedure and returns the
 * integer in the first cell of its first result row, or -1 when no parseable value comes back.
 */
using PMS.Model.parkCharges;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:Catc_t_collector_operationLog
    /// </summary>
    public class Catc_t_collector_operationLog : IDAL.parkCharges.ICatc_t_collector_operationLog
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.parkCharges.Catc_t_collector_operationLog model)
		{
			// These are filled by position with a running index below, so adding or reordering one
			// here must be matched there.
			MySqlParameter[] parameters = {                 
					new MySqlParameter("rid", MySqlDbType.Int32),					
					new MySqlParameter("rcollector_id", MySqlDbType.VarString),
					new MySqlParameter("rtype", MySqlDbType.Int32),
                    new MySqlParameter("rremark", MySqlDbType.VarString),
                    new MySqlParameter("rphoto", MySqlDbType.VarString),
                    new MySqlParameter("rpark_id", MySqlDbType.VarString),                   
                    new MySqlParameter("rdevAdr", MySqlDbType.VarString),
                    new MySqlParameter("rOperationMode", MySqlDbType.Int32)                     
            };
			
			int i = 0; 
			// The first parameter is an output slot that gets no input value, so model fields
			// start at index 1.
			parameters[i++].Direction = ParameterDirection.Output;									
			parameters[i++].Value = model.collector_id;
			parameters[i++].Value =model.type;
			parameters[i++].Value =model.remark;
			parameters[i++].Value =model.photo;
            parameters[i++].Value = model.park_id;            
            parameters[i++].Value = model.devAdr;
            parameters[i++].Value = model.OperationMode;
            string str_countSql = "Catc_t_collector_operationLog_Add_ZJD";
            DataSet ds = null;
            int effectLine = 0;
            ds = DbHelperMySQL.RunProcedureSW(str_countSql, ref effectLine, parameters);
            // Each check guards the next, so a missing or empty result goes to -1 instead of
            // throwing; a first cell of "17" returns 17, while "abc" returns -1.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != null && int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out effectLine))
            {
                return effectLine;
            }
            else
            {
                return -1;
            }          
        }

    }
}
