DELIMITER $$
-- 1 when a card has this plate (cdId) or, when given, this card code.
CREATE PROCEDURE MonCdBscInfo_Exists_Li(rcdId varchar(50), rcdCode varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM MonCdBscInfo
    WHERE cdId = rcdId OR (IFNULL(rcdCode, '') <> '' AND cdCode = rcdCode);
END$$

-- The card of this plate in this car park (any car park when rParkID is empty).
CREATE PROCEDURE MonCdBscInfo_GetModel_ParkID_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT * FROM MonCdBscInfo
    WHERE cdId = rcdId AND (IFNULL(rParkID, '') = '' OR ParkID = rParkID)
    ORDER BY id DESC LIMIT 1;
END$$

-- Status 0 and the new id in rId; 1 when the plate has a card already.
CREATE PROCEDURE MonCdBscInfo_ADD_Tao(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rdevTag int, risOpen int, rinStatus varchar(10), rcarType varchar(50), rcarColor varchar(50), rcdTag int,
    raddMsg2 varchar(50), rSpaces int, OUT rId int, rorderId varchar(50))
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdBscInfo WHERE cdId = rcdId) THEN
        SELECT 1;
    ELSE
        INSERT INTO MonCdBscInfo (cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, lastDoTm, devTag,
            isOpen, inStatus, carType, carColor, cdTag, addMsg2, Spaces, orderId, CTime, MTime)
        VALUES (rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, NOW(), IFNULL(rdevTag, 0),
            IFNULL(risOpen, 1), rinStatus, rcarType, rcarColor, IFNULL(rcdTag, 0), raddMsg2, IFNULL(rSpaces, 1), rorderId,
            NOW(), NOW());
        SET rId = LAST_INSERT_ID();
        SELECT 0;
    END IF;
END$$

-- As MonCdBscInfo_ADD_Tao, for one car park: status 0 (and one row affected) or 1 when the plate has a card there.
CREATE PROCEDURE MonCdBscInfo_AddByParkID_ZZW(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rdevTag int, risOpen int, rinStatus varchar(10), rcarType varchar(50), rcarColor varchar(50), rcdTag int,
    raddMsg2 varchar(50), rSpaces int, OUT rId int, rorderId varchar(50), rParkID varchar(50), rallAddMon decimal(18,2),
    raddMonUserCode varchar(50))
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdBscInfo WHERE cdId = rcdId AND ParkID = rParkID) THEN
        SELECT 1;
    ELSE
        INSERT INTO MonCdBscInfo (cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, lastDoTm, devTag,
            isOpen, inStatus, carType, carColor, cdTag, addMsg2, Spaces, orderId, ParkID, allAddMon, addMonUserCode, CTime, MTime)
        VALUES (rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, NOW(), IFNULL(rdevTag, 0),
            IFNULL(risOpen, 1), rinStatus, rcarType, rcarColor, IFNULL(rcdTag, 0), raddMsg2, IFNULL(rSpaces, 1), rorderId,
            rParkID, IFNULL(rallAddMon, 0), raddMonUserCode, NOW(), NOW());
        SET rId = LAST_INSERT_ID();
        SELECT 0;
    END IF;
END$$

-- A card from the cloud: added, or its fields replaced where the plate has a card already. Status 0.
CREATE PROCEDURE MonCdBscInfo_ADD_Cloud_Tao(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rlastDoTm datetime, routStatus varchar(10), rallAddMon decimal(18,2), rdevTag int, risOpen int, rinStatus varchar(10),
    rcarType varchar(50), rcarColor varchar(50), rcdTag int, raddMsg1 varchar(50), raddMsg2 varchar(50), rSpaces int,
    rStatus int, rMonKdID varchar(50))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM MonCdBscInfo WHERE cdId = rcdId) THEN
        INSERT INTO MonCdBscInfo (cdId, CTime) VALUES (rcdId, NOW());
    END IF;
    UPDATE MonCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, name = rname, uIdCdNum = ruIdCdNum, phone = rphone,
        uAddr = ruAddr, carNum = rcarNum, st_tm = rst_tm, ov_tm = rov_tm, lastDoTm = rlastDoTm, outStatus = routStatus,
        allAddMon = IFNULL(rallAddMon, 0), devTag = IFNULL(rdevTag, 0), isOpen = IFNULL(risOpen, 1), inStatus = rinStatus,
        carType = rcarType, carColor = rcarColor, cdTag = IFNULL(rcdTag, 0), addMsg1 = raddMsg1, addMsg2 = raddMsg2,
        Spaces = IFNULL(rSpaces, 1), Status = IFNULL(rStatus, 0), MonKdID = rMonKdID, MTime = NOW()
    WHERE cdId = rcdId;
    SELECT 0;
