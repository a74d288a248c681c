DELIMITER $$
-- Time bands of a normal fee rule (rate1_id); bgnTm and overTm are times of day as text ("08:00").
CREATE PROCEDURE RateInfoList2_Exists_Li(rrate1_id int, rtmBgn varchar(20), rtmEnd varchar(20))
BEGIN
    SELECT COUNT(*) FROM RateInfoList2 WHERE rate1_id = rrate1_id AND bgnTm = rtmBgn AND overTm = rtmEnd;
END$$

CREATE PROCEDURE RateInfoList2_ADD_Li(OUT rid int, rrate1_id int, rbgnTm varchar(20), roverTm varchar(20), rbaseTm int,
    rbaseMon float, raddTm int, raddMon float, rmaxMon float, risMaxMon int)
BEGIN
    INSERT INTO RateInfoList2 (rate1_id, bgnTm, overTm, baseTm, baseMon, addTm, addMon, maxMon, isMaxMon)
    VALUES (rrate1_id, rbgnTm, roverTm, rbaseTm, rbaseMon, raddTm, raddMon, rmaxMon, risMaxMon);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE RateInfoList2_ADD_Cloud_Tao(OUT rid int, rrate1_id int, rbgnTm varchar(20), roverTm varchar(20), rbaseTm int,
    rbaseMon float, raddTm int, raddMon float, rmaxMon float, risMaxMon int, rRateOneID varchar(20), raddTwoTm int,
    raddTwoMon float, rfreeTime int)
BEGIN
    INSERT INTO RateInfoList2 (rate1_id, bgnTm, overTm, baseTm, baseMon, addTm, addMon, maxMon, isMaxMon, RateOneID, addTwoTm,
        addTwoMon, freeTime)
    VALUES (rrate1_id, rbgnTm, roverTm, rbaseTm, rbaseMon, raddTm, raddMon, rmaxMon, risMaxMon, rRateOneID, IFNULL(raddTwoTm, 0),
        IFNULL(raddTwoMon, 0), IFNULL(rfreeTime, 0));
    SET rid = LAST_INSERT_ID();
END$$

-- The band keeps the id it is given (0: a new one); first cell 1 when it was added.
CREATE PROCEDURE RateInfoList2_ADD_Cloud_Tao_WBM(rid int, rrate1_id int, rbgnTm varchar(20), roverTm varchar(20), rbaseTm int,
    rbaseMon float, raddTm int, raddMon float, rmaxMon float, risMaxMon int, rRateOneID varchar(20), raddTwoTm int,
    raddTwoMon float, rfreeTime int)
BEGIN
    INSERT INTO RateInfoList2 (id, rate1_id, bgnTm, overTm, baseTm, baseMon, addTm, addMon, maxMon, isMaxMon, RateOneID, addTwoTm,
        addTwoMon, freeTime)
    VALUES (rid, rrate1_id, rbgnTm, roverTm, rbaseTm, rbaseMon, raddTm, raddMon, rmaxMon, risMaxMon, rRateOneID, IFNULL(raddTwoTm, 0),
        IFNULL(raddTwoMon, 0), IFNULL(rfreeTime, 0));
    SELECT ROW_COUNT();
END$$

-- First cell: 1 when the band was updated, 0 when there is none of that id.
CREATE PROCEDURE RateInfoList2_Update_Li(rid int, rrate1_id int, rbgnTm varchar(20), roverTm varchar(20), rbaseTm int,
    rbaseMon float, raddTm int, raddMon float, rmaxMon float, risMaxMon int)
BEGIN
    UPDATE RateInfoList2 SET rate1_id = rrate1_id, bgnTm = rbgnTm, overTm = roverTm, baseTm = rbaseTm, baseMon = rbaseMon,
        addTm = raddTm, addMon = raddMon, maxMon = rmaxMon, isMaxMon = risMaxMon
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- First cell: 1 when the band was deleted, 0 when there is none of that id.
CREATE PROCEDURE RateInfoList2_Delete_Li(rid int)
BEGIN
    DELETE FROM RateInfoList2 WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RateInfoList2_GetList_Li(rrate1_id int)
BEGIN
    SELECT * FROM RateInfoList2 WHERE rate1_id = rrate1_id ORDER BY bgnTm, id;
END$$

CREATE PROCEDURE RateInfoList2_GetModel_YS(rid int)
BEGIN
    SELECT * FROM RateInfoList2 WHERE id = rid;
END$$

-- The band of rule rid whose times of day hold the time of rinTime (a time or a date and time); a band that ends
-- at or before it begins runs over midnight.
CREATE PROCEDURE RateInfoList2_GetInTime_YS(rid int, rinTime varchar(50))
BEGIN
    DECLARE t time DEFAULT TIME(rinTime);
    SELECT * FROM RateInfoList2
    WHERE rate1_id = rid AND IF(TIME(bgnTm) < TIME(overTm), t >= TIME(bgnTm) AND t < TIME(overTm),
        t >= TIME(bgnTm) OR t < TIME(overTm))
    ORDER BY id LIMIT 1;
END$$
DELIMITER ;
