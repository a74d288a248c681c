/*
 * Implements the hardware-setting control card data access interface by calling named MySQL stored
 * procedures through the DbHelperMySQL helper. Each method builds its own MySqlParameter array and
 * fills it from its arguments or from a ControlCard model, in the order the array declares. It
 * then turns the helper's row count, output parameter or DataSet into a bool, int, model or table.
 * The class keeps no state of its own, so its methods need no set calling order. Add is the only
 * method that writes back into the caller's model, copying the card address the procedure returns
 * through an output parameter.
 */
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 数据访问类:ControlCardSqlHandle
    /// </summary>
    public class ControlCardSqlHandle : IDAL.hardwareSetting.IControlCardSqlHandle
    {
        public ControlCardSqlHandle()
        { }
        #region  BasicMethod


        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // GetMaxID takes the column name first and the table name second, and no parameters
            // are passed.
            return DbHelperMySQL.GetMaxID("CardAddress", "ControlCard");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string CardAddress)
        {
            int result;
            // Each name carries the r prefix used by the procedure's parameters, so a renamed
            // parameter must change here too.
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("rCardAddress",MySqlDbType.VarChar,50) };
            parameters[0].Value = CardAddress;

            // True only when the helper returns exactly 1; any other value, 0 or greater than 1,
            // reads as no such record.
            if (DbHelperMySQL.RunProcedureC("ControlCard_Exists_TY", out result, parameters) == 1)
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
        public bool Add(PMS.Model.hardwareSetting.ControlCard model)
        {
            int result;
            // The thirteen parameters are addressed by index below, so their order here must stay
            // in step with the assignments. Index 10, rcardAdr, is the output that receives the
            // new card address.
            MySqlParameter[] parameters = { 
                                          new MySqlParameter("rCardAddress",MySqlDbType.VarChar,50) ,
                                          new MySqlParameter("rCardType",MySqlDbType.Int32) ,
                                          new MySqlParameter("rCommunicationMode",MySqlDbType.Int32) ,
                                          new MySqlParameter("rScreemHeight",MySqlDbType.Int32) ,
                                          new MySqlParameter("rScreemWidth",MySqlDbType.Int32) ,
                                          new MySqlParameter("rSerialBaud",MySqlDbType.VarChar,10) ,
                                          new MySqlParameter("rSerialNum",MySqlDbType.Int32) ,
                                          new MySqlParameter("rNetPort",MySqlDbType.Int32) ,
                                          new MySqlParameter("rIpAddress",MySqlDbType.VarChar,20) ,
                                          new MySqlParameter("raddStr1",MySqlDbType.VarChar,20) ,
                                          new MySqlParameter("rcardAdr",MySqlDbType.Int16) ,
                                          new MySqlParameter("rLEDColor",MySqlDbType.VarChar,20),
                                          new MySqlParameter("rSoundVolume",MySqlDbType.Int16)
                                      };
            // The rCardAddress input takes the model's addStr2 string, while the numeric
            // CardAddress comes back through rcardAdr.
            parameters[0].Value = model.addStr2;
            parameters[1].Value = model.CardType;
            parameters[2].Value = model.CommunicationMode;
            parameters[3].Value = model.ScreemHeight;
            parameters[4].Value = model.ScreemWidth;
            parameters[5].Value = model.SerialBaud;
            parameters[6].Value = model.SerialNum;
            parameters[7].Value = model.NetPort;
            parameters[8].Value = model.IpAddress;
            parameters[9].Value = model.addStr1;
            // It is marked as output before the call so the procedure can write the generated
            // address into it, and it gets no input value.
            parameters[10].Direction = ParameterDirection.Output;
            parameters[11].Value = model.LEDColor;
            parameters[12].Value = model.SoundVolume;

            int rows = DbHelperMySQL.RunProcedure("ControlCard_ADD_TY", out result, parameters);

            // The output is read only when some row was affected. If it comes back empty,
            // int.Parse throws a FormatException.
            if (rows > 0)
            {
                model.CardAddress = int.Parse(parameters[10].Value.ToString());
            }

            // With two or more affected rows the address is still copied, but the method returns
            // false; only exactly one row counts as success.
            if (rows == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.ControlCard model)
        {
            int result;
            // Unlike Add, the address is an Int32 input taken from model.CardAddress, and addStr2
            // has its own raddStr2 parameter. No parameter is an output, and LEDColor and
            // SoundVolume are not sent.
            MySqlParameter[] parameters = { new MySqlParameter("rCardAddress",MySqlDbType.Int32),
					new MySqlParameter("rCardType",MySqlDbType.Int32),
					new MySqlParameter("rCommunicationMode",MySqlDbType.Int32),
					new MySqlParameter("rScreemHeight",MySqlDbType.Int32),
					new MySqlParameter("rScreemWidth",MySqlDbType.Int32),
					new MySqlParameter("rSerialBaud",MySqlDbType.VarChar,10),
					new MySqlParameter("rSerialNum",MySqlDbType.Int32),
					new MySqlParameter("rNetPort",MySqlDbType.Int32),
					new MySqlParameter("rIpAddress",MySqlDbType.VarChar,20),
                    new MySqlParameter("raddStr1",MySqlDbType.VarChar,20),
            		new MySqlParameter("raddStr2",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = model.CardAddress;
            parameters[1].Value = model.CardType;
            parameters[2].Value = model.CommunicationMode;
            parameters[3].Value = model.ScreemHeight;
            parameters[4].Value = model.ScreemWidth;
            parameters[5].Value = model.SerialBaud;
            parameters[6].Value = model.SerialNum;
            parameters[7].Value = model.NetPort;
            parameters[8].Value = model.IpAddress;
            parameters[9].Value = model.addStr1;
            parameters[10].Value = model.addStr2;

            // Success means exactly one affected row, so an address that matches nothing returns
            // false.
            if (DbHelperMySQL.RunProcedure("ControlCard_Update_TY", out result, parameters) == 1)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int CardAddress)
        {
            int result;
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("rCardAddress",MySqlDbType.Int32) };
            parameters[0].Value = CardAddress;

            // This procedure reports its outcome through a result set, and the result from the out
            // parameter is overwritten below.
            DataSet ds = DbHelperMySQL.RunProcedureSW("ControlCard_Delete_TY", out result, parameters);
            // A null DataSet counts as a successful delete and returns 1.
            if (ds == null)
            {
                return 1;
            }
            else
            {
                // The first cell of the first table decides the outcome. "0" means the card is
                // still referenced by a screen, entrance or exit, and yields 0; any other text
                // yields 1.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0;//被屏、或者入口、出口引用
                }
                else
                {
                    result = 1;
                }

                return result;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.ControlCard GetModel(int CardAddress)
        {
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("rCardAddress",MySqlDbType.Int32) };
            parameters[0].Value = CardAddress;

            PMS.Model.hardwareSetting.ControlCard model = new PMS.Model.hardwareSetting.ControlCard();
            // This overload takes no out count and returns a DataSet whose table is named "ds";
            // only the first row of the first table is read.
            DataSet ds = DbHelperMySQL.RunProcedure("ControlCard_GetModel", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Numeric columns are parsed only when their text is non-empty, so a NULL column
                // (ToString gives "") leaves the model's default. For example, an empty NetPort
                // keeps the default value.
                if (ds.Tables[0].Rows[0]["CardAddress"].ToString() != "")
                {
                    model.CardAddress = int.Parse(ds.Tables[0].Rows[0]["CardAddress"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CardType"].ToString() != "")
                {
                    model.CardType = int.Parse(ds.Tables[0].Rows[0]["CardType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CommunicationMode"].ToString() != "")
                {
                    model.CommunicationMode = int.Parse(ds.Tables[0].Rows[0]["CommunicationMode"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ScreemHeight"].ToString() != "")
                {
                    model.ScreemHeight = int.Parse(ds.Tables[0].Rows[0]["ScreemHeight"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ScreemWidth"].ToString() != "")
                {
                    model.ScreemWidth = int.Parse(ds.Tables[0].Rows[0]["ScreemWidth"].ToString());
                }
                // String columns are copied directly, so a NULL value becomes an empty string.
                model.SerialBaud = ds.Tables[0].Rows[0]["SerialBaud"].ToString();
                if (ds.Tables[0].Rows[0]["SerialNum"].ToString() != "")
                {
                    model.SerialNum = int.Parse(ds.Tables[0].Rows[0]["SerialNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NetPort"].ToString() != "")
                {
                    model.NetPort = int.Parse(ds.Tables[0].Rows[0]["NetPort"].ToString());
                }
                model.IpAddress = ds.Tables[0].Rows[0]["IpAddress"].ToString();

                // addStr1, addStr2, LEDColor and SoundVolume are not read from the row and keep
                // the model's defaults.
                return model;
            }
            else
            {
                // An address with no row gives null rather than an empty model, so callers must
                // check the result.
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // null is passed as the parameter array because this procedure is called without
            // arguments.
            return DbHelperMySQL.RunProcedure("ControlCard_GetList_TY", null, "ds");

        }


        /// <summary>
        /// Returns the procedure's DataSet for the given park as is, without parsing it into
        /// models.
        /// </summary>
        public DataSet GetListByParkID(string ParkID)
        {
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("rParkID",MySqlDbType.VarChar) };
            parameters[0].Value = ParkID;

            return DbHelperMySQL.RunProcedure("ControlCard_GetListByParkID_ZZW", parameters, "ds");

        }

        /// <summary>
        /// Overloads GetList by card address. Unlike GetModel, it returns the raw DataSet instead
        /// of building a ControlCard.
        /// </summary>
        public DataSet GetList(int cardAddr)
        {
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("rCardAddress",MySqlDbType.Int32) };
            parameters[0].Value = cardAddr;

            return DbHelperMySQL.RunProcedure("ControlCard_GetListByAddr_TY", parameters, "ds");
        }
        #endregion


        /// <summary>
        /// Any exception is caught and turned into null, so callers see null instead of an error.
        /// This covers a failed call and a missing first table.
        /// </summary>
        public DataTable GetListbyArea(string devAdr, short flag)
        {
            try
            {
                MySqlParameter[] parameters = { 
                                                new MySqlParameter("rdevAdr",MySqlDbType.VarChar,10) ,
                                                new MySqlParameter("rledType",MySqlDbType.VarChar,1) 
                                              };
                parameters[0].Value = devAdr;
                // flag fills rledType, a VarChar parameter of size 1, next to the device address
                // in rdevAdr.
                parameters[1].Value = flag;

                return DbHelperMySQL.RunProcedure("ControlCard_GetList_Tao", parameters, "ds").Tables[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据控制卡地址获得LEDInfo表中的行
        /// </summary>
        /// <param name="cardNum"></param>
        /// <returns></returns>
        public DataTable GetListByCardAdr(int cardNum)
        {
            MySqlParameter[] parameters = {     new MySqlParameter("rcardNum",MySqlDbType.Int32) };

            parameters[0].Value = cardNum;

            // Picks the table by the name "ds" given to the helper, where the other list methods
            // use index 0.
            return DbHelperMySQL.RunProcedure("LEDInfo_GetListByCardAdr_Li", parameters, "ds").Tables["ds"];
        }


        /// <summary>
        /// 删除ControlCard表中的LED
        /// </summary>
        /// <param name="devAdr"></param>
        /// <returns></returns>
        public int Delete(string devAdr)
        {
            int result;
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("raddStr2",MySqlDbType.VarChar,20) };
            parameters[0].Value = devAdr;

            // Deletes by the addStr2 device string rather than the numeric CardAddress. The
            // helper's return value is passed back unchanged and result is ignored.
            return DbHelperMySQL.RunProcedure("ControlCard_Delete_addStr2_Tao", out result, parameters);
        }
        /// <summary>
        /// 删除没有的LED信息
        /// </summary>
        /// <param name="devAdr"></param>
        /// <returns></returns>
        public int DeleteLEDInfo(string devAdr)
        {
            int result;
            MySqlParameter[] parameters = { 
                                                new MySqlParameter("raddStr2",MySqlDbType.VarChar,20) };
            parameters[0].Value = devAdr;
            // Takes the same single raddStr2 parameter and returns the same way as Delete(string),
            // but runs the procedure for the entry and exit LED records.
            return DbHelperMySQL.RunProcedure("ControlCard_Delete_ExitAndEntryLED_Tao", out result, parameters);
        }
    }
}
