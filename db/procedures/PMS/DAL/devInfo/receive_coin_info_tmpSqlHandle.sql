DELIMITER $$
-- A new row: its receiveID is generated; the first cell is the new Id.
CREATE PROCEDURE receive_coin_info_tmp_ADD_LK(ruCode varchar(10), rdevAdr varchar(50), rdenominationID varchar(50), rcount int,
    rdealTm datetime, rtotalAmount decimal(12,2))
BEGIN
    INSERT INTO receive_coin_info_tmp (receiveID, uCode, devAdr, denominationID, count, dealTm, totalAmount)
    VALUES (UUID(), ruCode, rdevAdr, rdenominationID, rcount, rdealTm, rtotalAmount);
    SELECT LAST_INSERT_ID();
END$$

-- The first cell is the number of rows of that receiveID (1 when updated, 0 when there is none).
CREATE PROCEDURE receive_coin_info_tmp_Update_LK(rreceiveID varchar(50), ruCode varchar(10), rdevAdr varchar(50), rcount int, rdealTm datetime,
    rtotalAmount decimal(12,2), rstatTag int, rshiftNum int, rstartShiftTm datetime, rendShiftTm datetime,
    rmoduleStartTm datetime, raddMsg1 varchar(50), raddMsg2 varchar(50), raddMsg3 varchar(50), raddMsg4 varchar(50),
    raddMsg5 varchar(50))
BEGIN
    UPDATE receive_coin_info_tmp SET uCode = ruCode, devAdr = rdevAdr, count = rcount, dealTm = rdealTm, totalAmount = rtotalAmount,
        statTag = rstatTag, shiftNum = rshiftNum, startShiftTm = rstartShiftTm, endShiftTm = rendShiftTm,
        moduleStartTm = rmoduleStartTm, addMsg1 = raddMsg1, addMsg2 = raddMsg2, addMsg3 = raddMsg3, addMsg4 = raddMsg4,
        addMsg5 = raddMsg5
    WHERE receiveID = rreceiveID;
    SELECT COUNT(*) FROM receive_coin_info_tmp WHERE receiveID = rreceiveID;
END$$
DELIMITER ;
