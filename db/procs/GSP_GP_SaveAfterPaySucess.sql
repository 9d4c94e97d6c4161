-- GSP_GP_SaveAfterPaySucess: bookkeeping after an order is paid.
-- Called by Web.Shop.Data.UserCenter.SavePaySuccess (storefront payment callbacks, admin agent orders)
-- with the SqlParameters @UserID, @Score, @Money, @PayType, @SpreadID, @sType, @result OUT, in that order.
--   UserID   the paying member (Members.UID)
--   Score    stars the purchase earns; also the spreader's commission in percent of Money (callers pass 10)
--   Money    the paid amount
--   PayType  the order's type (SYS_Order.O_Type / O_BuyType)
--   SpreadID sType 3: the member number (Members.Signed) of the member who referred the payer;
--            sType 0/1/2: the ID of the agent the order was placed with (SYS_Order.CommFlag)
--   sType    S_Record type: 0 agent->agent, 1 agent->member, 2 agent->salesman, 3 member->member
-- Effect: the payer's RebatesByBonus gets TotalSpend += Money and Stars/TotalStars += Score, and a
-- UserConsumption row records the purchase (RebatesByDay NULL: it is no daily rebate). When the referrer
-- can be found, Money*Score/100 is credited, a salesman's (sType 2) to its Salesman.RmMoney, which the
-- back office pays out, a member's or agent's to its RebatesBySpread account (TotalRebates and Rebated;
-- account type 1 member, 0 agent), and an S_Record row records it. result = 0 (done,
-- as the callers read it); on an error nothing is written and result = 1.
DELIMITER //
CREATE PROCEDURE GSP_GP_SaveAfterPaySucess(
    IN UserID int,
    IN Score bigint,
    IN Money decimal(18,2),
    IN PayType decimal(18,2),
    IN SpreadID varchar(50),
    IN sType int,
    OUT result int)
BEGIN
    DECLARE vRebate decimal(18,2) DEFAULT 0;
    DECLARE vSendID int DEFAULT NULL;
    DECLARE vReciveUser int DEFAULT NULL;
    DECLARE vReciveID varchar(50) DEFAULT NULL;
    DECLARE vReciveType int DEFAULT 1;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        ROLLBACK;
        SET result = 1;
    END;

    SET result = 0;
    START TRANSACTION;

    -- the payer: spend and stars
    IF NOT EXISTS (SELECT 1 FROM RebatesByBonus b WHERE b.UserID = UserID) THEN
        INSERT INTO RebatesByBonus (UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut)
        VALUES (UserID, 0, 0, 0, 0, 0);
    END IF;
    UPDATE RebatesByBonus b
    SET b.TotalSpend = IFNULL(b.TotalSpend, 0) + Money,
        b.Stars = IFNULL(b.Stars, 0) + Score,
        b.TotalStars = IFNULL(b.TotalStars, 0) + Score,
        b.UpdateTime = NOW()
    WHERE b.UserID = UserID;
    INSERT INTO UserConsumption (UserID, Consumption, Stars, PayType, RebatesByDay, SpreadID, UpdateTime)
    VALUES (UserID, Money, Score, PayType, NULL, 0, NOW());

    -- the referrer: who gets the commission
    IF sType = 3 THEN
        SET vSendID = UserID;
        SET vReciveID = SpreadID;
        SET vReciveUser = (SELECT m.UID FROM Members m WHERE m.Signed = SpreadID LIMIT 1);
        SET vReciveType = 1;
    ELSEIF sType IN (0, 1, 2) THEN
        SET vSendID = CAST(SpreadID AS SIGNED);
        SET vReciveUser = (SELECT a.RmUserID FROM Agent a WHERE a.ID = vSendID LIMIT 1);
        SET vReciveType = sType;
        IF sType = 1 THEN
            SET vReciveID = (SELECT m.Signed FROM Members m WHERE m.UID = vReciveUser LIMIT 1);
        ELSE
            SET vReciveID = CAST(vReciveUser AS CHAR);
        END IF;
    END IF;

    SET vRebate = ROUND(Money * Score / 100, 2);
    IF vReciveUser IS NOT NULL AND vReciveUser > 0 AND vRebate > 0 THEN
        IF sType = 2 THEN
            UPDATE Salesman m SET m.RmMoney = IFNULL(m.RmMoney, 0) + vRebate WHERE m.ID = vReciveUser;
        ELSE
            IF NOT EXISTS (SELECT 1 FROM RebatesBySpread s WHERE s.UserID = vReciveUser AND s.sType = vReciveType) THEN
                INSERT INTO RebatesBySpread (UserID, sType, TotalRebates, TotalOut, Rebated)
                VALUES (vReciveUser, vReciveType, 0, 0, 0);
            END IF;
            UPDATE RebatesBySpread s
            SET s.TotalRebates = IFNULL(s.TotalRebates, 0) + vRebate,
                s.Rebated = IFNULL(s.Rebated, 0) + vRebate,
                s.UpdateTime = NOW()
            WHERE s.UserID = vReciveUser AND s.sType = vReciveType;
        END IF;
        INSERT INTO S_Record (sSendID, sReciveID, sType, sMoney, sRebates, sDate)
        VALUES (vSendID, vReciveID, sType, Money, vRebate, NOW());
    END IF;

    COMMIT;
    SET result = 0;
END //
DELIMITER ;
