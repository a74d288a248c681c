DELIMITER $$
-- Gives the number of rows added as its first cell.
CREATE PROCEDURE MonCdPassbackInOutInfoTemp_ADD_YS(rcdId varchar(50), rserialNum varchar(50), rdealTm datetime, rdealPic varchar(100),
    rdealCarNo varchar(20), rdealDevAdr varchar(50), ruserCode varchar(50), rstatTag int)
BEGIN
    INSERT INTO MonCdPassbackInOutInfoTemp (cdId, serialNum, dealTm, dealPic, dealCarNo, dealDevAdr, userCode, statTag)
    VALUES (rcdId, rserialNum, rdealTm, rdealPic, rdealCarNo, rdealDevAdr, ruserCode, IFNULL(rstatTag, 0));
    SELECT ROW_COUNT();
END$$

-- Every passback record of the card, newest first.
CREATE PROCEDURE MonCdPassbackInOutInfoTemp_GetModel_TY(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdPassbackInOutInfoTemp WHERE cdId = rcdId ORDER BY dealTm DESC, id DESC;
END$$
DELIMITER ;
