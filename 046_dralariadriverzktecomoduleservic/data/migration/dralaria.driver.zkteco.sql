CREATE TABLE IF NOT EXISTS "ZkTecoDevices" (
    "Serial" TEXT NOT NULL CONSTRAINT "PK_ZkTecoDevices" PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "ZkTecoPeople" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ZkTecoPeople" PRIMARY KEY AUTOINCREMENT,
    "Uid" TEXT NOT NULL,
    "Serial" TEXT NOT NULL,
    CONSTRAINT "FK_ZkTecoPeople_ZkTecoDevices_Serial" FOREIGN KEY ("Serial") REFERENCES "ZkTecoDevices" ("Serial") ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS "ZkTecoTimeZones" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ZkTecoTimeZones" PRIMARY KEY AUTOINCREMENT,
    "Uid" TEXT NOT NULL,
    "Serial" TEXT NOT NULL,
    CONSTRAINT "FK_ZkTecoTimeZones_ZkTecoDevices_Serial" FOREIGN KEY ("Serial") REFERENCES "ZkTecoDevices" ("Serial") ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS "ZkTecoBioData" (
    "UserUid" TEXT NOT NULL,
    "No" INTEGER NOT NULL,
    "Index" INTEGER NOT NULL,
    "Type" INTEGER NOT NULL,
    "Pin" INTEGER NOT NULL,
    "Valid" INTEGER NOT NULL,
    "Duress" INTEGER NOT NULL,
    "MajorVer" INTEGER NOT NULL,
    "MinorVer" INTEGER NOT NULL,
    "Format" INTEGER NOT NULL,
    "BioData" TEXT NOT NULL,
    CONSTRAINT "PK_ZkTecoBioData" PRIMARY KEY ("UserUid", "Type", "No", "Index"),
    CONSTRAINT "FK_ZkTecoBioData_ZkTecoPeople_Pin" FOREIGN KEY ("Pin") REFERENCES "ZkTecoPeople" ("Id") ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS "ZkTecoPersonInfo" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ZkTecoPersonInfo" PRIMARY KEY,
    "Name" TEXT NOT NULL,
    "Surname" TEXT NOT NULL,
    "Card" TEXT NOT NULL,
    CONSTRAINT "FK_ZkTecoPersonInfo_ZkTecoPeople_Id" FOREIGN KEY ("Id") REFERENCES "ZkTecoPeople" ("Id") ON DELETE CASCADE
);

CREATE INDEX IF NOT EXISTS "IX_ZkTecoBioData_Pin" ON "ZkTecoBioData" ("Pin");

CREATE INDEX IF NOT EXISTS "IX_ZkTecoPeople_Serial" ON "ZkTecoPeople" ("Serial");

CREATE INDEX IF NOT EXISTS "IX_ZkTecoTimeZones_Serial" ON "ZkTecoTimeZones" ("Serial");
