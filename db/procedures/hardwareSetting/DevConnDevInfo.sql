DELIMITER $$
CREATE PROCEDURE DevConnDevInfo_Add_Cloud_New_C_WJ(rareaId varchar(10), rdevAdr varchar(50), rdevName varchar(50), rdevWay varchar(10),
    rdevStatus int, rtckDevAdr varchar(50), rcdDevAdr varchar(50), rareaKd1_id smallint, rParkingAreaID varchar(20), rdevTag varchar(20),
    rServerPC varchar(20), rClientPC varchar(20), rStatus smallint, rAlarmIP varchar(30), rBackUpCameraIP varchar(30), rETCIP varchar(30),
    rHealthCode_Id varchar(50), rcameraType varchar(50), rcameraUserName varchar(50), rcameraPassword varchar(50), rParkID varchar(50),
    rCameraSerialno varchar(50))
BEGIN
    INSERT INTO DevConnDevInfo (areaId, devAdr, devName, devWay, devStatus, tckDevAdr, cdDevAdr, areaKd1_id, ParkingAreaID, devTag,
        ServerPC, ClientPC, Status, AlarmIP, BackUpCameraIP, ETCIP, HealthCode_Id, cameraType, cameraUserName, cameraPassword, ParkID,
        CameraSerialno)
    VALUES (rareaId, rdevAdr, rdevName, rdevWay, IFNULL(rdevStatus, 0), rtckDevAdr, rcdDevAdr, IFNULL(rareaKd1_id, 0), rParkingAreaID,
        rdevTag, rServerPC, rClientPC, IFNULL(rStatus, 0), rAlarmIP, rBackUpCameraIP, rETCIP, rHealthCode_Id, rcameraType,
        rcameraUserName, rcameraPassword, rParkID, rCameraSerialno);
    SELECT 0;
END$$

-- Called only by the unused DevConnDevInfo.Add_Cloud_Old.
CREATE PROCEDURE DevConnDevInfo_Add_Cloud_C_WJ(rareaId varchar(10), rdevAdr varchar(50), rdevName varchar(50), rdevWay varchar(10),
    rdevStatus int, rtckDevAdr varchar(50), rcdDevAdr varchar(50), rareaKd1_id smallint, rParkingAreaID varchar(20), rdevTag varchar(20),
    rServerPC varchar(20), rClientPC varchar(20), rStatus smallint, rParkID varchar(20))
BEGIN
    INSERT INTO DevConnDevInfo (areaId, devAdr, devName, devWay, devStatus, tckDevAdr, cdDevAdr, areaKd1_id, ParkingAreaID, devTag,
        ServerPC, ClientPC, Status, ParkID)
    VALUES (rareaId, rdevAdr, rdevName, rdevWay, IFNULL(rdevStatus, 0), rtckDevAdr, rcdDevAdr, IFNULL(rareaKd1_id, 0), rParkingAreaID,
        rdevTag, rServerPC, rClientPC, IFNULL(rStatus, 0), rParkID);
    SELECT 0;
END$$

-- An exit: the device and its exit display lines (TckOutInfo), in one go.
CREATE PROCEDURE DevConnDevInfo_TckOutInfo_ADD_YS(rareaId varchar(10), rdevAdr varchar(50), rdevName varchar(50), rdevWay varchar(10),
    rdevStatus int, rtckDevAdr varchar(50), rcdDevAdr varchar(50), rareaKd1_id smallint, rAlarmIP varchar(50))
BEGIN
    INSERT INTO DevConnDevInfo (areaId, devAdr, devName, devWay, devStatus, tckDevAdr, cdDevAdr, areaKd1_id, AlarmIP)
    VALUES (rareaId, rdevAdr, rdevName, rdevWay, IFNULL(rdevStatus, 0), rtckDevAdr, rcdDevAdr, IFNULL(rareaKd1_id, 0), rAlarmIP);
    INSERT INTO TckOutInfo (devAdr, areaId) VALUES (rdevAdr, rareaId);
    SELECT 0;
