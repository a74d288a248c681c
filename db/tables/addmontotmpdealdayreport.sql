-- The payments of each day summed by pay mode (Remark), built by addmontotmpdealdayreport_add_ZL.
CREATE TABLE addmontotmpdealdayreport (
    dater date NOT NULL,
    Remark varchar(5) NOT NULL DEFAULT '',
    dealNum int NOT NULL DEFAULT 0,
    shouldMon decimal(18,2) NOT NULL DEFAULT 0,
    realMon decimal(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (dater, Remark)
);
