DELIMITER $$
-- also called by src/PayStation/PayStationOperaSqlHandle.cs (LEDConfig).
CREATE PROCEDURE PayStation_LEDConfig_LK(rID varchar(50))
BEGIN
    SELECT * FROM PayStation_LEDScreen WHERE ID = rID;
END$$
DELIMITER ;
