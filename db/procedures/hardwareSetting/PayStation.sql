DELIMITER $$
CREATE PROCEDURE PayStation_Exits_ZL(rSerialNumber varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM PayStation WHERE SerialNumber = rSerialNumber;
END$$

CREATE PROCEDURE PayStation_ADD_Cloud_Tao_ZZW(OUT rID int, rName varchar(50), rSerialNumber varchar(50), rType varchar(10),
    rParkingAreaID varchar(20), rHeartbeatInterval int, rLeaveTm int, rPayStationID varchar(50), rDelState int, rIsCenter int,
    rDevIP varchar(20), rParkInfoID varchar(50))
BEGIN
    INSERT INTO PayStation (Name, SerialNumber, Type, ParkingAreaID, HeartbeatInterval, LeaveTm, PayStationID, DelState, IsCenter,
        DevIP, ParkInfoID)
    VALUES (rName, rSerialNumber, rType, rParkingAreaID, IFNULL(rHeartbeatInterval, 0), IFNULL(rLeaveTm, 0), rPayStationID,
        IFNULL(rDelState, 0), IFNULL(rIsCenter, 0), rDevIP, rParkInfoID);
    SET rID = LAST_INSERT_ID();
    SELECT 0;
END$$

-- The station ID is not passed here: the new row's number becomes its PayStationID.
CREATE PROCEDURE PayStation_ADD_ZL(OUT rID int, rName varchar(50), rSerialNumber varchar(50), rType varchar(10),
    rParkingAreaID varchar(20), rHeartbeatInterval int, rLeaveTm int)
BEGIN
    INSERT INTO PayStation (Name, SerialNumber, Type, ParkingAreaID, HeartbeatInterval, LeaveTm)
    VALUES (rName, rSerialNumber, rType, rParkingAreaID, IFNULL(rHeartbeatInterval, 0), IFNULL(rLeaveTm, 0));
    SET rID = LAST_INSERT_ID();
    UPDATE PayStation SET PayStationID = rID WHERE ID = rID;
    SELECT 0;
END$$

CREATE PROCEDURE PayStation_Update_ZL(rPayStationID varchar(50), rName varchar(50), rSerialNumber varchar(50), rType varchar(10),
    rParkingAreaID varchar(20), rHeartbeatInterval int, rLeaveTm int)
BEGIN
    UPDATE PayStation SET Name = rName, SerialNumber = rSerialNumber, Type = rType, ParkingAreaID = rParkingAreaID,
        HeartbeatInterval = IFNULL(rHeartbeatInterval, 0), LeaveTm = IFNULL(rLeaveTm, 0)
    WHERE PayStationID = rPayStationID;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PayStation_Delete_ZL(rPayStationID varchar(50))
BEGIN
    DELETE FROM PayStation WHERE PayStationID = rPayStationID;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PayStation_GetModel_TY(rPayStationID varchar(50))
BEGIN
    SELECT * FROM PayStation WHERE PayStationID = rPayStationID;
END$$

CREATE PROCEDURE PayStation_GetModelByDevAdr_Tao(rdevAdr varchar(20), risCenter smallint)
BEGIN
    SELECT * FROM PayStation WHERE PayStationID = rdevAdr AND IsCenter = risCenter;
END$$

CREATE PROCEDURE PayStation_GetModelByIP_Tao(rdevIP varchar(20))
BEGIN
    SELECT * FROM PayStation WHERE DevIP = rdevIP ORDER BY ID;
END$$

-- An empty or null filter matches every station.
CREATE PROCEDURE PayStation_GetList_ZL(rname varchar(20), rSerialNumber varchar(50), rParkingAreaID varchar(20), rType varchar(10))
BEGIN
    CALL PayStation_GetListByParkID_ZZW(rname, rSerialNumber, rParkingAreaID, rType, NULL);
END$$

CREATE PROCEDURE PayStation_GetListByParkID_ZZW(rname varchar(20), rSerialNumber varchar(50), rParkingAreaID varchar(20),
    rType varchar(10), rParkID varchar(50))
BEGIN
    SELECT * FROM PayStation
    WHERE (IFNULL(rname, '') = '' OR Name LIKE CONCAT('%', rname, '%'))
      AND (IFNULL(rSerialNumber, '') = '' OR SerialNumber = rSerialNumber)
      AND (IFNULL(rParkingAreaID, '') = '' OR ParkingAreaID = rParkingAreaID)
      AND (IFNULL(rType, '') = '' OR Type = rType)
      AND (IFNULL(rParkID, '') = '' OR ParkInfoID = rParkID)
    ORDER BY ID;
END$$

CREATE PROCEDURE Paystation_Heartbeat_TY(rPayStationID varchar(50))
BEGIN
    UPDATE PayStation SET HeartbeatTm = NOW() WHERE PayStationID = rPayStationID;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PayStationState_Update_TY(rPayStationID varchar(50), rHardwareStatus varchar(50))
BEGIN
    UPDATE PayStation SET HardwareStatus = rHardwareStatus WHERE PayStationID = rPayStationID;
    SELECT ROW_COUNT();
END$$

-- Page rpage (from 1) of rpageSize stations, then the total; an empty rdevId lists every station.
CREATE PROCEDURE PayStation_GetHardwareStatusListByPage_ZZW(rdevId varchar(50), rpage int, rpageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpage, 1) - 1, 0) * IFNULL(rpageSize, 0);
    SELECT PayStationID, Name, DevIP, State, HardwareStatus, HeartbeatTm FROM PayStation
    WHERE IFNULL(rdevId, '') = '' OR PayStationID = rdevId
    ORDER BY ID LIMIT skip, rpageSize;
    SELECT COUNT(*) FROM PayStation WHERE IFNULL(rdevId, '') = '' OR PayStationID = rdevId;
