CREATE TABLE IF NOT EXISTS "SupremaSystem" (
    "Uid" TEXT NOT NULL CONSTRAINT "PK_SupremaSystem" PRIMARY KEY,
    "Guid" TEXT NOT NULL,
    "LastEventIndex" INTEGER NOT NULL
);