END$$

-- A card of one car park from the cloud (raddMsg1 carries the plate application number): added, or its term and
-- money replaced where the plate has a card in that car park. Status 0.
CREATE PROCEDURE MonCdBscInfo_ADD_Cloud_New_C_WJ(rcdId varchar(50), rst_tm datetime, rov_tm datetime, raddMsg1 varchar(50),
    rSpaces int, rStatus int, rMonKdID varchar(50), rleftMon decimal(18,2), rallAddMon decimal(18,2), rparkId varchar(45))
BEGIN
    UPDATE MonCdBscInfo SET st_tm = rst_tm, ov_tm = rov_tm, addMsg1 = raddMsg1, Spaces = IFNULL(rSpaces, 1),
        Status = IFNULL(rStatus, 0), MonKdID = rMonKdID, leftMon = IFNULL(rleftMon, 0), allAddMon = IFNULL(rallAddMon, 0),
        MTime = NOW()
    WHERE cdId = rcdId AND ParkID = rparkId;
    IF ROW_COUNT() = 0 THEN
        INSERT INTO MonCdBscInfo (cdId, carNum, st_tm, ov_tm, addMsg1, Spaces, Status, MonKdID, leftMon, allAddMon, ParkID,
            lastDoTm, CTime, MTime)
        VALUES (rcdId, rcdId, rst_tm, rov_tm, raddMsg1, IFNULL(rSpaces, 1), IFNULL(rStatus, 0), rMonKdID, IFNULL(rleftMon, 0),
            IFNULL(rallAddMon, 0), rparkId, NOW(), NOW(), NOW());
    END IF;
    SELECT 0;
END$$

-- Status 0 when the plate's card was updated, 1 when the plate has none.
CREATE PROCEDURE MonCdBscInfo_Update_Li(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rLastDotime datetime,
    rst_tm datetime, rov_tm datetime, rdevTag int, risOpen int, rinStatus varchar(10), rcarType varchar(50),
    rcarColor varchar(50), raddMsg2 varchar(50), rSpaces int, rorderId varchar(50))
BEGIN
    UPDATE MonCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, name = rname, uIdCdNum = ruIdCdNum, phone = rphone,
        uAddr = ruAddr, carNum = rcarNum, lastDoTm = rLastDotime, st_tm = rst_tm, ov_tm = rov_tm, devTag = IFNULL(rdevTag, 0),
        isOpen = IFNULL(risOpen, 1), inStatus = rinStatus, carType = rcarType, carColor = rcarColor, addMsg2 = raddMsg2,
        Spaces = IFNULL(rSpaces, 1), orderId = rorderId, MTime = NOW()
    WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- As MonCdBscInfo_Update_Li, for the plate's card in one car park.
CREATE PROCEDURE MonCdBscInfo_UpdateByParkID_ZZW(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rLastDotime datetime,
    rst_tm datetime, rov_tm datetime, rdevTag int, risOpen int, rinStatus varchar(10), rcarType varchar(50),
    rcarColor varchar(50), raddMsg2 varchar(50), rSpaces int, rorderId varchar(50), rParkID varchar(50))
