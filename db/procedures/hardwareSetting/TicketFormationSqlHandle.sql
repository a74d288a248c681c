DELIMITER $$
-- Saves a ticket format by name and device type: changes the one that exists, else adds it. 0 = saved.
CREATE PROCEDURE TicketFormat_ADDByName_WBQ(rticketName varchar(50), rticketTitle varchar(200),
    rticketRemark1 varchar(200), rticketRemark2 varchar(200), rcode int, rentryTm int, rexpirationTm int, rneedLogo int,
    rdevType varchar(10), rticketType int)
BEGIN
    IF EXISTS (SELECT 1 FROM TicketFormat WHERE ticketName = rticketName AND devType = rdevType) THEN
        UPDATE TicketFormat SET ticketTitle = rticketTitle, ticketRemark1 = rticketRemark1, ticketRemark2 = rticketRemark2,
            code = rcode, entryTm = rentryTm, expirationTm = rexpirationTm, needLogo = rneedLogo, ticketType = rticketType,
            MTime = NOW()
        WHERE ticketName = rticketName AND devType = rdevType;
    ELSE
        INSERT INTO TicketFormat (ticketID, ticketName, ticketTitle, ticketRemark1, ticketRemark2, code, entryTm,
            expirationTm, needLogo, devType, ticketType, CTime, MTime)
        VALUES (UUID(), rticketName, rticketTitle, rticketRemark1, rticketRemark2, rcode, rentryTm, rexpirationTm,
            rneedLogo, rdevType, rticketType, NOW(), NOW());
    END IF;
    SELECT 0;
END$$

-- 0 = deleted, 1 = no such format.
CREATE PROCEDURE TicketFormat_DeleteByName_WBQ(rticketName varchar(50), rdevType varchar(10))
BEGIN
    DELETE FROM TicketFormat WHERE ticketName = rticketName AND devType = rdevType;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
