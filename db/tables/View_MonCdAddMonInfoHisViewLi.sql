-- ReportsSqlHandle.GetMonCdUseInfo reads the monthly cards' past top-ups through this view, with the card's code, the
-- cashier's name and the pay desk's name (the file is named to load after PcInfo).
CREATE VIEW MonCdAddMonInfoHisViewLi AS
SELECT a.id, a.doTm, a.cdId, (SELECT b.cdCode FROM MonCdBscInfo b WHERE b.cdId = a.cdId LIMIT 1) AS cdCode, e.uName,
    a.shouldPay, a.realPay, a.PresentPay AS presentPay, (SELECT p.pcName FROM PcInfo p WHERE p.pcAdr = a.payPcAdr LIMIT 1) AS pcName
FROM MonCdAddMonInfoHis a LEFT JOIN Employments e ON e.uCode = a.cashierCode;
