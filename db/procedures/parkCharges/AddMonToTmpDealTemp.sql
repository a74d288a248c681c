DELIMITER $$
-- Payments and top-ups waiting for their day end (AddMonToTmpDealTemp) and after it (AddMonToTmpDealHis).
-- Remark is the pay mode: -1 history, 0 not paid, 1 monthly renewal, 2 cash, 3 bank card, ... 100 Alipay, 101 WeChat.
CREATE PROCEDURE AddMonToTmpDealTemp_ADD_New3_WJ(rserialNum varchar(50), rcd_id varchar(50), raddMonLater decimal(18,2),
    raddMonReal decimal(18,2), raddMonUserCode varchar(50), raddMonTm varchar(50), rStatTag int, rRemark varchar(5),
    rAddMsg datetime, rptickets decimal(18,2), rdiscost decimal(18,2), rother decimal(18,2), rAddMsg1 varchar(20),
    rAddMsg2 varchar(30), rAddMsg3 varchar(20), rAddMsg4 varchar(20), rAddMsg5 varchar(20), OUT rID int,
    rAddMonId varchar(20), rParkId varchar(45))
BEGIN
    INSERT INTO AddMonToTmpDealTemp (serialNum, cd_id, addMonLater, addMonReal, addMonUserCode, addMonTm, StatTag, Remark,
        AddMsg, ptickets, discost, other, AddMsg1, AddMsg2, AddMsg3, AddMsg4, AddMsg5, AddMonId, ParkID)
    VALUES (rserialNum, rcd_id, IFNULL(raddMonLater, 0), IFNULL(raddMonReal, 0), raddMonUserCode, IFNULL(raddMonTm, 0),
        IFNULL(rStatTag, 0), rRemark, rAddMsg, IFNULL(rptickets, 0), IFNULL(rdiscost, 0), IFNULL(rother, 0), rAddMsg1,
        rAddMsg2, rAddMsg3, rAddMsg4, rAddMsg5, rAddMonId, rParkId);
    SET rID = LAST_INSERT_ID();
END$$

CREATE PROCEDURE AddMonToTmpDealTemp_Update_C_WJ(rserialNum varchar(50), rcd_id varchar(50), raddMonLater decimal(18,2),
    raddMonReal decimal(18,2), raddMonUserCode varchar(50), raddMonTm varchar(50), rStatTag int, rRemark varchar(5),
    rAddMsg datetime, rptickets decimal(18,2), rdiscost decimal(18,2), rother decimal(18,2), rAddMsg1 varchar(20),
    rAddMsg2 varchar(30), rAddMsg3 varchar(20), rAddMsg4 varchar(20), rAddMsg5 varchar(20), rID int,
    rAddMonChange decimal(18,2), rparkId varchar(45))
BEGIN
    UPDATE AddMonToTmpDealTemp SET serialNum = rserialNum, cd_id = rcd_id, addMonLater = IFNULL(raddMonLater, 0),
        addMonReal = IFNULL(raddMonReal, 0), addMonUserCode = raddMonUserCode, addMonTm = IFNULL(raddMonTm, 0),
        StatTag = IFNULL(rStatTag, 0), Remark = rRemark, AddMsg = rAddMsg, ptickets = IFNULL(rptickets, 0),
        discost = IFNULL(rdiscost, 0), other = IFNULL(rother, 0), AddMsg1 = rAddMsg1, AddMsg2 = rAddMsg2,
        AddMsg3 = rAddMsg3, AddMsg4 = rAddMsg4, AddMsg5 = rAddMsg5, AddMonChange = IFNULL(rAddMonChange, 0),
        ParkID = rparkId
    WHERE id = rID;
END$$

-- The number of records deleted.
CREATE PROCEDURE AddMonToTmpDealTemp_Delete_ZL(rid varchar(50))
BEGIN
    DELETE FROM AddMonToTmpDealTemp WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- The card's records taken at the pay station rAddMsg1; the number deleted.
