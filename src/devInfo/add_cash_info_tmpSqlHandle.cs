/*
 * Reads and writes add_cash_info_tmp records only through MySQL stored procedures run by
 * DbHelperMySQL. Add and Update copy fields of a PMS.Model.devInfo.add_cash_info_tmp into
 * parameter arrays whose names and order must match the procedures' own parameters. GetModelList
 * asks a procedure for the rows of one device address and deal time, then turns each row into a
 * model through DataRowToModel. The class holds no state between calls, so its methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.devInfo
{
	 	//add_cash_info_tmp
		public class add_cash_info_tmpSqlHandle
	{
   	 
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PMS.Model.devInfo.add_cash_info_tmp model)
		{
            // Parameter names carry an r prefix that matches the procedure's arguments. Values are
            // set by index below, so the order of this array and the order of the Value
            // assignments must stay in step.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,10)
                    };
            parameters[0].Value = model.uCode;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.denominationID;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;

            string strP = "add_cash_info_tmp_ADD_LK";////创建行的处理模块名
            int result = 0;

            IDataParameter[] parametersP = parameters;
            // Add returns the constant 0 below, so the value the helper writes into the ref result
            // never reaches the caller.
            DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);    //插入数据

            return 0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.devInfo.add_cash_info_tmp model)
		{
            int result = 0;

            // Sixteen parameters. The first six carry the deal itself; the rest carry the status
            // flag, shift number, shift and module times, and five message fields. Unlike Add,
            // addID is sent here and denominationID is not.
            MySqlParameter[] parameters = {
					new MySqlParameter("raddID", MySqlDbType.VarChar,50),
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,10),

					new MySqlParameter("rstatTag", MySqlDbType.Int32,4),
					new MySqlParameter("rshiftNum", MySqlDbType.Int32,4),
                    new MySqlParameter("rstartShiftTm", MySqlDbType.DateTime),
					new MySqlParameter("rendShiftTm", MySqlDbType.DateTime),
					new MySqlParameter("rmoduleStartTm", MySqlDbType.DateTime),
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg5", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.addID;
            parameters[1].Value = model.uCode;
            parameters[2].Value = model.devAdr;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;
            parameters[6].Value = model.statTag;
            parameters[7].Value = model.shiftNum;
            parameters[8].Value = model.startShiftTm;
            parameters[9].Value = model.endShiftTm;
            parameters[10].Value = model.moduleStartTm;
            parameters[11].Value = model.addMsg1;
            parameters[12].Value = model.addMsg2;
            parameters[13].Value = model.addMsg3;
            parameters[14].Value = model.addMsg4;
            parameters[15].Value = model.addMsg5;
            string strP = "add_cash_info_tmp_Update_LK";////创建行的处理模块名
            IDataParameter[] parametersP = parameters;
            DbHelperMySQL.RunProcedure(strP, ref result, parametersP);


            // Success depends only on the helper writing a value above zero into result; 0 or a
            // negative value gives false.
            return result > 0;
		}
        public List<PMS.Model.devInfo.add_cash_info_tmp> GetModelList(string devAdr, DateTime dealTm)
        {
            List < PMS.Model.devInfo.add_cash_info_tmp >  list=new List<PMS.Model.devInfo.add_cash_info_tmp >();
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime)};
            parameters[0].Value = devAdr;
            parameters[1].Value = dealTm;
            string strP = "add_cash_info_tmp_GetModelList_LK";////创建行的处理模块名
            DataSet ds;
            IDataParameter[] parametersP = parameters;
            // The dataset is requested under the table name "ds", but only Tables[0] is read
            // below.
            ds = DbHelperMySQL.RunProcedure(strP, parametersP, "ds");
            // When no row matches, the method returns null rather than an empty list, so callers
            // must test for null before iterating.
            if (ds.Tables[0].Rows.Count > 0)
                {
                
                for (int n = 0; n < ds.Tables[0].Rows.Count; n++)
                    {
                    // The list keeps rows in the order the procedure returned them.
                    list.Add(DataRowToModel(ds.Tables[0].Rows[n]));
                    }
                return list;
                }
            else
                {
                return null;
                }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.devInfo.add_cash_info_tmp DataRowToModel(DataRow row)
        {
		 PMS.Model.devInfo.add_cash_info_tmp model=new PMS.Model.devInfo.add_cash_info_tmp();
			// A null row yields a model with every field left at its default. Columns are looked
			// up by name, so a result set that lacks any of these columns makes the indexer throw
			// rather than skip that column.
			if (row != null)
			{
				// A database NULL arrives as DBNull, which is not null but has an empty
				// ToString(). The empty-string test is therefore what skips NULL columns before
				// the text is parsed as a number or date.
				if(row["Id"]!=null && row["Id"].ToString()!="")
				{
					model.Id= int.Parse(row["Id"].ToString());
				}
				// String columns get only the null test, so a NULL value becomes an empty string
				// in the model.
				if(row["addID"] != null)
				{
					model.addID = row["addID"].ToString();
				}
				if(row["uCode"] != null)
				{
					model.uCode = row["uCode"].ToString();
				}
				if(row["devAdr"] != null)
				{
					model.devAdr = row["devAdr"].ToString();
				}
				if(row["denominationID"] != null)
				{
					model.denominationID = row["denominationID"].ToString();
				}
				if(row["count"]!=null && row["count"].ToString()!="")
				{
					model.count= int.Parse(row["count"].ToString());
				}
				if(row["dealTm"]!=null && row["dealTm"].ToString()!="")
				{
					model.dealTm= DateTime.Parse(row["dealTm"].ToString());
				}
				if(row["totalAmount"]!=null && row["totalAmount"].ToString()!="")
				{
					model.totalAmount= decimal.Parse(row["totalAmount"].ToString());
				}
				if(row["statTag"]!=null && row["statTag"].ToString()!="")
				{
					// statTag is true for "1" or any casing of "true", and false for every other
					// non-empty text. For example, "True" lowers to "true" and gives true, while
					// "0" gives false; an empty value keeps the default.
					if((row["statTag"].ToString()=="1")||(row["statTag"].ToString().ToLower()=="true"))
					{
						model.statTag= true;
					}
					else
					{
						model.statTag= false;
					}
				}
				if(row["shiftNum"]!=null && row["shiftNum"].ToString()!="")
				{
					model.shiftNum= int.Parse(row["shiftNum"].ToString());
				}
				if(row["startShiftTm"]!=null && row["startShiftTm"].ToString()!="")
				{
					model.startShiftTm= DateTime.Parse(row["startShiftTm"].ToString());
				}
				if(row["endShiftTm"]!=null && row["endShiftTm"].ToString()!="")
				{
					model.endShiftTm= DateTime.Parse(row["endShiftTm"].ToString());
				}
				if(row["moduleStartTm"]!=null && row["moduleStartTm"].ToString()!="")
				{
					model.moduleStartTm= DateTime.Parse(row["moduleStartTm"].ToString());
				}
				if(row["addMsg1"] != null)
				{
					model.addMsg1 = row["addMsg1"].ToString();
				}
				if(row["addMsg2"] != null)
				{
					model.addMsg2 = row["addMsg2"].ToString();
				}
				if(row["addMsg3"] != null)
				{
					model.addMsg3 = row["addMsg3"].ToString();
				}
				if(row["addMsg4"] != null)
				{
					model.addMsg4 = row["addMsg4"].ToString();
				}
				if(row["addMsg5"] != null)
				{
					model.addMsg5 = row["addMsg5"].ToString();
				}
			}
			return model;
		}


    }
}
