DELIMITER $$
-- rareaName carries the area id.
CREATE PROCEDURE TckInInfo_Update_YS(
    rareaName varchar(10), rdevAdr varchar(50), rline1 varchar(50), rline2 varchar(50), rline3 varchar(50),
    rline4 varchar(50), rline5 varchar(50), rline6 varchar(50), rline7 varchar(50), rline8 varchar(50),
    rline9 varchar(50), rline10 varchar(50), rline11 varchar(50), rline12 varchar(50), rline13 varchar(50),
    rline14 varchar(50), rline15 varchar(50), rline16 varchar(50), rline17 varchar(50), rline18 varchar(50),
    rline19 varchar(50), rline20 varchar(50), rline21 varchar(50), rline22 varchar(50), rline23 varchar(50),
    rline24 varchar(50), rline25 varchar(50), rline26 varchar(50), rline27 varchar(50), rline28 varchar(50),
    rline29 varchar(50))
BEGIN
    UPDATE TckInInfo SET
        areaId = rareaName, line1 = rline1, line2 = rline2, line3 = rline3, line4 = rline4, line5 = rline5,
        line6 = rline6, line7 = rline7, line8 = rline8, line9 = rline9, line10 = rline10, line11 = rline11,
        line12 = rline12, line13 = rline13, line14 = rline14, line15 = rline15, line16 = rline16, line17 = rline17,
        line18 = rline18, line19 = rline19, line20 = rline20, line21 = rline21, line22 = rline22, line23 = rline23,
        line24 = rline24, line25 = rline25, line26 = rline26, line27 = rline27, line28 = rline28, line29 = rline29
    WHERE devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE TckInInfo_GetListDevAdr_YS()
BEGIN
    SELECT devAdr, areaId FROM TckInInfo ORDER BY devAdr;
END$$
DELIMITER ;
