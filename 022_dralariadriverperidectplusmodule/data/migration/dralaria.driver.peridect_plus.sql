CREATE TABLE IF NOT EXISTS "PeridectPlusAlarmableUnitSettings" (
    "Uid" TEXT NOT NULL CONSTRAINT "PK_PeridectPlusAlarmableUnitSettings" PRIMARY KEY,
    "IsArm" INTEGER NOT NULL,
    "Prealarm" INTEGER NOT NULL,
    "Alarm1" INTEGER NOT NULL,
    "Alarm2" INTEGER NOT NULL
);
