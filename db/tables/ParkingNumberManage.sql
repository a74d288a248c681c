CREATE TABLE ParkingNumberManage (
    AreaKd1Id int NOT NULL,
    TmpCdCarsNumber int NOT NULL DEFAULT 0,
    TmpTicketCarsNumber int NOT NULL DEFAULT 0,
    MonCdCarsNumber int NOT NULL DEFAULT 0,
    AddMonCdCarNum int NOT NULL DEFAULT 0,
    NumCdCars int NOT NULL DEFAULT 0,
    VIPCdCars int NOT NULL DEFAULT 0,
    CityCdCars int NOT NULL DEFAULT 0,
    PRIMARY KEY (AreaKd1Id)
);
