CREATE TABLE IF NOT EXISTS "BioSmartDevice" (
    "Serial" INTEGER NOT NULL CONSTRAINT "PK_BioSmartDevice" PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS "BioSmartPerson" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_BioSmartPerson" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "Card" INTEGER NOT NULL
);
CREATE TABLE IF NOT EXISTS "BioSmartTimezone" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_BioSmartTimezone" PRIMARY KEY,
    "Uid" TEXT NOT NULL,
    "DeviceSerial" INTEGER NOT NULL,
    "Name" TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS "BioSmartPersonInfo" (
    "PersonId" INTEGER NOT NULL CONSTRAINT "PK_BioSmartPersonInfo" PRIMARY KEY,
    "Name" TEXT NOT NULL,
    "Midname" TEXT NOT NULL,
    "Surname" TEXT NOT NULL,
    CONSTRAINT "FK_BioSmartPersonInfo_BioSmartPerson_PersonId" FOREIGN KEY ("PersonId") REFERENCES "BioSmartPerson" ("Id") ON DELETE CASCADE
);
CREATE TABLE IF NOT EXISTS "BioSmartDeviceEntityBioSmartPersonEntity" (
    "DevicesSerial" INTEGER NOT NULL,
    "PersonsId" INTEGER NOT NULL,
    CONSTRAINT "PK_BioSmartDeviceEntityBioSmartPersonEntity" PRIMARY KEY ("DevicesSerial", "PersonsId"),
    CONSTRAINT "FK_BioSmartDeviceEntityBioSmartPersonEntity_BioSmartDevice_DevicesSerial" FOREIGN KEY ("DevicesSerial") REFERENCES "BioSmartDevice" ("Serial") ON DELETE CASCADE,
    CONSTRAINT "FK_BioSmartDeviceEntityBioSmartPersonEntity_BioSmartPerson_PersonsId" FOREIGN KEY ("PersonsId") REFERENCES "BioSmartPerson" ("Id") ON DELETE CASCADE
);
CREATE TABLE IF NOT EXISTS "BioSmartDeviceEntityBioSmartTimezoneEntity" (
    "DevicesSerial" INTEGER NOT NULL,
    "TimezonesId" INTEGER NOT NULL,
    CONSTRAINT "PK_BioSmartDeviceEntityBioSmartTimezoneEntity" PRIMARY KEY ("DevicesSerial", "TimezonesId"),
    CONSTRAINT "FK_BioSmartDeviceEntityBioSmartTimezoneEntity_BioSmartDevice_DevicesSerial" FOREIGN KEY ("DevicesSerial") REFERENCES "BioSmartDevice" ("Serial") ON DELETE CASCADE,
    CONSTRAINT "FK_BioSmartDeviceEntityBioSmartTimezoneEntity_BioSmartTimezone_TimezonesId" FOREIGN KEY ("TimezonesId") REFERENCES "BioSmartTimezone" ("Id") ON DELETE CASCADE
);
