/*
 * Turns game, menu, option, storage and device events into named analytics records. Each method
 * builds a dictionary of string values keyed by the PARAM_ constants and hands it, with an EVENT_
 * name, to Analytics.log, or in onError to Analytics.logError. Three kinds of counters are kept in
 * the instance's SharedPreferences: app opens, plays per world and level, and total races. They
 * are read back to enrich the app-open and race-start events. Each counter is incremented before
 * it is read, so a reported count includes the current open or race. The static startSession and
 * endSession methods forward to Analytics on their own, without any instance.
 */
using BikeraceWP.analytics;
using System.Collections.Generic;
using Microsoft.Phone.Info;
using System;

namespace BikeraceWP.bikerace {

    public class GameAnalytics {
        /// <summary>
        /// Guards against counting one launch twice. It starts false, onOpenApp sets it to true and
        /// onCloseApp clears it. A second onOpenApp with no onCloseApp in between neither
        /// increments the open counter nor logs.
        /// </summary>
        private bool isAppRunning = false;

        private static String SHARED_PREFS_PATH = "com.fenvitia.bikerace.analytics";
        /// <summary>
        /// These values are the keys under which counters are stored, not just labels. Changing one
        /// starts that counter again from the default of 0, because the old key is no longer read.
        /// </summary>
        private static String SHARED_PREFS_ATTR_NUM_TIMES_APP_OPENED = "NumTimesAppOpenend";
        private static String SHARED_PREFS_ATTR_USER_HAS_RATED = "UserHasRated";
        /// <summary>
        /// This key is incremented on every onLoadRace, whatever its isMultiplayer argument,
        /// because incrementNumTimesLevelPlayed calls incrementNumRaces without checking the mode.
        /// </summary>
        private static String SHARED_PREFS_ATTR_NUM_RACES_SINGLE = "NumRacesSingle";
        private static String SHARED_PREFS_ATTR_DISPLAYFPS_CALLS_BEFORE_SEND = "DisplayFPSCallsBeforeSend";

        /// <summary>
        /// Only the string values reach Analytics as event names. The C# field names matter only
        /// inside this class.
        /// </summary>
        private static String EVENT_RACE_START = "Event.Race.Start";
        private static String EVENT_RACE_END = "Event.Race.End";
        private static String EVENT_RACE_RETRY = "Event.Race.Retry";
        private static String EVENT_RACE_SKIP = "Event.Race.Skip";
        private static String EVENT_RACE_PAUSE = "Event.Race.Pause";
        private static String EVENT_RACE_CLOSE = "Event.Race.Close";
        private static String EVENT_RACE_NEXT = "Event.Race.Next";
        private static String EVENT_APP_OPEN = "Event.App.Open";
        private static String EVENT_APP_CLOSE = "Event.App.Close";
        private static String EVENT_MENU_WORLD_ENTER = "Event.Menu.World.Enter";
        private static String EVENT_MENU_WORLD_SELECT = "Event.Menu.World.Select";
        private static String EVENT_MENU_LEVEL_ENTER = "Event.Menu.Level.Enter";
        private static String EVENT_MENU_LEVEL_SELECT = "Event.Menu.Level.Select";
        private static String EVENT_MENU_OPTIONS_ENTER = "Event.Menu.Options.Enter";
        private static String EVENT_MENU_SHOP_ENTER = "Event.Menu.Shop.Enter";
        private static String EVENT_MENU_MULTIPLAYER_GAMES_ENTER = "Event.Menu.Multiplayer.Games.Enter";
        private static String EVENT_MENU_MULTIPLAYER_FRIENDS_PLAY_ENTER = "Event.Menu.Multiplayer.Friends.Play.Enter";
        private static String EVENT_MENU_MULTIPLAYER_FRIENDS_INVITE_ENTER = "Event.Menu.Multiplayer.Friends.Invite.Enter";
        private static String EVENT_MENU_MULTIPLAYER_RANKING_ENTER = "Event.Menu.Multiplayer.Ranking.Enter";
        
