DELIMITER $$
-- Special fee rules; their periods are SpecialRateOneConnInfo rows (father_id).
CREATE PROCEDURE SpecialRateInfoOne_ADD_Li(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int)
BEGIN
    INSERT INTO SpecialRateInfoOne (name, freeTm, fstDayMon, thenDayMon, promotion, isForBuss)
    VALUES (rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss);
    SET rid = LAST_INSERT_ID();
END$$

-- First cell: 1 when the rule was updated, 0 when there is none of that id.
CREATE PROCEDURE SpecialRateInfoOne_Update_Li(rid int, rname varchar(50), rfreeTm int, rfstDayMon float, rthenDayMon float,
    rpromotion float, risForBuss int)
BEGIN
    UPDATE SpecialRateInfoOne SET name = rname, freeTm = rfreeTm, fstDayMon = rfstDayMon, thenDayMon = rthenDayMon,
        promotion = rpromotion, isForBuss = risForBuss
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- As RateInfoList1_Delete_Li: first cell 0 when the rule is linked to a second-level rule and stays, 1 when it is gone
-- with its periods.
CREATE PROCEDURE SpecialRateInfoOne_Delete_Li(rid int)
BEGIN
    IF EXISTS (SELECT 1 FROM T_PAK_Rate_ToSecRate WHERE RateOneID = CAST(rid AS char) OR RateOneID_SecID = CAST(rid AS char)) THEN
        SELECT 0;
    ELSE
        DELETE FROM SpecialRateOneConnInfo WHERE father_id = rid;
        DELETE FROM SpecialRateInfoOne WHERE id = rid;
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE SpecialRateInfoOne_GetList_Li()
BEGIN
    SELECT * FROM SpecialRateInfoOne ORDER BY id;
END$$

CREATE PROCEDURE SpecialRateInfoOne_GetListByParkID_ZZW(rParkID varchar(45))
BEGIN
    SELECT * FROM SpecialRateInfoOne WHERE ParkID = rParkID ORDER BY id;
END$$

CREATE PROCEDURE SpecialRateInfoOne_Exists_Li(rname varchar(50))
BEGIN
    SELECT COUNT(*) FROM SpecialRateInfoOne WHERE name = rname;
END$$

CREATE PROCEDURE SpecialRateInfoOne_GetModel_YS(rid int)
BEGIN
    SELECT * FROM SpecialRateInfoOne WHERE id = rid;
END$$

-- A rule received from the cloud, with the cloud's RateOneID.
CREATE PROCEDURE SpecialRateInfoOne_ADD_Cloud_C_WJ(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float,
    rthenDayMon float, rpromotion float, risForBuss int, rRateOneID varchar(20), rStatus int, rParkID varchar(45))
BEGIN
    INSERT INTO SpecialRateInfoOne (name, freeTm, fstDayMon, thenDayMon, promotion, isForBuss, RateOneID, Status, ParkID)
    VALUES (rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss, rRateOneID, IFNULL(rStatus, 0), rParkID);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE SpecialRateInfoOne_ADD_Cloud_C_WJ_WBM(OUT rid int, rname varchar(50), rfreeTm int, rfstDayMon float,
    rthenDayMon float, rpromotion float, risForBuss int, rRateOneID varchar(20), rStatus int, rParkID varchar(45))
BEGIN
    CALL SpecialRateInfoOne_ADD_Cloud_C_WJ(rid, rname, rfreeTm, rfstDayMon, rthenDayMon, rpromotion, risForBuss, rRateOneID, rStatus, rParkID);
END$$
DELIMITER ;
