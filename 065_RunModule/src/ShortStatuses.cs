namespace RunModule
{
	/// <summary>
	/// The values run from 0 to 16 with no gaps; NORM (no status) and OFF (an idle output) come
	/// after the status bits 0 to 14.
	/// </summary>
	enum ShortStatuses : ushort
	{
		DISARMED = 0,
		ARMED = 1,
		ON = 2,
		NOT_READY = 3,
		WAITING = 4,
		TAMPER = 5,
		FAILURE = 6,
		ERROR = 7,
		ALARM = 8,
		FIRE = 9,
		FIRE2 = 10,
		LOST = 11,
		BYPASS1 = 12,
		BYPASS2 = 13,
		BYPASS3 = 14,
		NORM = 15,
		OFF = 16,
	}
}
