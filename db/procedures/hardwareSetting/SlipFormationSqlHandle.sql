DELIMITER $$
CREATE PROCEDURE SlipFormation_GetIDByNameDevType_LK(rslipName varchar(50), rdevType varchar(50), rslipType int)
BEGIN
    SELECT slipID FROM SlipFormation WHERE slipName = rslipName AND devType = rdevType AND slipType = rslipType
    ORDER BY id LIMIT 1;
END$$

-- Saves a slip template by name and device type: changes the one that exists, else adds it. 0 = saved.
CREATE PROCEDURE SlipFormation_ADDByName_WBQ(rslipName varchar(50), rsliptTitle varchar(200), rslipRemark1 varchar(200),
    rslipRemark2 varchar(200), rcode int, rentryTm int, rpayTm int, rexpirationTm int, rshouldPay int, rrealPay int,
    rchange int, rretensionTm int, rneedLogo int, rdevType varchar(50), rslipType int)
BEGIN
    IF EXISTS (SELECT 1 FROM SlipFormation WHERE slipName = rslipName AND devType = rdevType) THEN
        UPDATE SlipFormation SET sliptTitle = rsliptTitle, slipRemark1 = rslipRemark1, slipRemark2 = rslipRemark2,
            code = rcode, entryTm = rentryTm, payTm = rpayTm, expirationTm = rexpirationTm, shouldPay = rshouldPay,
            realPay = rrealPay, `change` = rchange, retensionTm = rretensionTm, needLogo = rneedLogo, slipType = rslipType,
            MTime = NOW()
        WHERE slipName = rslipName AND devType = rdevType;
    ELSE
        INSERT INTO SlipFormation (slipID, slipName, sliptTitle, slipRemark1, slipRemark2, code, entryTm, payTm,
            expirationTm, shouldPay, realPay, `change`, retensionTm, needLogo, devType, slipType, CTime, MTime)
        VALUES (UUID(), rslipName, rsliptTitle, rslipRemark1, rslipRemark2, rcode, rentryTm, rpayTm, rexpirationTm,
            rshouldPay, rrealPay, rchange, rretensionTm, rneedLogo, rdevType, rslipType, NOW(), NOW());
    END IF;
    SELECT 0;
END$$

-- 0 = deleted, 1 = no such template.
CREATE PROCEDURE SlipFormation_DeleteByName_WBQ(rslipName varchar(50), rdevType varchar(50))
BEGIN
    DELETE FROM SlipFormation WHERE slipName = rslipName AND devType = rdevType;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
