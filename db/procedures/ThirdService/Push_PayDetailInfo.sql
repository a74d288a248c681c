DELIMITER $$
-- The latest payment of a serial number in a park. The caller passes @SerialNum and @ParkID, so the parameters
-- carry those names; the columns are qualified to keep them apart.
CREATE PROCEDURE PushInfo_AddMonToTmpDealTemp_Cloud_TY(SerialNum varchar(50), ParkID varchar(50))
BEGIN
    SELECT a.* FROM AddMonToTmpDealTemp a
    WHERE a.serialNum = SerialNum AND a.ParkID = ParkID
    ORDER BY a.id DESC;
END$$
DELIMITER ;
