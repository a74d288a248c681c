DELIMITER $$
-- The caller passes SQL Server style names (@devAdr ...); the first cell is the number of rows added.
CREATE PROCEDURE Receive_Atm_Info_Tmp_ADD_TY(devAdr varchar(50), serialNum varchar(30), cdKd varchar(20),
    cdNum varchar(25), dealTm datetime, dealMon double, printSlip int, Deal_tag int, Deal_add_msg varchar(50),
    CardPlan varchar(25), EntryMode varchar(25), CardBin varchar(25))
BEGIN
    INSERT INTO Receive_Atm_Info_Tmp (devAdr, serialNum, cdKd, cdNum, dealTm, dealMon, printSlip, Deal_tag, Deal_add_msg,
        CardPlan, EntryMode, CardBin)
    VALUES (devAdr, serialNum, cdKd, cdNum, dealTm, dealMon, printSlip, Deal_tag, Deal_add_msg, CardPlan, EntryMode,
        CardBin);
    SELECT ROW_COUNT();
END$$
DELIMITER ;