BEGIN
    UPDATE MonCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, name = rname, uIdCdNum = ruIdCdNum, phone = rphone,
        uAddr = ruAddr, carNum = rcarNum, lastDoTm = rLastDotime, st_tm = rst_tm, ov_tm = rov_tm, devTag = IFNULL(rdevTag, 0),
        isOpen = IFNULL(risOpen, 1), inStatus = rinStatus, carType = rcarType, carColor = rcarColor, addMsg2 = raddMsg2,
        Spaces = IFNULL(rSpaces, 1), orderId = rorderId, MTime = NOW()
    WHERE cdId = rcdId AND ParkID = rParkID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The "North" term change: every card gets this term. 1.
CREATE PROCEDURE MonCdBscInfo_Update_North_LY(rst_tm datetime, rov_tm datetime)
BEGIN
    UPDATE MonCdBscInfo SET st_tm = rst_tm, ov_tm = rov_tm, MTime = NOW();
    SELECT 1;
END$$

-- The term of one plate's card(s); the number of cards changed.
CREATE PROCEDURE MonCdBscInfo_Update_NorthD_LY(rcdId varchar(50), rst_tm datetime, rov_tm datetime)
BEGIN
    UPDATE MonCdBscInfo SET st_tm = rst_tm, ov_tm = rov_tm, MTime = NOW() WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

-- Status 0 when the plate's card was deleted, 1 when the plate has none.
CREATE PROCEDURE MonCdBscInfo_Delete_Li(rcdId varchar(50), rcashierCode varchar(10))
BEGIN
    DELETE FROM MonCdBscInfo WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE MonCdBscInfo_DeleteByParkID_ZZW(rcdId varchar(50), rcashierCode varchar(10), rParkID varchar(50))
BEGIN
    DELETE FROM MonCdBscInfo WHERE cdId = rcdId AND ParkID = rParkID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE MonCdBscInfo_GetList_Li()
BEGIN
    SELECT * FROM MonCdBscInfo ORDER BY id;
END$$

-- The "North" reload: every card goes.
CREATE PROCEDURE MonCdBscInfo_Delete_North_Tao()
BEGIN
    DELETE FROM MonCdBscInfo;
END$$

-- Card (or card kind) to gate device links.
CREATE PROCEDURE CdToDevInfo_GetList_Li(rcdId varchar(50))
BEGIN
    SELECT * FROM CdToDevInfo WHERE cdId = rcdId ORDER BY id;
END$$

