namespace ObleZo.HLS.Constants
{
	/// <summary>
	/// File names of the launchd property lists the older installer puts in /Library: the updater
	/// and the MS launch agents and the MFEP launch daemon.
	/// </summary>
	public static class Constant
	{
		public static class Plists
		{
			public const string UPDATER_PLIST_FILE_NAME = "com.vallania.oblezo.updater.plist";
			public const string MFEP_PLIST_FILE_NAME = "com.vallania.oblezo.mfep.plist";
			public const string MS_PLIST_FILE_NAME = "com.vallania.oblezo.ms.plist";
		}
	}
}
