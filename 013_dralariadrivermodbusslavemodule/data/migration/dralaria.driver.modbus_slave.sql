CREATE TABLE IF NOT EXISTS "Device" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_Device" PRIMARY KEY,
    "Address" INTEGER NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS "IX_Device_Address" ON "Device" ("Address") WHERE Address IS NOT NULL;
CREATE TABLE IF NOT EXISTS "HoldingRegister" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HoldingRegister" PRIMARY KEY AUTOINCREMENT,
    "DeviceId" TEXT NOT NULL,
    "Value" INTEGER NOT NULL,
    "Address" INTEGER NOT NULL,
    CONSTRAINT "FK_HoldingRegister_Device_DeviceId" FOREIGN KEY ("DeviceId") REFERENCES "Device" ("Id") ON DELETE CASCADE
);
CREATE INDEX IF NOT EXISTS "IX_HoldingRegister_DeviceId" ON "HoldingRegister" ("DeviceId");
