DELIMITER $$
-- Each procedure writes one row; the caller returns the rows written.
CREATE PROCEDURE AddCashDevInfoTemp_Add_ZCY(ruCode varchar(18), rdevAdr varchar(20), ryuan_1 int, ryuan_5 int, ryuan_10 int,
    ryuan_20 int, ryuan_50 int, ryuan_100 int, rdealMon decimal(18,2), radd_msg varchar(50))
BEGIN
    INSERT INTO add_cash_dev_info_tmp (uCode, devAdr, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, dealMon, add_msg, dealTm)
    VALUES (ruCode, rdevAdr, ryuan_1, ryuan_5, ryuan_10, ryuan_20, ryuan_50, ryuan_100, rdealMon, radd_msg, NOW());
END$$

CREATE PROCEDURE AddCoinDevInfoTmp_Add_ZCY(rUsername varchar(18), rdevAdr varchar(20), rJiao_5 int, ryuan_1 int,
    rdealMon decimal(18,2), radd_msg varchar(50))
BEGIN
    INSERT INTO add_coin_dev_info_tmp (uCode, devAdr, Jiao_5, yuan_1, dealMon, add_msg, dealTm)
    VALUES (rUsername, rdevAdr, rJiao_5, ryuan_1, rdealMon, radd_msg, NOW());
END$$

CREATE PROCEDURE clear_cash_dev_info_tmp_Add_TY(ruCode varchar(18), rdevAdr varchar(20), ryuan_1 int, ryuan_5 int, ryuan_10 int,
    ryuan_20 int, ryuan_50 int, ryuan_100 int, ryuan_500 int, ryuanOut_5 int, ryuanOut_10 int, ryuanOut_20 int,
    rdealMon decimal(18,2), radd_msg varchar(50), rcleartag int)
BEGIN
    INSERT INTO clear_cash_dev_info_tmp (uCode, devAdr, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, yuan_500,
        yuanOut_5, yuanOut_10, yuanOut_20, dealMon, add_msg, cleartag, dealTm)
    VALUES (ruCode, rdevAdr, ryuan_1, ryuan_5, ryuan_10, ryuan_20, ryuan_50, ryuan_100, ryuan_500,
        ryuanOut_5, ryuanOut_10, ryuanOut_20, rdealMon, radd_msg, rcleartag, NOW());
END$$

CREATE PROCEDURE clear_coin_dev_info_tmp_Add_TY(rCode varchar(18), rdevAdr varchar(20), rJiao_5 int, ryuan_1 int,
    rJiaoOut_5 int, ryuanOut_1 int, rdealMon decimal(18,2), radd_msg varchar(50), rcleartag int)
BEGIN
    INSERT INTO clear_coin_dev_info_tmp (uCode, devAdr, Jiao_5, yuan_1, JiaoOut_5, yuanOut_1, dealMon, add_msg, cleartag, dealTm)
    VALUES (rCode, rdevAdr, rJiao_5, ryuan_1, rJiaoOut_5, ryuanOut_1, rdealMon, radd_msg, rcleartag, NOW());
END$$

CREATE PROCEDURE PayStationNow_Changecash_getModel_ZCY(rPsId varchar(30))
BEGIN
    SELECT * FROM paystation_now_changecash WHERE PayStationID = rPsId;
END$$

CREATE PROCEDURE PayStationNow_Receivecash_getModel_ZCY(rPsId varchar(30))
BEGIN
    SELECT * FROM paystation_now_receivecash WHERE PayStationID = rPsId;
END$$

-- The station's row is written the first time it reports its counts (nothing else adds it). The first count comes
-- as text, as the caller sends it.
CREATE PROCEDURE paystation_now_changecash_Update_TY(rPayStationID varchar(18), rCashOut_1 varchar(20), rCashOut_5 int,
    rCashOut_10 int, rCashOut_20 int, rCashOut_50 int, rCoinOut_5 int, rCoinOut_1 int)
