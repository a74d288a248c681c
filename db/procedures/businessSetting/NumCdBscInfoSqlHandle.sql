DELIMITER $$
CREATE PROCEDURE NumCdBscInfo_Exists_TW(rcdId varchar(50), rcdCode varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM NumCdBscInfo WHERE cdId = rcdId OR cdCode = rcdCode;
END$$

CREATE PROCEDURE NumCdBscInfo_ADD_TW(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(10), ruIdCdNum varchar(20),
    rphone varchar(20), ruAddr varchar(100), rcarNum varchar(20), rst_tm datetime, rov_tm datetime, rinStatus varchar(10),
    rallAddMon decimal(18,2), rallNum int, rdevTag int, rcarColor varchar(50), rcarType varchar(50), risOpen int, rcdTag int)
BEGIN
    INSERT INTO NumCdBscInfo (cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, inStatus, allAddMon, allNum,
        devTag, carColor, carType, isOpen, cdTag)
    VALUES (rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, rinStatus, rallAddMon, rallNum,
        rdevTag, rcarColor, rcarType, risOpen, rcdTag);
    SELECT ROW_COUNT();
END$$

-- A count card made from a monthly card: the same row as NumCdBscInfo_ADD_TW writes.
CREATE PROCEDURE NumCdBscInfo_ADDFromMon_ZT(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(10), ruIdCdNum varchar(20),
    rphone varchar(20), ruAddr varchar(100), rcarNum varchar(20), rst_tm datetime, rov_tm datetime, rinStatus varchar(10),
    rallAddMon decimal(18,2), rallNum int, rdevTag int, rcarColor varchar(50), rcarType varchar(50), risOpen int, rcdTag int)
BEGIN
    CALL NumCdBscInfo_ADD_TW(rcdId, rkd_id, rcdCode, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, rinStatus,
        rallAddMon, rallNum, rdevTag, rcarColor, rcarType, risOpen, rcdTag);
END$$

CREATE PROCEDURE NumCdBscInfo_Update_TW(rcdId varchar(50), rkd_id int, rcdCode varchar(50), rname varchar(10), ruIdCdNum varchar(20),
    rphone varchar(20), ruAddr varchar(100), rcarNum varchar(20), rst_tm datetime, rov_tm datetime, rallAddMon decimal(18,2),
    rallNum int, rlastDoTm datetime, rdevTag int, risOpen int, rcarColor varchar(50), rcarType varchar(50), rinStatus varchar(10))
BEGIN
    UPDATE NumCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, name = rname, uIdCdNum = ruIdCdNum, phone = rphone, uAddr = ruAddr,
        carNum = rcarNum, st_tm = rst_tm, ov_tm = rov_tm, allAddMon = rallAddMon, allNum = rallNum, lastDoTm = rlastDoTm,
        devTag = rdevTag, isOpen = risOpen, carColor = rcarColor, carType = rcarType, inStatus = rinStatus
    WHERE cdId = rcdId;
END$$

-- The caller passes no card: every count card takes the new validity dates.
CREATE PROCEDURE NumCdBscInfo_Update_NorthD_LY(rst_tm datetime, rov_tm datetime)
BEGIN
    UPDATE NumCdBscInfo SET st_tm = rst_tm, ov_tm = rov_tm;
END$$

CREATE PROCEDURE NumCdBscInfo_Update_North_LY(rcdId varchar(50), rst_tm datetime, rov_tm datetime)
BEGIN
    UPDATE NumCdBscInfo SET st_tm = rst_tm, ov_tm = rov_tm WHERE cdId = rcdId;
END$$

-- rcashierCode names who deleted the card; the table keeps no record of it.
CREATE PROCEDURE NumCdBscInfo_Delete_TW(rcdId varchar(50), rcashierCode varchar(10))
BEGIN
    DELETE FROM NumCdBscInfo WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE NumCdBscInfo_GetModel_TW(rcdId varchar(50))
BEGIN
    SELECT cdId, kd_id, cdCode, name, uIdCdNum, phone, uAddr, carNum, carColor, carType, cdTag, st_tm, ov_tm, lastDoTm, isOpen,
        outStatus, inStatus, allAddMon, devTag, allNum
    FROM NumCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE NumCdBscInfo_GetList_TW()
BEGIN
    SELECT b.cdId, b.kd_id, k.name AS kd_name, b.cdCode, b.name, b.uIdCdNum, b.phone, b.uAddr, b.carNum, b.carColor, b.carType,
        b.st_tm, b.ov_tm, b.lastDoTm, b.outStatus, b.inStatus, b.allAddMon, b.allNum, b.devTag, b.isOpen, b.cdTag
    FROM NumCdBscInfo b LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    ORDER BY b.cdId;
END$$

-- The card's entry status, and its exit status from rtag.
CREATE PROCEDURE NumCdBscInfo_UpdateCdStatus_TW(rcdId varchar(50), rstatus varchar(10), rtag varchar(10))
BEGIN
    UPDATE NumCdBscInfo SET inStatus = rstatus, outStatus = rtag WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE NumCdBscInfo_UpdateNum_TW(rcdId varchar(50), rallNum int)
BEGIN
    UPDATE NumCdBscInfo SET allNum = rallNum WHERE cdId = rcdId;
END$$
DELIMITER ;
