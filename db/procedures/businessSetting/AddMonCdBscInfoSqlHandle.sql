DELIMITER $$
CREATE PROCEDURE AddMonCdBscInfo_Exists_TW(rcdId varchar(50), rcdCode varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM AddMonCdBscInfo WHERE cdId = rcdId OR cdNum = rcdCode;
END$$

CREATE PROCEDURE AddMonCdBscInfo_ADD_TW(rcdId varchar(50), rcdKdId int, rcdNum varchar(50), rname varchar(10), ruIdCdNum varchar(20),
    rphone varchar(20), ruAddr varchar(100), rcarNum varchar(20), rst_tm datetime, rov_tm datetime, rcdStatus varchar(10),
    rallAddMon decimal(18,2), rallPayMon decimal(18,2), rleftMon decimal(18,2), rdevTag int, rcarColor varchar(50), rcarType varchar(50),
    risOpen int, rcdTag int)
BEGIN
    INSERT INTO AddMonCdBscInfo (cdId, cdKdId, cdNum, name, uIdCdNum, phone, uAddr, carNum, st_tm, ov_tm, cdStatus,
        allAddMon, allPayMon, leftMon, devTag, carColor, carType, isOpen, cdTag)
    VALUES (rcdId, rcdKdId, rcdNum, rname, ruIdCdNum, rphone, ruAddr, rcarNum, rst_tm, rov_tm, rcdStatus,
        rallAddMon, rallPayMon, rleftMon, rdevTag, rcarColor, rcarType, risOpen, rcdTag);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE AddMonCdBscInfo_Update_TW(rcdId varchar(50), rcdKdId int, rcdNum varchar(50), rname varchar(10), ruIdCdNum varchar(20),
    rphone varchar(20), ruAddr varchar(100), rcarNum varchar(20), rst_tm datetime, rov_tm datetime, rcdStatus varchar(10),
    rallAddMon decimal(18,2), rallPayMon decimal(18,2), rleftMon decimal(18,2), rdevTag int, rcarColor varchar(50), rcarType varchar(50),
    risOpen int)
BEGIN
    UPDATE AddMonCdBscInfo SET cdKdId = rcdKdId, cdNum = rcdNum, name = rname, uIdCdNum = ruIdCdNum, phone = rphone, uAddr = ruAddr,
        carNum = rcarNum, st_tm = rst_tm, ov_tm = rov_tm, cdStatus = rcdStatus, allAddMon = rallAddMon, allPayMon = rallPayMon,
        leftMon = rleftMon, devTag = rdevTag, carColor = rcarColor, carType = rcarType, isOpen = risOpen
    WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- rcashierCode names who deleted the card; the table keeps no record of it.
CREATE PROCEDURE AddMonCdBscInfo_Delete_TW(rcdId varchar(50), rcashierCode varchar(10))
BEGIN
    DELETE FROM AddMonCdBscInfo WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE AddMonCdBscInfo_GetModel_TW(rcdId varchar(50))
BEGIN
    SELECT cdId, cdKdId, cdNum, name, uIdCdNum, phone, uAddr, carNum, carColor, carType, st_tm, ov_tm, cdStatus,
        allAddMon, allPayMon, leftMon, devTag, isOpen, cdTag
    FROM AddMonCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE AddMonCdBscInfo_GetList_TW()
BEGIN
    SELECT b.cdId, b.cdKdId, k.name AS cdKdName, b.cdNum, b.name, b.uIdCdNum, b.phone, b.uAddr, b.carNum, b.carColor, b.carType,
        b.st_tm, b.ov_tm, b.cdStatus, b.allAddMon, b.allPayMon, b.leftMon, b.devTag, b.isOpen, b.cdTag
    FROM AddMonCdBscInfo b LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    ORDER BY b.cdId;
END$$

CREATE PROCEDURE AddMonCdBscInfo_UpdateCdStatus_TW(rcdId varchar(50), rstatus varchar(10))
BEGIN
    UPDATE AddMonCdBscInfo SET cdStatus = rstatus WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

-- also called by MonCdBscInfoSqlHandle.cs
CREATE PROCEDURE CdToDevInfo_DeleteAll_Tao(rcdId varchar(50))
BEGIN
    DELETE FROM CdToDevInfo WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$
DELIMITER ;