CREATE PROCEDURE AddMonToTmpDealTemp_Delete_TY(rcdid varchar(50), rAddMsg1 varchar(20))
BEGIN
    DELETE FROM AddMonToTmpDealTemp WHERE cd_id = rcdid AND AddMsg1 = rAddMsg1;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE AddMonToTmpDealHis_Delete_ZL(rid varchar(50))
BEGIN
    DELETE FROM AddMonToTmpDealHis WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE AddMonToTmpDealTemp_GetModel_TY(rID int)
BEGIN
    SELECT * FROM AddMonToTmpDealTemp WHERE id = rID;
END$$

-- The newest record of the serial number and card that is not paid yet.
CREATE PROCEDURE AddMonToTmpDealTemp_GetModel_NoPay_Tao(rserialNum varchar(50), rcd_id varchar(50))
BEGIN
    SELECT * FROM AddMonToTmpDealTemp WHERE serialNum = rserialNum AND cd_id = rcd_id AND Remark = '0'
    ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE AddMonToTmpDealTemp_GetModelBySerialNum_Tao(rserialNum varchar(50))
BEGIN
    SELECT * FROM AddMonToTmpDealTemp WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE AddMonToTmpDealTemp_GetModelByCd_id_ZZW(rcd_id varchar(50))
BEGIN
    SELECT * FROM AddMonToTmpDealTemp WHERE cd_id = rcd_id ORDER BY id DESC LIMIT 1;
END$$

-- The lists below give page rPageIndex (1-based) of rPageSize records, newest first. Empty or NULL filters match
-- everything; rchargeError 1 keeps the records paid short; rpayTag -1 takes every pay mode.
CREATE PROCEDURE AddMonToTmpDealTemp_GetList_ZLByParkID_ZZW(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50), rpayTag int, rParkID varchar(45))
BEGIN
    CALL AddMonToTmpDealTemp_GetListByParkID_ZZW(rcdCode, routUName, rchargeError, rPageIndex, rPageSize, rserialnumber,
        rpayTag, rParkID, NULL, NULL, NULL);
END$$

-- rpaidDev is the pay station (AddMsg1); rtimeS..rtimeE bound the time of payment (AddMsg).
CREATE PROCEDURE AddMonToTmpDealTemp_GetListByParkID_ZZW(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50), rpayTag int, rParkID varchar(45), rpaidDev varchar(20),
    rtimeS datetime, rtimeE datetime)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT * FROM AddMonToTmpDealTemp
    WHERE (IFNULL(rcdCode, '') = '' OR cd_id LIKE CONCAT('%', rcdCode, '%'))
      AND (IFNULL(routUName, '') = '' OR addMonUserCode = routUName)
      AND (IFNULL(rchargeError, 0) = 0 OR addMonReal < addMonLater)
      AND (IFNULL(rserialnumber, '') = '' OR serialNum = rserialnumber)
      AND (IFNULL(rpayTag, -1) = -1 OR Remark = rpayTag)
      AND (IFNULL(rParkID, '') = '' OR ParkID = rParkID)
      AND (IFNULL(rpaidDev, '') = '' OR AddMsg1 = rpaidDev)
      AND (rtimeS IS NULL OR AddMsg >= rtimeS) AND (rtimeE IS NULL OR AddMsg <= rtimeE)
    ORDER BY id DESC LIMIT skip, rPageSize;
END$$

CREATE PROCEDURE addmontotmpdealhis_GetListByParkID_ZZW_His(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50), rpayTag int, rParkID varchar(45), rpaidDev varchar(20),
    rtimeS datetime, rtimeE datetime)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT * FROM AddMonToTmpDealHis
    WHERE (IFNULL(rcdCode, '') = '' OR cd_id LIKE CONCAT('%', rcdCode, '%'))
      AND (IFNULL(routUName, '') = '' OR addMonUserCode = routUName)
      AND (IFNULL(rchargeError, 0) = 0 OR addMonReal < addMonLater)
      AND (IFNULL(rserialnumber, '') = '' OR serialNum = rserialnumber)
      AND (IFNULL(rpayTag, -1) = -1 OR Remark = rpayTag)
      AND (IFNULL(rParkID, '') = '' OR ParkID = rParkID)
      AND (IFNULL(rpaidDev, '') = '' OR AddMsg1 = rpaidDev)
      AND (rtimeS IS NULL OR AddMsg >= rtimeS) AND (rtimeE IS NULL OR AddMsg <= rtimeE)
    ORDER BY id DESC LIMIT skip, rPageSize;
