DELIMITER $$
-- rSlipType carries the slip name (the caller fills it from SlipName); ASID is made here.
CREATE PROCEDURE AreaSlipSetting_ADD_DJH(rAreaID varchar(50), rSlipType varchar(50))
BEGIN
    INSERT INTO AreaSlipSetting (ASID, AreaID, SlipName) VALUES (UUID(), rAreaID, rSlipType);
    SELECT 0;
END$$

CREATE PROCEDURE AreaSlipSetting_Update_DJH(rID int, rASID varchar(50), rAreaID varchar(50), rSlipType varchar(50),
    rAddMsg1 varchar(50), rAddMsg2 varchar(50))
BEGIN
    UPDATE AreaSlipSetting SET AreaID = rAreaID, SlipName = rSlipType, AddMsg1 = rAddMsg1, AddMsg2 = rAddMsg2
    WHERE ID = rID AND ASID = rASID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE AreaSlipSetting_Delete_DJH(rASID varchar(50))
BEGIN
    DELETE FROM AreaSlipSetting WHERE ASID = rASID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
