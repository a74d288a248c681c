DELIMITER $$
CREATE PROCEDURE ControlCard_Exists_TY(rCardAddress varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM ControlCard WHERE CardAddress = rCardAddress;
END$$

-- rCardAddress is the device address that the card belongs to (the caller fills it from addStr2); the new
-- card's address comes back in rcardAdr, and the first cell is the number of rows added.
CREATE PROCEDURE ControlCard_ADD_TY(rCardAddress varchar(50), rCardType int, rCommunicationMode int, rScreemHeight int,
    rScreemWidth int, rSerialBaud varchar(10), rSerialNum int, rNetPort int, rIpAddress varchar(20), raddStr1 varchar(20),
    OUT rcardAdr int, rLEDColor varchar(20), rSoundVolume int)
BEGIN
    INSERT INTO ControlCard (CardType, CommunicationMode, ScreemHeight, ScreemWidth, SerialBaud, SerialNum, NetPort,
        IpAddress, addStr1, addStr2, LEDColor, SoundVolume)
    VALUES (rCardType, rCommunicationMode, rScreemHeight, rScreemWidth, rSerialBaud, rSerialNum, rNetPort, rIpAddress,
        raddStr1, rCardAddress, rLEDColor, rSoundVolume);
    SELECT ROW_COUNT();
    SET rcardAdr = LAST_INSERT_ID();
END$$

CREATE PROCEDURE ControlCard_Update_TY(rCardAddress int, rCardType int, rCommunicationMode int, rScreemHeight int,
    rScreemWidth int, rSerialBaud varchar(10), rSerialNum int, rNetPort int, rIpAddress varchar(20), raddStr1 varchar(20),
    raddStr2 varchar(50))
BEGIN
    UPDATE ControlCard SET CardType = rCardType, CommunicationMode = rCommunicationMode, ScreemHeight = rScreemHeight,
        ScreemWidth = rScreemWidth, SerialBaud = rSerialBaud, SerialNum = rSerialNum, NetPort = rNetPort,
        IpAddress = rIpAddress, addStr1 = raddStr1, addStr2 = raddStr2
    WHERE CardAddress = rCardAddress;
    SELECT ROW_COUNT();
END$$

-- 0 = the card is still used by an LED screen (LEDInfo) and stays; 1 = deleted.
CREATE PROCEDURE ControlCard_Delete_TY(rCardAddress int)
BEGIN
    IF EXISTS (SELECT 1 FROM LEDInfo WHERE cardAdr = rCardAddress) THEN
        SELECT 0;
    ELSE
        DELETE FROM ControlCard WHERE CardAddress = rCardAddress;
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE ControlCard_GetModel(rCardAddress int)
BEGIN
    SELECT * FROM ControlCard WHERE CardAddress = rCardAddress;
END$$

CREATE PROCEDURE ControlCard_GetList_TY()
BEGIN
    SELECT * FROM ControlCard ORDER BY CardAddress;
END$$

-- The cards of the devices of one car park.
CREATE PROCEDURE ControlCard_GetListByParkID_ZZW(rParkID varchar(20))
BEGIN
    SELECT c.* FROM ControlCard c JOIN DevConnDevInfo d ON d.devAdr = c.addStr2 WHERE d.ParkID = rParkID
    ORDER BY c.CardAddress;
END$$

CREATE PROCEDURE ControlCard_GetListByAddr_TY(rCardAddress int)
BEGIN
    SELECT * FROM ControlCard WHERE CardAddress = rCardAddress;
END$$

-- The cards of a device (addStr2) of one LED type (addStr1).
CREATE PROCEDURE ControlCard_GetList_Tao(rdevAdr varchar(10), rledType varchar(1))
BEGIN
    SELECT * FROM ControlCard WHERE addStr2 = rdevAdr AND addStr1 = rledType ORDER BY CardAddress;
END$$

-- The first cell is the number of cards deleted.
CREATE PROCEDURE ControlCard_Delete_addStr2_Tao(raddStr2 varchar(20))
BEGIN
    DELETE FROM ControlCard WHERE addStr2 = raddStr2;
    SELECT ROW_COUNT();
END$$

-- Deletes the LED screens (LEDInfo) of the cards of a device; the first cell is the number deleted.
CREATE PROCEDURE ControlCard_Delete_ExitAndEntryLED_Tao(raddStr2 varchar(20))
BEGIN
    DELETE FROM LEDInfo WHERE cardAdr IN (SELECT CardAddress FROM ControlCard WHERE addStr2 = raddStr2);
    SELECT ROW_COUNT();
END$$

-- also called by LEDInfoSqlHandle.cs
CREATE PROCEDURE LEDInfo_GetListByCardAdr_Li(rcardNum int)
BEGIN
    SELECT * FROM LEDInfo WHERE cardAdr = rcardNum ORDER BY id;
END$$
DELIMITER ;
