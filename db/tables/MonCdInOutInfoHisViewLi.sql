-- ReportsSqlHandle.GetMonCdUseInfo reads the monthly cards' past stays through this view, with the card's code and the
-- names of the devices and operators.
CREATE VIEW MonCdInOutInfoHisViewLi AS
SELECT h.id, h.cdId, (SELECT b.cdCode FROM MonCdBscInfo b WHERE b.cdId = h.cdId LIMIT 1) AS cdCode, h.inTm,
    di.devName AS inDevName, ei.uName AS inUName, h.inCarNo, h.outTm, dvo.devName AS outDevName, eo.uName AS outUName,
    h.outCarNo, h.leaveTm
FROM MonCdInOutInfoHis h LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo dvo ON dvo.devAdr = h.outDevAdr
    LEFT JOIN Employments ei ON ei.uCode = h.inUserCode LEFT JOIN Employments eo ON eo.uCode = h.outUserCode;