        private static String EVENT_SHOP_BIKE_UNLOCK = "Event.Shop.Bike.Unlock";
        private static String EVENT_SHOP_BIKE_BOUGHT = "Event.Shop.Bike.Bought";
        private static String EVENT_SHOP_NOADS_UNLOCK = "Event.Shop.NoAds.Unlock";
        private static String EVENT_SHOP_NOADS_BOUGHT = "Event.Shop.NoAds.Bought";
        private static String EVENT_SHOP_BIKE_ACHIEVEMENT_UNLOCK = "Event.Shop.Bike.AchievementUnlock";
        private static String EVENT_SHOP_RETRIES_BOUGHT = "Event.Shop.Retries.Bought";
        private static String EVENT_SHOP_WORLD_BOUGHT = "Event.Shop.World.Bought";
        private static String EVENT_SHOP_BIKE_REFUNDED = "Event.Shop.Bike.Refuned";
        private static String EVENT_SHOP_BIKE_CANCELED = "Event.Shop.Bike.Canceled";
        private static String EVENT_SHOP_WORLD_REFUNDED = "Event.Shop.World.Refunded";
        private static String EVENT_SHOP_WORLD_CANCELED = "Event.Shop.World.Canceled";
        private static String EVENT_SHOP_TRY_AGAIN = "Event.Shop.TryAgain";

        private static String EVENT_OPTIONS_MUSIC_CHANGE = "Event.Options.Music.Change";
        private static String EVENT_OPTIONS_SOUNDFX_CHANGE = "Event.Options.SoundFx.Change";
        private static String EVENT_OPTIONS_PUSH_CHANGE = "Event.Options.Push.Change";
        private static String EVENT_OPTIONS_HELP_ENTER = "Event.Options.Help.Enter";

        private static String EVENT_RATING_POPUP = "Event.RatingPopup";
       
        private static String EVENT_DATA_SAVE_ERROR = "Event.Data.Save.Error";
        private static String EVENT_DATA_LOAD_ERROR = "Event.Data.Load.Error";
        private static String EVENT_MULTIPLAYER_SERVICE_ERROR = "Event.Multiplayer.Service.Error";

        private static String EVENT_ERROR = "Event.Error";
        private static String EVENT_WARNING = "Event.Warning";

        private static String EVENT_WARNING_LOW_MEM = "Event.Warning.LowMem";
        private static String EVENT_WARNING_RANDOM = "Event.Warning.Random";
        private static String EVENT_WARNING_GHOST = "Event.Warning.Ghost";

        private static String EVENT_ABTEST = "Event.ABTest";

        private static String EVENT_RANDOM_ERROR = "Event.Random.Error";

        private static String EVENT_FACEBOOK_ERROR = "Event.Facebook.Error";

        private static String EVENT_DISPLAYFPS_BELOW_0 = "Event.DisplayFPS.Below0";
        private static String EVENT_DISPLAYFPS_0_15 = "Event.DisplayFPS.Between_0_15";
        private static String EVENT_DISPLAYFPS_15_25 = "Event.DisplayFPS.Between_15_25";
        private static String EVENT_DISPLAYFPS_25_40 = "Event.DisplayFPS.Between_25_40";
        private static String EVENT_DISPLAYFPS_ABOVE_40 = "Event.DisplayFPS.Above_40";

        private static String PARAM_DISPLAY_FPS = "Param.Display.FPS";
        
        /// <summary>
        /// Parameter keys for the dictionaries below. Every value stored under them is a string, so
        /// numbers and bools are converted with ToString first.
        /// </summary>
        private static String PARAM_WORLD_ID = "Param.World.ID";
        private static String PARAM_WORLD_EXPECTED_ID = "Param.World.ExpectedID";
        private static String PARAM_WORLD_STARS = "Param.World.Stars";
        private static String PARAM_LEVEL_ID = "Param.Level.ID";
        private static String PARAM_LEVEL_EXPECTED_ID = "Param.Level.ExpectedID";
        private static String PARAM_LEVEL_TIMES_PLAYED = "Param.Level.TimesPlayed";
        private static String PARAM_MULTIPLAYER_ENABLE = "Param.Multiplayer.Enable";
        private static String PARAM_MULTIPLAYER_NUM_WINS = "Param.Multiplayer.NumWins";
        
