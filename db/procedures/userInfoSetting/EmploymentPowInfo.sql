DELIMITER $$
-- Sets one user's module permissions, adding the user's row the first time. 1 = saved.
CREATE PROCEDURE EmploymentPowInfo_Update_YS(ruCode varchar(50), rsysMsg varchar(50), rhardwareMsg varchar(20),
    rbusinessMsg varchar(20), rareaMsg varchar(20), ruserMsg varchar(20), rnowConsumeMsg varchar(20),
    rhisConsumeMsg varchar(20), rdoLogMsg varchar(20), rdayCash varchar(20), rdataMng varchar(20), rspecial varchar(20))
BEGIN
    INSERT INTO EmploymentPowInfo (uCode, sysMsg, hardwareMsg, businessMsg, areaMsg, userMsg, nowConsumeMsg, hisConsumeMsg,
        doLogMsg, dayCash, dataMng, special)
    VALUES (ruCode, rsysMsg, rhardwareMsg, rbusinessMsg, rareaMsg, ruserMsg, rnowConsumeMsg, rhisConsumeMsg, rdoLogMsg,
        rdayCash, rdataMng, rspecial)
    ON DUPLICATE KEY UPDATE sysMsg = rsysMsg, hardwareMsg = rhardwareMsg, businessMsg = rbusinessMsg, areaMsg = rareaMsg,
        userMsg = ruserMsg, nowConsumeMsg = rnowConsumeMsg, hisConsumeMsg = rhisConsumeMsg, doLogMsg = rdoLogMsg,
        dayCash = rdayCash, dataMng = rdataMng, special = rspecial;
    SELECT 1;
END$$

CREATE PROCEDURE EmploymentPowInfo_GetModel_YS(ruCode varchar(50))
BEGIN
    SELECT id, uCode, sysMsg, hardwareMsg, businessMsg, areaMsg, userMsg, nowConsumeMsg, hisConsumeMsg, doLogMsg, dayCash,
        dataMng, special
    FROM EmploymentPowInfo WHERE uCode = ruCode;
END$$
DELIMITER ;
