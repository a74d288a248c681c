-- The pay stations' start-up settings: a single row, which Paystation_BasicConfig_LK reads and nothing in the
-- project inserts, so it ships here. BillEnableType 0 means the station takes the notes listed in EnableBillTypes.
CREATE TABLE PayStation_BaseConfig (
    HeartTime varchar(50),
    AuditBoxTime varchar(50),
    BillEnableType int,
    EnableBillTypes varchar(128),
    CCharge varchar(50),
    LEDScreen varchar(50),
    LostTicketMon varchar(50),
    ICInitCode varchar(100),
    Tel varchar(50),
    Name varchar(50),
    OperateTime varchar(50),
    NoOperateTime varchar(50),
    PrintTime varchar(50),
    ExchangRate varchar(50),
    ModuleEnable varchar(100),
    MiniAmount varchar(50),
    ImageAdr varchar(100),
    invoiceNo varchar(50)
);
INSERT INTO PayStation_BaseConfig () VALUES ();
