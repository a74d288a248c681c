DELIMITER $$
-- A pay station reports which settings it has taken: PcInfo.IsDown marks its start-up settings as taken (see
-- Paystation_BasicConfig_LK), and downDevAdr on a settings row names the station that took it last.
CREATE PROCEDURE PcInfo_Change_IsDown_LK(rpcAdr varchar(50))
BEGIN
    UPDATE PcInfo SET IsDown = 1 WHERE pcAdr = rpcAdr;
END$$

CREATE PROCEDURE ConfigurationInfo_Add_PcAdr_LK(rpcAdr varchar(50))
BEGIN
    UPDATE configurationinfo SET downDevAdr = rpcAdr;
END$$

CREATE PROCEDURE InitTktInfo_Add_PcAdr_LK(rpcAdr varchar(50))
BEGIN
    UPDATE InitTktInfo SET downDevAdr = rpcAdr;
END$$

CREATE PROCEDURE SlipFormation_Add_PcAdr_LK(rpcAdr varchar(50), rSlipID varchar(50))
BEGIN
    UPDATE SlipFormation SET downDevAdr = rpcAdr WHERE slipID = rSlipID;
END$$

CREATE PROCEDURE TicketFormat_Add_PcAdr_LK(rpcAdr varchar(50), rTicketID varchar(50))
BEGIN
    UPDATE TicketFormat SET downDevAdr = rpcAdr WHERE ticketID = rTicketID;
END$$

CREATE PROCEDURE IcInitInfo_Add_PcAdr_LK(rpcAdr varchar(50))
BEGIN
    UPDATE ICInitInfo SET downDevAdr = rpcAdr;
END$$

CREATE PROCEDURE DevModuleEnable_Add_PcAdr_LK(rpcAdr varchar(50))
BEGIN
    UPDATE DevModuleEnable SET downDevAdr = rpcAdr;
END$$
DELIMITER ;
