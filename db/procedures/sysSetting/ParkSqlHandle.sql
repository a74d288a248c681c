DELIMITER $$
-- 1 = saved, 0 = no such car park.
CREATE PROCEDURE Park_Update_Li(rname varchar(20), raddr varchar(50), rphone varchar(200), rPMSID varchar(50),
    rScanPayUrl varchar(100), rUploadUrl varchar(200), rUnSenseServer varchar(50), rWxChangeUrl varchar(100),
    rOnlinePayUrl varchar(100), rVIPServer varchar(50), rClientAPIUrl varchar(100), rVideoAPIUrl varchar(100),
    rPhotoUrl varchar(50), rETCUrl varchar(100), rETC_ParkCode varchar(100), rETC_CertPwd varchar(50))
BEGIN
    UPDATE park SET name = rname, addr = raddr, phone = rphone, ScanPayUrl = rScanPayUrl, UploadUrl = rUploadUrl,
        UnSenseServer = rUnSenseServer, WxChangeUrl = rWxChangeUrl, OnlinePayUrl = rOnlinePayUrl, VIPServer = rVIPServer,
        ClientAPIUrl = rClientAPIUrl, VideoAPIUrl = rVideoAPIUrl, PhotoUrl = rPhotoUrl, ETCUrl = rETCUrl,
        ETC_ParkCode = rETC_ParkCode, ETC_CertPwd = rETC_CertPwd
    WHERE PMSID = rPMSID;
    SELECT EXISTS (SELECT 1 FROM park WHERE PMSID = rPMSID);
END$$

-- 1 = added, 0 = a car park of that PMSID exists.
CREATE PROCEDURE Park_ADD_Li(rname varchar(20), raddr varchar(50), rphone varchar(200), rPMSID varchar(50),
    rScanPayUrl varchar(100), rUploadUrl varchar(200), rUnSenseServer varchar(50), rWxChangeUrl varchar(100),
    rOnlinePayUrl varchar(100), rVIPServer varchar(50), rClientAPIUrl varchar(100), rVideoAPIUrl varchar(100),
    rPhotoUrl varchar(50), rETCUrl varchar(100), rETC_ParkCode varchar(100), rETC_CertPwd varchar(50))
BEGIN
    IF EXISTS (SELECT 1 FROM park WHERE PMSID = rPMSID) THEN
        SELECT 0;
    ELSE
        INSERT INTO park (name, addr, phone, PMSID, ScanPayUrl, UploadUrl, UnSenseServer, WxChangeUrl, OnlinePayUrl,
            VIPServer, ClientAPIUrl, VideoAPIUrl, PhotoUrl, ETCUrl, ETC_ParkCode, ETC_CertPwd)
        VALUES (rname, raddr, rphone, rPMSID, rScanPayUrl, rUploadUrl, rUnSenseServer, rWxChangeUrl, rOnlinePayUrl,
            rVIPServer, rClientAPIUrl, rVideoAPIUrl, rPhotoUrl, rETCUrl, rETC_ParkCode, rETC_CertPwd);
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE Park_GetList_Li()
BEGIN
    SELECT * FROM park ORDER BY id;
END$$

CREATE PROCEDURE Park_GetListByParkinglotID_ZZW(rParkinglotID varchar(50))
BEGIN
    SELECT * FROM park WHERE PMSID = rParkinglotID;
END$$

CREATE PROCEDURE Park_GetModel_C_WJ(rPMSID varchar(50))
BEGIN
    SELECT * FROM park WHERE PMSID = rPMSID;
END$$

-- The car parks and the merchant each belongs to.
CREATE PROCEDURE park_company_GetList_ZZW()
BEGIN
    SELECT PMSID, name, CompanyID FROM park ORDER BY id;
END$$

-- 0 = saved, 1 = no such car park.
CREATE PROCEDURE park_company_Edit_ZZW(rPMSID varchar(50), rCompanyID varchar(50))
BEGIN
    UPDATE park SET CompanyID = rCompanyID WHERE PMSID = rPMSID;
    SELECT IF(EXISTS (SELECT 1 FROM park WHERE PMSID = rPMSID), 0, 1);
