DELIMITER $$
-- Deletes the monthly packages (monthly card kinds) whose validity has ended. 0.
CREATE PROCEDURE MonthPackage_Delete_ZJD()
BEGIN
    DELETE FROM MonCdKdInfo WHERE ov_tm < NOW();
    SELECT 0;
END$$
DELIMITER ;
