DELIMITER $$
-- Normal fee rules; their time bands are RateInfoList2 rows (rate1_id).
CREATE PROCEDURE RateInfoList1_Exists_Li(rname varchar(50))
BEGIN
    SELECT COUNT(*) FROM RateInfoList1 WHERE name = rname;
END$$

CREATE PROCEDURE RateInfoList1_ADD_lastOne_C_WJ(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int, risMutiTm int, rmaxMon float, risMaxMon int, rparkId varchar(45))
BEGIN
    INSERT INTO RateInfoList1 (name, freeTm, fstDayMon, thenDayMon, promotion, isForBuss, isMutiTm, maxMon, isMaxMon, ParkID)
    VALUES (rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss, risMutiTm, rmaxMon, risMaxMon, rparkId);
    SET rid = LAST_INSERT_ID();
END$$

-- A rule received from the cloud, with the cloud's RateOneID.
CREATE PROCEDURE RateInfoList1_ADD_Cloud_C_WJ(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int, risMutiTm int, rmaxMon float, risMaxMon int, rRateOneID varchar(20), rStatus int,
    rfreeTimeCalType int, rtimePoint varchar(20), rcalWithFirstPeriod int, rParkID varchar(45))
BEGIN
    INSERT INTO RateInfoList1 (name, freeTm, fstDayMon, thenDayMon, promotion, isForBuss, isMutiTm, maxMon, isMaxMon, RateOneID,
        Status, freeTimeCalType, timePoint, calWithFirstPeriod, ParkID)
    VALUES (rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss, risMutiTm, rmaxMon, risMaxMon, rRateOneID,
        IFNULL(rStatus, 0), IFNULL(rfreeTimeCalType, 0), rtimePoint, IFNULL(rcalWithFirstPeriod, 0), rParkID);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE RateInfoList1_ADD_Cloud_C_WJ_WBM(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int, risMutiTm int, rmaxMon float, risMaxMon int, rRateOneID varchar(20), rStatus int,
    rfreeTimeCalType int, rtimePoint varchar(20), rcalWithFirstPeriod int, rParkID varchar(45))
BEGIN
    CALL RateInfoList1_ADD_Cloud_C_WJ(rid, rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss, risMutiTm, rmaxMon,
        risMaxMon, rRateOneID, rStatus, rfreeTimeCalType, rtimePoint, rcalWithFirstPeriod, rParkID);
END$$

-- First cell: 1 when the rule was updated, 0 when there is none of that id.
CREATE PROCEDURE RateInfoList1_Update_lastOne_Tao(rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int, risMutiTm int, rmaxMon float, risMaxMon int)
BEGIN
    UPDATE RateInfoList1 SET name = rname, freeTm = rfreeTm, fstDayMon = rfstDayMon, thenDayMon = rthenDayMon,
        promotion = rpromotion, isForBuss = risForBuss, isMutiTm = risMutiTm, maxMon = rmaxMon, isMaxMon = risMaxMon
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- First cell 0: the rule is linked to a second-level rule (T_PAK_Rate_ToSecRate) and stays; 1: it is gone, with its bands.
CREATE PROCEDURE RateInfoList1_Delete_Li(rid int)
BEGIN
    IF EXISTS (SELECT 1 FROM T_PAK_Rate_ToSecRate WHERE RateOneID = CAST(rid AS char) OR RateOneID_SecID = CAST(rid AS char)) THEN
        SELECT 0;
    ELSE
        DELETE FROM RateInfoList2 WHERE rate1_id = rid;
        DELETE FROM RateInfoList1 WHERE id = rid;
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE RateInfoList1_GetList_lastOne_Tao()
BEGIN
    SELECT * FROM RateInfoList1 ORDER BY id;
END$$

CREATE PROCEDURE RateInfoList1_GetList_lastOne_ByParkID_ZZW(rParkID varchar(45))
BEGIN
    SELECT * FROM RateInfoList1 WHERE ParkID = rParkID ORDER BY id;
END$$

CREATE PROCEDURE RateInfoList1_GetModel_LastOne_Tao(rid int)
BEGIN
    SELECT id, name, freeTm, fstDayMon, thenDayMon, promotion, isForBuss, isMutiTm, maxMon, isMaxMon, timePoint, freeTimeCalType,
        calWithFirstPeriod, ParkID
    FROM RateInfoList1 WHERE id = rid;
END$$
DELIMITER ;
