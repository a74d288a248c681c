DELIMITER $$
-- Sets the device's count of a denomination (adds the row the first time): status 0.
CREATE PROCEDURE dev_now_info_en_Update_WBM(rdevAdr varchar(50), rdenominationID varchar(50), rcount int)
BEGIN
    INSERT INTO dev_now_info (devAdr, denominationID, count) VALUES (rdevAdr, rdenominationID, rcount)
    ON DUPLICATE KEY UPDATE count = rcount;
    SELECT 0;
END$$

-- The denomination with the device's count of it.
CREATE PROCEDURE Dev_Now_Info_GetModel_Tao(rdevAdr varchar(50), rdenominationID varchar(50))
BEGIN
    SELECT d.denominationID, d.type, d.currencyType, n.count
    FROM dev_now_info n JOIN Denomination d ON d.denominationID = n.denominationID
    WHERE n.devAdr = rdevAdr AND n.denominationID = rdenominationID;
END$$
DELIMITER ;
