/*
 * Holds the string ids of achievement groups as public static fields, and the private constructor
 * keeps the class from being instantiated. AchievementsManager builds its default groups from
 * these ids and finds groups with getAchievementGroup.
 */
namespace BikeraceWP.bikerace.Achievements
{
	public class AchievementsGroupsCatalog
	{
		private AchievementsGroupsCatalog ()
		{
		}
		
		
		/// <summary>
		/// getAchievementGroup compares these values with each group's getId() by string equality,
		/// so a group is found only under the exact text stored here.
		/// </summary>
		public static string BIKE_BRONZE = "AchievGroupBikeBronze";
		public static string BIKE_SILVER = "AchievGroupBikeSilver";
		public static string BIKE_GOLD = "AchievGroupBikeGold";
		
		public static string BIKE_ACROBATIC = "AchievGroupBikeAcrobatic";
		public static string BIKE_RETRO = "AchievGroupBikeRetro";
		public static string BIKE_NINJA = "AchievGroupBikeNinja";
		public static string BIKE_COP = "AchievGroupBikeCop";
		public static string BIKE_GHOST = "AchievGroupBike";
		public static string BIKE_GIRL = "AchievGroupBikeGirl";
		
		public static string BIKE_CREATE_GAME = "AchievGroupBikeCreateGame";
		public static string BIKE_BEAT_OTHERS = "AchievGroupBikeBeatOthers";
		
		
		public static string UNLOCK_HILLS = "AchievGroupUnlockHills";
		public static string UNLOCK_BEACH = "AchievGroupUnlockBeach";
		public static string UNLOCK_SAVANNA = "AchievGroupUnlockSavanna";
		public static string UNLOCK_DESERT2 = "AchievGroupUnlockDesert2";
		public static string UNLOCK_ARTIC2 = "AchievGroupUnlockArtic2";
	}
}
