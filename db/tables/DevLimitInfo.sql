CREATE TABLE DevLimitInfo (
    devAdr varchar(50) NOT NULL,
    tempCard int,
    monthCard int,
    addMonCard int,
    numCard int,
    ETCCard int,
    businessCard int,
    PRIMARY KEY (devAdr)
);