END$$

CREATE PROCEDURE ExtraPayment_ADD_WBM(rid int, rname varchar(50), rprice decimal(18,2), rextend varchar(100), rextend1 varchar(100))
BEGIN
    INSERT INTO ExtraPayment (id, name, price, extend, extend1) VALUES (NULLIF(rid, 0), rname, IFNULL(rprice, 0), rextend, rextend1);
    SELECT 0;
END$$

CREATE PROCEDURE ExtraPaymentRecord_ADD_WBM(rdevAdr varchar(50), rpaymentId varchar(50), rprice decimal(18,2), ruserCode varchar(50))
BEGIN
    INSERT INTO ExtraPaymentRecord (devAdr, paymentId, price, userCode, payTm) VALUES (rdevAdr, rpaymentId, rprice, ruserCode, NOW());
    SELECT 0;
END$$

-- Page rpage (from 1) of the items whose name holds rname, then the total.
CREATE PROCEDURE ExtraPayment_GetList_WBM(rname varchar(50), rpage int, rpageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpage, 1) - 1, 0) * IFNULL(rpageSize, 0);
    SELECT id, name, price, extend, extend1 FROM ExtraPayment
    WHERE IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%')
    ORDER BY id LIMIT skip, rpageSize;
    SELECT COUNT(*) FROM ExtraPayment WHERE IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%');
END$$

-- Page rpage (from 1) of the payments of a user and device (empty = any), newest first, then the total.
CREATE PROCEDURE ExtraPayment_GetRecord_WBM(ruserCode varchar(50), rdevAdr varchar(50), rpage int, rpageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpage, 1) - 1, 0) * IFNULL(rpageSize, 0);
    SELECT r.id, r.devAdr, r.paymentId, p.name, r.price, r.userCode, r.payTm
    FROM ExtraPaymentRecord r LEFT JOIN ExtraPayment p ON p.id = r.paymentId
    WHERE (IFNULL(ruserCode, '') = '' OR r.userCode = ruserCode) AND (IFNULL(rdevAdr, '') = '' OR r.devAdr = rdevAdr)
    ORDER BY r.id DESC LIMIT skip, rpageSize;
    SELECT COUNT(*) FROM ExtraPaymentRecord
    WHERE (IFNULL(ruserCode, '') = '' OR userCode = ruserCode) AND (IFNULL(rdevAdr, '') = '' OR devAdr = rdevAdr);
END$$

-- The payments (PSPayDetil) taken at the device, newest first.
CREATE PROCEDURE PayStationByCurrency_WBM(rdevAdr varchar(50))
BEGIN
    SELECT * FROM PSPayDetil WHERE PayAdress = rdevAdr ORDER BY PayTm DESC;
END$$
DELIMITER ;
