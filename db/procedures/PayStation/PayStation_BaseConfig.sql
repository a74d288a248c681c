DELIMITER $$
-- The start-up settings for pay station rID: given when risForce is 1, or while the station has not marked them
-- taken (PcInfo.IsDown, set by PcInfo_Change_IsDown_LK); otherwise no row.
CREATE PROCEDURE Paystation_BasicConfig_LK(rID varchar(50), risForce int)
BEGIN
    SELECT * FROM PayStation_BaseConfig
    WHERE risForce = 1 OR NOT EXISTS (SELECT 1 FROM PcInfo WHERE pcAdr = rID AND IsDown = 1)
    LIMIT 1;
END$$
DELIMITER ;