        private static String PARAM_RACE_STARS = "Param.Race.Stars";
        private static String PARAM_BIKE_TYPE = "Param.Bike.Type";
        private static String PARAM_MUSIC_ENABLE = "Param.Music.Enable";
        private static String PARAM_SOUNDFX_ENABLE = "Param.SoundFx.Enable";
        private static String PARAM_PUSH_ENABLE = "Param.Push.Enable";
        private static String PARAM_STARS_TOTAL = "Param.Stars.Total";
        private static String PARAM_APP_TIMES_OPEN = "Param.App.TimesOpen";
        private static String PARAM_NUM_RACES_SINGLE = "Param.NumRaces.Single";
        private static String PARAM_DATA_ERROR = "Param.Data.Error";
        private static String PARAM_MULTIPLAYER_ERROR = "Param.Multiplayer.Error.Exception";
        private static String PARAM_MULTIPLAYER_WHERE = "Param.Multiplayer.Error.Where";
        private static String PARAM_RATING_POPUP_USER_RATED = "Param.RatingPopup.UserRated";
        private static String PARAM_MEMORY_MAX = "Param.Memory.Max";
        private static String PARAM_MEMORY_FREE = "Param.Memory.Free";
        private static String PARAM_WARNING_WHERE = "Param.Warning.Where";
        private static String PARAM_WARNING_DESCRIPTION = "Param.Warning.Description";
        private static String PARAM_WARNING_EXCEPTION_TYPE = "Param.Warning.ExceptionType";
        private static String PARAM_WARNING_EXCEPTION_CAUSE_LEVEL1 = "Param.Warning.ExceptionCauseLevel1";
        private static String PARAM_WARNING_EXCEPTION_CAUSE_LEVEL2 = "Param.Warning.ExceptionCauseLevel2";
        private static String PARAM_WARNING_EXCEPTION_CAUSE_LEVEL3 = "Param.Warning.ExceptionCauseLevel3";

        private static String PARAM_DEVICE_MODEL = "Param.Device.Model";
        private static String PARAM_DEVICE_MANUFACTURER = "Param.Device.Manufacturer";
        private static String PARAM_DEVICE_VERSION = "Param.Device.Version";
        private static String PARAM_DEVICE_DEVICE = "Param.Device.Device";
        private static String PARAM_DEVICE_FIRMWARE_VERSION = "Param.Device.Firmware.Version";
        private static String PARAM_DEVICE_HARDWARE_VERSION = "Param.Device.Hardware.Version";

        private static String PARAM_RETRIES_NUM = "Param.Retries.Num";

        private static String PARAM_ABTEST_HYPOTHESIS = "Param.ABTest.Hyphotesis";
        private static String PARAM_ABTEST_GROUP = "Param.ABTest.Group";
        private static String PARAM_ABTEST_VERSION = "Param.ABTest.Version";

        private static String PARAM_RANDOM_ERROR = "Param.Random.Error";
        private static String PARAM_RANDOM_WHERE = "Param.Random.Where";

        private static String PARAM_FACEBOOK_WHERE = "Param.Facebook.Where";
        private static String PARAM_FACEBOOK_ERROR = "Param.Facebook.Error";

        private static String PARAM_TRY_AGAIN_PRODUCT_ID = "Param.Shop.ProductId";

        /// <summary>
        /// Each GameAnalytics has its own instance. All counter reads and writes below go through
        /// it with a default of 0.
        /// </summary>
        private SharedPreferences sharedPrefs = new SharedPreferences();

        public GameAnalytics() {}

        #region static methods
        /// <summary>
        /// Must be called at start of the game
        /// </summary>
        public static void startSession() {
            // Forwards directly to Analytics and touches no per-instance state, so it can run
            // before any GameAnalytics exists.
            Analytics.startSession();
        }

        /// <summary>
        /// Should be at the end of the game
        /// </summary>
        public static void endSession() {
            Analytics.endSession();
        }
        #endregion

        #region Specifics log methods
        /// <summary>
        /// Event.Race.Start
        /// </summary>
        public void onLoadRace(int world, int level, bool isMultiplayer) {
            // The increment happens before the dictionary is filled, so TimesPlayed and NumRaces
            // include this race. For example, on the first play of world 2, level 5, key "W2L5"
            // goes from 0 to 1 and the event reports "1". The same call also raises the total race
            // count.
            incrementNumTimesLevelPlayed(world, level);
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_LEVEL_TIMES_PLAYED] = getNumTimesLevelPlayed(world, level).ToString();
            parameters[PARAM_NUM_RACES_SINGLE] = getNumRaces().ToString();
            // A C# bool turns into "True" or "False", so that is the form the flag takes in every
            // event that sends it.
            parameters[PARAM_MULTIPLAYER_ENABLE] = isMultiplayer.ToString();
            Analytics.log(EVENT_RACE_START, parameters);
        }

