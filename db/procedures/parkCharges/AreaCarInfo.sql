DELIMITER $$
-- The cars still in the park (temp, monthly and count cards) that came in through a lane of the zone one.
CREATE PROCEDURE GetAreaOneCarInfo_YS(rareaOneId int)
BEGIN
    SELECT c.* FROM (
        SELECT 'TmpCd' AS cdKind, t.cd_id AS cdId, t.inCarNo, t.inTm, t.inDevAdr, d.devName, d.areaKd1_id AS areaOneId
        FROM TmpCdInOutInfoTemp t JOIN DevConnDevInfo d ON d.devAdr = t.inDevAdr WHERE t.dealTag = 0
        UNION ALL
        SELECT 'MonCd', m.cdId, m.inCarNo, m.inTm, m.inDevAdr, d.devName, d.areaKd1_id
        FROM MonCdInOutInfoTemp m JOIN DevConnDevInfo d ON d.devAdr = m.inDevAdr WHERE m.dealTag = 0
        UNION ALL
        SELECT 'NumCd', n.cdId, n.inCarNo, n.inTm, n.inDevAdr, d.devName, d.areaKd1_id
        FROM NumCdInOutInfoTemp n JOIN DevConnDevInfo d ON d.devAdr = n.inDevAdr WHERE n.dealTag = 0
    ) c WHERE c.areaOneId = rareaOneId ORDER BY c.inTm;
END$$

-- The same for every zone one, for the LED screens.
CREATE PROCEDURE GetAreaOneCarInfo_TY()
BEGIN
    SELECT 'TmpCd' AS cdKind, t.cd_id AS cdId, t.inCarNo, t.inTm, t.inDevAdr, d.devName, d.areaKd1_id AS areaOneId
    FROM TmpCdInOutInfoTemp t JOIN DevConnDevInfo d ON d.devAdr = t.inDevAdr WHERE t.dealTag = 0
    UNION ALL
    SELECT 'MonCd', m.cdId, m.inCarNo, m.inTm, m.inDevAdr, d.devName, d.areaKd1_id
    FROM MonCdInOutInfoTemp m JOIN DevConnDevInfo d ON d.devAdr = m.inDevAdr WHERE m.dealTag = 0
    UNION ALL
    SELECT 'NumCd', n.cdId, n.inCarNo, n.inTm, n.inDevAdr, d.devName, d.areaKd1_id
    FROM NumCdInOutInfoTemp n JOIN DevConnDevInfo d ON d.devAdr = n.inDevAdr WHERE n.dealTag = 0
    ORDER BY areaOneId, inTm;
END$$

-- The cars still in an inner area (zone two) that came in through one of its lanes.
CREATE PROCEDURE GetInAreaCarInfo_YS(rareaTwoId int)
BEGIN
    SELECT c.* FROM (
        SELECT 'TmpCd' AS cdKind, t.cd_id AS cdId, t.inCarNo, t.inTm, t.inDevAdr, d.devName, d.areaId AS areaTwoId
        FROM TmpCdInOutInAreaInfoTemp t JOIN DevConnDevInfo d ON d.devAdr = t.inDevAdr WHERE t.dealTag = 0
        UNION ALL
        SELECT 'MonCd', m.cdId, m.inCarNo, m.inTm, m.inDevAdr, d.devName, d.areaId
        FROM MonCdInOutInAreaInfoTemp m JOIN DevConnDevInfo d ON d.devAdr = m.inDevAdr WHERE m.dealTag = 0
        UNION ALL
        SELECT 'NumCd', n.cdId, n.inCarNo, n.inTm, n.inDevAdr, d.devName, d.areaId
        FROM NumCdInOutInAreaInfoTemp n JOIN DevConnDevInfo d ON d.devAdr = n.inDevAdr WHERE n.dealTag = 0
    ) c WHERE c.areaTwoId = rareaTwoId ORDER BY c.inTm;
END$$
DELIMITER ;
