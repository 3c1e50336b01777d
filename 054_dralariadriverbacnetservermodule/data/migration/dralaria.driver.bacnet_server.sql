CREATE TABLE IF NOT EXISTS "BinaryInputState" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_BinaryInputState" PRIMARY KEY,
    "Instance" INTEGER NOT NULL,
    "IsOnline" INTEGER NOT NULL,
    "LastUpdated" TEXT NOT NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS "IX_BinaryInputState_Instance" ON "BinaryInputState" ("Instance");