        /// <summary>
        /// Event.Race.End
        /// </summary>
        public void onFinishRaceSinglePlayer(int world, int level, int starsAcquired, int totalStars) {
            // No counter changes here. The multiplayer flag is fixed to false because this path
            // covers only single-player finishes.
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_MULTIPLAYER_ENABLE] = false.ToString();
            parameters[PARAM_RACE_STARS] = starsAcquired.ToString();
            parameters[PARAM_STARS_TOTAL] = totalStars.ToString();
            Analytics.log(EVENT_RACE_END, parameters);
        }

        /// <summary>
        /// Event.Race.Retry
        /// </summary>
        public void onRequestRetryRace(int world, int level, bool isMultiplayer) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_MULTIPLAYER_ENABLE] = isMultiplayer.ToString();
            // The count is read but not incremented. It therefore equals the number of onLoadRace
            // calls made so far for this world and level.
            parameters[PARAM_LEVEL_TIMES_PLAYED] = getNumTimesLevelPlayed(world, level).ToString();
            Analytics.log(EVENT_RACE_RETRY, parameters);
        }

        /// <summary>
        /// Event.Race.Skip
        /// </summary>
        public void onSkipRace(int world, int level) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            // Like the finish event, a skip always reports single-player.
            parameters[PARAM_MULTIPLAYER_ENABLE] = false.ToString();
            Analytics.log(EVENT_RACE_SKIP, parameters);
        }

        /// <summary>
        /// Event.Race.Next
        /// </summary>
        public void onNextRace(int world, int level) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            // Only the world and level ids are sent. This event carries no mode flag and no
            // counters.
            Analytics.log(EVENT_RACE_NEXT, parameters);
        }

        /// <summary>
        /// Event.Race.Pause
        /// </summary>
        public void onPauseRace(int world, int level, bool isMultiplayer) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_MULTIPLAYER_ENABLE] = isMultiplayer.ToString();
            Analytics.log(EVENT_RACE_PAUSE, parameters);
        }

        /// <summary>
        /// Event.Race.Close
        /// </summary>
        public void onClosedRace(int world, int level, bool isMultiplayer) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_MULTIPLAYER_ENABLE] = isMultiplayer.ToString();
            Analytics.log(EVENT_RACE_CLOSE, parameters);
        }
        
        /// <summary>
        /// Event.App.Open - Event usado antes do Game Manager subir => Nao passa parametros do jogo
        /// </summary>
        public void onOpenApp() {
            // Only the first call after construction or after onCloseApp gets through. Later calls
            // return without side effects.
            if (!isAppRunning) {
                isAppRunning = true;
                // The increment happens before the read, so the very first launch on a device
                // reports 1, not 0.
                incrementNumTimesAppOpened();
                Dictionary<String, String> parameters = new Dictionary<String, String>();
                parameters[PARAM_APP_TIMES_OPEN] = getNumTimesAppOpened().ToString();
                Analytics.log(EVENT_APP_OPEN, parameters);
            }
            
        }
        
        /// <summary>
        /// Event.App.Close - Event usado antes do Game Manager subir => Nao passa parametros do jogo
        /// </summary>
        public void onCloseApp() {
            // Clearing the flag lets the next onOpenApp count again. The close event is sent with
            // no parameter dictionary.
            isAppRunning = false;
            Analytics.log(EVENT_APP_CLOSE);
        }

        /// <summary>
        /// Event.Menu.World.Select
        /// </summary>
        public void onSelectedWorld(int world, int numStars, bool isLocked) {
            // The star count for the world is reported with its id. The isLocked argument is not
            // added to the dictionary.
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_WORLD_STARS] = numStars.ToString();
            Analytics.log(EVENT_MENU_WORLD_SELECT, parameters);
        }

        /// <summary>
        /// Event.Menu.Level.Select
        /// </summary>
        public void onSelectedLevel(int world, int level, bool isLocked) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_WORLD_ID] = world.ToString();
            parameters[PARAM_LEVEL_ID] = level.ToString();
            // Only the world and level ids reach the log, as in the world selection event.
            Analytics.log(EVENT_MENU_LEVEL_SELECT, parameters);
        }

        /// <summary>
        /// Event.Menu.Options.Enter
        /// </summary>
        public void onEnterOptions() {
            // Uses the Analytics.log overload without a parameter dictionary, like onCloseApp and
            // onEnterWorldSelection.
            Analytics.log(EVENT_MENU_OPTIONS_ENTER);
        }

        /// <summary>
        /// Event.Menu.World.Enter
        /// </summary>
        public void onEnterWorldSelection() {
            Analytics.log(EVENT_MENU_WORLD_ENTER);
        }

        /// <summary>
        /// Event.Menu.Level.Enter
        /// </summary>
        public void onEnterLevelSelection(int world) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters[PARAM_WORLD_ID] = world.ToString();
            // The world id shows which world's level list was opened.
            Analytics.log(EVENT_MENU_LEVEL_ENTER, parameters);
        }

        /// <summary>
        /// Event.Options.Music.Change
        /// </summary>
        public void onOptionsChangeMusic(bool isMusicEnable) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // Records the new music setting after the change, as "True" or "False".
            parameters[PARAM_MUSIC_ENABLE] = isMusicEnable.ToString();
            Analytics.log(EVENT_OPTIONS_MUSIC_CHANGE, parameters);
        }
        
        /// <summary>
        /// Event.Options.SoundFx.Change
        /// </summary>
        public void onOptionsChangeSoundFx(bool isSoundFxEnable) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // Records the new sound-effects setting after the change, in the same form as the
            // music setting.
            parameters[PARAM_SOUNDFX_ENABLE] = isSoundFxEnable.ToString();
            Analytics.log(EVENT_OPTIONS_SOUNDFX_CHANGE, parameters);
        }

        /// <summary>
        /// Event.Data.Load.Error
        /// </summary>
        public void onDataLoadError(Exception e) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // Exception.ToString includes the type, message and stack trace, so the whole text
            // goes into one parameter. A null e throws before anything is logged.
            parameters[PARAM_DATA_ERROR] = e.ToString();
            // The device fields are read from DeviceStatus at call time. DeviceName fills the
            // model parameter, and no version or device-name parameter is sent.
            parameters[PARAM_DEVICE_MODEL] = DeviceStatus.DeviceName;
            parameters[PARAM_DEVICE_MANUFACTURER] = DeviceStatus.DeviceManufacturer;
            parameters[PARAM_DEVICE_FIRMWARE_VERSION] = DeviceStatus.DeviceFirmwareVersion;
            parameters[PARAM_DEVICE_HARDWARE_VERSION] = DeviceStatus.DeviceHardwareVersion;
            Analytics.log(EVENT_DATA_LOAD_ERROR, parameters);
        }

        /// <summary>
        /// Event.Data.Save.Error
        /// </summary>
        public void onDataSaveError(Exception e) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // Same shape as the load-error event, so both storage failures can be compared field
            // by field. Only the event name differs.
            parameters[PARAM_DATA_ERROR] = e.ToString();
            parameters[PARAM_DEVICE_MODEL] = DeviceStatus.DeviceName;
            parameters[PARAM_DEVICE_MANUFACTURER] = DeviceStatus.DeviceManufacturer;
            parameters[PARAM_DEVICE_FIRMWARE_VERSION] = DeviceStatus.DeviceFirmwareVersion;
            parameters[PARAM_DEVICE_HARDWARE_VERSION] = DeviceStatus.DeviceHardwareVersion;
            Analytics.log(EVENT_DATA_SAVE_ERROR, parameters);
        }
        
        /// <summary>
        /// Event.Error
        /// </summary>
        public void onError(String where, String description, Exception e) {
            // Builds one text block instead of a parameter dictionary. It looks like "[Dev: Maker
            // m=Model  f=Fw h=Hw]", then two spaces, a newline and "[Desc: text]". A null
            // description simply leaves the bracket empty.
            string device = "[Dev: " + DeviceStatus.DeviceManufacturer + "  m=" + DeviceStatus.DeviceName + "  f=" + DeviceStatus.DeviceFirmwareVersion + " h=" + DeviceStatus.DeviceHardwareVersion + "]";
            string desc = "[Desc: " + description + "]";
            // The exception and the where string go to logError as separate arguments. Only the
            // device and description text are joined into the last argument.
            Analytics.logError(EVENT_ERROR, e, where, device + "  \n" + desc);
        }
        
        /// <summary>
        /// Event.Warning
        /// </summary>
        public void onWarning(String where, String description) {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // where and description are stored as given, with no bracketed text around them as in
            // onError. So the same call site can be logged as separate fields.
            parameters[PARAM_WARNING_DESCRIPTION] = description;
            parameters[PARAM_WARNING_WHERE] = where;
            parameters[PARAM_DEVICE_MODEL] = DeviceStatus.DeviceName;
            parameters[PARAM_DEVICE_MANUFACTURER] = DeviceStatus.DeviceManufacturer;
            parameters[PARAM_DEVICE_FIRMWARE_VERSION] = DeviceStatus.DeviceFirmwareVersion;
            parameters[PARAM_DEVICE_HARDWARE_VERSION] = DeviceStatus.DeviceHardwareVersion;
            Analytics.log(EVENT_WARNING, parameters);
        }

        /// <summary>
        /// Event.Warning.LowMem
        /// </summary>
        public void onLowMem() {
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            // ApplicationMemoryUsageLimit is in bytes, and integer division by 1024 gives whole
            // kilobytes. For example, a limit of 188,743,680 bytes is reported as "184320".
            parameters[PARAM_MEMORY_MAX] = (DeviceStatus.ApplicationMemoryUsageLimit / 1024).ToString();
            // Free memory is the limit minus current usage, truncated to KB. With a limit of
            // 188,743,680 and usage of 100,000,000 bytes, 88,743,680 / 1024 = 86663.75, which is
            // reported as "86663".
            parameters[PARAM_MEMORY_FREE] = ((DeviceStatus.ApplicationMemoryUsageLimit - DeviceStatus.ApplicationCurrentMemoryUsage) / 1024).ToString();
            parameters[PARAM_DEVICE_MODEL] = DeviceStatus.DeviceName;
            parameters[PARAM_DEVICE_MANUFACTURER] = DeviceStatus.DeviceManufacturer;
            parameters[PARAM_DEVICE_FIRMWARE_VERSION] = DeviceStatus.DeviceFirmwareVersion;
            parameters[PARAM_DEVICE_HARDWARE_VERSION] = DeviceStatus.DeviceHardwareVersion;
            Analytics.log(EVENT_WARNING_LOW_MEM, parameters);
        }
        #endregion

        #region SharedPrefs methods
        private void incrementNumTimesAppOpened() {
            // Read, add one, write back, with 0 as the starting value when the key has never been
            // written.
            int numTimesAppOpened = sharedPrefs.getInt(SHARED_PREFS_ATTR_NUM_TIMES_APP_OPENED, 0);
            sharedPrefs.putInt(SHARED_PREFS_ATTR_NUM_TIMES_APP_OPENED, numTimesAppOpened + 1);
        }
        
        public int getNumTimesAppOpened() {
            // Public so callers can read the open count without logging. The value includes the
            // current launch once onOpenApp has run.
            return sharedPrefs.getInt(SHARED_PREFS_ATTR_NUM_TIMES_APP_OPENED, 0);
        }

        private void incrementNumTimesLevelPlayed(int world, int level) {
            // The per-level key is built the same way here and in getNumTimesLevelPlayed. Both
            // must agree, or reads would miss the written count.
            String key = formatAttrKeyNumTimesLevelPlayed(world, level);
            int numTimesLevelPlayed = sharedPrefs.getInt(key, 0);
            sharedPrefs.putInt(key, numTimesLevelPlayed + 1);
            // Every per-level increment also raises the total. The two counters therefore move
            // together on each onLoadRace, and the total is the sum of all per-level counts.
            incrementNumRaces();
        }

        private int getNumTimesLevelPlayed(int world, int level) {
            // A world and level never loaded returns 0 through the default, with no write.
            return sharedPrefs.getInt(formatAttrKeyNumTimesLevelPlayed(world, level), 0);
        }

        private void incrementNumRaces() {
            // Same read, add one and write pattern as the app-open counter, with its own key.
            int numTimesRaces = sharedPrefs.getInt(SHARED_PREFS_ATTR_NUM_RACES_SINGLE, 0);
            sharedPrefs.putInt(SHARED_PREFS_ATTR_NUM_RACES_SINGLE, numTimesRaces + 1);
        }

        public int getNumRaces() {
            // Public read of the total race count. onLoadRace also sends this value after
            // incrementing it.
            return sharedPrefs.getInt(SHARED_PREFS_ATTR_NUM_RACES_SINGLE, 0);
        }

        #region Util methods
        private static String formatAttrKeyNumTimesLevelPlayed(int world, int level) {
            // The "L" separator keeps keys unique. World 1, level 12 gives "W1L12", while world
            // 11, level 2 gives "W11L2". A negative id keeps its sign, so world -1, level 2 gives
            // "W-1L2". These keys start with "W" and a digit or sign, so they cannot match the
            // fixed keys above.
            return "W" + world.ToString() + "L" + level.ToString();
        }
        #endregion
        #endregion
    }
}