END$$

-- The caller's JSON filter {"PMSID", "name"} (empty = any; name matches a part): rows rStartIndex to rEndIndex
-- (1-based; -1 = all), then the number of matching car parks.
CREATE PROCEDURE Park_GetListByPage_ZZW(rPMSID varchar(50), rname varchar(50), rStartIndex int, rEndIndex int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rStartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rEndIndex > 0, GREATEST(rEndIndex - skip, 0), 2147483647);
    SELECT * FROM park
    WHERE (IFNULL(rPMSID, '') = '' OR PMSID = rPMSID) AND (IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%'))
    ORDER BY id LIMIT skip, take;
    SELECT COUNT(*) FROM park
    WHERE (IFNULL(rPMSID, '') = '' OR PMSID = rPMSID) AND (IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%'));
END$$

-- The caller's JSON {"PMSID"}: 0 = deleted, 1 = no such car park.
CREATE PROCEDURE park_Delete_ZZW(rPMSID varchar(50))
BEGIN
    DELETE FROM park WHERE PMSID = rPMSID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The car park's file storage (the caller's OSS JSON: ParkID, OSSEndpoint, OSSBucket, OSSAccessKeyId,
-- OSSAccessKeySecret) and push address (its Push JSON: PushUrl). 1 = saved, 0 = no such car park.
CREATE PROCEDURE Park_ADD_Other_C_WJ(rParkID varchar(50), rOSSEndpoint varchar(200), rOSSBucket varchar(100),
    rOSSAccessKeyId varchar(100), rOSSAccessKeySecret varchar(200), rPushUrl varchar(200))
BEGIN
    UPDATE park SET OSSEndpoint = rOSSEndpoint, OSSBucket = rOSSBucket, OSSAccessKeyId = rOSSAccessKeyId,
        OSSAccessKeySecret = rOSSAccessKeySecret, PushUrl = rPushUrl
    WHERE PMSID = rParkID;
    SELECT EXISTS (SELECT 1 FROM park WHERE PMSID = rParkID);
END$$

CREATE PROCEDURE Park_GetListByParkID_Other_ZZW(rParkID varchar(50))
BEGIN
    SELECT PMSID AS ParkID, OSSEndpoint, OSSBucket, OSSAccessKeyId, OSSAccessKeySecret, PushUrl FROM park
    WHERE PMSID = rParkID;
END$$

-- The payment settings, one row each (the caller's Alipay JSON: alipay_app_id, alipay_pid, alipay_rsa_public_key,
-- rsa_private_key, alipay_charset, alipay_sign_type, TagName, GoodsName; its WeChat JSON: WeChatAPPID, WeChatMCHID,
-- WeChatSubMCHID, WeChatKEY, WeChatSSLCERT_PASSWORD). TagName and GoodsName serve both. 0 = saved.
CREATE PROCEDURE Park_AddWechatAndAlipayConfig_ZZW(ralipay_app_id varchar(100), ralipay_pid varchar(100),
    ralipay_rsa_public_key varchar(3000), rrsa_private_key varchar(3000), ralipay_charset varchar(20),
    ralipay_sign_type varchar(20), rTagName varchar(100), rGoodsName varchar(100), rWeChatAPPID varchar(100),
    rWeChatMCHID varchar(100), rWeChatSubMCHID varchar(100), rWeChatKEY varchar(200), rWeChatSSLCERT_PASSWORD varchar(200))
BEGIN
    DELETE FROM T_PAK_Alipay_PayParams;
    INSERT INTO T_PAK_Alipay_PayParams (alipay_app_id, alipay_pid, alipay_rsa_public_key, rsa_private_key, alipay_charset,
        alipay_sign_type, TagName, GoodsName)
    VALUES (ralipay_app_id, ralipay_pid, ralipay_rsa_public_key, rrsa_private_key, ralipay_charset, ralipay_sign_type,
        rTagName, rGoodsName);
    DELETE FROM T_PAK_WeChat_PayParams;
    INSERT INTO T_PAK_WeChat_PayParams (WeChatAPPID, WeChatMCHID, WeChatSubMCHID, WeChatKEY, WeChatSSLCERT_PASSWORD, TagName,
        GoodsName)
    VALUES (rWeChatAPPID, rWeChatMCHID, rWeChatSubMCHID, rWeChatKEY, rWeChatSSLCERT_PASSWORD, rTagName, rGoodsName);
    SELECT 0;
END$$

-- The older form of Park_AddWechatAndAlipayConfig_ZZW, with the same JSON.
CREATE PROCEDURE Park_AddWechatAndAlipayConfig_Tao(ralipay_app_id varchar(100), ralipay_pid varchar(100),
    ralipay_rsa_public_key varchar(3000), rrsa_private_key varchar(3000), ralipay_charset varchar(20),
    ralipay_sign_type varchar(20), rTagName varchar(100), rGoodsName varchar(100), rWeChatAPPID varchar(100),
    rWeChatMCHID varchar(100), rWeChatSubMCHID varchar(100), rWeChatKEY varchar(200), rWeChatSSLCERT_PASSWORD varchar(200))
BEGIN
    CALL Park_AddWechatAndAlipayConfig_ZZW(ralipay_app_id, ralipay_pid, ralipay_rsa_public_key, rrsa_private_key,
        ralipay_charset, ralipay_sign_type, rTagName, rGoodsName, rWeChatAPPID, rWeChatMCHID, rWeChatSubMCHID, rWeChatKEY,
        rWeChatSSLCERT_PASSWORD);
END$$

-- Sets the rates of a plate colour or special car (RateType) in a car park area, adding the rule the first time.
-- 1 = saved.
CREATE PROCEDURE T_PAK_RatePlateColor_Add_C_WJ(rplateColor varchar(20), rcommRateID varchar(20),
    rholidayRateID varchar(20), rweekEndRateID varchar(20), rStatus smallint, rRateType varchar(20), rParkID varchar(45),
    rParkingAreaID varchar(45), rpackage_id varchar(45))
BEGIN
    UPDATE T_PAK_RatePlateColor SET CommRateID = rcommRateID, HolidayRateID = rholidayRateID, WeekEndRateID = rweekEndRateID,
        Status = rStatus, package_id = rpackage_id
    WHERE PlateColor = rplateColor AND RateType = rRateType AND ParkID <=> rParkID AND ParkingAreaID <=> rParkingAreaID;
    IF NOT EXISTS (SELECT 1 FROM T_PAK_RatePlateColor WHERE PlateColor = rplateColor AND RateType = rRateType
            AND ParkID <=> rParkID AND ParkingAreaID <=> rParkingAreaID) THEN
        INSERT INTO T_PAK_RatePlateColor (PlateColor, CommRateID, HolidayRateID, WeekEndRateID, Status, RateType, ParkID,
            ParkingAreaID, package_id)
        VALUES (rplateColor, rcommRateID, rholidayRateID, rweekEndRateID, rStatus, rRateType, rParkID, rParkingAreaID,
            rpackage_id);
    END IF;
    SELECT 1;
END$$

-- Changes rule rid, or adds one when rid is 0 or less. 1 = saved, 0 = no such rule.
CREATE PROCEDURE T_PAK_RatePlateColor_Add_C_WJ_WBM(rid int, rplateColor varchar(20), rcommRateID varchar(20),
    rholidayRateID varchar(20), rweekEndRateID varchar(20), rStatus smallint, rRateType varchar(20), rParkID varchar(45),
    rParkingAreaID varchar(45), rpackage_id varchar(45))
BEGIN
    IF rid > 0 THEN
        UPDATE T_PAK_RatePlateColor SET PlateColor = rplateColor, CommRateID = rcommRateID, HolidayRateID = rholidayRateID,
            WeekEndRateID = rweekEndRateID, Status = rStatus, RateType = rRateType, ParkID = rParkID,
            ParkingAreaID = rParkingAreaID, package_id = rpackage_id
        WHERE id = rid;
        SELECT EXISTS (SELECT 1 FROM T_PAK_RatePlateColor WHERE id = rid);
    ELSE
        INSERT INTO T_PAK_RatePlateColor (PlateColor, CommRateID, HolidayRateID, WeekEndRateID, Status, RateType, ParkID,
            ParkingAreaID, package_id)
        VALUES (rplateColor, rcommRateID, rholidayRateID, rweekEndRateID, rStatus, rRateType, rParkID, rParkingAreaID,
            rpackage_id);
        SELECT 1;
    END IF;
END$$

-- Copies a rate period from the cloud, replacing the one of the same RateOneID_SecID. 1 = saved.
CREATE PROCEDURE T_PAK_Rate_ToSecRate_ADDCloud_Tao(rRateOneID_SecID varchar(50), rStatus int, rRateOneID varchar(50),
    rBegin_Date varchar(30), rEnd_Date varchar(30), rRateTag varchar(10), rParkId varchar(50))
BEGIN
    DELETE FROM T_PAK_Rate_ToSecRate WHERE RateOneID_SecID = rRateOneID_SecID;
    INSERT INTO T_PAK_Rate_ToSecRate (RateOneID_SecID, Status, RateOneID, Begin_Date, End_Date, RateTag, ParkId)
    VALUES (rRateOneID_SecID, rStatus, rRateOneID, rBegin_Date, rEnd_Date, rRateTag, rParkId);
    SELECT 1;
END$$

-- Copies a special vehicle from the cloud, replacing the one of the same id. Empty text is stored as NULL. 1 = saved.
CREATE PROCEDURE Catc_t_road_within_special_vehicle_ADDCloud_C_WJ(rid varchar(50), rplate_number varchar(50),
    rplate_type varchar(50), rremark varchar(30), rdel_flag varchar(30), rcre_user_id varchar(50), rcre_time varchar(50),
    rup_user_id varchar(30), rup_time varchar(50), rparkId varchar(45))
BEGIN
    REPLACE INTO Catc_t_road_within_special_vehicle (id, plate_number, plate_type, remark, del_flag, cre_user_id, cre_time,
        up_user_id, up_time, ParkID)
    VALUES (rid, rplate_number, rplate_type, rremark, IFNULL(NULLIF(rdel_flag, ''), 0), rcre_user_id, NULLIF(rcre_time, ''),
        rup_user_id, NULLIF(rup_time, ''), rparkId);
    SELECT 1;
END$$

-- Copies a coupon plate from the cloud, replacing the one of the same serialNum. 1 = saved.
CREATE PROCEDURE T_Trade_CouponInfo_Plate_Add_Cloud_C_WJ(rserialNum varchar(50), rcar_no varchar(20), rTypeID varchar(50),
    rBIZID varchar(50), rdealTag varchar(10), rdealTime varchar(30), rdeadline varchar(30), rstatus varchar(10),
    rsubscribeInTm varchar(30), rEmploymentsId varchar(50), rRelieveTm varchar(30), rparkId varchar(45))
BEGIN
    REPLACE INTO T_Trade_CouponInfo_Plate (serialNum, car_no, TypeID, BIZID, dealTag, dealTime, deadline, status,
        subscribeInTm, EmploymentsId, RelieveTm, ParkID)
    VALUES (rserialNum, rcar_no, rTypeID, rBIZID, IFNULL(NULLIF(rdealTag, ''), 0), rdealTime, rdeadline,
        IFNULL(NULLIF(rstatus, ''), 0), rsubscribeInTm, rEmploymentsId, rRelieveTm, rparkId);
    SELECT 1;
END$$
DELIMITER ;
