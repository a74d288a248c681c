DELIMITER $$
-- The cloud side of the monthly cards (MonCdBscInfo with CTime, MTime, DownTime, ParkID, MonKdID).
CREATE PROCEDURE MonCdBscInfo_Cloud_Exists_Tao(rcdId varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM MonCdBscInfo WHERE cdId = rcdId;
END$$

-- The card whose download time (DownTime) has come first.
CREATE PROCEDURE MonCdBscInfo_GetModelByDownTm_TKK()
BEGIN
    SELECT * FROM MonCdBscInfo WHERE DownTime <= NOW() ORDER BY DownTime, id LIMIT 1;
END$$

-- Status 0 when the card was added, 1 when the plate has a card already.
CREATE PROCEDURE MonCdBscInfo_Cloud_ADD_C_WJ(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rlastDoTm datetime, routStatus varchar(10), rinStatus varchar(10), rallAddMon decimal(18,2), rcarType varchar(50),
    rcarColor varchar(50), raddMsg1 varchar(50), raddMsg2 varchar(50), rCTime datetime, rMTime datetime,
    rDownTime datetime, rParkID varchar(50), rMonKdID varchar(50))
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdBscInfo WHERE cdId = rcdId) THEN
        SELECT 1;
    ELSE
        INSERT INTO MonCdBscInfo (cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, lastDoTm,
            outStatus, inStatus, allAddMon, carType, carColor, addMsg1, addMsg2, CTime, MTime, DownTime, ParkID, MonKdID)
        VALUES (rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, rlastDoTm, routStatus,
            rinStatus, IFNULL(rallAddMon, 0), rcarType, rcarColor, raddMsg1, raddMsg2, rCTime, rMTime, rDownTime, rParkID,
            rMonKdID);
        SELECT 0;
    END IF;
END$$

-- The plate's card; rows affected 1 when it exists.
CREATE PROCEDURE MonCdBscInfo_Cloud_Update_Tao(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(100),
    ruIdCdNum varchar(50), rphone varchar(50), ruAddr varchar(100), rcarNum varchar(50), rst_tm datetime, rov_tm datetime,
    rlastDoTm datetime, routStatus varchar(10), rinStatus varchar(10), rallAddMon decimal(18,2), rcarType varchar(50),
    rcarColor varchar(50), raddMsg1 varchar(50), raddMsg2 varchar(50), rCTime datetime, rMTime datetime,
    rDownTime datetime, rParkID varchar(50), rMonKdID varchar(50))
BEGIN
    UPDATE MonCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, name = rname, uIdCdNum = ruIdCdNum, phone = rphone,
        uAddr = ruAddr, carNum = rcarNum, st_tm = rst_tm, ov_tm = rov_tm, lastDoTm = rlastDoTm, outStatus = routStatus,
        inStatus = rinStatus, allAddMon = IFNULL(rallAddMon, 0), carType = rcarType, carColor = rcarColor,
        addMsg1 = raddMsg1, addMsg2 = raddMsg2, CTime = rCTime, MTime = rMTime, DownTime = rDownTime, ParkID = rParkID,
        MonKdID = rMonKdID
    WHERE cdId = rcdId;
END$$

-- The plate's card; rows affected 1 when it existed.
CREATE PROCEDURE MonCdBscInfo_Delete(rcdId varchar(50))
BEGIN
    DELETE FROM MonCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE MonCdBscInfo_GetModel(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdBscInfo WHERE cdId = rcdId ORDER BY id LIMIT 1;
END$$
DELIMITER ;
