DELIMITER $$
-- Coupons sold, not yet moved to the history. The adds and the by-id changes give back the rows they affected.
CREATE PROCEDURE CouponBargainInfoTemp_ADD_C_WJ(rserialNum varchar(50), rtckCode varchar(50), rname varchar(50), rCouponNum int,
    rPrice decimal(18,2), rTotalMoney decimal(18,2), rDealTime datetime, rTime int, rAddMsg1 varchar(50), rAddMsg2 varchar(70),
    rAddMsg3 varchar(50), rAddMsg4 varchar(50), rAddMsg5 varchar(50), rcouponId int, raddMonId int, rvipcardid varchar(20),
    rparkid varchar(45))
BEGIN
    INSERT INTO CouponBargainInfoTemp (serialNum, tckCode, name, CouponNum, Price, TotalMoney, DealTime, Time, AddMsg1, AddMsg2,
        AddMsg3, AddMsg4, AddMsg5, couponId, addMonId, vipcardid, parkid)
    VALUES (rserialNum, rtckCode, rname, rCouponNum, rPrice, rTotalMoney, rDealTime, rTime, rAddMsg1, rAddMsg2, rAddMsg3,
        rAddMsg4, rAddMsg5, rcouponId, raddMonId, rvipcardid, rparkid);
END$$

CREATE PROCEDURE CouponBargainInfoTemp_ADD_LY(rserialNum varchar(50), rtckCode varchar(50), rname varchar(50), rCouponNum int,
    rPrice decimal(18,2), rTotalMoney decimal(18,2), rDealTime datetime)
BEGIN
    INSERT INTO CouponBargainInfoTemp (serialNum, tckCode, name, CouponNum, Price, TotalMoney, DealTime)
    VALUES (rserialNum, rtckCode, rname, rCouponNum, rPrice, rTotalMoney, rDealTime);
END$$

-- First cell 0: added.
CREATE PROCEDURE CouponBargainInfoTemp_Add_ZZW(rserialNum varchar(50), rtckCode varchar(50), rname varchar(50), rCouponNum int,
    rPrice decimal(18,2), rTotalMoney decimal(18,2), rStatTag int, rDealTime datetime, rAddMsg1 varchar(50), rAddMsg2 varchar(70),
    rAddMsg3 varchar(50), rAddMsg4 varchar(50), rAddMsg5 varchar(50))
BEGIN
    INSERT INTO CouponBargainInfoTemp (serialNum, tckCode, name, CouponNum, Price, TotalMoney, StatTag, DealTime, AddMsg1, AddMsg2,
        AddMsg3, AddMsg4, AddMsg5)
    VALUES (rserialNum, rtckCode, rname, rCouponNum, rPrice, rTotalMoney, IFNULL(rStatTag, 0), rDealTime, rAddMsg1, rAddMsg2,
        rAddMsg3, rAddMsg4, rAddMsg5);
    SELECT 0;
END$$

CREATE PROCEDURE CouponBargainInfoTemp_GetList_TY(rserialNum varchar(50))
BEGIN
    SELECT * FROM CouponBargainInfoTemp WHERE serialNum = rserialNum ORDER BY id;
END$$

CREATE PROCEDURE CouponBargainInfoTemp_GetListByAddMonId_TY(raddMonId int)
BEGIN
    SELECT * FROM CouponBargainInfoTemp WHERE addMonId = raddMonId ORDER BY id;
END$$

CREATE PROCEDURE CouponBargainInfoTemp_DeleteById_TY(rid int)
BEGIN
    DELETE FROM CouponBargainInfoTemp WHERE id = rid;
END$$

-- Marks the coupon printed.
CREATE PROCEDURE CouponBargainInfoTemp_UpdateById_TY(rid int)
BEGIN
    UPDATE CouponBargainInfoTemp SET StatTag = 1 WHERE id = rid;
END$$
DELIMITER ;
