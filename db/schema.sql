-- The tables of the trading database that the margin report reads
CREATE TABLE IF NOT EXISTS "Users" (
    "DealerId" varchar(20) NOT NULL,
    "GroupId" varchar(20) NOT NULL,
    "UserCode" varchar(20) NOT NULL,
    "GroupCode" varchar(20) NOT NULL,
    "ManagerVersion" varchar(20) NOT NULL,
    "SessionId" varchar(100)
);

CREATE TABLE IF NOT EXISTS "MarginSegments" (
    "DealerId" varchar(20) NOT NULL,
    "GroupId" varchar(20) NOT NULL,
    "nMarketSegmentId" integer NOT NULL,
    "nPeriodicity" integer NOT NULL,
    "PeriodicityName" varchar(50) NOT NULL
);

-- Rows that the RMS query server writes; MarketSegmentId is 32767 for Overall, the segment's nPeriodicity for Segment wise
CREATE TABLE IF NOT EXISTS "MarginReport" (
    "DealerId" varchar(20) NOT NULL,
    "GroupId" varchar(20) NOT NULL,
    "ReportType" integer NOT NULL,
    "MarketSegmentId" bigint NOT NULL,
    "Segment" varchar(50),
    "Product type" varchar(50),
    "Opening Balance" numeric(18,2),
    "Pay In" numeric(18,2),
    "Pay Out" numeric(18,2),
    "Collateral" numeric(18,2),
    "Utilized Margin" numeric(18,2),
    "Margin Utilized" numeric(18,2),
    "Exposure Margin" numeric(18,2),
    "Booked P & L" numeric(18,2),
    "MTM P & L" numeric(18,2),
    "Available Margin" numeric(18,2)
);
