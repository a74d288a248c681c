DELIMITER $$
-- Rows rstartIndex..rendIndex (1-based, inclusive) of the authorisations of the operator rAddMsg (all when empty)
-- checked in between rstartTime and rendTime whose card is not checked out yet (check-out time unset or still to
-- come), newest first; the second result set holds the number of such authorisations.
CREATE PROCEDURE CardImpowerInfo_GetList_NoCheckOut_Tao(rAddMsg varchar(50), rstartIndex int, rendIndex int,
    rstartTime datetime, rendTime datetime)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rstartIndex - 1, 0);
    DECLARE take int DEFAULT GREATEST(rendIndex - rstartIndex + 1, 0);
    SELECT SQL_CALC_FOUND_ROWS * FROM CardImpowerInfo
    WHERE (IFNULL(rAddMsg, '') = '' OR AddMsg = rAddMsg)
      AND (rstartTime IS NULL OR CheckInTm >= rstartTime) AND (rendTime IS NULL OR CheckInTm <= rendTime)
      AND (CheckOutTm IS NULL OR CheckOutTm > NOW())
    ORDER BY id DESC LIMIT skip, take;
    SELECT FOUND_ROWS();
END$$
DELIMITER ;
