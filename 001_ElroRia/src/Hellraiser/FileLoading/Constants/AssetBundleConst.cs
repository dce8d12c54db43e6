namespace ElroRia.Hellraiser.FileLoading.Constants
{
	public static class AssetBundleConst
	{
		/// <summary>
		/// The shared bundles downloaded before the game starts: texts, UI sounds and the
		/// characters' shared parts, settings and skills, and the combat behaviours that the combat
		/// model takes at start (InitCombatModelCommand), and the local notifications' settings
		/// (NotificationManager).
		/// </summary>
		public static readonly string[] PRE_LOAD_BUNDLES =
		{
			"loca_shared",
			"sfx_ui",
			"character_shared",
			"characters_configs",
			"skills",
			"combat_behaviours",
			"notifications"
		};
	}
}
