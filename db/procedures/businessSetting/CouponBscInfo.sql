DELIMITER $$
-- Coupon types (CouponBscInfo), the vouchers issued of them (DiscountInfo) and the app's ticket entries (couponbscinfo_trans).
CREATE PROCEDURE CouponBscInfo_Exists_Tao(rname varchar(50))
BEGIN
    SELECT COUNT(*) FROM CouponBscInfo WHERE name = rname;
END$$

-- The id of the coupon type that has this name, 0 when none has it.
CREATE PROCEDURE CouponBscInfo_Exists_ZL(rname varchar(50))
BEGIN
    SELECT IFNULL((SELECT id FROM CouponBscInfo WHERE name = rname ORDER BY id LIMIT 1), 0);
END$$

-- First cell: the new id (the caller reads a positive value as success).
CREATE PROCEDURE CouponBscInfo_ADD_Tao(rname varchar(50), rSendCompany varchar(50), rPrice decimal(18,2), rTime int,
    rAddmsg3 int, rcode varchar(50), risfreeall int, rrateid int, rtotaltime int, rAddmsg2 varchar(50), rAddmsg4 varchar(50),
    rAddmsg5 varchar(50), rDiscountID varchar(50), rStartTm varchar(30), rEndTm varchar(30), rtypeC varchar(50), rvalueC varchar(50))
BEGIN
    INSERT INTO CouponBscInfo (name, SendCompany, Price, Time, Addmsg3, code, IsFreeAll, RateId, TotalTime, Addmsg2, Addmsg4,
        Addmsg5, DiscountID, StartTm, EndTm, typeC, valueC, Ctm)
    VALUES (rname, rSendCompany, rPrice, rTime, rAddmsg3, rcode, IFNULL(risfreeall, 0), rrateid, rtotaltime, rAddmsg2, rAddmsg4,
        rAddmsg5, rDiscountID, rStartTm, rEndTm, rtypeC, rvalueC, NOW());
    SELECT LAST_INSERT_ID();
END$$

-- First cell: 0 when the coupon type was updated, 1 when there is none of that id.
CREATE PROCEDURE CouponBscInfo_Update_Tao(rid int, rname varchar(50), rSendCompany varchar(50), rPrice decimal(18,2), rTime int,
    rAddmsg3 int, rcode varchar(50), risfreeall int, rrateid int, rtotaltime int, rAddmsg2 varchar(50), rAddmsg4 varchar(50),
    rAddmsg5 varchar(50), rDiscountID varchar(50), rStartTm varchar(30), rEndTm varchar(30), rtypeC varchar(50), rvalueC varchar(50))
BEGIN
    UPDATE CouponBscInfo SET name = rname, SendCompany = rSendCompany, Price = rPrice, Time = rTime, Addmsg3 = rAddmsg3,
        code = rcode, IsFreeAll = IFNULL(risfreeall, 0), RateId = rrateid, TotalTime = rtotaltime, Addmsg2 = rAddmsg2,
        Addmsg4 = rAddmsg4, Addmsg5 = rAddmsg5, DiscountID = rDiscountID, StartTm = rStartTm, EndTm = rEndTm, typeC = rtypeC,
        valueC = rvalueC
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE CouponBscInfo_Delete_Tao(rid int)
BEGIN
    DELETE FROM CouponBscInfo WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE CouponBscInfo_GetList_Tao()
BEGIN
    SELECT * FROM CouponBscInfo ORDER BY id;
END$$

-- For the upload to the cloud: every coupon type, each stamped with the car park's id.
CREATE PROCEDURE CouponBscInfo_GetListByParkID_ZZW(rParkID varchar(50))
BEGIN
    SELECT c.*, rParkID AS ParkID FROM CouponBscInfo c ORDER BY c.id;
END$$

CREATE PROCEDURE CouponBscInfo_GetList_TY()
BEGIN
    SELECT DISTINCT name FROM CouponBscInfo ORDER BY name;
END$$

CREATE PROCEDURE CouponBscInfo_GetList_DJH(rName varchar(50))
BEGIN
    SELECT * FROM CouponBscInfo WHERE name = rName ORDER BY id;
END$$

CREATE PROCEDURE CouponBscInfo_GetCodeByName_ZL(rname varchar(50))
BEGIN
    SELECT code FROM CouponBscInfo WHERE name = rname ORDER BY id LIMIT 1;
END$$

