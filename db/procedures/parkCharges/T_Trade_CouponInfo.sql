DELIMITER $$
-- Coupons used on a trade, and the coupon data that comes from the cloud. Each Add gives 0 on success.
CREATE PROCEDURE T_Trade_CouponInfo_Update_Tao(rtrans_serialNum varchar(45), ractual_coupon_amount decimal(18,2),
    ractual_coupon_time int, ractual_coupon_discount decimal(18,2), rserialNum varchar(45))
BEGIN
    IF EXISTS (SELECT 1 FROM T_Trade_CouponInfo WHERE trans_serialNum = rtrans_serialNum AND serialNum = rserialNum) THEN
        UPDATE T_Trade_CouponInfo SET actual_coupon_amount = ractual_coupon_amount, actual_coupon_time = ractual_coupon_time,
            actual_coupon_discount = ractual_coupon_discount
        WHERE trans_serialNum = rtrans_serialNum AND serialNum = rserialNum;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

-- A coupon sent again by the cloud replaces the one of the same serial number.
CREATE PROCEDURE T_Trade_CouponInfo_Add_Cloud_Tao(rserialNum varchar(45), rtrans_serialNum varchar(45), rparkId varchar(20),
    rcar_no varchar(10), rcoupon_amount decimal(18,2), rcoupon_time int, rcoupon_discount decimal(18,2), rstatus int,
    ractual_coupon_amount decimal(18,2), ractual_coupon_time int, ractual_coupon_discount decimal(18,2),
    ruse_time varchar(45), raddmonId varchar(45), rcoupon_rateId varchar(30), rDiscountType int, rDisTimeType int,
    rCanUseTmForFree int, rMerchantName varchar(50), rDiscountTypeName varchar(50), rEmploymentsName varchar(50),
    rRelieveTm varchar(50))
BEGIN
    DELETE FROM T_Trade_CouponInfo WHERE serialNum = rserialNum;
    INSERT INTO T_Trade_CouponInfo (serialNum, trans_serialNum, parkId, car_no, coupon_amount, coupon_time, coupon_discount,
        status, actual_coupon_amount, actual_coupon_time, actual_coupon_discount, use_time, addmonId, coupon_rateId,
        DiscountType, DisTimeType, CanUseTmForFree, MerchantName, DiscountTypeName, EmploymentsName, RelieveTm)
    VALUES (rserialNum, rtrans_serialNum, rparkId, rcar_no, rcoupon_amount, rcoupon_time, rcoupon_discount, rstatus,
        ractual_coupon_amount, ractual_coupon_time, ractual_coupon_discount, ruse_time, raddmonId, rcoupon_rateId,
        IFNULL(rDiscountType, 0), IFNULL(rDisTimeType, 0), IFNULL(rCanUseTmForFree, 0), rMerchantName, rDiscountTypeName,
        rEmploymentsName, rRelieveTm);
    SELECT 0;
END$$

-- The coupons of one trade; the kind of discount comes back as DiscountType1, the column the mapper reads.
CREATE PROCEDURE T_Trade_CouponInfo_GetModel_Tao(rtrans_serialNum varchar(45))
BEGIN
    SELECT *, DiscountType AS DiscountType1 FROM T_Trade_CouponInfo WHERE trans_serialNum = rtrans_serialNum ORDER BY id;
END$$

CREATE PROCEDURE T_Trade_CouponInfo_GetModel_List_Tao(rtrans_serialNum varchar(45))
BEGIN
    SELECT *, DiscountType AS DiscountType1 FROM T_Trade_CouponInfo WHERE trans_serialNum = rtrans_serialNum ORDER BY id;
END$$

-- A discount sent again by the cloud replaces the one of the same id.
CREATE PROCEDURE T_PAK_DiscountInfo_Add_Cloud_Tao(rT_PAK_DiscountInfoID varchar(50), rRemark varchar(50), rMTime datetime,
    rmerchant_id varchar(50), rAddMsg1 varchar(50), rAddMsg2 varchar(50), rAddMsg3 varchar(50), rName varchar(50),
    rCode varchar(50), rSerialNum varchar(50), rTypeID varchar(50), rUserID varchar(50), rValidityStartTm datetime,
    rValidityEndTm datetime, rDealTag smallint)
BEGIN
    REPLACE INTO T_PAK_DiscountInfo (T_PAK_DiscountInfoID, Remark, MTime, merchant_id, AddMsg1, AddMsg2, AddMsg3, Name, Code,
        SerialNum, TypeID, UserID, ValidityStartTm, ValidityEndTm, DealTag)
    VALUES (rT_PAK_DiscountInfoID, rRemark, rMTime, rmerchant_id, rAddMsg1, rAddMsg2, rAddMsg3, rName, rCode, rSerialNum,
        rTypeID, rUserID, rValidityStartTm, rValidityEndTm, IFNULL(rDealTag, 0));
    SELECT 0;
END$$

CREATE PROCEDURE T_PAK_DiscountType_TimePoint_Add_Cloud_Tao(rT_PAK_DiscountTypeID varchar(50), rParkId varchar(50),
    rS_TimePoint varchar(50), rE_TimePoint varchar(50))
BEGIN
    INSERT INTO T_PAK_DiscountType_TimePoint (T_PAK_DiscountTypeID, ParkId, S_TimePoint, E_TimePoint)
    VALUES (rT_PAK_DiscountTypeID, rParkId, rS_TimePoint, rE_TimePoint);
    SELECT 0;
END$$

CREATE PROCEDURE T_Trade_CouponInfo_BscInfo_Add_Cloud_Tao(rT_PAK_DiscountInfoID varchar(50), rserialNum varchar(50))
BEGIN
    REPLACE INTO T_Trade_CouponInfo_BscInfo (T_PAK_DiscountInfoID, serialNum) VALUES (rT_PAK_DiscountInfoID, rserialNum);
    SELECT 0;
END$$

CREATE PROCEDURE T_Trade_CouponInfo_LTFreeInfo_Add_Cloud_Tao(rLTFreeID varchar(50), rCar_no varchar(20),
    rDiscountTypeID varchar(30), rStartTm varchar(30), rEndTm varchar(30), rMerchant varchar(30), rStatus smallint,
    rEmploymentsId varchar(50), rCTm varchar(30), rParkId varchar(30), rMerchantName varchar(50),
    rDiscountTypeName varchar(50), rEmploymentsName varchar(50), rRelieveTm varchar(50))
BEGIN
    REPLACE INTO T_Trade_CouponInfo_LTFreeInfo (LTFreeID, Car_no, DiscountTypeID, StartTm, EndTm, Merchant, Status,
        EmploymentsId, CTm, ParkId, MerchantName, DiscountTypeName, EmploymentsName, RelieveTm)
    VALUES (rLTFreeID, rCar_no, rDiscountTypeID, rStartTm, rEndTm, rMerchant, IFNULL(rStatus, 0), rEmploymentsId, rCTm,
        rParkId, rMerchantName, rDiscountTypeName, rEmploymentsName, rRelieveTm);
    SELECT 0;
END$$

-- The plate's newest long-term free record.
CREATE PROCEDURE T_Trade_CouponInfo_LTFreeInfo_GetModel_Tao(rCar_no varchar(20))
BEGIN
    SELECT * FROM T_Trade_CouponInfo_LTFreeInfo WHERE Car_no = rCar_no ORDER BY CTm DESC LIMIT 1;
END$$
DELIMITER ;
