DELIMITER $$
-- A pay station's fault: rID is the station, rModuleName the part that failed; the message already carries
-- "|serial number". The caller counts the rows written.
CREATE PROCEDURE FaultMsg_ADD_C_WJ(rID varchar(50), rModuleName varchar(50), rFaultMsg varchar(100), rpic varchar(100),
    rplate varchar(20), rFaultType varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO FaultMsg (DevAdr, DevName, FaultType, FaultInfo, FaultTm, Pic, Plate, ParkID)
    VALUES (rID, rModuleName, rFaultType, rFaultMsg, NOW(), rpic, rplate, rparkId);
END$$

-- Closes the fault rFaultMsgID; without an id, every open fault of the station rDeviceID and part rName.
CREATE PROCEDURE FaultMsg_Deal_LK(rFaultMsgID varchar(50), rUserCode varchar(50), rDeviceID varchar(50), rName varchar(50))
BEGIN
    UPDATE FaultMsg SET DealTag = 1, DealUser = rUserCode, DealTm = NOW()
    WHERE DealTag = 0 AND (CAST(id AS char) = rFaultMsgID OR (IFNULL(rFaultMsgID, '') = '' AND DevAdr = rDeviceID AND DevName = rName));
END$$

-- rFaulfMsgIDs is a comma-separated list of fault ids; the caller counts the rows marked.
CREATE PROCEDURE FaultMsg_Email_UPDATE_LK(rFaulfMsgIDs varchar(500), rResult varchar(10))
BEGIN
    UPDATE FaultMsg SET EmailTag = rResult WHERE FIND_IN_SET(id, REPLACE(rFaulfMsgIDs, ' ', '')) > 0;
END$$

CREATE PROCEDURE State_Update_LK(rID varchar(50), rState varchar(50))
BEGIN
    UPDATE PayStation SET State = rState WHERE PayStationID = rID;
END$$
DELIMITER ;
