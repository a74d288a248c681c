-- The payments of each day (AddMonToTmpDealTemp and AddMonToTmpDealHis), copied by addmontotmpdealtempreport_add_ZL.
CREATE TABLE addmontotmpdealtempreport (
    id int NOT NULL,
    dater date NOT NULL,
    serialNum varchar(50),
    cd_id varchar(50),
    addMonLater decimal(18,2) NOT NULL DEFAULT 0,
    addMonReal decimal(18,2) NOT NULL DEFAULT 0,
    addMonUserCode varchar(50),
    Remark varchar(5),
    AddMsg datetime,
    AddMsg1 varchar(20),
    ParkID varchar(45),
    PRIMARY KEY (dater, id),
    KEY (cd_id)
);
