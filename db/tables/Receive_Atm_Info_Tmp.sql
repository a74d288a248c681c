CREATE TABLE Receive_Atm_Info_Tmp (
    devAdr varchar(50),
    serialNum varchar(30),
    cdKd varchar(20),
    cdNum varchar(25),
    dealTm datetime,
    dealMon double,
    printSlip int,
    Deal_tag int,
    Deal_add_msg varchar(50),
    CardPlan varchar(25),
    EntryMode varchar(25),
    CardBin varchar(25)
);
