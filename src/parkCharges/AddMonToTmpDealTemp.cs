/*
 * Stores and reads parking-charge payment records in MySQL, with every database call going through
 * a stored procedure or one parameterised query via DbHelperMySQL. Add and Update bind the model's
 * fields to a fixed-order parameter array. After a write with most Remark values they also write a
 * last-payment record, but only when character 94 of the system settings string is not '0'.
 * Lookups return either raw DataSets for paged lists or a model built from the first result row by
 * a shared mapper, while GetModelByCode maps its own column set. The list queries swallow errors
 * and return an empty DataSet; deletes, balance updates and invoice saves turn the helper's return
 * value or first result cell into a bool.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using MySqlDAL.sysSetting;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:AddMonToTmpDealTemp
    /// </summary>
    public class AddMonToTmpDealTemp : IAddMonToTmpDealTemp
    {
        /// <summary>
        /// Shared by every instance. Its only use here is reading the system settings in
        /// AddLastRecord, which calls GetModel on every write rather than keeping the result.
        /// </summary>
        private static readonly SysShowSqlHandle dal = new SysShowSqlHandle();

        public AddMonToTmpDealTemp()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.parkCharges.AddMonToTmpDealTemp model)
        {

            // Parameters are matched to the procedure by position, so this array's order must
            // match the procedure's declared arguments and the assignment sequence below. Index
            // 17, rID, is the output that carries the new row id.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMonLater", MySqlDbType.Decimal,18),
					new MySqlParameter("raddMonReal", MySqlDbType.Decimal,18),
					new MySqlParameter("raddMonUserCode", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMonTm", MySqlDbType.VarChar,50),
					new MySqlParameter("rStatTag", MySqlDbType.Int32),
					new MySqlParameter("rRemark", MySqlDbType.VarChar,5),
					new MySqlParameter("rAddMsg", MySqlDbType.DateTime),
					new MySqlParameter("rptickets", MySqlDbType.Decimal,18),
					new MySqlParameter("rdiscost", MySqlDbType.Decimal,18),
					new MySqlParameter("rother", MySqlDbType.Decimal,18),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,30),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar,20),
					new MySqlParameter("rID", MySqlDbType.Int32),
                    new MySqlParameter("rAddMonId",MySqlDbType.VarChar,20),
                    new MySqlParameter("rParkId",MySqlDbType.VarChar)
					};
            // The running index keeps each assignment aligned with the array above. Inserting a
            // parameter means shifting every later line and the hard-coded index 17 read after the
            // call.
            int i = 0;
            parameters[i++].Value = model.serialNum;
            parameters[i++].Value = model.cd_id;
            parameters[i++].Value = model.addMonLater;
            parameters[i++].Value = model.addMonReal;
            parameters[i++].Value = model.addMonUserCode;
            parameters[i++].Value = model.addMonTm;
            parameters[i++].Value = model.StatTag;
            parameters[i++].Value = model.Remark;
            parameters[i++].Value = model.AddMsg;
            parameters[i++].Value = model.ptickets;
            parameters[i++].Value = model.discost;
            parameters[i++].Value = model.other;
            parameters[i++].Value = model.AddMsg1;
            parameters[i++].Value = model.AddMsg2;
            parameters[i++].Value = model.AddMsg3;
            parameters[i++].Value = model.AddMsg4;
            parameters[i++].Value = model.AddMsg5;
            // Index 17 gets no value, but marking it Output still advances i, so AddMonId and
            // ParkId land at slots 18 and 19.
            parameters[i++].Direction = ParameterDirection.Output;
            parameters[i++].Value = model.AddMonId;
            parameters[i++].Value = model.ParkId;
            int result;
            // The return value and result are not used; the outcome is read only from the output
            // parameter.
            object obj = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_ADD_New3_WJ", out result, parameters);
            // A null output means no id came back, and Add returns 0. For example, output 125 with
            // Remark "2" sets model.id to 125, writes the last-payment record and returns 125.
            // Output 125 with Remark "0" returns 125 with no extra write.
            if (parameters[17].Value != null)
            {
                int id = Convert.ToInt32(parameters[17].Value);

                // Remark values -1, 0 and 12 skip the last-payment record, and so does any id of 0
                // or below. The id must be copied into the model first because AddPayLastRecord
                // sends model.id.
                if (id > 0 && model.Remark != "-1" && model.Remark != "0" && model.Remark != "12") //					| 状态 -1 历史纪录 --20150211  0 未支付 1 月票续费 2 现金  3 银联2-商务卡 4 储蓄卡  5 应急通道支付 30 代用券支付 100支付宝1 101微信1 102储蓄卡1 103信用卡1 104一卡通 105电脑端(与0区别上，电脑端显示优惠)
                {
                    model.id = id;
                    AddLastRecord(model);
                }

                return id;
            }
            return 0;
        }

        /// <summary>
        /// Gate for the last-payment write: the settings string's character at index 94 acts as a
        /// switch, where '0' disables it and any other character enables it. The string must have
        /// at least 95 characters, or the index access throws.
        /// </summary>
        private void AddLastRecord(PMS.Model.parkCharges.AddMonToTmpDealTemp model)
        {
            if (dal.GetModel().sysType[94] == '0')
            {
                return;
            }
            AddPayLastRecord(model);
        }
        /// <summary>
        /// Can be called directly, which bypasses the settings switch. It writes a six-value record
        /// through its own procedure. Any exception is logged through Common.ExLog and swallowed,
        /// so a failure here never changes what Add or Update return.
        /// </summary>
        public void AddPayLastRecord(PMS.Model.parkCharges.AddMonToTmpDealTemp model)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,20),
                    new MySqlParameter("raddMonTm",MySqlDbType.VarChar,20),
                    new MySqlParameter("rAddMsg3",MySqlDbType.VarChar,20),
                    new MySqlParameter("rAddMonId",MySqlDbType.VarChar,20),
                    new MySqlParameter("rremark",MySqlDbType.VarChar,100),
                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45) 
					};
                // Values go in by position: model.id into the fourth slot and model.AddMonId into
                // the fifth. Keep this sequence in step with the array above and with the
                // procedure's argument order.
                int i = 0;
                parameters[i++].Value = model.cd_id;
                parameters[i++].Value = model.addMonTm;
                parameters[i++].Value = model.AddMsg3;//缴费方式
                parameters[i++].Value = model.id;
                parameters[i++].Value = model.AddMonId;
                parameters[i++].Value = model.ParkId;
                int result;
                object obj = DbHelperMySQL.RunProcedure("TmpCdLastPayRecord_ADD_C_WJ", out result, parameters);
            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
            }

        }

        //获取发票信息
        public DataSet GetInvoiceModel(string userId)
        {
            // Looks up stored invoice details for one user and returns the procedure's result sets
            // unchanged in a DataSet whose table is named "ds".
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserId", MySqlDbType.VarChar,30)			};
            parameters[0].Value = userId;
            return DbHelperMySQL.RunProcedure("Invoice_UserInfo_GetList_Tao", parameters, "ds");
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PMS.Model.parkCharges.AddMonToTmpDealTemp model)
        {
            int result;
            // Same layout as in Add, except that rID is an input carrying model.id, so the model
            // must already hold the row id. Slot 18 carries AddMonChange instead of AddMonId.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMonLater", MySqlDbType.Decimal,18),
					new MySqlParameter("raddMonReal", MySqlDbType.Decimal,18),
					new MySqlParameter("raddMonUserCode", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMonTm", MySqlDbType.VarChar,50),
					new MySqlParameter("rStatTag", MySqlDbType.Int32),
					new MySqlParameter("rRemark", MySqlDbType.VarChar,5),
					new MySqlParameter("rAddMsg", MySqlDbType.DateTime),
					new MySqlParameter("rptickets", MySqlDbType.Decimal,18),
					new MySqlParameter("rdiscost", MySqlDbType.Decimal,18),
					new MySqlParameter("rother", MySqlDbType.Decimal,18),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,30),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar,20),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar,20),
					new MySqlParameter("rID", MySqlDbType.Int32),
                    new MySqlParameter("rAddMonChange",MySqlDbType.Decimal,18),
                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45)
					};
            int i = 0;
            parameters[i++].Value = model.serialNum;
            parameters[i++].Value = model.cd_id;
            parameters[i++].Value = model.addMonLater;
            parameters[i++].Value = model.addMonReal;
            parameters[i++].Value = model.addMonUserCode;
            parameters[i++].Value = model.addMonTm;
            parameters[i++].Value = model.StatTag;
            parameters[i++].Value = model.Remark;
            parameters[i++].Value = model.AddMsg;
            parameters[i++].Value = model.ptickets;
            parameters[i++].Value = model.discost;
            parameters[i++].Value = model.other;
            parameters[i++].Value = model.AddMsg1;
            parameters[i++].Value = model.AddMsg2;
            parameters[i++].Value = model.AddMsg3;
            parameters[i++].Value = model.AddMsg4;
            parameters[i++].Value = model.AddMsg5;
            parameters[i++].Value = model.id;
            parameters[i++].Value = model.AddMonChange;
            parameters[i++].Value = model.ParkId;
            // The procedure's return value is ignored, so Update gives no sign of whether a row
            // was changed.
            DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_Update_C_WJ", out result, parameters);

            // Uses the same Remark filter as Add but without an id check. The last-payment record
            // uses whatever model.id the caller supplied and is still subject to the settings
            // switch.
            if (model.Remark != "-1" && model.Remark != "0" && model.Remark != "12") //状态	 -1 历史纪录  1 月票续费 2 现金 3 银联2-商务卡 4 储蓄卡  5 应急通道支付 ,12 微信二维码，与0区别上，微信界面不显示、
            {
                AddLastRecord(model);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {
            // Success is judged only by the helper returning exactly 1; any other value, such as
            // 0, gives false.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.VarChar,50)			};
            parameters[0].Value = id;
            if (DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_Delete_ZL", out result, parameters) == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.AddMonToTmpDealTemp GetModel(string SerialNum)
        {

            MySqlParameter[] parameters = {
					new MySqlParameter("rID", MySqlDbType.Int32)			};
            // SerialNum must be a numeric string. Convert.ToInt32 throws for text such as "A12",
            // and a null string becomes id 0.
            parameters[0].Value = Convert.ToInt32(SerialNum);
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetModel_TY", parameters, "ds");
            return DataToModel_AddMonToTmpDeal(ds);
        }
        /// <summary>
        /// Shared mapper for the GetModel variants. Only the first row of the first table is read,
        /// and an empty table returns null rather than an empty model.
        /// </summary>
        private static PMS.Model.parkCharges.AddMonToTmpDealTemp DataToModel_AddMonToTmpDeal(DataSet ds)
        {
            PMS.Model.parkCharges.AddMonToTmpDealTemp model = new PMS.Model.parkCharges.AddMonToTmpDealTemp();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Numeric and date columns are parsed only when their text is non-empty, so a
                // DBNull leaves the model's default in place. String columns are copied as text,
                // and DBNull becomes "".
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                if (ds.Tables[0].Rows[0]["addMonLater"].ToString() != "")
                {
                    model.addMonLater = decimal.Parse(ds.Tables[0].Rows[0]["addMonLater"].ToString());
                }
                if (ds.Tables[0].Rows[0]["addMonReal"].ToString() != "")
                {
                    model.addMonReal = decimal.Parse(ds.Tables[0].Rows[0]["addMonReal"].ToString());
                }
                model.addMonUserCode = ds.Tables[0].Rows[0]["addMonUserCode"].ToString();
                // Unlike its neighbours, addMonTm has no empty check, so every procedure feeding
                // this mapper must return an integer here.
                model.addMonTm = Convert.ToInt32(ds.Tables[0].Rows[0]["addMonTm"].ToString());
                if (ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
                {
                    model.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
                }
                if (ds.Tables[0].Rows[0]["discost"].ToString() != "")
                {
                    model.discost = decimal.Parse(ds.Tables[0].Rows[0]["discost"].ToString());
                }
                if (ds.Tables[0].Rows[0]["other"].ToString() != "")
                {
                    model.other = decimal.Parse(ds.Tables[0].Rows[0]["other"].ToString());
                }
                if (ds.Tables[0].Rows[0]["StatTag"].ToString() != "")
                {
                    model.StatTag = int.Parse(ds.Tables[0].Rows[0]["StatTag"].ToString());
                }
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["AddMsg"].ToString() != "")
                {
                    model.AddMsg = Convert.ToDateTime(ds.Tables[0].Rows[0]["AddMsg"].ToString());
                }
                model.AddMsg1 = ds.Tables[0].Rows[0]["AddMsg1"].ToString();
                model.AddMsg2 = ds.Tables[0].Rows[0]["AddMsg2"].ToString();
                model.AddMsg3 = ds.Tables[0].Rows[0]["AddMsg3"].ToString();
                model.AddMsg4 = ds.Tables[0].Rows[0]["AddMsg4"].ToString();
                model.AddMsg5 = ds.Tables[0].Rows[0]["AddMsg5"].ToString();
                //增加是否启用车辆费率字段
                if (ds.Tables[0].Columns.Contains("rateId") && ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                {
                    model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                }
                if (ds.Tables[0].Columns.Contains("AddMonId"))
                {
                    model.AddMonId = ds.Tables[0].Rows[0]["AddMonId"].ToString();
                }
                //停车场标识
                if (ds.Tables[0].Columns.Contains("ParkID"))
                {
                    model.ParkId = ds.Tables[0].Rows[0]["ParkID"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>

        public PMS.Model.parkCharges.AddMonToTmpDealTemp GetModel_NoPay(string SerialNum, string cd_id)
        {

            // Selects by serial number and card id together; mapping and the null-on-no-rows rule
            // come from the shared mapper.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50)			};
            parameters[0].Value = SerialNum;
            parameters[1].Value = cd_id;
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetModel_NoPay_Tao", parameters, "ds");
            return DataToModel_AddMonToTmpDeal(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Despite its parameter name, strWhere is the serial number value bound to @serialNum,
            // not a WHERE clause, so it is never spliced into the SQL text.
            StringBuilder strSql = new StringBuilder();
            // The aggregate always yields one row, because ifnull turns sums over no matching rows
            // into 0. For example, an unknown serial number returns 0 for all four totals. Records
            // with Remark '-1' are left out of the sums.
            strSql.Append("select ifnull(sum(addMonLater),0) as addMonLater,ifnull(sum(addMonReal),0) as addMonReal,ifnull(sum(ptickets),0) as ptickets,ifnull(sum(other),0) as other ");
            strSql.Append(" FROM AddMonToTmpDealTemp ");
            strSql.Append(" where serialNum= @serialNum and Remark<>'-1'");
            MySqlParameter[] parameters = {
					new MySqlParameter("@serialNum", MySqlDbType.VarChar)			};
            parameters[0].Value = strWhere;
            return DbHelperMySQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得数据列表 
        /// </summary>
        public DataSet GetAddMonToTmpDealTemp(string cdCode, string outUName, int chargeError, int PageIndex, int PageSize, string serialnumber, int payTag = -1, string ParkID = "")
        {
            // Starting from an empty DataSet means any exception, swallowed by the bare catch,
            // returns a DataSet with no tables. Callers must check Tables.Count before reading
            // Tables[0].
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routUName", MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError", MySqlDbType.Int32),
					new MySqlParameter("rPageIndex", MySqlDbType.Int32),
					new MySqlParameter("rPageSize", MySqlDbType.Int32),
					new MySqlParameter("rserialnumber", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpayTag", MySqlDbType.Int32),
                 new MySqlParameter("rParkID", MySqlDbType.VarChar)
                                        };
                parameters[0].Value = cdCode;
                parameters[1].Value = outUName;
                parameters[2].Value = chargeError;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                parameters[5].Value = serialnumber;
                // The defaults, payTag -1 and ParkID "", are passed to the procedure unchanged;
                // how they filter is decided there.
                parameters[6].Value = payTag;
                parameters[7].Value = ParkID;
                ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetList_ZLByParkID_ZZW", parameters, "ds");
            }
            catch
            { }
            return ds;
        }
        public DataSet GetAddMonToTmpDealTempByParkID(string cdCode, string outUName, int chargeError, int PageIndex, int PageSize, string serialnumber, string ParkID, string paidDev, DateTime timeS, DateTime timeE, int infoType = 0, int payTag = -1)
        {
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routUName", MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError", MySqlDbType.Int32),
					new MySqlParameter("rPageIndex", MySqlDbType.Int32),
					new MySqlParameter("rPageSize", MySqlDbType.Int32),
					new MySqlParameter("rserialnumber", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpayTag", MySqlDbType.Int32),
                new MySqlParameter("rParkID", MySqlDbType.VarChar),
                new MySqlParameter("rpaidDev", MySqlDbType.VarChar),
                new MySqlParameter("rtimeS", MySqlDbType.DateTime),
                new MySqlParameter("rtimeE", MySqlDbType.DateTime)
                                        };
                parameters[0].Value = cdCode;
                parameters[1].Value = outUName;
                parameters[2].Value = chargeError;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                parameters[5].Value = serialnumber;
                parameters[6].Value = payTag;
                parameters[7].Value = ParkID;
                parameters[8].Value = paidDev;
                parameters[9].Value = timeS;
                parameters[10].Value = timeE;
                // infoType 0, the default, queries the current-table procedure; any other value
                // sends the same eleven parameters to the history procedure.
                if (infoType == 0)
                {
                    ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetListByParkID_ZZW", parameters, "ds");
                }
                else
                {
                    ds = DbHelperMySQL.RunProcedure("addmontotmpdealhis_GetListByParkID_ZZW_His", parameters, "ds");
                }
            }
            catch
            { }
            return ds;
        }



        /// <summary>
        /// 获得数据列表 
        /// </summary>
        public DataSet GetAddMonToTmpDealTempNoVip(string cdCode, string outUName, int chargeError, int PageIndex, int PageSize, string serialnumber)
        {
            // Same paging call as GetAddMonToTmpDealTemp without the pay tag and park id. It also
            // returns an empty DataSet on any error.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routUName", MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError", MySqlDbType.Int32),
					new MySqlParameter("rPageIndex", MySqlDbType.Int32),
					new MySqlParameter("rPageSize", MySqlDbType.Int32),
					new MySqlParameter("rserialnumber", MySqlDbType.VarChar,50)
                                        };
                parameters[0].Value = cdCode;
                parameters[1].Value = outUName;
                parameters[2].Value = chargeError;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                parameters[5].Value = serialnumber;
                ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetList_NoVip_ZL", parameters, "ds");
            }
            catch
            { }
            return ds;
        }
        public DataSet GetAddMonToTmpDealHis(string cdCode, string outUName, int chargeError, int PageIndex, int PageSize, string serialnumber)
        {
            // Paging query against the history procedure. Parameters, their order and the error
            // handling match GetAddMonToTmpDealTempNoVip.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routUName", MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError", MySqlDbType.Int32),
					new MySqlParameter("rPageIndex", MySqlDbType.Int32),
					new MySqlParameter("rPageSize", MySqlDbType.Int32),
					new MySqlParameter("rserialnumber", MySqlDbType.VarChar,50)
                                        };
                parameters[0].Value = cdCode;
                parameters[1].Value = outUName;
                parameters[2].Value = chargeError;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                parameters[5].Value = serialnumber;
                ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_GetList_ZL", parameters, "ds");
            }
            catch
            { }
            return ds;
        }
        public DataSet GetAddMonToTmpDealHisNoVip(string cdCode, string outUName, int chargeError, int PageIndex, int PageSize, string serialnumber)
        {
            // History counterpart of GetAddMonToTmpDealTempNoVip, with the same six parameters and
            // the same empty-DataSet result on error.
            DataSet ds = new DataSet();
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routUName", MySqlDbType.VarChar,10),
					new MySqlParameter("rchargeError", MySqlDbType.Int32),
					new MySqlParameter("rPageIndex", MySqlDbType.Int32),
					new MySqlParameter("rPageSize", MySqlDbType.Int32),
					new MySqlParameter("rserialnumber", MySqlDbType.VarChar,50)
                                        };
                parameters[0].Value = cdCode;
                parameters[1].Value = outUName;
                parameters[2].Value = chargeError;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                parameters[5].Value = serialnumber;
                ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_GetList_NoVip_ZL", parameters, "ds");
            }
            catch
            { }
            return ds;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMonToTmpDealHis(int id)
        {
            // History-table counterpart of Delete, using the same exactly-1 success rule.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.VarChar,50)			};
            parameters[0].Value = id;
            if (DbHelperMySQL.RunProcedure("AddMonToTmpDealHis_Delete_ZL", out result, parameters) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes by card id together with PSID, which is bound to the rAddMsg1 argument. It
        /// returns true only when the helper returns 1.
        /// </summary>
        public bool DeleteByCdid(string cdid, string PSID)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdid", MySqlDbType.VarChar,50),
                    new MySqlParameter("rAddMsg1",MySqlDbType.VarChar,20)
					};
            parameters[0].Value = cdid;
            parameters[1].Value = PSID;
            if (DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_Delete_TY", out result, parameters) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates a monthly card's remaining balance through RunProcedureSW, passing the card's
        /// id, pay type and row id with the amount due, card id and order id. A null DataSet gives
        /// false.
        /// </summary>
        public bool UpdateLeftMonOfMonthly(PMS.Model.businessSetting.MonCdKdInfo monCdKdInfoModel, decimal shouldPay, string cdId, string orderId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rmonKdID", MySqlDbType.VarChar,20),
					new MySqlParameter("rpaytmType", MySqlDbType.Int16),
					new MySqlParameter("rshouldPay",MySqlDbType.Decimal,18 ),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,20),
                    new MySqlParameter("rorderId", MySqlDbType.VarChar,50),
					new MySqlParameter("rRowID", MySqlDbType.VarChar,10)
					};
            parameters[0].Value = monCdKdInfoModel.MonKdID;
            parameters[1].Value = monCdKdInfoModel.PaytmType;
            parameters[2].Value = shouldPay;
            parameters[3].Value = cdId;
            parameters[4].Value = orderId;
            parameters[5].Value = monCdKdInfoModel.RowID;
            int result;
            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdBscInfo_Update_LeftMon_Tao", out result, parameters);
            if (ds == null)
            {
                return false;
            }
            // The first cell of the first table decides the result: "0" means success, and any
            // other value gives false. Rows[0] is read without a count check, so the procedure
            // must return at least one row whenever it returns a DataSet.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Serial-number lookup that reuses the shared mapper, including its null result when
        /// nothing matches.
        /// </summary>
        public PMS.Model.parkCharges.AddMonToTmpDealTemp GetModelBySerialNum(string SerialNum)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)
                                       };
            parameters[0].Value = SerialNum;
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetModelBySerialNum_Tao", parameters, "ds");
            return DataToModel_AddMonToTmpDeal(ds);
        }

        /// <summary>
        /// Card-id lookup; if the procedure returns several rows, only the first is mapped.
        /// </summary>
        public PMS.Model.parkCharges.AddMonToTmpDealTemp GetModelByCd_id(string cd_id)
        {

            MySqlParameter[] parameters = {
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cd_id;
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetModelByCd_id_ZZW", parameters, "ds");
            return DataToModel_AddMonToTmpDeal(ds);
        }



        /// <summary>
        /// tag chooses the procedure: 0, 2, 3 and 4 each have their own, and any other value, such
        /// as 1 or -1, falls to the last one. All take only the serial number, and the row is
        /// mapped from its own column set rather than by the shared mapper.
        /// </summary>
        public PMS.Model.parkCharges.AddMonToTmpDealTemp GetModelByCode(string serialNum, int tag)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar)
					};
            parameters[0].Value = serialNum;
            // Built before the query but returned only when a row is found; otherwise the method
            // returns null.
            PMS.Model.parkCharges.AddMonToTmpDealTemp model = new PMS.Model.parkCharges.AddMonToTmpDealTemp();
            //收费间整理,独立收费表选择性查询
            //得到待缴费记录和支付记录加一起值[待缴费取AddMonToTmpDealTemp,支付记录取TckBargainInfoTemp]
            DataSet ds = null;
            int result;
            if (tag == 0)
            {
                ds = DbHelperMySQL.RunProcedureSW("TckBargainInfoDetailTemp_GetModel_TY", out result, parameters);
            }
            else if (tag == 2)
            {
                ds = DbHelperMySQL.RunProcedureSW("TckBargainInfoDetailTemp_GetModelByCode_Tao", out result, parameters);
            }
            else if (tag == 3)
            {
                ds = DbHelperMySQL.RunProcedureSW("TckBargainInfoDetailTemp_GetNoPayModelByCode_Tao", out result, parameters);
            }
            else if (tag == 4)
            {
                ds = DbHelperMySQL.RunProcedureSW("TckBargainInfoDetailTemp_GetModelByThirdPayNo_Tao", out result, parameters);
            }
            else
            {
                ds = DbHelperMySQL.RunProcedureSW("TckBargainInfoDetailTemp_GetModelByCode_TY", out result, parameters);
            }

            // The null check covers RunProcedureSW returning no DataSet, which would otherwise
            // throw when Tables is read.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                // Columns are renamed into the model here: tckCode becomes cd_id, payPcAdr
                // AddMsg1, shouldPay addMonLater, realPay addMonReal, oddChange AddMonChange,
                // payMode Remark and dealMode AddMsg4. Callers therefore read payment data through
                // the deal-record field names.
                model.cd_id = ds.Tables[0].Rows[0]["tckCode"].ToString();
                if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                {
                    model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                }
                model.AddMsg1 = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                {
                    model.addMonLater = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                {
                    model.addMonReal = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["oddChange"].ToString() != "")
                {
                    model.AddMonChange = decimal.Parse(ds.Tables[0].Rows[0]["oddChange"].ToString());
                }
                model.addMonUserCode = ds.Tables[0].Rows[0]["addMonUserCode"].ToString();
                // An empty payMode keeps Remark at the model's default rather than setting it to
                // "".
                if (ds.Tables[0].Rows[0]["payMode"].ToString() != "")
                {
                    model.Remark = ds.Tables[0].Rows[0]["payMode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StatTag"].ToString() != "")
                {
                    model.StatTag = int.Parse(ds.Tables[0].Rows[0]["StatTag"].ToString());
                }
                model.AddMsg4 = ds.Tables[0].Rows[0]["dealMode"].ToString();

                // tmSum has its own try/catch. An empty value gives 0, and a value Convert.ToInt32
                // cannot convert also gives 0 instead of failing the whole lookup. A missing tmSum
                // column throws inside the try and likewise yields 0.
                try
                {
                    if (ds.Tables[0].Rows[0]["tmSum"].ToString() != "")
                    {
                        model.addMonTm = Convert.ToInt32(ds.Tables[0].Rows[0]["tmSum"]);
                    }
                    else
                    {
                        model.addMonTm = 0;
                    }
                }
                catch { model.addMonTm = 0; }

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 保存发票信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="address"></param>
        /// <param name="tel"></param>
        /// <param name="email"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="serialNum"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public bool SaveInvoiceModel(string userId, string userName, string address, string tel, string email, string invoiceNo, string serialNum, string remark)
        {
            // The array order differs from the method's argument order: remark is bound before
            // serialNum, and invoiceNo comes last. The assignments below follow the array, not the
            // signature.
            MySqlParameter[] parameters = {
					new MySqlParameter("rUserId",MySqlDbType.VarChar),
                    new MySqlParameter("rUserName",MySqlDbType.VarChar),
                    new MySqlParameter("rAddress",MySqlDbType.VarChar),
                    new MySqlParameter("rTel",MySqlDbType.VarChar),
                    new MySqlParameter("rEmail",MySqlDbType.VarChar),
                    new MySqlParameter("rRemark",MySqlDbType.VarChar),
                    new MySqlParameter("rPaySerialNum",MySqlDbType.VarChar),
                    new MySqlParameter("rInvoiceNo",MySqlDbType.VarChar)
                                       };
            parameters[0].Value = userId;
            parameters[1].Value = userName;
            parameters[2].Value = address;
            parameters[3].Value = tel;
            parameters[4].Value = email;
            parameters[5].Value = remark;
            parameters[6].Value = serialNum;
            parameters[7].Value = invoiceNo;
            int result;

            DataSet ds = DbHelperMySQL.RunProcedureSW("Invoice_UserInfo_Add_Tao", out result, parameters);
            if (ds == null)
            {
                return false;
            }
            // Same result rule as UpdateLeftMonOfMonthly: a first cell of "0" is success, while a
            // null DataSet or any other value gives false. An empty first table would throw here.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            return false;
        }
    }
}
