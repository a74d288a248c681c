-- Registration codes (UP_RegisterInfo_Exists). Ships empty: nothing in the project inserts a code.
CREATE TABLE RegisterInfo (
    registerCode varchar(100) NOT NULL,
    PRIMARY KEY (registerCode)
);
