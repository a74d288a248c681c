using System;
using System.Data;
using System.Linq;
using MySqlDAL.parkCharges;
using M = PMS.Model.parkCharges;
using Xunit;

namespace MySqlDAL.Tests
{
    [Collection("SecondPark")]
    public class MonCdInOutInfoTempTests
    {
        private readonly MonCdInOutInfoTemp dal = new MonCdInOutInfoTemp();
        private static readonly DateTime In = new DateTime(2021, 3, 4, 8, 0, 0);

        private M.MonCdInOutInfoTemp Enter(string card, string serial, string plate)
        {
            Assert.True(dal.Add(new M.MonCdInOutInfoTemp { cdId = card, serialNum = serial, inTm = In, inPic = "", inDevAdr = "IN" + card, inCarNo = plate, ParkID = "P1" }));
            return dal.GetModel(card);
        }

        [Fact]
        public void AddThenLookUpTheEntry()
        {
            string card = Db.Key("C"), serial = Db.Key("S"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, serial, plate);
            Assert.Equal(serial, m.serialNum);
            Assert.Equal("0", m.inPic);
            Assert.Equal("0", m.inUserCode);
            Assert.Equal(In, m.inTm);
            Assert.Equal(m.id, dal.GetModelTao(card).id);
            Assert.Equal("P1", dal.GetModelDesc(card, "P1").ParkID);
            Assert.Null(dal.GetModelDesc(card, "P2"));
            Assert.Equal(m.id, dal.GetModelBySerialNumAsTmp(serial).id);
            Assert.Equal(m.id, dal.GetModelBySerialNum(serial).id);
            Assert.Equal(m.id, dal.GetModelByInTm(card, In).id);
            Assert.Null(dal.GetModelByNotInTm(card, In));
            Assert.Equal(m.id, dal.GetModel_NowDate(plate, "2021-03-04", "P1").id);
            Assert.Null(dal.GetModel_NowDate(plate, "2021-03-05", "P1"));
            Assert.Equal(m.id, dal.GetModelByIndevice("IN" + card, 0).id);
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void UpdateRecordsTheExit()
        {
            string card = Db.Key("C"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), plate);
            m.outTm = In.AddHours(2); m.outPic = "pic/" + card; m.outDevAdr = "OUT" + card; m.outCarNo = plate; m.dealTag = 1; m.leaveTm = 120;
            Assert.True(dal.Update(m));
            Assert.Null(dal.GetModelTao(card));
            Assert.Equal(120, dal.GetModelByOutTm(card, In.AddHours(2)).leaveTm);
            Assert.Equal(m.id, dal.GetModelByIndevice("OUT" + card, 1).id);
            Assert.Equal(m.id, dal.GetModelByUrl("pic/" + card).id);
            Assert.Null(dal.GetModelByUrl(Db.Key()));
            m.id = -1;
            Assert.False(dal.Update(m));
        }

