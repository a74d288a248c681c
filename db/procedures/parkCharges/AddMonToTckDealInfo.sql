DELIMITER $$
-- Gives the number of rows added as its first cell.
CREATE PROCEDURE AddMonToTckDealInfo_ADD_YS(rtckCode varchar(50), raddMonLater decimal(18,2), raddMonUserCode varchar(10),
    roffLineTckNum varchar(50))
BEGIN
    INSERT INTO AddMonToTckDealInfo (tckCode, addMonLater, addMonUserCode, offLineTckNum)
    VALUES (rtckCode, raddMonLater, raddMonUserCode, roffLineTckNum);
    SELECT ROW_COUNT();
END$$
DELIMITER ;
