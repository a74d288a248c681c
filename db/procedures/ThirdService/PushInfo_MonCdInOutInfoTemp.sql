DELIMITER $$
-- The monthly card's in/out record of a serial number and park, with the card's room (AllCdInfo) and the free
-- spaces last recorded for that record (PushLeftNumber).
CREATE PROCEDURE PushInfo_MonCdInOutInfoTemp_Cloud_XN(rSerialNum varchar(50), rParkID varchar(50))
BEGIN
    SELECT m.*, c.RoomNo,
        (SELECT l.leftNum FROM PushLeftNumber l WHERE l.serialNum = m.serialNum ORDER BY l.id DESC LIMIT 1) AS RemainSpace
    FROM MonCdInOutInfoTemp m LEFT JOIN AllCdInfo c ON c.cdId = m.cdId
    WHERE m.serialNum = rSerialNum AND m.ParkID = rParkID
    ORDER BY m.id DESC;
END$$
DELIMITER ;