        [Fact]
        public void UpdateAllWritesThePayment()
        {
            string card = Db.Key("C");
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), Db.Key("粤"));
            m.shouldPay = 12.5m; m.realPay = 10m; m.payTag = 2; m.rateId = 7; m.deadline = In.AddHours(3); m.payTm = In.AddHours(1);
            Assert.True(dal.UpdateAll(m));
            M.MonCdInOutInfoTemp got = dal.GetModelDesc(card, "");
            Assert.Equal(10m, got.realPay);
            Assert.Equal(7, got.rateId);
            Assert.Equal(In.AddHours(3), got.deadline);
            Assert.True(dal.UpdateAllAsTmp(new M.TmpCdInOutInfoTemp { id = m.id, cd_id = card, inTm = In, payTag = 3, statTag = 1, deadline = In }));
            Assert.Equal(3, dal.GetModelDesc(card, "").payTag);
            Assert.Equal(1, dal.GetModel(card).is_stat);
            Assert.False(dal.UpdateAll(new M.MonCdInOutInfoTemp { id = -1 }));
        }

        [Fact]
        public void InterfaceGivesTheEntryAsATemporaryCard()
        {
            string card = Db.Key("C"), serial = Db.Key("S"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, serial, plate);
            IDAL.parkCharges.IMonCdInOutInfoTemp i = dal;
            M.TmpCdInOutInfoTemp tmp = i.GetModelBySerialNumAsTmp(serial);
            Assert.Equal(m.id, tmp.id);
            Assert.Equal(card, tmp.cd_id);
            Assert.Equal(plate, tmp.inCarNo);
            Assert.Equal("P1", tmp.parkId);
            Assert.Null(i.GetModelBySerialNumAsTmp(Db.Key()));
        }

        [Fact]
        public void TransferIsKeptBySerialNumber()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            Assert.True(dal.AddTransfer(new M.MonCdInOutInfoTemp { cdId = card, serialNum = serial, inTm = In, deadline = In.AddHours(1), payTag = 4 }));
            M.MonCdInOutInfoTemp t = dal.GetTransferModelBySerialNum(serial);
            Assert.Equal(card, t.cdId);
            Assert.Equal(In.AddHours(1), t.deadline);
            Assert.Equal(4, t.payTag);
            Assert.Null(dal.GetTransferModelBySerialNum(Db.Key()));
        }
    }

    public class TmpCdInOutInforTempTests
    {
        private readonly TmpCdInOutInforTemp dal = new TmpCdInOutInforTemp();
        private static readonly DateTime In = new DateTime(2021, 5, 6, 9, 0, 0);

        [Fact]
        public void EnterThenLeaveTheInnerArea()
        {
            string card = Db.Key("C");
            Assert.Equal(0, dal.Add(new M.TmpCdInOutInfoTemp { cd_id = card, serialNum = "S" + card, inTm = In, inCarNo = "粤A1", phone = "139", parkId = "P1" }));
            M.TmpCdInOutInforTemp m = dal.GetModel(card);
            Assert.Equal("139", m.phone);
            Assert.Equal("P1", m.ParkID);
            Assert.Equal(m.Id, dal.GetModel_InArea(card).Id);
            Assert.Equal(1, dal.FreeRentCarIsFull(card));
            m.outTm = In.AddHours(1); m.dealTag = 1; m.realPay = 5m; m.ptickets = 2m; m.deadline = In.AddHours(2);
            Assert.Equal(0, dal.Update(m));
            Assert.Null(dal.GetModel_InArea(card));
            Assert.Equal(0, dal.FreeRentCarIsFull(card));
            Assert.Equal(2m, dal.GetModel(card).ptickets);
            m.Id = -1;
            Assert.Equal(1, dal.Update(m));
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void UpdateInAreaSendsNoPaperTickets()
        {
            string card = Db.Key("C");
            dal.Add(new M.TmpCdInOutInfoTemp { cd_id = card, inTm = In });
            M.TmpCdInOutInforTemp m = dal.GetModel(card);
            dal.UpdateInArea(new M.TmpCdInOutInfoTemp { id = m.Id, cd_id = card, inTm = In, realPay = 8m, ptickets = 3m, remarks = "r", parkId = "P2" });
            m = dal.GetModel(card);
            Assert.Equal(8m, m.realPay);
            Assert.Equal(0m, m.ptickets);
            Assert.Equal("P2", m.ParkID);
        }

        [Fact]
        public void TicketByCodeAndEntryTimeThroughTheSqlHelper()
        {
            string code = Db.Key("T");
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, serialNum, inTm, tmSum, shouldPay) values (@p0, @p1, @p2, 30, 6)", code, "S" + code, In);
            M.TmpCdInOutInforTemp m = dal.GetModelByCardIDAndInTime(code, In);
            Assert.Equal(code, m.cd_id);
            Assert.Equal(30, m.leaveTm);
            Assert.Equal(6m, m.shouldPay);
            Assert.Null(dal.GetModelByCardIDAndInTime(code, In.AddSeconds(1)));
        }
    }

    public class AddMonToTmpDealTempTests
    {
        private readonly AddMonToTmpDealTemp dal = new AddMonToTmpDealTemp();

        private M.AddMonToTmpDealTemp Deal(string card, string serial, string remark = "0", decimal later = 10m, decimal real = 10m)
        {
            return new M.AddMonToTmpDealTemp { serialNum = serial, cd_id = card, addMonLater = later, addMonReal = real, addMonUserCode = "u1", addMonTm = 30, Remark = remark, AddMsg = new DateTime(2021, 7, 8, 10, 0, 0), AddMsg1 = "PS1", ParkId = "P1" };
        }

        [Fact]
        public void AddThenLookUpThePayment()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            int id = dal.Add(Deal(card, serial, later: 12m, real: 9m));
            Assert.True(id > 0);
            M.AddMonToTmpDealTemp m = dal.GetModel(id.ToString());
            Assert.Equal(serial, m.serialNum);
            Assert.Equal(9m, m.addMonReal);
            Assert.Equal(30, m.addMonTm);
            Assert.Equal("P1", m.ParkId);
            Assert.Equal(id, dal.GetModelBySerialNum(serial).id);
            Assert.Equal(id, dal.GetModelByCd_id(card).id);
            Assert.Equal(id, dal.GetModel_NoPay(serial, card).id);
            Assert.Null(dal.GetModel("-1"));
            dal.Add(Deal(card, serial, "-1"));
            DataRow sums = dal.GetList(serial).Tables[0].Rows[0];
            Assert.Equal(12m, sums["addMonLater"]);
        }

        [Fact]
        public void UpdateChangesThePayment()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            M.AddMonToTmpDealTemp m = Deal(card, serial);
            m.id = dal.Add(m);
            m.addMonReal = 20m; m.AddMonChange = 10m; m.Remark = "12";
            dal.Update(m);
            M.AddMonToTmpDealTemp got = dal.GetModel(m.id.ToString());
            Assert.Equal(20m, got.addMonReal);
            Assert.Equal("12", got.Remark);
            Assert.Null(dal.GetModel_NoPay(serial, card));
        }

        [Fact]
        public void DeleteOneOrByCardAndPayStation()
        {
            string card = Db.Key("C");
            int id = dal.Add(Deal(card, Db.Key("S")));
            Assert.True(dal.Delete(id));
            Assert.False(dal.Delete(id));
            dal.Add(Deal(card, Db.Key("S")));
            Assert.False(dal.DeleteByCdid(card, "PS2"));
            Assert.True(dal.DeleteByCdid(card, "PS1"));
            Assert.Null(dal.GetModelByCd_id(card));
        }

        [Fact]
        public void PendingListsFilterAndPage()
        {
            string card = Db.Key("C");
            dal.Add(Deal(card, Db.Key("S"), "0"));
            dal.Add(Deal(card, Db.Key("S"), "-1", 10m, 4m));
            dal.Add(Deal(card, Db.Key("S"), "12"));
            Assert.Equal(3, dal.GetAddMonToTmpDealTemp(card, "", 0, 1, 10, "", -1, "P1").Tables[0].Rows.Count);
            Assert.Equal(2, dal.GetAddMonToTmpDealTemp(card, "u1", 0, 1, 2, "").Tables[0].Rows.Count);
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 0, 2, 2, "").Tables[0].Rows);
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 1, 1, 10, "").Tables[0].Rows);
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 0, 1, 10, "", 12).Tables[0].Rows);
            DateTime day = new DateTime(2021, 7, 8);
            Assert.Equal(3, dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day, day.AddDays(1)).Tables[0].Rows.Count);
            Assert.Empty(dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day.AddDays(1), day.AddDays(2)).Tables[0].Rows);
            Assert.Equal(3, dal.GetAddMonToTmpDealTempNoVip(card, "", 0, 1, 10, "").Tables[0].Rows.Count);
        }

        [Fact]
        public void HistoryListsAndDelete()
        {
            string card = Db.Key("C");
            int id = Convert.ToInt32(Db.Scalar("select ifnull(max(id), 0) + 1000000 + floor(rand() * 1000000) from AddMonToTmpDealHis"));
            Db.Scalar("insert into AddMonToTmpDealHis (id, cd_id, serialNum, Remark, addMonUserCode, AddMsg, AddMsg1, ParkID) values (@p0, @p1, 'S', '1', 'u1', '2021-07-08 10:00', 'PS1', 'P1')", id, card);
            Assert.Single(dal.GetAddMonToTmpDealHis(card, "u1", 0, 1, 10, "S").Tables[0].Rows);
            Assert.Empty(dal.GetAddMonToTmpDealHisNoVip(card, "", 0, 1, 10, "").Tables[0].Rows);
            DateTime day = new DateTime(2021, 7, 8);
            Assert.Single(dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day, day.AddDays(1), 1).Tables[0].Rows);
            Assert.True(dal.DeleteMonToTmpDealHis(id));
            Assert.False(dal.DeleteMonToTmpDealHis(id));
        }

        [Fact]
        public void LastPaymentIsKeptOncePerCar()
        {
            string card = Db.Key("C");
            dal.AddPayLastRecord(new M.AddMonToTmpDealTemp { cd_id = card, addMonTm = 30, AddMsg3 = "2", id = 5, AddMonId = "O1", ParkId = "P1" });
            dal.AddPayLastRecord(new M.AddMonToTmpDealTemp { cd_id = card, addMonTm = 45, AddMsg3 = "100", id = 6, AddMonId = "O2", ParkId = "P1" });
            Assert.Equal(1L, Db.Scalar("select count(*) from TmpCdLastPayRecord where carNo = @p0", card));
            Assert.Equal("6|O2|45", Db.Scalar("select concat(AddmonId, '|', Remark, '|', TmSum) from TmpCdLastPayRecord where carNo = @p0", card));
        }

        [Fact]
        public void PaymentByCodeFromPendingAndPaidRecords()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            dal.Add(Deal(card, serial, "0", 10m, 0m));
            Db.Scalar("insert into TckBargainInfoDetailTemp (serialNum, tckCode, payTm, shouldPay, realPay, payMode, dealMode, tmSum, thirdPayNo) values (@p0, @p1, '2021-07-08 11:00', 5, 5, '101', 'd', 20, @p2)", serial, card, "N" + serial);
            M.AddMonToTmpDealTemp sum = dal.GetModelByCode(serial, 0);
            Assert.Equal(15m, sum.addMonLater);
            Assert.Equal(50, sum.addMonTm);
            Assert.Equal("101", dal.GetModelByCode(card, 2).Remark);
            Assert.Equal(0m, dal.GetModelByCode(card, 3).addMonReal);
            Assert.Equal("d", dal.GetModelByCode("N" + serial, 4).AddMsg4);
            Assert.Equal(card, dal.GetModelByCode(serial, 1).cd_id);
            Assert.Null(dal.GetModelByCode(Db.Key(), 0));
        }

        [Fact]
        public void InvoiceDetailsAreSavedPerUser()
        {
            string user = Db.Key("U");
            Assert.True(dal.SaveInvoiceModel(user, "n", "addr", "tel", "e@x", "INV1", "S1", "r"));
            DataRow row = dal.GetInvoiceModel(user).Tables[0].Rows[0];
            Assert.Equal("INV1", row["InvoiceNo"]);
            Assert.Equal("S1", row["PaySerialNum"]);
            Assert.Empty(dal.GetInvoiceModel(Db.Key()).Tables[0].Rows);
        }
    }

    public class CardImpowerInfoTests
    {
        private readonly CardImpowerInfo dal = new CardImpowerInfo();
        private static readonly DateTime In = new DateTime(2021, 9, 1, 12, 0, 0);

        [Fact]
        public void AddUpdateDeleteAnAuthorisation()
        {
            string code = Db.Key("K");
            int id = dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardType = "t", CardCode = code, CheckInTm = In, CheckOutTm = In.AddDays(2), CheckDays = 2, AddMsg = "u1" });
            Assert.True(dal.Exists(id));
            Assert.True(dal.GetMaxId() >= id);
            M.CardImpowerInfo m = dal.GetModel(code);
            Assert.Equal(id, m.id);
            Assert.Equal(In.AddDays(2), m.ExpectTm);
            m.OpreateType = "续住"; m.CheckDays = 3;
            dal.Update(m);
            Assert.Equal("续住", dal.GetModelByID(code).Tables[0].Rows[0]["OpreateType"]);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
            Assert.Null(dal.GetModel(code));
        }

        [Fact]
        public void ListsByOperatorTypeAndDates()
        {
            string user = Db.Key("U");
            dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = Db.Key("K"), CheckInTm = In, CheckOutTm = In.AddDays(1), AddMsg = user });
            dal.Add(new M.CardImpowerInfo { OpreateType = "退宿", CardCode = Db.Key("K"), CheckInTm = In.AddDays(5), CheckOutTm = In.AddDays(6), AddMsg = user });
            Assert.Equal(2, dal.GetList(user).Tables["CardImpowerInfo"].Rows.Count);
            Assert.Equal(2, dal.GetCardInPowerInfo("", user, null, null, null, null).Rows.Count);
            Assert.Single(dal.GetCardInPowerInfo("退宿", user, null, null, null, null).Rows);
            Assert.Single(dal.GetCardInPowerInfo("", user, In, In.AddDays(1), null, null).Rows);
            Assert.Single(dal.GetCardInPowerInfo("", user, null, null, In.AddDays(5), null).Rows);
        }
    }

    public class CardImpowerInfoNewTests
    {
        private readonly CardImpowerInfoNew dal = new CardImpowerInfoNew();

        [Fact]
        public void NotCheckedOutListIsPagedWithItsTotal()
        {
            string user = Db.Key("U");
            DateTime now = DateTime.Now.Date;
            for (int i = 0; i < 3; i++)
            {
                dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = Db.Key("K"), CheckInTm = now, CheckOutTm = now.AddDays(2), AddMsg = user });
            }
            int gone = dal.Add(new M.CardImpowerInfo { OpreateType = "退宿", CardCode = Db.Key("K"), CheckInTm = now, CheckOutTm = now.AddDays(-1), AddMsg = user });
            Assert.True(dal.Exists(gone));
            int total;
            DataSet ds = dal.GetList(user, 1, 2, out total, now.AddDays(-1), now.AddDays(1));
            Assert.Equal(3, total);
            Assert.Equal(2, ds.Tables["CardImpowerInfo"].Rows.Count);
            dal.GetList(user, 3, 4, out total, now.AddDays(1), now.AddDays(2));
            Assert.Equal(0, total);
        }

        [Fact]
        public void OperateTypeIsTheNewestOrCheckedOut()
        {
            string code = Db.Key("K");
            Assert.Equal("退宿", dal.GetOperateType(code));
            dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = code });
            int id = dal.Add(new M.CardImpowerInfo { OpreateType = "续住", CardCode = code });
            Assert.Equal("续住", dal.GetOperateType(code));
            Assert.Equal(id, dal.GetModel(code).id);
        }
    }

    public class T_Trade_CouponInfoTests
    {
        private readonly T_Trade_CouponInfo dal = new T_Trade_CouponInfo();

        private M.T_Trade_CouponInfo Coupon(string serial, string trans)
        {
            return new M.T_Trade_CouponInfo { serialNum = serial, trans_serialNum = trans, parkId = "P1", car_no = "粤A1", coupon_amount = 5m, status = 1, DiscountType = 2, DisTimeType = 1, CanUseTmForFree = 1, MerchantName = "m" };
        }

        [Fact]
        public void CouponsOfATradeAreStoredReadAndUpdated()
        {
            string trans = Db.Key("T"), a = Db.Key("A"), b = Db.Key("B");
            Assert.Equal(1, dal.Add_Cloud(Coupon(a, trans)));
            Assert.Equal(1, dal.Add_Cloud(Coupon(b, trans)));
            Assert.Equal(1, dal.Add_Cloud(Coupon(b, trans)));
            M.T_Trade_CouponInfo m = dal.GetModel(trans);
            Assert.Equal(a, m.serialNum);
            Assert.Equal(2, m.DiscountType);
            Assert.Equal(1, m.CanUseTmForFree);
            Assert.True(m.c_time > DateTime.MinValue);
            Assert.Equal(new[] { a, b }, dal.GetModel_List(trans).Keys.OrderBy(k => k).ToArray());
            Assert.True(dal.Update(new M.T_Trade_CouponInfo { trans_serialNum = trans, serialNum = b, actual_coupon_amount = 3m, actual_coupon_time = 30 }));
            Assert.Equal(3m, dal.GetModel_List(trans)[b].actual_coupon_amount);
            Assert.False(dal.Update(new M.T_Trade_CouponInfo { trans_serialNum = trans, serialNum = Db.Key() }));
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void CloudDiscountInfoIsStored()
        {
            string id = Db.Key("D"), serial = Db.Key("S");
            Assert.Equal(1, dal.Add_Cloud_BaseInfo(new M.T_PAK_DiscountInfo { T_PAK_DiscountInfoID = id, Name = "n", MTime = DateTime.Now, DealTag = 0 }));
            Assert.Equal(1, dal.Add_Cloud_BaseInfo(new M.T_PAK_DiscountInfo { T_PAK_DiscountInfoID = id, Name = "n2", MTime = DateTime.Now, DealTag = 1 }));
            Assert.Equal(1, dal.Add_Cloud_TimePoint(new M.T_PAK_DiscountType_TimePoint { T_PAK_DiscountTypeID = id, ParkId = "P1", S_TimePoint = "08:00", E_TimePoint = "18:00" }));
            Assert.Equal(1, dal.Add_Cloud_Bind_BaseInfo(new M.T_Trade_CouponInfo_BscInfo { T_PAK_DiscountInfoID = id, serialNum = serial }));
            Assert.Equal("n2", Db.Scalar("select Name from T_PAK_DiscountInfo where T_PAK_DiscountInfoID = @p0", id));
            Assert.Equal("18:00", Db.Scalar("select E_TimePoint from T_PAK_DiscountType_TimePoint where T_PAK_DiscountTypeID = @p0", id));
            Assert.Equal(serial, Db.Scalar("select serialNum from T_Trade_CouponInfo_BscInfo where T_PAK_DiscountInfoID = @p0", id));
        }

        [Fact]
        public void LongTermFreeInfoByPlate()
        {
            string plate = Db.Key("粤");
            Assert.Equal(1, dal.Add_LTFreeInfo_Cloud(new M.T_Trade_CouponInfo_LTFreeInfo { LTFreeID = Db.Key("L"), Car_no = plate, Merchant = "m", Status = 1, CTm = "2021-01-01", ParkId = "P1" }));
            M.T_Trade_CouponInfo_LTFreeInfo m = dal.GetT_Trade_CouponInfo_LTFreeInfoModel(plate);
            Assert.Equal("m", m.Merchant);
            Assert.Equal(1, m.Status);
            Assert.Equal("P1", m.ParkId);
            Assert.Null(dal.GetT_Trade_CouponInfo_LTFreeInfoModel(Db.Key()));
        }
    }

    public class PressInfoTests
    {
        private readonly PressInfo dal = new PressInfo();

        [Fact]
        public void AddExistsDeleteById()
        {
            int id = dal.Add(new M.PressInfo { devAdr = Db.Key("D"), picAdr = "p", carNum = "粤A1", addMsg = "a" });
            Assert.True(dal.Exists(id));
            Assert.True(dal.GetMaxId() >= id);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
        }

        [Fact]
        public void LastCaptureOfADevice()
        {
            string dev = Db.Key("D"), plate = Db.Key("粤");
            dal.Update(new M.PressInfo { devAdr = dev, picAdr = "p1", carNum = "x", ParkID = "P1" });
            dal.Update(new M.PressInfo { devAdr = dev, picAdr = "p2", carNum = plate, ParkID = "P1" });
            Assert.Equal("p2", dal.GetModel(dev).picAdr);
            Assert.Equal(dev, dal.GetModelByCarNo(plate).devAdr);
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, 'lane 1')", dev);
            DataRow row = dal.GetListInOutPicture("p.devAdr='" + dev + "'").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("lane 1", row["devName"]);
            dal.Delete(dev);
            Assert.Null(dal.GetModel(dev));
            Assert.Null(dal.GetModelByCarNo(plate));
        }

        [Fact]
        public void LoopStatusAndQueuedVehicles()
        {
            int loop = new Random().Next(1000, 32000);
            dal.Add_Loop(loop, true);
            Db.Scalar("update LoopInfo set devAdr = 'D9' where loopIndex = @p0", loop);
            Assert.Equal("D9", dal.Add_Loop(loop, false));
            Assert.Equal("D9|0", dal.Get_Loop(loop, false));
            Assert.Equal("", dal.Get_Loop(loop, true));
            string dev = Db.Key("D");
            dal.UpdatePressVehicles(dev, 1);
            Assert.Equal(1, dal.GetPressVehiclesModel(dev));
            dal.DeletePressVehicles(dev);
            Assert.Equal(0, dal.GetPressVehiclesModel(dev));
        }
    }
}
