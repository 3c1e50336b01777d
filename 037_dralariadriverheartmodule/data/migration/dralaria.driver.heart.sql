CREATE TABLE IF NOT EXISTS "HeartTerminals" (
    "TerminalNumber" INTEGER NOT NULL CONSTRAINT "PK_HeartTerminals" PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS "HeartCards" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeartCards" PRIMARY KEY AUTOINCREMENT,
    "Card" TEXT NOT NULL,
    "TerminalNumber" INTEGER NOT NULL,
    CONSTRAINT "FK_HeartCards_HeartTerminals_TerminalNumber" FOREIGN KEY ("TerminalNumber") REFERENCES "HeartTerminals" ("TerminalNumber") ON DELETE CASCADE
);
