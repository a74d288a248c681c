DELIMITER $$
-- The residents' card queries. The query's times come from non-nullable fields: a range whose end is NULL or before
-- 1900 (an unset 0001-01-01) is no range. Text filters that are empty or NULL match everything. Rows are counted from
-- rstartIndex to rendIndex (from 1, both included); the second result is the total.

-- Authorised cards not used yet: the authorisations (CardImpowerInfo) of cards that have no record in the car park.
-- rAddMsg is the operator; rCheckIn, rCheckOut and rCheckDelay are the operation types to show (all when all are empty);
-- such a card has no car times, so the car ranges find nothing to bound.
CREATE PROCEDURE CardImpowerInfo_GetList_MQ(rcardcode varchar(50), rroomNo varchar(10), rcardType varchar(10),
    rAddMsg varchar(10), ruserStInTm datetime, ruserEndInTm datetime, rcarStInTm datetime, rcarEndInTm datetime,
    rcarStOutTm datetime, rcarEndOutTm datetime, ruserCheckOutTmBgn datetime, ruserCheckOutTmEnd datetime,
    rstartIndex int, rendIndex int, rCheckIn varchar(10), rCheckOut varchar(10), rCheckDelay varchar(10))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 1), 1) - 1;
    DECLARE size int DEFAULT GREATEST(IFNULL(rendIndex, 0) - skip, 0);
    SELECT SQL_CALC_FOUND_ROWS c.* FROM CardImpowerInfo c
    WHERE NOT EXISTS (SELECT 1 FROM TmpCdInOutInfoTemp t WHERE t.cd_id = c.CardCode)
      AND (IFNULL(rcardcode, '') = '' OR c.CardCode = rcardcode) AND (IFNULL(rroomNo, '') = '' OR c.RoomNo = rroomNo)
      AND (IFNULL(rcardType, '') = '' OR c.CardType = rcardType) AND (IFNULL(rAddMsg, '') = '' OR c.AddMsg = rAddMsg)
      AND (IFNULL(ruserEndInTm, 0) < '1900-01-01' OR c.CheckInTm BETWEEN ruserStInTm AND ruserEndInTm)
      AND (IFNULL(ruserCheckOutTmEnd, 0) < '1900-01-01' OR c.CheckOutTm BETWEEN ruserCheckOutTmBgn AND ruserCheckOutTmEnd)
      AND (CONCAT(IFNULL(rCheckIn, ''), IFNULL(rCheckOut, ''), IFNULL(rCheckDelay, '')) = ''
        OR c.OpreateType IN (rCheckIn, rCheckOut, rCheckDelay))
    ORDER BY c.id DESC LIMIT skip, size;
    SELECT FOUND_ROWS();
END$$

