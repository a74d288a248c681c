DELIMITER $$
CREATE PROCEDURE VIPCdKdInfo_Exists_Tao(rname varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM VIPCdKdInfo WHERE name = rname;
END$$

-- 0 = added.
CREATE PROCEDURE VIPCdKdInfo_ADD_Tao(rname varchar(50), rrateId int, rStIntegral int, rEndIntegral int, rMsg1 varchar(50), rMsg2 varchar(50),
    rExchangeInte int, rExchangeMoney int)
BEGIN
    INSERT INTO VIPCdKdInfo (name, rateId, StIntegral, EndIntegral, Msg1, Msg2, ExchangeInte, ExchangeMoney)
    VALUES (rname, rrateId, rStIntegral, rEndIntegral, rMsg1, rMsg2, rExchangeInte, rExchangeMoney);
    SELECT 0;
END$$

CREATE PROCEDURE VIPCdKdInfo_Update_Tao(rid int, rname varchar(50), rrateId int, rStIntegral int, rEndIntegral int, rMsg1 varchar(50),
    rMsg2 varchar(50), rExchangeInte int, rExchangeMoney int)
BEGIN
    UPDATE VIPCdKdInfo SET name = rname, rateId = rrateId, StIntegral = rStIntegral, EndIntegral = rEndIntegral, Msg1 = rMsg1, Msg2 = rMsg2,
        ExchangeInte = rExchangeInte, ExchangeMoney = rExchangeMoney
    WHERE id = rid;
END$$

CREATE PROCEDURE VIPCdKdInfo_Delete_Tao(rid int)
BEGIN
    DELETE FROM VIPCdKdInfo WHERE id = rid;
END$$

-- The level of that name; without a name, the level whose point range holds rIntegral.
CREATE PROCEDURE VIPCdKdInfo_GetModel_Tao(rIntegral int, rname varchar(50))
BEGIN
    SELECT id, name, rateId, StIntegral, EndIntegral, ExchangeInte, ExchangeMoney, Msg1, Msg2 FROM VIPCdKdInfo
    WHERE IF(IFNULL(rname, '') <> '', name = rname, rIntegral BETWEEN StIntegral AND EndIntegral)
    ORDER BY StIntegral LIMIT 1;
END$$

CREATE PROCEDURE VIPCdKdInfo_GetList_Tao()
BEGIN
    SELECT id, name, rateId, StIntegral, EndIntegral, ExchangeInte, ExchangeMoney, Msg1, Msg2 FROM VIPCdKdInfo ORDER BY StIntegral;
END$$
DELIMITER ;
