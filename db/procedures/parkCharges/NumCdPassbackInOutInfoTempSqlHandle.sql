DELIMITER $$
-- Gives the number of rows added as its first cell.
CREATE PROCEDURE NumCdPassbackInOutInfoTemp_ADD_TW(rcdId varchar(50), rserialNum varchar(50), rdealTm datetime, rdealPic varchar(50),
    rdealCarNo varchar(20), rdealDevAdr varchar(50), ruserCode varchar(50), rstatTag int)
BEGIN
    INSERT INTO NumCdPassbackInOutInfoTemp (cdId, serialNum, dealTm, dealPic, dealCarNo, dealDevAdr, userCode, statTag)
    VALUES (rcdId, rserialNum, rdealTm, rdealPic, rdealCarNo, rdealDevAdr, ruserCode, IFNULL(rstatTag, 0));
    SELECT ROW_COUNT();
END$$
DELIMITER ;