-- How many vouchers of the coupon type have been used.
CREATE PROCEDURE CouponBscInfo_Usestate_ZL(rid int)
BEGIN
    SELECT COUNT(*) FROM DiscountInfo WHERE DiscountRateID = rid AND isUsed = 1;
END$$

-- 1 when vouchers of the coupon type have been printed, else 0.
CREATE PROCEDURE CouponBscInfo_ExistsPrint_ZL(rid varchar(50))
BEGIN
    SELECT EXISTS (SELECT 1 FROM DiscountInfo WHERE DiscountRateID = rid);
END$$

-- Closes the open ticket entry of a voucher redeemed through the app; first cell 0 when one was closed, else 1.
CREATE PROCEDURE CouponBscInfo_UpdateCouponStatusAPP_Tao(rdiscountID varchar(50))
BEGIN
    UPDATE couponbscinfo_trans SET Status = 1 WHERE DiscountID = rdiscountID AND Status = 0;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- At system start: every voucher's validity extension back to 0; first cell: the vouchers changed.
CREATE PROCEDURE CouponBscInfo_UpdateSmTm_ZL()
BEGIN
    UPDATE DiscountInfo SET SmTm = 0 WHERE SmTm <> 0;
    SELECT ROW_COUNT();
END$$

-- Sets a voucher's validity extension; first cell: 1 when the voucher exists, else 0.
CREATE PROCEDURE CouponInfo_Update_ZL(rnumber varchar(50), rsmtm int)
BEGIN
    UPDATE DiscountInfo SET SmTm = rsmtm WHERE DiscountNumber = rnumber;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE DiscountInfo_ADD(OUT rid int, rDiscountRateID int, rDiscountNumber varchar(50), rPrintTm datetime,
    rAddMsg1 varchar(50), rAddMsg2 varchar(50), rAddMsg3 varchar(50))
BEGIN
    INSERT INTO DiscountInfo (DiscountRateID, DiscountNumber, PrintTm, AddMsg1, AddMsg2, AddMsg3)
    VALUES (rDiscountRateID, rDiscountNumber, rPrintTm, rAddMsg1, rAddMsg2, rAddMsg3);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE DiscountInfo_Delete_ZL(rDiscountrateid int)
BEGIN
    DELETE FROM DiscountInfo WHERE DiscountRateID = rDiscountrateid;
END$$

CREATE PROCEDURE DiscountInfo_GetModel_Tao(rDiscountNumber varchar(50))
BEGIN
    SELECT * FROM DiscountInfo WHERE DiscountNumber = rDiscountNumber ORDER BY id LIMIT 1;
END$$

-- A plate claims an unused, unclaimed voucher; first cell 0 when it did, 1 when the voucher is used, claimed or unknown.
CREATE PROCEDURE DiscountInfo_Update_Tao(rDiscountNumber varchar(50), rcd_id varchar(20))
BEGIN
    UPDATE DiscountInfo SET cd_id = rcd_id
    WHERE DiscountNumber = rDiscountNumber AND isUsed = 0 AND IFNULL(cd_id, '') = '';
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Marks a voucher used; first cell 0 when it was unused, else 1.
CREATE PROCEDURE DiscountInfo_Update(rDiscountNumber varchar(50))
BEGIN
    UPDATE DiscountInfo SET isUsed = 1 WHERE DiscountNumber = rDiscountNumber AND isUsed = 0;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Page rpage (from 1) of rpageSize vouchers printed between rtimeS and rtimeE, newest first, of coupon type typeC rtype
-- (empty: all); the second result set holds the number of matching vouchers.
CREATE PROCEDURE CouponPrint_GetList_WBM(risUsed int, rtimeS datetime, rtimeE datetime, rtype varchar(50), rpage int, rpageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * GREATEST(rpageSize, 0);
    DECLARE take int DEFAULT GREATEST(rpageSize, 0);
    SELECT SQL_CALC_FOUND_ROWS d.*, c.name, c.typeC, c.valueC
    FROM DiscountInfo d LEFT JOIN CouponBscInfo c ON c.id = d.DiscountRateID
    WHERE d.isUsed = risUsed AND d.PrintTm BETWEEN rtimeS AND rtimeE AND (IFNULL(rtype, '') = '' OR c.typeC = rtype)
    ORDER BY d.PrintTm DESC, d.id DESC LIMIT skip, take;
    SELECT FOUND_ROWS();
END$$
DELIMITER ;
