CREATE TABLE IF NOT EXISTS "AxisEvents" (
    "Uid" TEXT NOT NULL CONSTRAINT "PK_AxisEvents" PRIMARY KEY,
    "EventId" INTEGER NOT NULL,
    "AlarmId" INTEGER NOT NULL
);
CREATE TABLE IF NOT EXISTS "AxisPeople" (
    "UserId" TEXT NOT NULL CONSTRAINT "PK_AxisPeople" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "ControllerUid" TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS "AxisTimeZones" (
    "Token" TEXT NOT NULL CONSTRAINT "PK_AxisTimeZones" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "ControllerUid" TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS "AxisAccessPoints" (
    "Uid" TEXT NOT NULL CONSTRAINT "PK_AxisAccessPoints" PRIMARY KEY,
    "Token" TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS "AxisAccessProfiles" (
    "Token" TEXT NOT NULL CONSTRAINT "PK_AxisAccessProfiles" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "TimezoneUid" TEXT NOT NULL,
    "AccessPointUid" TEXT NOT NULL,
    "ControllerUid" TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS "AxisCredentials" (
    "CredentialId" TEXT NOT NULL CONSTRAINT "PK_AxisCredentials" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "UserUid" TEXT NOT NULL,
    "Card" TEXT NOT NULL,
    "PIN" TEXT NOT NULL,
    "ControllerUid" TEXT NOT NULL
);
