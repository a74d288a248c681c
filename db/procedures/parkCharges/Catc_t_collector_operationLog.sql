DELIMITER $$
-- Gives the new id, in rid and as its first cell.
CREATE PROCEDURE Catc_t_collector_operationLog_Add_ZJD(OUT rid int, rcollector_id varchar(50), rtype int, rremark varchar(255),
    rphoto varchar(255), rpark_id varchar(50), rdevAdr varchar(50), rOperationMode int)
BEGIN
    INSERT INTO Catc_t_collector_operationLog (collector_id, type, remark, photo, park_id, devAdr, OperationMode)
    VALUES (rcollector_id, rtype, rremark, rphoto, rpark_id, rdevAdr, rOperationMode);
    SET rid = LAST_INSERT_ID();
    SELECT rid;
END$$
DELIMITER ;
