/*
 * Stores and queries LED screen layout records through stored procedures and one plain SQL query
 * run by DbHelperMySQL. The existence checks map a helper result of exactly 1 to true.
 * ExistsByIndex and Exists call RunProcedureC, while ExistsByArea and ExistsByDir call
 * RunProcedure. Add and Update send only the part of the model's area before the first comma.
 * Delete reads a status from the DataSet returned by RunProcedureSW, and GetModel copies only four
 * columns into a new LEDInfo. The class has no fields, so each call stands alone.
 */
using IDAL.hardwareSetting;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using PMS.Model.hardwareSetting;
using System;
using System.Data;
using System.Linq;

namespace MySqlDAL.hardwareSetting
{
    public class LEDInfoSqlHandle : ILEDInfoSqlHandle
    {
        /// <summary>
        /// The constructor does nothing because the class keeps no state.
        /// </summary>
        public LEDInfoSqlHandle()
        {
        }
        /// <param name="cardNum">卡号</param>
        /// <param name="index">序号</param>
        /// <returns></returns>
        public Boolean ExistsByIndex(int cardNum, int index)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardNum",MySqlDbType.Int32),  
                                    new MySqlParameter("rindex",MySqlDbType.Int32)
                                    };
            parameters[0].Value = cardNum;
            parameters[1].Value = index;
            // This check goes through RunProcedureC, as Exists does, and returns true only when
            // the helper gives 1.
            if (DbHelperMySQL.RunProcedureC("LEDInfo_ExistsByIndex_TY", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //多屏
        public Boolean Exists(int cardAdr)
        {
            //1:数据存在，0：数据不存在
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardAdr",MySqlDbType.Int32)
                                    };
            parameters[0].Value = cardAdr;
            // Any helper result other than 1 is reported as not existing.
            if (DbHelperMySQL.RunProcedureC("LEDInfo_Exists_Li", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public Boolean ExistsByArea(int cardNum, int index, int area)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardNum",MySqlDbType.Int32),  
                                    new MySqlParameter("rindex",MySqlDbType.Int32),
                                    new MySqlParameter("rarea",MySqlDbType.Int32)
                                    };
            parameters[0].Value = cardNum;
            parameters[1].Value = index;
            parameters[2].Value = area;
            // Unlike ExistsByIndex and Exists, this check calls RunProcedure rather than
            // RunProcedureC.
            if (DbHelperMySQL.RunProcedure("LEDInfo_ExistsByArea_TY", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public Boolean ExistsByDir(int cardNum, int index, int area, int dir)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardNum",MySqlDbType.Int32),  
                                    new MySqlParameter("rindex",MySqlDbType.Int32),
                                    new MySqlParameter("rarea",MySqlDbType.Int32),
                                    new MySqlParameter("rdir",MySqlDbType.Int32)
                                    };
            parameters[0].Value = cardNum;
            parameters[1].Value = index;
            parameters[2].Value = area;
            parameters[3].Value = dir;
            if (DbHelperMySQL.RunProcedure("LEDInfo_ExistsByDir_TY", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public Boolean Add(LEDInfo model)
        {
            int i;
            // Default used when the model's area has an empty first part.
            string area = "0";

            // Split always yields at least one element for a non-null string: "3,5" gives "3",
            // while ",5" or "" give an empty string and leave area as "0". A null area throws
            // here.
            if (!String.IsNullOrEmpty(model.area.Split(',')[0]))
            {
                area = model.area.Split(',')[0];
            }

            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardAdr",MySqlDbType.Int32),  
                                    new MySqlParameter("rscreeWidth",MySqlDbType.Int32),  
                                    new MySqlParameter("rscreeHeight",MySqlDbType.Int32),  
                                    new MySqlParameter("rname",MySqlDbType.VarChar,20),  
                                    new MySqlParameter("rdirection",MySqlDbType.Int32),  
                                    new MySqlParameter("rarea",MySqlDbType.Int32),  
                                    new MySqlParameter("rx_index",MySqlDbType.Int32),  
                                    new MySqlParameter("ry_index",MySqlDbType.Int32)  
                                    };
            parameters[0].Value = model.cardAdr;
            parameters[1].Value = model.screeWidth;
            parameters[2].Value = model.screeHeight;
            parameters[3].Value = model.name;
            parameters[4].Value = model.direction;
            parameters[5].Value = area;
            parameters[6].Value = model.x_index;
            parameters[7].Value = model.y_index;

            // Only a helper result of exactly 1 counts as a successful insert.
            int count = DbHelperMySQL.RunProcedure("LEDInfo_ADD_Li", out i, parameters);

            if (count == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public Boolean Update(LEDInfo model)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardAdr",MySqlDbType.Int32),  
                                    new MySqlParameter("rscreeWidth",MySqlDbType.Int32),  
                                    new MySqlParameter("rscreeHeight",MySqlDbType.Int32),  
                                    new MySqlParameter("rname",MySqlDbType.VarChar,20),  
                                    new MySqlParameter("rdirection",MySqlDbType.Int32),  
                                    new MySqlParameter("rarea",MySqlDbType.Int32),  
                                    new MySqlParameter("rx_index",MySqlDbType.Int32),  
                                    new MySqlParameter("ry_index",MySqlDbType.Int32),  
                                    new MySqlParameter("rid",MySqlDbType.Int32)  
                                    };
            parameters[0].Value = model.cardAdr;
            parameters[1].Value = model.screeWidth;
            parameters[2].Value = model.screeHeight;
            parameters[3].Value = model.name;
            parameters[4].Value = model.direction;
            // As in Add, only the first part of area is sent, and an empty first part falls
            // back to "0".
            parameters[5].Value = String.IsNullOrEmpty(model.area.Split(',')[0]) ? "0" : model.area.Split(',')[0];
            parameters[6].Value = model.x_index;
            parameters[7].Value = model.y_index;
            // The id is the last parameter and identifies which record the other eight values are
            // written to.
            parameters[8].Value = model.id;

            if (DbHelperMySQL.RunProcedure("LEDInfo_Update_Li", out i, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public int Delete(String ledId)
        {
            int i;

            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rledId",MySqlDbType.VarChar,50)
                                    };
            parameters[0].Value = ledId;

            // RunProcedureSW returns a DataSet, or null, instead of an integer.
            DataSet da = DbHelperMySQL.RunProcedureSW("LEDInfo_Delete_Li", out i, parameters);

            if (da == null)
            {
                // A null DataSet is reported as 1.
                return 1;
            }
            else
            {
                // The first cell of the first row decides the result: "0" gives 0 and any other
                // text, such as "2", gives 1. An empty first table throws here.
                if (da.Tables[0].Rows[0][0].ToString() == "0")
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                return i;
            }
        }
        public LEDInfo GetModel(String devAdr)
        {
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50)
                                    };
            parameters[0].Value = devAdr;

            // The model is created before the query but is only returned when a row is found.
            LEDInfo model = new LEDInfo();
            DataSet da = DbHelperMySQL.RunProcedure("LEDInfo_GetModel_Li", parameters, "ds");

            // With no matching row the method returns null, not an empty model.
            if (da.Tables[0].Rows.Count > 0)
            {
                // A DBNull column turns into "" through ToString and is skipped, leaving the
                // model's default value; non-numeric text makes int.Parse throw.
                if (da.Tables[0].Rows[0]["direction"].ToString() != "")
                {
                    model.direction = int.Parse(da.Tables[0].Rows[0]["direction"].ToString());
                }
                if (da.Tables[0].Rows[0]["area"].ToString() != "")
                {
                    model.area = da.Tables[0].Rows[0]["area"].ToString();
                }
                if (da.Tables[0].Rows[0]["x_index"].ToString() != "")
                {
                    model.x_index = int.Parse(da.Tables[0].Rows[0]["x_index"].ToString());
                }
                if (da.Tables[0].Rows[0]["y_index"].ToString() != "")
                {
                    model.y_index = int.Parse(da.Tables[0].Rows[0]["y_index"].ToString());
                }

                // Only direction, area, x_index and y_index are filled in; cardAdr, name, the
                // sizes and id keep the values a new LEDInfo has.
                return model;
            }
            else
            {
                return null;
            }
        }
        public DataTable GetList()
        {
            DataSet da = DbHelperMySQL.RunProcedure("LEDInfo_GetList_Li", null, "ds");
            // The table is looked up by the name "ds" passed to the helper; if that name is
            // missing, the DataTableCollection indexer returns null.
            return da.Tables["ds"];
        }
        public DataTable GetListByCardAdr(int cardNum)
        {
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rcardNum",MySqlDbType.Int32)
                                    };
            parameters[0].Value = cardNum;

            DataSet da = DbHelperMySQL.RunProcedure("LEDInfo_GetListByCardAdr_Li", parameters, "ds");
            return da.Tables["ds"];
        }
        public DataTable GetCardAdrList()
        {
            // This is plain SQL with no parameters, and the table is still looked up by the name
            // "ds", so the result depends on the name Query gives the table.
            DataSet da = DbHelperMySQL.Query("select distinct cardAdr from LEDInfo");
            return da.Tables["ds"];
        }
        public DataTable GetCardAdrListByDev(string devAdr)
        {
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50)
                                    };
            parameters[0].Value = devAdr;

            // The table name "LEDInfo" is passed, but the result is read by index 0.
            DataSet da = DbHelperMySQL.RunProcedure("CardAdr_GetListByAdr_TY", parameters, "LEDInfo");
            return da.Tables[0];
        }
        //泰
        public DataTable GetSpaces_LED()
        {
            // The DataSet is not checked, so the first table is returned directly from the
            // procedure's result.
            return DbHelperMySQL.RunProcedure("LEDInfo_GetSpaces_Tao", null, "LEDInfo").Tables[0];
        }
        public int DeleteAllLED(String DevAdr)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rname",MySqlDbType.VarChar,20)
                                    };
            // The device address is bound to the parameter named rname, which is limited to 20
            // characters.
            parameters[0].Value = DevAdr;
            return DbHelperMySQL.RunProcedure("LEDInfo_Delete_All_Tao", out i, parameters);
        }
        //LED出入口模式
        /// <summary>
        /// 将出入口 但屏的数据都删掉
        /// </summary>
        /// <param name="DevAdr"></param>
        /// <returns></returns>
        public int DeleteAllLED_EntryExit(String DevAdr)
        {
            int i;
            MySqlParameter[] parameters ={                    
                                    new MySqlParameter("rDevAdr",MySqlDbType.VarChar,20)
                                    };
            parameters[0].Value = DevAdr;
            // The device address is sent as rDevAdr, limited to 20 characters, and the helper's
            // integer is returned unchanged.
            return DbHelperMySQL.RunProcedure("LEDInfo_Delete_EntryExit_Tao", out i, parameters);
        }
    }
}
