CREATE TABLE AreaSlipSetting (
    ID int NOT NULL AUTO_INCREMENT,
    ASID varchar(50) NOT NULL,
    AreaID varchar(50),
    SlipName varchar(50),
    AddMsg1 varchar(50),
    AddMsg2 varchar(50),
    PRIMARY KEY (ID)
);

-- AreaSlipSettingSqlHandle.GetList() reads the settings through this view.
CREATE VIEW AreaSlipSetting_View_DJH AS
SELECT ID, ASID, AreaID, SlipName, AddMsg1, AddMsg2 FROM AreaSlipSetting;