-- The new link's id in rid.
CREATE PROCEDURE CdToDevInfo_ADD_Li(OUT rid int, rcdId varchar(50), rdevAdr varchar(50), risCharge int)
BEGIN
    INSERT INTO CdToDevInfo (cdId, devAdr, isCharge) VALUES (rcdId, rdevAdr, IFNULL(risCharge, 0));
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE CdToDevInfo_Delete_Li(rcdId varchar(50), rdevAdr varchar(50))
BEGIN
    DELETE FROM CdToDevInfo WHERE cdId = rcdId AND devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE CdToDevInfo_Exist_Li(rMonKdID varchar(50), rdevAdr varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM CdToDevInfo WHERE cdId = rMonKdID AND devAdr = rdevAdr;
END$$

CREATE PROCEDURE CdToDevInfo_AddMon_ADD_Tao(OUT rid int, rcdId varchar(50), rdevAdr varchar(50), risCharge int)
BEGIN
    INSERT INTO CdToDevInfo (cdId, devAdr, isCharge) VALUES (rcdId, rdevAdr, IFNULL(risCharge, 0));
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE CdToDevInfo_Exist_AddMon_Tao(rcdId varchar(50), rdevAdr varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM CdToDevInfo WHERE cdId = rcdId AND devAdr = rdevAdr;
END$$

-- The in/out status (rstatus) and the card tag (rtag) of the plate's card; the number of cards changed.
CREATE PROCEDURE MonCdBscInfo_UpdateCdStatus_Li(rcdId varchar(50), rstatus varchar(10), rtag varchar(10))
BEGIN
    UPDATE MonCdBscInfo SET inStatus = rstatus, cdTag = IFNULL(NULLIF(rtag, ''), cdTag), lastDoTm = NOW() WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE MonCdBscInfo_GetMoCdIdByCarNo_Tao(rCarNum varchar(50))
BEGIN
    SELECT id, cdId, cdCode, ParkID FROM MonCdBscInfo WHERE carNum = rCarNum ORDER BY id;
END$$

-- Cards matching every filter given (empty filters match all); name and car number match in part.
CREATE PROCEDURE MonCdBscInfo_GetInfoByParkID_Tao(rcdId varchar(50), rcdCode varchar(50), rname varchar(100),
    rcarNum varchar(50), rparkId varchar(50))
BEGIN
    SELECT * FROM MonCdBscInfo
    WHERE (IFNULL(rcdId, '') = '' OR cdId = rcdId)
      AND (IFNULL(rcdCode, '') = '' OR cdCode = rcdCode)
      AND (IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%'))
      AND (IFNULL(rcarNum, '') = '' OR carNum LIKE CONCAT('%', rcarNum, '%'))
      AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY id;
END$$

CREATE PROCEDURE MonCdBscInfo_GetModelByCode_ZT(rcdCode varchar(50))
BEGIN
    SELECT * FROM MonCdBscInfo WHERE cdCode = rcdCode ORDER BY id;
END$$

-- Rows rstartIndex..rendIndex (1-based) of the cards last handled between rtmS and rtmE (empty: open).
CREATE PROCEDURE MonCdBscInfo_GetMonCdBscInfoListByPage_ZZW(rtmS varchar(30), rtmE varchar(30), rstartIndex int,
    rendIndex int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rstartIndex - 1, 0);
    DECLARE take int DEFAULT GREATEST(rendIndex - rstartIndex + 1, 0);
    SELECT * FROM MonCdBscInfo
    WHERE (IFNULL(rtmS, '') = '' OR lastDoTm >= rtmS) AND (IFNULL(rtmE, '') = '' OR lastDoTm <= rtmE)
    ORDER BY lastDoTm, id LIMIT skip, take;
END$$

-- Cards that carry a card code.
CREATE PROCEDURE MonCdBscInfo_GetIDCardList_ZT()
BEGIN
    SELECT cdId, cdCode, name, ParkID FROM MonCdBscInfo WHERE IFNULL(cdCode, '') <> '' ORDER BY id;
END$$

-- Monthly cards, then count cards.
CREATE PROCEDURE MonAndNumCdBscInfo_GetList_ZT()
BEGIN
    SELECT cdId, kd_id, cdCode, name, carNum, st_tm, ov_tm FROM MonCdBscInfo
    UNION ALL
    SELECT cdId, kd_id, cdCode, name, carNum, st_tm, ov_tm FROM NumCdBscInfo;
END$$

-- The plate's monthly and count cards: 1 deleted, 0 no plate given, 5 the plate has no card.
CREATE PROCEDURE MonAndNumCdBscInfo_Delete_ZT(rcdId varchar(50), rcashierCode varchar(10))
BEGIN
    DECLARE n int DEFAULT 0;
    IF IFNULL(rcdId, '') = '' THEN
        SELECT 0;
    ELSE
        DELETE FROM MonCdBscInfo WHERE cdId = rcdId;
        SET n = ROW_COUNT();
        DELETE FROM NumCdBscInfo WHERE cdId = rcdId;
        SET n = n + ROW_COUNT();
        SELECT IF(n > 0, 1, 5);
    END IF;
END$$

-- Writes the cards of this car type (all when empty) to the file rpath on the database host, tab separated;
-- gives back the number of cards written.
CREATE PROCEDURE MonCdBasInfo_Export_Tao(rpath varchar(255), rcarType varchar(50))
BEGIN
    SET @exportCarType = IFNULL(rcarType, '');
    SET @exportSql = CONCAT('SELECT cdId, cdCode, name, phone, carNum, carType, st_tm, ov_tm FROM MonCdBscInfo ',
        'WHERE ? = '''' OR carType = ? ORDER BY id INTO OUTFILE ', QUOTE(rpath));
    PREPARE exportStmt FROM @exportSql;
    EXECUTE exportStmt USING @exportCarType, @exportCarType;
    DEALLOCATE PREPARE exportStmt;
    SELECT COUNT(*) FROM MonCdBscInfo WHERE @exportCarType = '' OR carType = @exportCarType;
END$$

-- A count card becomes a monthly card: the card is added and the plate's count card removed. 0.
CREATE PROCEDURE MonCdBscInfo_ADDFromNum_ZT(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rdevTag int, risOpen int, rinStatus varchar(10), rcarType varchar(50), rcarColor varchar(50), rcdTag int)
BEGIN
    INSERT INTO MonCdBscInfo (cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, lastDoTm, devTag,
        isOpen, inStatus, carType, carColor, cdTag, CTime, MTime)
    VALUES (rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, NOW(), IFNULL(rdevTag, 0),
        IFNULL(risOpen, 1), rinStatus, rcarType, rcarColor, IFNULL(rcdTag, 0), NOW(), NOW());
    DELETE FROM NumCdBscInfo WHERE cdId = rcdId;
    SELECT 0;
END$$

-- Other plates of a card (MonCdOtherPlate). A row without orderId registers othercdId as a plate of card cdId; a row
-- with orderId is a plate that holds one of the card's spaces for that entry (Status 0), or that came in over the
-- card's spaces and pays (Status 1).

-- The plate enters on entry order rorderId and holds a space of its card; rows affected 1.
CREATE PROCEDURE MonCdOtherPlate_ADD_Tao(rorderId varchar(50), rothercdId varchar(50))
BEGIN
    INSERT INTO MonCdOtherPlate (cdId, othercdId, orderId, Status, CTime)
    VALUES (IFNULL((SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rothercdId AND cdId IS NOT NULL ORDER BY id DESC LIMIT 1),
        rothercdId), rothercdId, rorderId, 0, NOW());
END$$

-- Registers rothercdId as a plate of card rcdId; rows affected 1.
CREATE PROCEDURE MonCdOtherPlate_ADD_Cloud_C_WJ(rcdId varchar(50), rothercdId varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO MonCdOtherPlate (cdId, othercdId, ParkID, CTime) VALUES (rcdId, rothercdId, rparkId, NOW());
END$$

-- Registers rothercdId as a plate of the card whose plate application number (addMsg1) is rorderId.
CREATE PROCEDURE MonCdOtherPlate_ADD_Cloud_New_C_WJ(rorderId varchar(50), rothercdId varchar(50), rStatus int,
    rparkId varchar(45))
BEGIN
    INSERT INTO MonCdOtherPlate (cdId, othercdId, Status, ParkID, CTime)
    VALUES ((SELECT cdId FROM MonCdBscInfo WHERE addMsg1 = rorderId ORDER BY id DESC LIMIT 1), rothercdId,
        IFNULL(rStatus, 0), rparkId, NOW());
END$$

-- Every other plate row of card rcdId; the number removed.
CREATE PROCEDURE MonCdOtherPlate_Delete_Tao(rcdId varchar(50))
BEGIN
    DELETE FROM MonCdOtherPlate WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

-- rcdId carries an entry order id (GetOtherPlateList): the plates on that entry.
CREATE PROCEDURE MonCdOtherPlate_GetList_Tao(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdOtherPlate WHERE orderId = rcdId ORDER BY id;
END$$

CREATE PROCEDURE MonCdOtherPlate_GetcdIdbyOtherId_Tao(rothercdId varchar(50))
BEGIN
    SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rothercdId AND cdId IS NOT NULL ORDER BY id DESC LIMIT 1;
END$$

-- Whether the plate's card has spaces left: 0 and, as cdId, a plate holding one when all its spaces are held by
-- other entries; else 1.
CREATE PROCEDURE MonCdBscInfo_MorethanSpaces_ParkID_Tao(rcdId varchar(50), rorderId varchar(50), rindevAdr varchar(50),
    rparkId varchar(50))
BEGIN
    DECLARE vCard varchar(50);
    DECLARE vSpaces int;
    SET vCard = IFNULL((SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rcdId AND cdId IS NOT NULL ORDER BY id DESC LIMIT 1),
        rcdId);
    SET vSpaces = (SELECT Spaces FROM MonCdBscInfo
        WHERE cdId = vCard AND (IFNULL(rparkId, '') = '' OR IFNULL(ParkID, '') IN ('', rparkId)) ORDER BY ov_tm DESC LIMIT 1);
    IF vSpaces IS NOT NULL AND (SELECT COUNT(*) FROM MonCdOtherPlate WHERE cdId = vCard AND Status = 0
            AND IFNULL(orderId, '') NOT IN ('', IFNULL(rorderId, ''))) >= vSpaces THEN
        SELECT 0 AS result, (SELECT othercdId FROM MonCdOtherPlate WHERE cdId = vCard AND Status = 0
            AND IFNULL(orderId, '') NOT IN ('', IFNULL(rorderId, '')) ORDER BY id LIMIT 1) AS cdId;
    ELSE
        SELECT 1 AS result;
    END IF;
END$$

-- The same check at entry (rIsExit '1') or exit ('2').
CREATE PROCEDURE MonCdBscInfo_MorethanSpaces_ParkID_New_Tao(rcdId varchar(50), rorderId varchar(50),
    rindevAdr varchar(50), rIsExit varchar(5), rPaytmType int, rserialNum varchar(50), rparkId varchar(50))
BEGIN
    CALL MonCdBscInfo_MorethanSpaces_ParkID_Tao(rcdId, rorderId, rindevAdr, rparkId);
END$$

-- The entry rorderId came in over its card's spaces: its plate row pays (Status 1). 0.
CREATE PROCEDURE MonCdBscInfo_UpdateMorethanSpacesNeedPay_Tao(rcdId varchar(50), rorderId varchar(50),
    rindevAdr varchar(50), rinUserCode varchar(10), rserialNum varchar(50), rparkId varchar(50))
BEGIN
    UPDATE MonCdOtherPlate SET Status = 1 WHERE orderId = rorderId;
    IF ROW_COUNT() = 0 THEN
        INSERT INTO MonCdOtherPlate (cdId, othercdId, orderId, Status, ParkID, CTime)
        VALUES (IFNULL((SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rcdId AND cdId IS NOT NULL ORDER BY id DESC LIMIT 1),
            rcdId), rcdId, rorderId, 1, rparkId, NOW());
    END IF;
    SELECT 0;
END$$

-- Minutes since the plate came in on entry rorderId.
CREATE PROCEDURE CdToDevInfo_GetPlateAreaStayTime_Tao(rcdId varchar(50), rdevAdr varchar(50), rorderId varchar(50))
BEGIN
    SELECT TIMESTAMPDIFF(MINUTE, CTime, NOW()) FROM MonCdOtherPlate
    WHERE othercdId = rcdId AND orderId = rorderId ORDER BY id DESC LIMIT 1;
END$$

-- The entries that hold or pay over the spaces of the plate's card, with the card's number of spaces.
CREATE PROCEDURE CdToDevInfo_GetParkStatus_Tao(rcdId varchar(50), rdevAdr varchar(50))
BEGIN
    SELECT p.cdId, p.othercdId, p.orderId, p.Status, p.CTime, b.Spaces
    FROM MonCdOtherPlate p JOIN MonCdBscInfo b ON b.cdId = p.cdId
    WHERE p.cdId = IFNULL((SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rcdId AND cdId IS NOT NULL ORDER BY id DESC
            LIMIT 1), rcdId)
      AND IFNULL(p.orderId, '') <> ''
    ORDER BY p.id;
END$$

CREATE PROCEDURE MonCdBscInfo_GetModelById_Tao(rId varchar(20))
BEGIN
    SELECT * FROM MonCdBscInfo WHERE id = rId;
END$$

CREATE PROCEDURE MonCdBscInfo_GetModelHaveParkIDById_ZZW(rId varchar(20))
BEGIN
    SELECT * FROM MonCdBscInfo WHERE id = rId;
END$$

-- The card of the plate, or of the card the plate is registered to, that runs longest (in this car park when given).
CREATE PROCEDURE MonCdBscInfo_GetModel_ExpireDate_ParkID_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT * FROM MonCdBscInfo
    WHERE (cdId = rcdId OR cdId IN (SELECT cdId FROM MonCdOtherPlate WHERE othercdId = rcdId AND IFNULL(orderId, '') = ''))
      AND (IFNULL(rParkID, '') = '' OR ParkID = rParkID)
    ORDER BY ov_tm DESC LIMIT 1;
END$$

CREATE PROCEDURE MonCdBscInfo_GetModel_ExpireDate_Tao(rcdId varchar(50))
BEGIN
    CALL MonCdBscInfo_GetModel_ExpireDate_ParkID_Tao(rcdId, '');
END$$

-- Page rpage (1-based) of rpageSize cards whose plate, name or car number contains rjson (all when empty), newest
-- first; the second result set holds the number of matching cards.
CREATE PROCEDURE MoncdBscInfo_GetListByPage_Tao(rjson varchar(50), rpageSize int, rpage int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM MonCdBscInfo
    WHERE IFNULL(rjson, '') = '' OR cdId LIKE CONCAT('%', rjson, '%') OR name LIKE CONCAT('%', rjson, '%')
       OR carNum LIKE CONCAT('%', rjson, '%')
    ORDER BY id DESC LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- As MoncdBscInfo_GetListByPage_Tao, also filtered by car parks (a comma list, all when empty), expiry (1 expired,
-- 0 running, else all), plate (in part) and card kind, when given.
CREATE PROCEDURE MoncdBscInfo_GetListByPageByParkID_ZZW(rjson varchar(50), rpageSize int, rpage int, rParkID varchar(500),
    risExpired int, rcdId varchar(50), rkd_id varchar(20))
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM MonCdBscInfo
    WHERE (IFNULL(rjson, '') = '' OR cdId LIKE CONCAT('%', rjson, '%') OR name LIKE CONCAT('%', rjson, '%')
           OR carNum LIKE CONCAT('%', rjson, '%'))
      AND (IFNULL(rParkID, '') = '' OR FIND_IN_SET(ParkID, rParkID) > 0)
      AND (risExpired NOT IN (0, 1) OR (risExpired = 1) = (ov_tm < NOW()))
      AND (IFNULL(rcdId, '') = '' OR cdId LIKE CONCAT('%', rcdId, '%'))
      AND (IFNULL(rkd_id, '') = '' OR kd_id = rkd_id)
    ORDER BY id DESC LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- Page rpage of rpageSize plate list entries whose plate contains rjson; the second result set holds the total.
CREATE PROCEDURE MoncdBscInfo_T_PAK_CarkitBlackListByPage_Tao(rjson varchar(50), rpageSize int, rpage int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM T_PAK_CarkitBlackList
    WHERE IFNULL(rjson, '') = '' OR CarkitNo LIKE CONCAT('%', rjson, '%')
    ORDER BY CTime DESC, BlackID LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- As above, for car parks (a comma list, all when empty), with this Status and Extend1.
CREATE PROCEDURE MoncdBscInfo_T_PAK_CarkitBlackListByPage_ParkID_ZZW(rjson varchar(50), rpageSize int, rpage int,
    rParkID varchar(500), rStatus int, rExtend1 int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM T_PAK_CarkitBlackList
    WHERE (IFNULL(rjson, '') = '' OR CarkitNo LIKE CONCAT('%', rjson, '%'))
      AND (IFNULL(rParkID, '') = '' OR FIND_IN_SET(ParkinglotID, rParkID) > 0)
      AND Status = rStatus AND Extend1 = rExtend1
    ORDER BY CTime DESC, BlackID LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$
DELIMITER ;
