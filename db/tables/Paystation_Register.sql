-- The pay stations that have registered, with the program version they reported.
CREATE TABLE Paystation_Register (
    ID varchar(50) NOT NULL,
    SerialNumber varchar(50),
    Version varchar(50),
    RegTm datetime,
    PRIMARY KEY (ID)
);