BEGIN
    IF EXISTS (SELECT 1 FROM paystation_now_changecash WHERE PayStationID = rPayStationID) THEN
        UPDATE paystation_now_changecash SET CashOut_1 = rCashOut_1, CashOut_5 = rCashOut_5, CashOut_10 = rCashOut_10,
            CashOut_20 = rCashOut_20, CashOut_50 = rCashOut_50, CoinOut_5 = rCoinOut_5, CoinOut_1 = rCoinOut_1
        WHERE PayStationID = rPayStationID;
    ELSE
        INSERT INTO paystation_now_changecash (PayStationID, CashOut_1, CashOut_5, CashOut_10, CashOut_20, CashOut_50, CoinOut_5, CoinOut_1)
        VALUES (rPayStationID, rCashOut_1, rCashOut_5, rCashOut_10, rCashOut_20, rCashOut_50, rCoinOut_5, rCoinOut_1);
    END IF;
END$$

CREATE PROCEDURE paystation_now_receivecash_Update_TY(rPayStationID varchar(18), rCashIn_1 varchar(20), rCashIn_5 int,
    rCashIn_10 int, rCashIn_20 int, rCashIn_50 int, rCashIn_100 int, rCoinIn_5 int, rCoinIn_1 int)
BEGIN
    IF EXISTS (SELECT 1 FROM paystation_now_receivecash WHERE PayStationID = rPayStationID) THEN
        UPDATE paystation_now_receivecash SET CashIn_1 = rCashIn_1, CashIn_5 = rCashIn_5, CashIn_10 = rCashIn_10,
            CashIn_20 = rCashIn_20, CashIn_50 = rCashIn_50, CashIn_100 = rCashIn_100, CoinIn_5 = rCoinIn_5, CoinIn_1 = rCoinIn_1
        WHERE PayStationID = rPayStationID;
    ELSE
        INSERT INTO paystation_now_receivecash (PayStationID, CashIn_1, CashIn_5, CashIn_10, CashIn_20, CashIn_50, CashIn_100, CoinIn_5, CoinIn_1)
        VALUES (rPayStationID, rCashIn_1, rCashIn_5, rCashIn_10, rCashIn_20, rCashIn_50, rCashIn_100, rCoinIn_5, rCoinIn_1);
    END IF;
END$$

CREATE PROCEDURE Unionpayinfo_Add_TY(rTerminalNumber varchar(45), rIssName varchar(45), rCardType varchar(10), rCardNumber varchar(45),
    rTransDate varchar(45), rTransTime varchar(45), rTransType varchar(45), rAuthNumber varchar(45), rAmount decimal(18,2),
    rTips varchar(20), rPeriod varchar(20), rBankCharge varchar(20), rReturnCharge varchar(20), rAccountAmount varchar(20),
    rPosTraceNumber varchar(45), rBatchNumber varchar(45), rAcquirer varchar(20), rAccount varchar(45), rOrderNo varchar(45),
    rDeskNo varchar(45), rPosNo varchar(45), rReferenceNo varchar(45), raddMonId int)
BEGIN
    INSERT INTO Unionpayinfo (TerminalNumber, IssName, CardType, CardNumber, TransDate, TransTime, TransType, AuthNumber, Amount,
        Tips, Period, BankCharge, ReturnCharge, AccountAmount, PosTraceNumber, BatchNumber, Acquirer, Account, OrderNo, DeskNo,
        PosNo, ReferenceNo, AddMonId)
    VALUES (rTerminalNumber, rIssName, rCardType, rCardNumber, rTransDate, rTransTime, rTransType, rAuthNumber, rAmount,
        rTips, rPeriod, rBankCharge, rReturnCharge, rAccountAmount, rPosTraceNumber, rBatchNumber, rAcquirer, rAccount, rOrderNo,
        rDeskNo, rPosNo, rReferenceNo, raddMonId);
END$$
DELIMITER ;
