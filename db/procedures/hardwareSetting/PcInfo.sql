DELIMITER $$
CREATE PROCEDURE PcInfo_ADD_C_WJ(rpcAdr varchar(50), rpcName varchar(50), rleaveTm int, rLEDCom varchar(50), rdevCom varchar(50),
    rscanCom varchar(50), rcreateCdCom varchar(50), rhasTckIn int, rreadCdCom varchar(50), rreadCdDev varchar(50), rtckInOffline int,
    rvideoModel int, rcreateRFIDCom varchar(50), rreadRFIDCom varchar(50), rreadCitizenCom varchar(50), rreadICCom varchar(50),
    rParkID varchar(20))
BEGIN
    INSERT INTO PcInfo (pcAdr, pcName, leaveTm, LEDCom, devCom, scanCom, createCdCom, hasTckIn, readCdCom, readCdDev, tckInOffline,
        videoModel, createRFIDCom, readRFIDCom, readCitizenCom, readICCom, ParkID)
    VALUES (rpcAdr, rpcName, IFNULL(rleaveTm, 0), rLEDCom, rdevCom, rscanCom, rcreateCdCom, IFNULL(rhasTckIn, 0), rreadCdCom,
        rreadCdDev, IFNULL(rtckInOffline, 0), IFNULL(rvideoModel, 0), rcreateRFIDCom, rreadRFIDCom, rreadCitizenCom, rreadICCom,
        IFNULL(rParkID, ''));
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcInfo_Update_C_WJ(rpcAdr varchar(50), rpcName varchar(50), rleaveTm int, rLEDCom varchar(50), rdevCom varchar(50),
    rscanCom varchar(50), rcreateCdCom varchar(50), rhasTckIn int, rreadCdCom varchar(50), rreadCdDev varchar(50), rtckInOffline int,
    rvideoModel int, rcreateRFIDCom varchar(50), rreadRFIDCom varchar(50), rreadCitizenCom varchar(50), rreadICCom varchar(50),
    rParkID varchar(20))
BEGIN
    UPDATE PcInfo SET pcName = rpcName, leaveTm = IFNULL(rleaveTm, 0), LEDCom = rLEDCom, devCom = rdevCom, scanCom = rscanCom,
        createCdCom = rcreateCdCom, hasTckIn = IFNULL(rhasTckIn, 0), readCdCom = rreadCdCom, readCdDev = rreadCdDev,
        tckInOffline = IFNULL(rtckInOffline, 0), videoModel = IFNULL(rvideoModel, 0), createRFIDCom = rcreateRFIDCom,
        readRFIDCom = rreadRFIDCom, readCitizenCom = rreadCitizenCom, readICCom = rreadICCom
    WHERE pcAdr = rpcAdr AND ParkID = IFNULL(rParkID, '');
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcInfo_GetModel_C_WJ(rpcAdr varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM PcInfo WHERE pcAdr = rpcAdr AND ParkID = IFNULL(rparkId, '');
END$$

CREATE PROCEDURE PcInfo_GetListPcAdr_YS()
BEGIN
    SELECT pcAdr, pcName, ParkID FROM PcInfo ORDER BY pcAdr;
END$$

-- An empty rParkID (the caller's default) lists the PCs of every car park.
CREATE PROCEDURE PcInfo_GetListPcAdrByParkID_ZZW(rParkID varchar(20))
BEGIN
    SELECT pcAdr, pcName, ParkID FROM PcInfo WHERE IFNULL(rParkID, '') = '' OR ParkID = rParkID ORDER BY pcAdr;
END$$

-- Nothing inserts type/model pairs: saving the model of a type makes its row the first time.
CREATE PROCEDURE DevTypeMoedel_Update_WBQ(rDevType varchar(50), rDevModel varchar(50))
BEGIN
    INSERT INTO DevTypeMoedel (DevType, DevModel) VALUES (rDevType, rDevModel) ON DUPLICATE KEY UPDATE DevModel = rDevModel;
    SELECT 0;
END$$

-- An empty rDevType lists every type.
CREATE PROCEDURE DevTypeMoedel_GetList_WBQ(rDevType varchar(50))
BEGIN
    SELECT DevType, DevModel FROM DevTypeMoedel WHERE IFNULL(rDevType, '') = '' OR DevType = rDevType ORDER BY DevType;
END$$

-- The PC whose communication machine (CommunicateDevManager, devAdr = pcAdr) has this IP.
CREATE PROCEDURE PcInfo_GetTypeByIP_TY(rdevIP varchar(50))
BEGIN
    SELECT p.* FROM PcInfo p JOIN CommunicateDevManager c ON c.devAdr = p.pcAdr WHERE c.devIP = rdevIP ORDER BY p.pcAdr;
END$$

-- The control cards of a device (ControlCard.addStr2 holds its address) and their IPs.
CREATE PROCEDURE LEDInfo_GetLEDIPByDevAdr_Tao(rdevAdr varchar(50))
BEGIN
    SELECT CardAddress, IpAddress, NetPort FROM ControlCard WHERE addStr2 = rdevAdr ORDER BY CardAddress;
END$$

-- For the control card at rIP: the counts of the area each screen shows, then each screen's direction and place.
CREATE PROCEDURE LEDInfo_GetCurNumByIP_Tao(rIP varchar(50))
BEGIN
    SELECT l.id, l.area, a.maxCarNum, a.curCarNum, a.maxCarNum - a.curCarNum AS spaces
    FROM LEDInfo l JOIN ControlCard c ON c.CardAddress = l.cardAdr JOIN AreaKd1 a ON a.id = l.area
    WHERE c.IpAddress = rIP ORDER BY l.id;
    SELECT l.id, l.direction, l.x_index, l.y_index
    FROM LEDInfo l JOIN ControlCard c ON c.CardAddress = l.cardAdr WHERE c.IpAddress = rIP ORDER BY l.id;
END$$

-- The summary screens (area 0: no one area) with their card's IP, then the free spaces of all areas.
CREATE PROCEDURE LEDInfo_GetSummaryLED_Tao()
BEGIN
    SELECT l.*, c.IpAddress, c.NetPort FROM LEDInfo l JOIN ControlCard c ON c.CardAddress = l.cardAdr WHERE l.area = 0 ORDER BY l.id;
    SELECT IFNULL(SUM(maxCarNum - curCarNum), 0) AS LeftCarNum FROM AreaKd1;
END$$
DELIMITER ;
