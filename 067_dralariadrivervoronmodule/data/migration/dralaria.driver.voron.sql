CREATE TABLE IF NOT EXISTS "HandledZoneAlarms" (
    "ZoneUid" TEXT NOT NULL CONSTRAINT "PK_HandledZoneAlarms" PRIMARY KEY,
    "HandledStates" TEXT NOT NULL
);
