DELIMITER $$
-- Gives the number of rows added as its first cell.
CREATE PROCEDURE ForceOpenBanister_ADD_YS(ruserCode varchar(10), rdevAdr varchar(50), rdevPic varchar(50), ropenReason varchar(100))
BEGIN
    INSERT INTO ForceOpenBanister (doTm, userCode, devAdr, devPic, openReason) VALUES (NOW(), ruserCode, rdevAdr, rdevPic, ropenReason);
    SELECT ROW_COUNT();
END$$

-- The openings of one operator (every operator when ruName is empty) between the two times.
CREATE PROCEDURE ForceOpenBanister_GetList_Li(ruName varchar(10), rtmBgn datetime, rtmEnd datetime)
BEGIN
    SELECT f.id, f.doTm, f.userCode, f.devAdr, d.devName, f.devPic, f.openReason
    FROM ForceOpenBanister f LEFT JOIN DevConnDevInfo d ON d.devAdr = f.devAdr
    WHERE (IFNULL(ruName, '') = '' OR f.userCode = ruName) AND f.doTm BETWEEN rtmBgn AND rtmEnd
    ORDER BY f.doTm, f.id;
END$$

-- Writes the same list to rpath on the database host, then gives it.
CREATE PROCEDURE ForceOpenBanister_Export_Tao(ruName varchar(10), rtmBgn datetime, rtmEnd datetime, rpath varchar(255))
BEGIN
    SET @forceOpenUser = IFNULL(ruName, ''), @forceOpenBgn = rtmBgn, @forceOpenEnd = rtmEnd;
    SET @forceOpenExport = CONCAT('SELECT doTm, userCode, devAdr, devPic, openReason FROM ForceOpenBanister ',
        'WHERE (? = '''' OR userCode = ?) AND doTm BETWEEN ? AND ? ORDER BY doTm, id INTO OUTFILE ', QUOTE(rpath));
    PREPARE forceOpenStmt FROM @forceOpenExport;
    EXECUTE forceOpenStmt USING @forceOpenUser, @forceOpenUser, @forceOpenBgn, @forceOpenEnd;
    DEALLOCATE PREPARE forceOpenStmt;
    CALL ForceOpenBanister_GetList_Li(ruName, rtmBgn, rtmEnd);
END$$
DELIMITER ;
