DELIMITER $$
CREATE PROCEDURE UP_ParkingNumberManage_Exists(rAreaKd1Id int)
BEGIN
    SELECT EXISTS(SELECT 1 FROM ParkingNumberManage WHERE AreaKd1Id = rAreaKd1Id);
END$$

-- The counters of a zone, all 0; nothing when the zone has them already.
CREATE PROCEDURE ParkingNumberManage_InsertAll_LY(rareaOneId int)
BEGIN
    INSERT IGNORE INTO ParkingNumberManage (AreaKd1Id) VALUES (rareaOneId);
END$$

-- 0 when the zone's counters were set, 1 when the zone has none.
CREATE PROCEDURE ParkingNumberManage_UpNumber_Tao(rTmpCdCarsNumber int, rTmpTicketCarsNumber int, rMonCdCarsNumber int,
    rAddMonCdCarNum int, rNumCdCars int, rVIPCdCars int, rCityCdCars int, rareaOneId int)
BEGIN
    UPDATE ParkingNumberManage SET TmpCdCarsNumber = rTmpCdCarsNumber, TmpTicketCarsNumber = rTmpTicketCarsNumber,
        MonCdCarsNumber = rMonCdCarsNumber, AddMonCdCarNum = rAddMonCdCarNum, NumCdCars = rNumCdCars, VIPCdCars = rVIPCdCars,
        CityCdCars = rCityCdCars
    WHERE AreaKd1Id = rareaOneId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE UP_ParkingNumberManage_Delete(rAreaKd1Id int)
BEGIN
    DELETE FROM ParkingNumberManage WHERE AreaKd1Id = rAreaKd1Id;
END$$

CREATE PROCEDURE ParkingNumberManage_GetAll_LY(rareaOneId int)
BEGIN
    SELECT TmpCdCarsNumber, TmpTicketCarsNumber, MonCdCarsNumber, AddMonCdCarNum, NumCdCars, VIPCdCars, CityCdCars, AreaKd1Id
    FROM ParkingNumberManage WHERE AreaKd1Id = rareaOneId;
END$$
DELIMITER ;