END$$

-- The NoVip lists leave out monthly renewals (Remark 1).
CREATE PROCEDURE AddMonToTmpDealTemp_GetList_NoVip_ZL(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT * FROM AddMonToTmpDealTemp
    WHERE (IFNULL(rcdCode, '') = '' OR cd_id LIKE CONCAT('%', rcdCode, '%'))
      AND (IFNULL(routUName, '') = '' OR addMonUserCode = routUName)
      AND (IFNULL(rchargeError, 0) = 0 OR addMonReal < addMonLater)
      AND (IFNULL(rserialnumber, '') = '' OR serialNum = rserialnumber)
      AND IFNULL(Remark, '') <> '1'
    ORDER BY id DESC LIMIT skip, rPageSize;
END$$

CREATE PROCEDURE AddMonToTmpDealHis_GetList_ZL(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50))
BEGIN
    CALL addmontotmpdealhis_GetListByParkID_ZZW_His(rcdCode, routUName, rchargeError, rPageIndex, rPageSize, rserialnumber,
        -1, NULL, NULL, NULL, NULL);
END$$

CREATE PROCEDURE AddMonToTmpDealHis_GetList_NoVip_ZL(rcdCode varchar(50), routUName varchar(10), rchargeError int,
    rPageIndex int, rPageSize int, rserialnumber varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT * FROM AddMonToTmpDealHis
    WHERE (IFNULL(rcdCode, '') = '' OR cd_id LIKE CONCAT('%', rcdCode, '%'))
      AND (IFNULL(routUName, '') = '' OR addMonUserCode = routUName)
      AND (IFNULL(rchargeError, 0) = 0 OR addMonReal < addMonLater)
      AND (IFNULL(rserialnumber, '') = '' OR serialNum = rserialnumber)
      AND IFNULL(Remark, '') <> '1'
    ORDER BY id DESC LIMIT skip, rPageSize;
END$$

-- The car's last payment, replacing the one before: rAddMonId carries the payment's id, rremark its order number.
CREATE PROCEDURE TmpCdLastPayRecord_ADD_C_WJ(rcd_id varchar(20), raddMonTm varchar(20), rAddMsg3 varchar(20),
    rAddMonId varchar(20), rremark varchar(100), rparkId varchar(45))
BEGIN
    REPLACE INTO TmpCdLastPayRecord (carNo, PayTm, PayMode, TmSum, AddmonId, Remark, ParkID)
    VALUES (rcd_id, NOW(), rAddMsg3, raddMonTm, rAddMonId, rremark, rparkId);
    SELECT 0;
END$$

-- The payment records of the serial number, waiting (AddMonToTmpDealTemp) and paid (TckBargainInfoDetailTemp),
-- added together into one record.
CREATE PROCEDURE TckBargainInfoDetailTemp_GetModel_TY(rserialNum varchar(50))
BEGIN
    SELECT MAX(id) AS id, rserialNum AS serialNum, MAX(tckCode) AS tckCode, MAX(payTm) AS payTm, MAX(payPcAdr) AS payPcAdr,
        SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(oddChange) AS oddChange,
        MAX(addMonUserCode) AS addMonUserCode, MAX(payMode) AS payMode, MIN(StatTag) AS StatTag, MAX(dealMode) AS dealMode,
        SUM(tmSum) AS tmSum
    FROM (SELECT id, cd_id AS tckCode, AddMsg AS payTm, AddMsg1 AS payPcAdr, addMonLater AS shouldPay,
              addMonReal AS realPay, AddMonChange AS oddChange, addMonUserCode, Remark AS payMode, StatTag,
              AddMsg4 AS dealMode, addMonTm AS tmSum
          FROM AddMonToTmpDealTemp WHERE serialNum = rserialNum AND Remark <> '-1'
          UNION ALL
          SELECT id, tckCode, payTm, payPcAdr, shouldPay, realPay, oddChange, addMonUserCode, payMode, StatTag, dealMode, tmSum
          FROM TckBargainInfoDetailTemp WHERE serialNum = rserialNum) p
    HAVING COUNT(*) > 0;
END$$

-- The newest paid record of the ticket or car rserialNum.
CREATE PROCEDURE TckBargainInfoDetailTemp_GetModelByCode_Tao(rserialNum varchar(50))
BEGIN
    SELECT * FROM TckBargainInfoDetailTemp WHERE tckCode = rserialNum ORDER BY payTm DESC, id DESC LIMIT 1;
END$$

-- The newest record of the ticket or car rserialNum that is not paid yet.
CREATE PROCEDURE TckBargainInfoDetailTemp_GetNoPayModelByCode_Tao(rserialNum varchar(50))
BEGIN
    SELECT id, serialNum, cd_id AS tckCode, AddMsg AS payTm, AddMsg1 AS payPcAdr, addMonLater AS shouldPay,
        addMonReal AS realPay, AddMonChange AS oddChange, addMonUserCode, Remark AS payMode, StatTag, AddMsg4 AS dealMode,
        addMonTm AS tmSum
    FROM AddMonToTmpDealTemp WHERE cd_id = rserialNum AND Remark = '0' ORDER BY id DESC LIMIT 1;
END$$

-- The paid record whose third-party payment number is rserialNum.
CREATE PROCEDURE TckBargainInfoDetailTemp_GetModelByThirdPayNo_Tao(rserialNum varchar(50))
BEGIN
    SELECT * FROM TckBargainInfoDetailTemp WHERE thirdPayNo = rserialNum ORDER BY id DESC LIMIT 1;
END$$

-- The newest paid record of the serial number or ticket rserialNum.
CREATE PROCEDURE TckBargainInfoDetailTemp_GetModelByCode_TY(rserialNum varchar(50))
BEGIN
    SELECT * FROM TckBargainInfoDetailTemp WHERE serialNum = rserialNum OR tckCode = rserialNum
    ORDER BY payTm DESC, id DESC LIMIT 1;
END$$

-- Takes rshouldPay from the balance of the monthly card rcdId; 1 when the card is missing or its balance is short.
CREATE PROCEDURE MonCdBscInfo_Update_LeftMon_Tao(rmonKdID varchar(20), rpaytmType smallint, rshouldPay decimal(18,2),
    rcdId varchar(20), rorderId varchar(50), rRowID varchar(10))
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdBscInfo WHERE cdId = rcdId AND LeftMon >= rshouldPay) THEN
        UPDATE MonCdBscInfo SET LeftMon = LeftMon - rshouldPay WHERE cdId = rcdId;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE Invoice_UserInfo_Add_Tao(rUserId varchar(30), rUserName varchar(50), rAddress varchar(200), rTel varchar(30),
    rEmail varchar(100), rRemark varchar(200), rPaySerialNum varchar(50), rInvoiceNo varchar(50))
BEGIN
    INSERT INTO Invoice_UserInfo (UserId, UserName, Address, Tel, Email, Remark, PaySerialNum, InvoiceNo, CTime)
    VALUES (rUserId, rUserName, rAddress, rTel, rEmail, rRemark, rPaySerialNum, rInvoiceNo, NOW());
    SELECT 0;
END$$

CREATE PROCEDURE Invoice_UserInfo_GetList_Tao(ruserId varchar(30))
BEGIN
    SELECT * FROM Invoice_UserInfo WHERE UserId = ruserId ORDER BY id DESC;
END$$
DELIMITER ;
