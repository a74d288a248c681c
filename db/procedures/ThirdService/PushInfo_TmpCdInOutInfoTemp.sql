DELIMITER $$
-- The temporary card's in/out record of a serial number and park, with the card's room (AllCdInfo) and the free
-- spaces last recorded for that record (PushLeftNumber).
CREATE PROCEDURE PushInfo_TmpCdInOutInfoTemp_Cloud_XN(rSerialNum varchar(50), rParkID varchar(50))
BEGIN
    SELECT t.*, c.RoomNo,
        (SELECT l.leftNum FROM PushLeftNumber l WHERE l.serialNum = t.serialNum ORDER BY l.id DESC LIMIT 1) AS RemainSpace
    FROM TmpCdInOutInfoTemp t LEFT JOIN AllCdInfo c ON c.cdId = t.cd_id
    WHERE t.serialNum = rSerialNum AND t.ParkID = rParkID
    ORDER BY t.id DESC;
END$$
DELIMITER ;
