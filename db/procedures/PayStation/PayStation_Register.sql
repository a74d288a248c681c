DELIMITER $$
-- A pay station set up in PayStation registers by its serial number: it gets its PayStationID, the time the
-- settings (configurationinfo) were last changed, and its heartbeat interval. An unknown serial gets NULLs and is
-- not registered.
CREATE PROCEDURE Paystation_Register_LK(rSerialNumber varchar(50), rVersion varchar(50), OUT rID varchar(50),
    OUT rMT varchar(50), OUT rHeartBeat int)
BEGIN
    SELECT PayStationID, HeartbeatInterval INTO rID, rHeartBeat FROM PayStation
    WHERE SerialNumber = rSerialNumber ORDER BY ID LIMIT 1;
    IF rID IS NOT NULL THEN
        SET rMT = (SELECT MTime FROM configurationinfo LIMIT 1);
        REPLACE INTO Paystation_Register (ID, SerialNumber, Version, RegTm) VALUES (rID, rSerialNumber, rVersion, NOW());
    END IF;
END$$

CREATE PROCEDURE Paystation_Unregister_LK(rID varchar(50))
BEGIN
    DELETE FROM Paystation_Register WHERE ID = rID;
END$$
DELIMITER ;
