namespace ElroRia.Hellraiser.Tracking.Enums
{
	/// <summary>
	/// Shop click sources that are derived rather than fixed: each PrimeDay offer gets its own
	/// source, PRIME_DAY_BASE plus its PrimeDayId, above the fixed sources the dialogs pass.
	/// </summary>
	public static class TrackingShopClickSource
	{
		public const int PRIME_DAY_BASE = 1000;

		public static int GetPrimeDayClickSource(int pPrimeDayId)
		{
			return PRIME_DAY_BASE + pPrimeDayId;
		}
	}
}
