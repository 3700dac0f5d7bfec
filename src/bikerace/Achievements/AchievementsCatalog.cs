/*
 * Holds the string ids of the individual achievements as public static fields. The private
 * constructor keeps other code from creating instances.
 */
using System;
using System.Security.Cryptography;


namespace BikeraceWP.bikerace.Achievements
{
    public class AchievementsCatalog
    {
        /// <summary>
        /// No instances are made; the class is used only through its static fields.
        /// </summary>
        private AchievementsCatalog()
        {
        }

        /// <summary>
        /// Each id is an arbitrary constant string. Only its value matters, so changing one changes
        /// the id every user of that field gets.
        /// </summary>
        public static String GET_STARS_ONE_LEVEL = "AchievGetStarsOneLevel";
        public static String GET_STARS = "AchievGetStars";
        public static String MULTIPLAYER_WINS = "AchievMultiplayerWins";
        public static String NUMBER_FACEBOOK_FRIENDS = "AchievNumberFacebookFriends";

        public static String ALL_STARS_DESERT = "AchievAllStarsDesert";
        public static String ALL_STARS_ARTIC = "AchievAllStarsArtic";
        public static String ALL_STARS_DUNES = "AchievAllStarsDunes";
        public static String ALL_STARS_HILLS = "AchievAllStarsHills";
        public static String ALL_STARS_BEACH = "AchievAllStarsBeach";
        public static String ALL_STARS_SAVANNA = "AchievAllStarsSavanna";

        public static String ALL_STARS_DESERT2 = "AchievAllStarsDesert2";
        public static String ALL_STARS_ARTIC2 = "AchievAllStarsArtic2";

        public static String CONSECUTIVE_WINS = "AchievConsecutiveWins";
        public static String BEAT_BRONZE = "AchievBeatBronze";
        public static String BEAT_SILVER = "AchievBeatSilver";
        public static String BEAT_GOLD = "AchievBeatGold";
        public static String BEAT_NINJA = "AchievBeatNinja";
        public static String BEAT_GHOST = "AchievBeatGhost";
        public static String BEAT_COP = "AchievBeatCop";
        public static String BEAT_SUPER = "AchievBeatSuper";
        public static String CREATE_GAME_FACEBOOK = "AchievCreateGameFacebook";
        public static String CREATE_GAME_SMS = "AchievCreateGameSMS";
        public static String CREATE_GAME_EMAIL = "AchievCreateGameEmail";
        public static String CREATE_GAME_RANDOM = "AchievCreateGameRandom";

        public static String TRICK_FRONT_FLIP = "AchievTrickFrontFlip";
        public static String TRICK_BACK_FLIP = "AchievTrickBackFlip";
        public static String TRICK_WHEELY = "AchievTrickWheely";

        public static String LIKE_BIKERACE_PAGE = "AchievLikeBikeRacePage";
        public static String LIKE_FENVITIA_PAGE = "AchievFenviTiaPage";
    }
}
