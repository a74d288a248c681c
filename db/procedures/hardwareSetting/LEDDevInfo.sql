DELIMITER $$
-- Nothing inserts LED texts: saving the texts of a display type (and car park) makes its row the first time.
CREATE PROCEDURE LedDevInfo_Update_YS(rshowType varchar(20), rinWord varchar(50), routWord varchar(50))
BEGIN
    INSERT INTO LedDevInfo (showType, ParkID, inWord, outWord) VALUES (rshowType, '', rinWord, routWord)
    ON DUPLICATE KEY UPDATE inWord = rinWord, outWord = routWord;
    SELECT 1;
END$$

CREATE PROCEDURE LedDevInfo_Update_C_WJ(rshowType varchar(20), rinWord varchar(50), routWord varchar(50), rthirdWord varchar(50),
    rinsecondWord varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO LedDevInfo (showType, ParkID, inWord, outWord, thirdWord, insecondWord)
    VALUES (rshowType, IFNULL(rparkId, ''), rinWord, routWord, rthirdWord, rinsecondWord)
    ON DUPLICATE KEY UPDATE inWord = rinWord, outWord = routWord, thirdWord = rthirdWord, insecondWord = rinsecondWord;
    SELECT 1;
END$$

CREATE PROCEDURE LedDevInfo_GetList_ZL()
BEGIN
    SELECT showType, inWord, outWord, thirdWord, insecondWord, ParkID FROM LedDevInfo ORDER BY ParkID, showType;
END$$

CREATE PROCEDURE LedDevInfo_GetList_C_WJ(rparkId varchar(45))
BEGIN
    SELECT showType, inWord, outWord, thirdWord, insecondWord, ParkID FROM LedDevInfo WHERE ParkID = IFNULL(rparkId, '') ORDER BY showType;
END$$

CREATE PROCEDURE LedDevInfo_GetList_YS(rType varchar(10))
BEGIN
    SELECT showType, inWord, outWord, thirdWord, insecondWord, ParkID FROM LedDevInfo WHERE showType = rType ORDER BY ParkID;
END$$

CREATE PROCEDURE LedDevInfo_GetListByParkID_ZZW(rType varchar(20), rParkID varchar(45))
BEGIN
    SELECT showType, inWord, outWord, thirdWord, insecondWord, ParkID FROM LedDevInfo WHERE showType = rType AND ParkID = rParkID;
END$$

CREATE PROCEDURE LedSettingInfo_ADD_TY(rcardNum varchar(10), rcardName varchar(50), rCommunicationMode varchar(10),
    rscreenWidth varchar(10), rscreenHeight varchar(10), rserialBaund varchar(10), rserialNum varchar(10), ripAddress varchar(50))
BEGIN
    INSERT INTO LedSettingInfo (cardNum, cardName, CommunicationMode, screenWidth, screenHeight, serialBaund, serialNum, ipAddress)
    VALUES (rcardNum, rcardName, rCommunicationMode, rscreenWidth, rscreenHeight, rserialBaund, rserialNum, ripAddress);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE LedSettingInfo_Delete_TY(rcardNum varchar(10))
BEGIN
    DELETE FROM LedSettingInfo WHERE cardNum = rcardNum;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE LedSettingInfo_GetList_TY()
BEGIN
    SELECT * FROM LedSettingInfo ORDER BY cardNum;
END$$

CREATE PROCEDURE LedSettingInfo_GetList_Tao()
BEGIN
    SELECT * FROM LedSettingInfo ORDER BY cardNum;
END$$

CREATE PROCEDURE Led_Dictionary_GetList_Tao()
BEGIN
    SELECT * FROM Led_Dictionary ORDER BY id;
END$$
DELIMITER ;
