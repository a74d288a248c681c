DELIMITER $$
-- 0 when the camera was found and updated, 1 when there is no such camera.
CREATE PROCEDURE PcPlateIdentify_Update(rid int, rvideoCode varchar(10), rdevAdr varchar(10), rdevIP varchar(50), rmsg varchar(50),
    rCameraSerialno varchar(50), rstatus int)
BEGIN
    UPDATE PcPlateIdentify SET videoCode = rvideoCode, devAdr = rdevAdr, devIP = rdevIP, msg = rmsg, CameraSerialno = rCameraSerialno,
        status = IFNULL(rstatus, 0)
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE PcPlateIdentify_Delete(rdevAdr varchar(10), rpcAdr varchar(10))
BEGIN
    DELETE FROM PcPlateIdentify WHERE devAdr = rdevAdr AND pcAdr = rpcAdr;
END$$

CREATE PROCEDURE PcPlateIdentify_GetList()
BEGIN
    SELECT * FROM PcPlateIdentify ORDER BY id;
END$$

CREATE PROCEDURE PcPlateIdentify_GetListByParkID_ZZW(rParkID varchar(50))
BEGIN
    SELECT * FROM PcPlateIdentify WHERE ParkID = rParkID ORDER BY id;
END$$

-- The cameras of a PC.
CREATE PROCEDURE PcPlateIdentify_GetListIP(rPCAdr varchar(10))
BEGIN
    SELECT id, devAdr, devIP, videoCode, CameraSerialno FROM PcPlateIdentify WHERE pcAdr = rPCAdr ORDER BY id;
END$$

-- The cameras of a car park (its caller's summary: by park ID).
CREATE PROCEDURE PcPlateIdentify_GetListIP_ZZW(rPCAdr varchar(50))
BEGIN
    SELECT id, devAdr, devIP, videoCode, CameraSerialno, ParkID FROM PcPlateIdentify WHERE ParkID = rPCAdr ORDER BY id;
END$$

CREATE PROCEDURE Pcplateidentify_GetIpByAdr_ZCY(rDevAdr varchar(10))
BEGIN
    SELECT id, devAdr, devIP, videoCode, CameraSerialno FROM PcPlateIdentify WHERE devAdr = rDevAdr ORDER BY id;
END$$

CREATE PROCEDURE PcPlateIdentify_GetModel_WJ(rdevAdr varchar(10))
BEGIN
    SELECT id, videoCode, devAdr, devIP, msg, CameraSerialno, ParkID, CameraType FROM PcPlateIdentify WHERE devAdr = rdevAdr ORDER BY id;
END$$

-- The device of a camera; an empty or null argument does not filter.
CREATE PROCEDURE PcPlateIdentify_GetDevAdr_C_WJ(rdevIP varchar(50), rvideoCode varchar(50), rpcAdr varchar(50), rCameraSerialno varchar(50))
BEGIN
    SELECT devAdr, devIP, videoCode, pcAdr, CameraSerialno, ParkID FROM PcPlateIdentify
    WHERE (IFNULL(rdevIP, '') = '' OR devIP = rdevIP) AND (IFNULL(rvideoCode, '') = '' OR videoCode = rvideoCode)
      AND (IFNULL(rpcAdr, '') = '' OR pcAdr = rpcAdr) AND (IFNULL(rCameraSerialno, '') = '' OR CameraSerialno = rCameraSerialno)
    ORDER BY id;
END$$

CREATE PROCEDURE Pcplateidentify_GetParkIDByDevIP_C_WJ(rdevIP varchar(50))
BEGIN
    SELECT ParkID FROM PcPlateIdentify WHERE devIP = rdevIP ORDER BY id LIMIT 1;
END$$

-- A device has gone offline: note the time.
CREATE PROCEDURE Devconndevinfo_UpdateDownTime_ZJD(rdevAdr varchar(50))
BEGIN
    UPDATE DevConnDevInfo SET DownTime = NOW() WHERE devAdr = rdevAdr;
END$$

-- A camera, known by its IP or serial number, has gone on or off line: note the time on its device.
CREATE PROCEDURE Devconndevinfo_UpdateDownTime_Tao(ripaddr1 varchar(50), rcam_id varchar(50))
BEGIN
    UPDATE DevConnDevInfo SET DownTime = NOW()
    WHERE CameraSerialno = rcam_id OR devAdr IN (SELECT devAdr FROM PcPlateIdentify WHERE devIP = ripaddr1);
END$$
DELIMITER ;