END$$

-- An entry: the device and its entry display lines (TckInInfo), in one go.
CREATE PROCEDURE DevConnDevInfo_TckInInfo_ADD_YS(rareaId varchar(10), rdevAdr varchar(50), rdevName varchar(50), rdevWay varchar(10),
    rdevStatus int, rtckDevAdr varchar(50), rcdDevAdr varchar(50), rareaKd1_id int, rAlarmIP varchar(50))
BEGIN
    INSERT INTO DevConnDevInfo (areaId, devAdr, devName, devWay, devStatus, tckDevAdr, cdDevAdr, areaKd1_id, AlarmIP)
    VALUES (rareaId, rdevAdr, rdevName, rdevWay, IFNULL(rdevStatus, 0), rtckDevAdr, rcdDevAdr, IFNULL(rareaKd1_id, 0), rAlarmIP);
    INSERT INTO TckInInfo (devAdr, areaId) VALUES (rdevAdr, rareaId);
    SELECT 0;
END$$

-- 0 when the device was found and updated, 1 when there is no such device.
CREATE PROCEDURE DevConnDevInfo_Update_YS(rareaId varchar(10), rdevAdr varchar(50), rdevName varchar(50), rdevWay varchar(10),
    rdevStatus int, rtckDevAdr varchar(50), rcdDevAdr varchar(50), rareaKd1_id int, rAlarmIP varchar(50))
BEGIN
    UPDATE DevConnDevInfo SET areaId = rareaId, devName = rdevName, devWay = rdevWay, devStatus = IFNULL(rdevStatus, 0),
        tckDevAdr = rtckDevAdr, cdDevAdr = rcdDevAdr, areaKd1_id = IFNULL(rareaKd1_id, 0), AlarmIP = rAlarmIP
    WHERE devAdr = rdevAdr;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE DevConnDevInfo_TckOutInfo_Delete_YS(rdevAdr varchar(50))
BEGIN
    DELETE FROM TckOutInfo WHERE devAdr = rdevAdr;
    DELETE FROM DevConnDevInfo WHERE devAdr = rdevAdr;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE DevConnDevInfo_TckInInfo_Delete_YS(rdevAdr varchar(50))
BEGIN
    DELETE FROM TckInInfo WHERE devAdr = rdevAdr;
    DELETE FROM DevConnDevInfo WHERE devAdr = rdevAdr;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE DevConnDevInfo_GetModel_YS(rdevAdr varchar(50))
BEGIN
    SELECT * FROM DevConnDevInfo WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetDevAdr_TKK()
BEGIN
    SELECT devAdr, devName FROM DevConnDevInfo ORDER BY devAdr;
END$$

-- The other devices of the area that rdevAdr belongs to.
CREATE PROCEDURE DevConnDevInfo_GetDevInSameArea_LK(rdevAdr varchar(50))
BEGIN
    SELECT d.* FROM DevConnDevInfo d JOIN DevConnDevInfo me ON me.areaId = d.areaId
    WHERE me.devAdr = rdevAdr AND d.devAdr <> rdevAdr ORDER BY d.devAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetAreaID_LK(rdevAdr varchar(50))
BEGIN
    SELECT areaId FROM DevConnDevInfo WHERE devAdr = rdevAdr;
END$$

-- The entries: devices that have entry display lines.
CREATE PROCEDURE DevConnDevInfo_TckInInfo_GetList_ZL()
BEGIN
    SELECT d.devAdr, d.devName, d.areaId FROM DevConnDevInfo d JOIN TckInInfo t ON t.devAdr = d.devAdr ORDER BY d.devAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetAllDevAdr_YS()
BEGIN
    SELECT devAdr, devName, devWay, areaId, ParkID FROM DevConnDevInfo ORDER BY devAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetAllDevAdrByParkID_ZZW(rParkID varchar(50))
BEGIN
    SELECT devAdr, devName, devWay, areaId, ParkID FROM DevConnDevInfo WHERE ParkID = rParkID ORDER BY devAdr;
