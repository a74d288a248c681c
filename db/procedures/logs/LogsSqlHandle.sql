DELIMITER $$
-- Logs. uName filters match the employee's code or name (Employments); an empty or NULL one matches all.

-- The log-ins and log-outs of the employee in the window.
CREATE PROCEDURE LoginLog_GetList_Li(ruName varchar(10), rtmBgn datetime, rtmEnd datetime)
BEGIN
    SELECT l.*, e.uName FROM LoginLog l LEFT JOIN Employments e ON e.uCode = l.uCode
    WHERE l.doTm BETWEEN rtmBgn AND rtmEnd AND (IFNULL(ruName, '') = '' OR l.uCode = ruName OR e.uName = ruName)
    ORDER BY l.doTm DESC, l.id DESC;
END$$

-- A log-in or log-out of the employee now; rid is the new record's id.
CREATE PROCEDURE LoginLog_ADD_Li(ruCode varchar(10), rtheAction varchar(50), OUT rid int)
BEGIN
    INSERT INTO LoginLog (uCode, theAction, doTm) VALUES (ruCode, rtheAction, NOW());
    SET rid = LAST_INSERT_ID();
END$$

-- A use of a card (style: how it was used) by the employee now.
CREATE PROCEDURE CdUsedLog_ADD_Tao(ruCode varchar(10), rcarNo varchar(10), rstyle int)
BEGIN
    INSERT INTO CdUsedLog (uCode, carNo, style, doTm) VALUES (ruCode, rcarNo, rstyle, NOW());
END$$

-- The card uses by the employee in the window.
CREATE PROCEDURE CdUsedLog_GetList_Li(ruName varchar(10), rtmBgn datetime, rtmEnd datetime)
BEGIN
    CALL CdUsedLog_GetList_Tao_CH(ruName, rtmBgn, rtmEnd, -1);
END$$

-- The same, of the use style rdealTag (-1: every style).
CREATE PROCEDURE CdUsedLog_GetList_Tao_CH(ruName varchar(10), rtmBgn datetime, rtmEnd datetime, rdealTag int)
BEGIN
    SELECT c.*, e.uName FROM CdUsedLog c LEFT JOIN Employments e ON e.uCode = c.uCode
    WHERE c.doTm BETWEEN rtmBgn AND rtmEnd AND (IFNULL(ruName, '') = '' OR c.uCode = ruName OR e.uName = ruName)
      AND (IFNULL(rdealTag, -1) = -1 OR c.style = rdealTag)
    ORDER BY c.doTm DESC, c.id DESC;
END$$

CREATE PROCEDURE CdUsedLog_GetList_Tao_EN(ruName varchar(10), rtmBgn datetime, rtmEnd datetime, rdealTag int)
BEGIN
    CALL CdUsedLog_GetList_Tao_CH(ruName, rtmBgn, rtmEnd, rdealTag);
END$$

CREATE PROCEDURE CdUsedLog_GetList_ZT(ruName varchar(10), rtmBgn datetime, rtmEnd datetime, rdealTag int)
BEGIN
    CALL CdUsedLog_GetList_Tao_CH(ruName, rtmBgn, rtmEnd, rdealTag);
END$$

-- The internal serial numbers read in the window that matched no card.
CREATE PROCEDURE ErrInfo_GetList_Li(rtmBgn datetime, rtmEnd datetime)
BEGIN
    SELECT * FROM ErrInfo WHERE doTm BETWEEN rtmBgn AND rtmEnd ORDER BY doTm DESC, id DESC;
END$$

CREATE PROCEDURE ErrInfo_GetList_Li_CH(rtmBgn datetime, rtmEnd datetime)
BEGIN
    CALL ErrInfo_GetList_Li(rtmBgn, rtmEnd);
END$$

CREATE PROCEDURE ErrInfo_GetList_Li_EN(rtmBgn datetime, rtmEnd datetime)
BEGIN
    CALL ErrInfo_GetList_Li(rtmBgn, rtmEnd);
END$$

-- The messages between the upper and lower machines in the window.
CREATE PROCEDURE UpOrDownInfoTemp_GetList_Li(rtmBgn datetime, rtmEnd datetime)
BEGIN
    SELECT * FROM UpOrDownInfoTemp WHERE doTm BETWEEN rtmBgn AND rtmEnd ORDER BY doTm DESC, id DESC;
END$$

CREATE PROCEDURE UpOrDownInfoTemp_GetList_Li_EN(rtmBgn datetime, rtmEnd datetime)
BEGIN
    CALL UpOrDownInfoTemp_GetList_Li(rtmBgn, rtmEnd);
END$$
DELIMITER ;
