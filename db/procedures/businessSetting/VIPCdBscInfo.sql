DELIMITER $$
CREATE PROCEDURE VIPCdBscInfo_Exists_Kai(rcdId varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM VIPCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE VIPCdBscInfo_ADD_Kai(rcdId varchar(50), rcdCode varchar(50), rcdStatus varchar(50), rMsg1 varchar(50), rMsg2 varchar(50))
BEGIN
    INSERT INTO VIPCdBscInfo (cdId, cdCode, cdStatus, Msg1, Msg2) VALUES (rcdId, rcdCode, rcdStatus, rMsg1, rMsg2);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE VIPCdBscInfo_Update_Kai(rcdId varchar(50), rcdCode varchar(50), rcdStatus varchar(50), rMsg1 varchar(50), rMsg2 varchar(50))
BEGIN
    UPDATE VIPCdBscInfo SET cdCode = rcdCode, cdStatus = rcdStatus, Msg1 = rMsg1, Msg2 = rMsg2 WHERE cdId = rcdId;
END$$

CREATE PROCEDURE VIPCdBscInfo_Delete_Kai(rcdId varchar(50))
BEGIN
    DELETE FROM VIPCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE VIPCdBscInfo_GetModel_Kai(rcdId varchar(50))
BEGIN
    SELECT cdId, cdCode, cdStatus, Msg1, Msg2 FROM VIPCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE VIPCdBscInfo_GetList_Kai()
BEGIN
    SELECT cdId, cdCode, cdStatus, Msg1, Msg2 FROM VIPCdBscInfo ORDER BY cdId;
END$$

CREATE PROCEDURE VIPCdBscInfo_UpdateCdStatus_Kai(rcdId varchar(50), rstatus varchar(10))
BEGIN
    UPDATE VIPCdBscInfo SET cdStatus = rstatus WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$
DELIMITER ;