END$$

-- Every device, IsIn = 1 for an entry (a device with entry display lines).
CREATE PROCEDURE DevConnDevInfo_GetIsIn_MZP()
BEGIN
    SELECT d.devAdr, d.devName, t.devAdr IS NOT NULL AS IsIn
    FROM DevConnDevInfo d LEFT JOIN TckInInfo t ON t.devAdr = d.devAdr ORDER BY d.devAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_UpdateStatues_Tao(rdevAdr varchar(50), rstatus int)
BEGIN
    UPDATE DevConnDevInfo SET Status = rstatus WHERE devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE FaultMsg_ADD_TY(rdevAdr varchar(20), rdevName varchar(50), rFaultType varchar(20), rFaultName varchar(50),
    rFaultInfo varchar(50), rFaultTm datetime, rAddMsg1 varchar(50), rAddMsg2 varchar(50))
BEGIN
    INSERT INTO FaultMsg (DevAdr, DevName, FaultType, FaultName, FaultInfo, FaultTm, AddMsg1, AddMsg2)
    VALUES (rdevAdr, rdevName, rFaultType, rFaultName, rFaultInfo, rFaultTm, rAddMsg1, rAddMsg2);
    SELECT 0;
END$$

-- Page rPageIndex (from 1) of the faults of a device (empty = all) between two times, newest first, then the total.
CREATE PROCEDURE FaultMsg_GetList_TY(rdevAdr varchar(20), rinTMBgTm datetime, rinTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * IFNULL(rPageSize, 0);
    SELECT * FROM FaultMsg
    WHERE (IFNULL(rdevAdr, '') = '' OR DevAdr = rdevAdr) AND FaultTm BETWEEN rinTMBgTm AND rinTmEndTm
    ORDER BY FaultTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT COUNT(*) FROM FaultMsg
    WHERE (IFNULL(rdevAdr, '') = '' OR DevAdr = rdevAdr) AND FaultTm BETWEEN rinTMBgTm AND rinTmEndTm;
END$$

-- The plate camera (PcPlateIdentify) of the device whose alarm box has this IP.
CREATE PROCEDURE DevConnDevInfo_GetPlateIP_Tao(ralarmIP varchar(50))
BEGIN
    SELECT p.devIP AS PlateIP, d.devAdr FROM DevConnDevInfo d JOIN PcPlateIdentify p ON p.devAdr = d.devAdr
    WHERE d.AlarmIP = ralarmIP ORDER BY p.id;
END$$

CREATE PROCEDURE DevConnDevInfo_GetParkIdByDev_C_WJ(rdevAdr varchar(50))
BEGIN
    SELECT ParkID FROM DevConnDevInfo WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetModelByInternetModule_ZJD(rInternetModuleIp varchar(50))
BEGIN
    SELECT devAdr, devTag, callIp, InternetModuleIp, AlarmIP, tckDevAdr FROM DevConnDevInfo
    WHERE InternetModuleIp = rInternetModuleIp ORDER BY devAdr;
END$$

CREATE PROCEDURE DevConnDevInfo_GetDevAdv_WJ()
BEGIN
    SELECT * FROM DevConnDevInfo ORDER BY devAdr;
END$$

-- The display lines of a device: rdevTag 1 its exit lines (TckOutInfo), 2 its entry lines (TckInInfo).
CREATE PROCEDURE TckInOutInfo_GetLine_Tao(rdevAdr varchar(50), rdevTag int)
BEGIN
    IF rdevTag = 1 THEN
        SELECT d.tckDevAdr, t.*
        FROM TckOutInfo t JOIN DevConnDevInfo d ON d.devAdr = t.devAdr WHERE t.devAdr = rdevAdr;
    ELSE
        SELECT d.tckDevAdr, t.*
        FROM TckInInfo t JOIN DevConnDevInfo d ON d.devAdr = t.devAdr WHERE t.devAdr = rdevAdr AND rdevTag = 2;
    END IF;
END$$
DELIMITER ;