-- The entries and exits (TmpCdInOutInfoTemp) of authorised cards, newest first. The card's room, type, user check-in
-- and check-out, and its maker (the authorising operator) with the time it was made (authorised, checked in) come from
-- its authorisations; rname is the household, rbalance 1 keeps the records paid less than due, rremark the remark.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetList_MQ(rcd_Id varchar(50), rroomNo varchar(10), rcardType varchar(10),
    rname varchar(10), rphone varchar(20), ruserStInTm datetime, ruserEndInTm datetime, rinDevAdd varchar(50),
    rcarStInTm datetime, rcarEndInTm datetime, routDevAdd varchar(50), rcarStOutTm datetime, rCarEndOutTm datetime,
    routUserCode varchar(10), rbalance bit, rremark text, rstartIndex int, rendIndex int, ruserCheckOutTmBgn datetime,
    ruserCheckOutTmEnd datetime, rMakeCardTmBgn datetime, rMakeCardTmEnd datetime, rMakeUser varchar(10))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 1), 1) - 1;
    DECLARE size int DEFAULT GREATEST(IFNULL(rendIndex, 0) - skip, 0);
    SELECT SQL_CALC_FOUND_ROWS t.* FROM TmpCdInOutInfoTemp t
    WHERE EXISTS (SELECT 1 FROM CardImpowerInfo c WHERE c.CardCode = t.cd_id
          AND (IFNULL(rroomNo, '') = '' OR c.RoomNo = rroomNo) AND (IFNULL(rcardType, '') = '' OR c.CardType = rcardType)
          AND (IFNULL(ruserEndInTm, 0) < '1900-01-01' OR c.CheckInTm BETWEEN ruserStInTm AND ruserEndInTm)
          AND (IFNULL(ruserCheckOutTmEnd, 0) < '1900-01-01'
            OR c.CheckOutTm BETWEEN ruserCheckOutTmBgn AND ruserCheckOutTmEnd)
          AND (IFNULL(rMakeCardTmEnd, 0) < '1900-01-01' OR c.CheckInTm BETWEEN rMakeCardTmBgn AND rMakeCardTmEnd)
          AND (IFNULL(rMakeUser, '') = '' OR c.AddMsg = rMakeUser))
      AND (IFNULL(rcd_Id, '') = '' OR t.cd_id = rcd_Id) AND (IFNULL(rname, '') = '' OR t.HouseHolds = rname)
      AND (IFNULL(rphone, '') = '' OR t.phone = rphone) AND (IFNULL(rinDevAdd, '') = '' OR t.inDevAdr = rinDevAdd)
      AND (IFNULL(rcarEndInTm, 0) < '1900-01-01' OR t.inTm BETWEEN rcarStInTm AND rcarEndInTm)
      AND (IFNULL(routDevAdd, '') = '' OR t.outDevAdr = routDevAdd)
      AND (IFNULL(rCarEndOutTm, 0) < '1900-01-01' OR t.outTm BETWEEN rcarStOutTm AND rCarEndOutTm)
      AND (IFNULL(routUserCode, '') = '' OR t.outUserCode = routUserCode)
      AND (IFNULL(rbalance, 0) = 0 OR IFNULL(t.realPay, 0) < IFNULL(t.shouldPay, 0))
      AND (IFNULL(rremark, '') = '' OR t.remarks = rremark)
    ORDER BY t.inTm DESC, t.id DESC LIMIT skip, size;
    SELECT FOUND_ROWS();
END$$

-- Monthly cards by card, kind name, holder and phone, by the start and the end of their validity, and by when and by
-- whom they were made (CTime, addMonUserCode).
CREATE PROCEDURE MonCdBscInfo_GetList_dradelor_Tao(rcd_Id varchar(50), rcardType varchar(10), rname varchar(10),
    rphone varchar(20), rMonBgnTmBgn datetime, rMonBgnTmEnd datetime, rMonEndTmBgn datetime, rMonEndTmEnd datetime,
    rMakeCardTmBgn datetime, rMakeCardTmEnd datetime, rMakeUser varchar(10))
BEGIN
    SELECT b.*, k.name AS kdName FROM MonCdBscInfo b LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE (IFNULL(rcd_Id, '') = '' OR b.cdId = rcd_Id) AND (IFNULL(rcardType, '') = '' OR k.name = rcardType)
      AND (IFNULL(rname, '') = '' OR b.name = rname) AND (IFNULL(rphone, '') = '' OR b.phone = rphone)
      AND (IFNULL(rMonBgnTmEnd, 0) < '1900-01-01' OR b.st_tm BETWEEN rMonBgnTmBgn AND rMonBgnTmEnd)
      AND (IFNULL(rMonEndTmEnd, 0) < '1900-01-01' OR b.ov_tm BETWEEN rMonEndTmBgn AND rMonEndTmEnd)
      AND (IFNULL(rMakeCardTmEnd, 0) < '1900-01-01' OR b.CTime BETWEEN rMakeCardTmBgn AND rMakeCardTmEnd)
      AND (IFNULL(rMakeUser, '') = '' OR b.addMonUserCode = rMakeUser)
    ORDER BY b.id DESC;
END$$
DELIMITER ;
