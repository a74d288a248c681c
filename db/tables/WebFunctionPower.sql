CREATE TABLE WebFunctionPower (
    FuncID varchar(50) NOT NULL,
    FuncName varchar(50),
    FuncName_EN varchar(50),
    ParentID varchar(50),
    PRIMARY KEY (FuncID)
);
