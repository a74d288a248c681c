DELIMITER $$
-- configurationinfo holds a single settings row: Add puts the given settings in place of it.
CREATE PROCEDURE ConfigurationInfo_ADD_MELVANOR(rLostTicMoney varchar(32), rOperatTime int, rLedNormal varchar(50),
    rLedMaintain varchar(50), rAdvertisContent varchar(50), rMiniAmount varchar(32), rCashOut01Warn int, rCashOut02Warn int,
    rCashOut05Warn int, rCashOut1Warn int, rCashOut5Warn int, rBillCountWarn int, rCashOut01Alarm int, rCashOut02Alarm int,
    rCashOut05Alarm int, rCashOut1Alarm int, rCashOut5Alarm int, rBillCountAlarm int, rEmailHost varchar(32),
    rSenderEmail varchar(32), rSenderPwd varchar(32), rRecipinetEmail varchar(32), raddmsg1 varchar(32), raddmsg2 varchar(32),
    raddmsg3 varchar(32), rCoinInCountWarn int, rCoinIn02Warn int, rCoinIn05Warn int, rCoinInCountAlarm int, rCoinIn02Alarm int,
    rCoinIn05Alarm int, rExchangRate varchar(32), rEnableBillTypes varchar(128), raddmsg4 varchar(32), raddmsg5 varchar(32),
    raddmsg6 varchar(128), rCashOutValue1 int, rCashOutValue5 int)
BEGIN
    DELETE FROM configurationinfo;
    INSERT INTO configurationinfo (LostTicMoney, OperatTime, LedNormal, LedMaintain, AdvertisContent, MiniAmount, CashOut01Warn,
        CashOut02Warn, CashOut05Warn, CashOut1Warn, CashOut5Warn, BillCountWarn, CashOut01Alarm, CashOut02Alarm, CashOut05Alarm,
        CashOut1Alarm, CashOut5Alarm, BillCountAlarm, EmailHost, SenderEmail, SenderPwd, RecipinetEmail, addmsg1, addmsg2, addmsg3,
        CoinInCountWarn, CoinIn02Warn, CoinIn05Warn, CoinInCountAlarm, CoinIn02Alarm, CoinIn05Alarm, ExchangRate, EnableBillTypes,
        addmsg4, addmsg5, addmsg6, CashOutValue1, CashOutValue5)
    VALUES (rLostTicMoney, rOperatTime, rLedNormal, rLedMaintain, rAdvertisContent, rMiniAmount, rCashOut01Warn, rCashOut02Warn,
        rCashOut05Warn, rCashOut1Warn, rCashOut5Warn, rBillCountWarn, rCashOut01Alarm, rCashOut02Alarm, rCashOut05Alarm,
        rCashOut1Alarm, rCashOut5Alarm, rBillCountAlarm, rEmailHost, rSenderEmail, rSenderPwd, rRecipinetEmail, raddmsg1, raddmsg2,
        raddmsg3, rCoinInCountWarn, rCoinIn02Warn, rCoinIn05Warn, rCoinInCountAlarm, rCoinIn02Alarm, rCoinIn05Alarm, rExchangRate,
        rEnableBillTypes, raddmsg4, raddmsg5, raddmsg6, rCashOutValue1, rCashOutValue5);
    SELECT 0;
END$$

-- The LED texts of a car park for one display type.
CREATE PROCEDURE LedDevInfo_GetListByParkID_DORLEVIK(rType varchar(20), rParkID varchar(100))
BEGIN
    SELECT showType, inWord, outWord, thirdWord, insecondWord, ParkID FROM LedDevInfo WHERE showType = rType AND ParkID = rParkID;
END$$
DELIMITER ;
