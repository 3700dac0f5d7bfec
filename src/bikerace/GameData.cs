/*
 * Keeps the game's saved progress and settings as one tree of DataNode objects held in rootData.
 * The tree has child nodes for the shop (one node per bike plus a no-ads flag), for configuration
 * and for statistics, and one node per world, each holding one node per level. Most public
 * accessors first read rootData; when that throws NullReferenceException because nothing is
 * loaded, they reload from isolated storage through loadData and, if rootData is still null, build
 * a default tree with createInitialData. Mutators edit the tree in place and then call
 * persistData, which serializes the whole tree to a temporary file and swaps it in for the main
 * save file. Every member is marked Synchronized, so each locks on this instance and can call the
 * others freely, because the monitor is reentrant.
 */
using BikeraceWP.common;
using BikeraceWP.engine.data;
using BikeraceWP.levels;
using System;
using System.IO.IsolatedStorage;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;

namespace BikeraceWP.bikerace {
    /// <summary>
    /// The constructor loads nothing: rootData stays null until loadData runs or until the first
    /// accessor's recovery path fills it.
    /// </summary>
    public class GameData {

        /// <summary>
        /// Main save file in the application's isolated storage; _persistDataImpl replaces it only
        /// after the temporary file was written without an exception.
        /// </summary>
        private const string DATA_FILENAME = "BikeRace.dat";
        /// <summary>
        /// Scratch file that each save writes first and then renames to DATA_FILENAME.
        /// </summary>
        private const string DATA_FILENAME_TEMP = "BikeRace.temp";

        /// <summary>
        /// Key of the root node that createInitialData builds.
        /// </summary>
        private const string ROOT_KEY = "BikeRaceData";

        // shop
        private const string SHOP_KEY = "Shop";
        /// <summary>
        /// Shop-level flag, set to true when the shop node is first built.
        /// </summary>
        private const string SHOP_NO_ADS_LOCKED = "NoAdsUnlocked";

        /// <summary>
        /// Per-bike attributes; createInitialBikeData gives every new bike node locked true and
        /// selected false.
        /// </summary>
        private const string SHOP_BIKE_ATTR_LOCKED = "BikeLocked";
        private const string SHOP_BIKE_ATTR_SELECTED = "BikeSelected";

        private const string SHOP_BIKE_KEY_PREFIX = "Bike_";
        /// <summary>
        /// Child keys under the shop node, one per bike type that has a node; REGULAR has no node
        /// and is handled as always unlocked.
        /// </summary>
        private const string SHOP_BIKE_KEY_KIDS = "Bike_Kids";
        private const string SHOP_BIKE_KEY_SUPER = "Bike_Super";
        private const string SHOP_BIKE_KEY_GHOST = "Bike_Ghost";
        private const string SHOP_BIKE_KEY_GIRL = "Bike_Girl";
        private const string SHOP_BIKE_KEY_RETRO = "Bike_Retro";
        private const string SHOP_BIKE_KEY_ACROBATIC = "Bike_Acrobatic";
        private const string SHOP_BIKE_KEY_BRONZE = "Bike_Bronze";
        private const string SHOP_BIKE_KEY_NINJA = "Bike_Ninja";
        private const string SHOP_BIKE_KEY_FUTURE = "Bike_Future";
        private const string SHOP_BIKE_KEY_POLICE = "Bike_Police";
        private const string SHOP_BIKE_KEY_SILVER = "Bike_Silver";
        private const string SHOP_BIKE_KEY_BEAT = "Bike_Beat";
        private const string SHOP_BIKE_KEY_GOLD = "Bike_Gold";

        // world & levels
        private const string LEVEL_KEY_PREFIX = "Level_";
        /// <summary>
        /// Level attributes: the lock flag and the best star count, both first written by
        /// createInitialLevelData.
        /// </summary>
        private const string LEVEL_ATTR_LOCKED = "LevelLocked";
        private const string LEVEL_ATTR_NUM_STARS = "LevelNumStars";

        /// <summary>
        /// World node keys are this prefix plus the world number, for example "World_2"; level
        /// nodes under a world use LEVEL_KEY_PREFIX the same way, for example "Level_5".
        /// </summary>
        private const string WORLD_KEY_PREFIX = "World_";
        private const string WORLD_ATTR_LOCKED = "WorldLocked";
        /// <summary>
        /// Running total of a world's level stars, kept in step by setLevelNumStars and read
        /// directly by getWorldStars.
        /// </summary>
        private const string WORLD_ATTR_NUM_STARS = "WorldNumStars";

        // configuration options
        private const string CONFIG_KEY = "Config";
        /// <summary>
        /// Configuration attributes; the two volumes are integers, and a value of zero or below
        /// means that channel is off (see checkMusicAllowed).
        /// </summary>
        private const string CONFIG_ATTR_MUSIC_VOLUME = "MusicVolume";
        private const string CONFIG_ATTR_SOUND_EFFECTS_VOLUME = "SoundEffectsVolume";
        private const string CONFIG_ATTR_CAN_STOP_EXTERNAL_MUSIC = "CanStopExternalMusic";
        private const string CONFIG_ATTR_REMEMBER_CAN_STOP_CHOICE = "RememberCanStopChoice";
        private const string CONFIG_ATTR_PUSH = "Push";
        private const string CONFIG_ATTR_GHOST_SINGLE = "SingleGhost";
        /// <summary>
        /// Used both when building a new config node and when a read finds the volume attribute
        /// missing.
        /// </summary>
        private const int DEFAULT_MUSIC_VOLUME = 100;
        private const int DEFAULT_SOUND_EFFECTS_VOLUME = 100;

        // statistics
        private const string STATS_KEY = "Stats";
        /// <summary>
        /// Statistics counters, each initialised to zero in createInitialStatsData.
        /// </summary>
        private const string STATS_MULTIPLAYER_WINS_TOTAL = "WinsTotal";
        private const string STATS_MULTIPLAYER_WINS_CONSECUTIVE = "WinsConsecutive";
        private const string STATS_MULTIPLAYER_WINS_CONSECUTIVE_BEST = "WinsConsecutiveBest";
        private const string STATS_MULTIPLAYER_PENDING_SMS = "PendSMS";
        private const string STATS_MULTIPLAYER_PENDING_EMAIL = "PendEmail";
        private const string STATS_MULTIPLAYER_RETRIES = "Retries";

        /// <summary>
        /// The whole saved tree, null until loaded or created. Volatile so that a tree swapped in
        /// by loadData or createInitialData is seen by other threads on their next read.
        /// </summary>
        private volatile DataNode rootData;

		/// <summary>
		/// Written to the SingleGhost config attribute only when a new config node is built.
		/// </summary>
		private bool defaultBestTimeGhostConfig = false;

		public GameData(bool defaultBestTimeGhostConfig)
        {
			this.defaultBestTimeGhostConfig = defaultBestTimeGhostConfig;
		}

        /*
                PUBLIC METHODS
         */

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkBikeLocked(Bike.BikeType type) {

            // Reports whether a bike is still locked. A null rootData makes the getChild call
            // throw, which logs a warning, reloads from storage and falls back to a default tree.
            DataNode shopData = null;

            try
            {
                shopData = rootData.getChild(SHOP_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkBikeLocked");

				// The reload can still leave rootData null when the file has nothing usable, hence
				// the check below.
				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                shopData = rootData.getChild(SHOP_KEY);
            }

            // Maps the enum value to its shop key; SPAM uses Bike_Future and COP uses Bike_Police.
            // REGULAR and any unlisted value return false at once, so they never count as locked.
            string nodeKey = null;
            switch(type) {
                case Bike.BikeType.KIDS:
                    nodeKey = SHOP_BIKE_KEY_KIDS;
                    break;
                case Bike.BikeType.GHOST:
                    nodeKey = SHOP_BIKE_KEY_GHOST;
                    break;
                case Bike.BikeType.SUPER:
                    nodeKey = SHOP_BIKE_KEY_SUPER;
                    break;
                case Bike.BikeType.GIRL:
                    nodeKey = SHOP_BIKE_KEY_GIRL;
                    break;
                case Bike.BikeType.RETRO:
                    nodeKey = SHOP_BIKE_KEY_RETRO;
                    break;
                case Bike.BikeType.ACROBATIC:
                    nodeKey = SHOP_BIKE_KEY_ACROBATIC;
                    break;
                case Bike.BikeType.BRONZE:
                    nodeKey = SHOP_BIKE_KEY_BRONZE;
                    break;
                case Bike.BikeType.NINJA:
                    nodeKey = SHOP_BIKE_KEY_NINJA;
                    break;
                case Bike.BikeType.SPAM:
                    nodeKey = SHOP_BIKE_KEY_FUTURE;
                    break;
                case Bike.BikeType.COP:
                    nodeKey = SHOP_BIKE_KEY_POLICE;
                    break;
                case Bike.BikeType.SILVER:
                    nodeKey = SHOP_BIKE_KEY_SILVER;
                    break;
                case Bike.BikeType.BEAT:
                    nodeKey = SHOP_BIKE_KEY_BEAT;
                    break;
                case Bike.BikeType.GOLD:
                    nodeKey = SHOP_BIKE_KEY_GOLD;
                    break;
                case Bike.BikeType.REGULAR:
                default:
                    return false;
            }

            DataNode bikeData = null;
            bool retVal = true; // completely locked until proven otherwise

            // A missing bike node shows up as NullReferenceException on the getBoolean call; a
            // locked, unselected node is then added to the shop so later calls find it. This
            // change stays in memory; nothing is saved here.
            try
            {
                bikeData = shopData.getChild(nodeKey);
                retVal = bikeData.getBoolean(SHOP_BIKE_ATTR_LOCKED);
            }
            catch (NullReferenceException)
            {
                bikeData = createInitialBikeData(nodeKey);
                shopData.addChild(bikeData);
                retVal = true; // default LOCKED
            }
            return retVal;
        }

        /// <summary>
        /// Returns a level's lock flag from its World_n and Level_m nodes. When the world or level
        /// node cannot be read, level 1 counts as unlocked and every other level as locked, for
        /// example (3, 1) gives false and (3, 4) gives true. Nothing is created or saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkLevelLocked(int worldID, int levelID) {

            DataNode worldData = null;
            DataNode levelData = null;

            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkLevelLocked");

				// Same reload-then-default recovery as in checkBikeLocked.
				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }

            try
            {
                levelData = worldData.getChild(LEVEL_KEY_PREFIX + levelID);
                return levelData.getBoolean(LEVEL_ATTR_LOCKED);
            }
            catch (NullReferenceException)
            {
                // the first level of a world is the only level allowed to be initially unlocked
                if (levelID == 1)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns a world's lock flag. Unlike checkLevelLocked, the recovery path also adds a
        /// default world node if the reloaded tree lacks this world, and that node stays in memory
        /// without being saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkWorldLocked(int worldID) {

            DataNode worldData = null;

            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkWorldLocked");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);

                if (worldData == null)
                {
                    rootData.addChild(createInitialWorldData(WORLD_KEY_PREFIX + worldID));
                }
            }

            // Looked up again because the recovery branch may have just added the node. If the
            // read still fails, world 1 reports unlocked and any other world reports locked.
            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
                return worldData.getBoolean(WORLD_ATTR_LOCKED);
            }
            catch (NullReferenceException)
            {
                // first world (1) is the only world allowed to be initially unlocked
                if (worldID == 1)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the best star count stored for a level, or 0 when the world or level node cannot
        /// be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getLevelNumStars(int worldID, int levelID) {

            DataNode worldData = null;

            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at getLevelNumStars");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }

            try
            {
                DataNode levelData = worldData.getChild(LEVEL_KEY_PREFIX + levelID);
                return levelData.getInteger(LEVEL_ATTR_NUM_STARS);
            }
            catch (NullReferenceException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sums the stored per-world totals for worlds 1 through WorldFactory.NUM_WORLDS, with a
        /// missing world adding 0. With three worlds holding 10, 4 and 0 stars the result is 14.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getTotalStarsAcquired() {
            int retVal = 0;
            for (int i = 1; i <= WorldFactory.NUM_WORLDS; i++) {
                retVal += this.getWorldStars(i);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the running total kept on the world node rather than adding up its levels. A null
        /// rootData or a missing world gives 0 without any reload.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getWorldStars(int worldID) {
            try
            {
                return rootData.getChild(WORLD_KEY_PREFIX + worldID).getInteger(WORLD_ATTR_NUM_STARS);
            }
            catch (NullReferenceException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Records a star result only if it beats the stored one, and adds the difference to the
        /// world total so that WORLD_ATTR_NUM_STARS stays equal to the sum of the world's levels.
        /// Unlike the readers, this method has no null recovery, so the world and level nodes must
        /// already exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setLevelNumStars(int worldID, int levelID, int numStars) {

            DataNode worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            DataNode levelData = worldData.getChild(LEVEL_KEY_PREFIX + levelID);

            int prevStars = levelData.getInteger(LEVEL_ATTR_NUM_STARS);

            // Example: the level holds 2 and the world holds 10, and the new result is 3;
            // plusStars is 1, so the level becomes 3 and the world 11. A result of 1 or 2 leaves
            // both unchanged.
            if (numStars > prevStars) {

                int prevWorldStars = worldData.getInteger(WORLD_ATTR_NUM_STARS);
                int plusStars = numStars - prevStars;

                prevWorldStars += plusStars;

                levelData.putInteger(LEVEL_ATTR_NUM_STARS, numStars);
                worldData.putInteger(WORLD_ATTR_NUM_STARS, prevWorldStars);
            }

            // Saves even when the new result did not beat the old one.
            persistData();
        }

        /// <summary>
        /// Makes one bike the selected one. It first clears the selected flag on all thirteen bike
        /// nodes and then sets it on the chosen bike, so at most one node carries true. The
        /// clearing pass also restores the shop: any missing bike node is recreated locked and
        /// unselected.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSelectedBike(Bike.BikeType type) {

            DataNode shopData = null;

            try
            {
                shopData = rootData.getChild(SHOP_KEY);
            }
            catch (NullReferenceException)
            {
                // This recovery reloads and falls back to defaults like the readers, but logs no
                // warning.
                loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                shopData = rootData.getChild(SHOP_KEY);
            }

            // Each bike is cleared in its own try block, so one missing node does not stop the
            // others from being cleared.
            try
            {
                shopData.getChild(SHOP_BIKE_KEY_KIDS).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_KIDS));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_GHOST).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_GHOST));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_SUPER).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_SUPER));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_GIRL).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_GIRL));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_RETRO).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_RETRO));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_ACROBATIC).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_ACROBATIC));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_BRONZE).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_BRONZE));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_NINJA).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_NINJA));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_FUTURE).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_FUTURE));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_POLICE).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_POLICE));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_SILVER).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_SILVER));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_BEAT).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_BEAT));
            }

            try
            {
                shopData.getChild(SHOP_BIKE_KEY_GOLD).putBoolean(SHOP_BIKE_ATTR_SELECTED, false);
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_GOLD));
            }

            // finally set the selected attribute
            switch (type)
            {
                // The clearing pass above added any node that was missing, so each lookup here
                // finds a node to flag.
                case Bike.BikeType.KIDS:
                    shopData.getChild(SHOP_BIKE_KEY_KIDS).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.SUPER:
                    shopData.getChild(SHOP_BIKE_KEY_SUPER).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.GHOST:
                    shopData.getChild(SHOP_BIKE_KEY_GHOST).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.GIRL:
                    shopData.getChild(SHOP_BIKE_KEY_GIRL).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.RETRO:
                    shopData.getChild(SHOP_BIKE_KEY_RETRO).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.ACROBATIC:
                    shopData.getChild(SHOP_BIKE_KEY_ACROBATIC).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.BRONZE:
                    shopData.getChild(SHOP_BIKE_KEY_BRONZE).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.NINJA:
                    shopData.getChild(SHOP_BIKE_KEY_NINJA).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.SPAM:
                    shopData.getChild(SHOP_BIKE_KEY_FUTURE).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.COP:
                    shopData.getChild(SHOP_BIKE_KEY_POLICE).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.SILVER:
                    shopData.getChild(SHOP_BIKE_KEY_SILVER).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.BEAT:
                    shopData.getChild(SHOP_BIKE_KEY_BEAT).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                case Bike.BikeType.GOLD:
                    shopData.getChild(SHOP_BIKE_KEY_GOLD).putBoolean(SHOP_BIKE_ATTR_SELECTED, true);
                    break;
                // REGULAR and unlisted values leave every bike flag false; that all-false state is
                // how REGULAR is recorded as selected.
                case Bike.BikeType.REGULAR:
                // always unlocked
                default:
                    break;
            }

            persistData();
        }

        /// <summary>
        /// Clears a level's lock flag and saves. If the level node cannot be found, the write is
        /// skipped without any report, but the save still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void unlockLevel(int worldID, int levelID) {
            DataNode worldData = null;

            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }
            catch (NullReferenceException)
            {
                loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }

            DataNode levelData = null;

            try
            {
                levelData = worldData.getChild(LEVEL_KEY_PREFIX + levelID);
                levelData.putBoolean(LEVEL_ATTR_LOCKED, false);
            }
            catch (NullReferenceException)
            {
            }

            persistData();
        }

        /// <summary>
        /// Shared body of unlockWorld and lockWorld. It makes sure the world node exists, adding a
        /// default one if the reloaded tree lacks it, then writes the lock flag and saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void changeWorldState(int worldID, bool locked) {
            DataNode worldData = null;

            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at unlockWorld");

                loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);

                if (worldData == null)
                {
                    rootData.addChild(createInitialWorldData(WORLD_KEY_PREFIX + worldID));
                }
            }

            // Fetched again since the recovery branch may have added the node; if the write still
            // fails, a new default world is added and the flag is written on it instead.
            try
            {
                worldData = rootData.getChild(WORLD_KEY_PREFIX + worldID);
                worldData.putBoolean(WORLD_ATTR_LOCKED, locked);
            }
            catch (NullReferenceException)
            {
                DataNode newWorldData = createInitialWorldData(WORLD_KEY_PREFIX + worldID);
                rootData.addChild(newWorldData);

                newWorldData.putBoolean(WORLD_ATTR_LOCKED, locked);
            }

            persistData();
        }

        /// <summary>
        /// Also used by createInitialData to open world 1 in a fresh tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void unlockWorld(int worldID) {
            this.changeWorldState(worldID, false);
        }

        /// <summary>
        /// Sets the world's lock flag back to true and saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void lockWorld(int worldID) {
            this.changeWorldState(worldID, true);
        }

        /// <summary>
        /// Returns false only when the stored sound-effects volume is zero or negative. A missing
        /// attribute counts as the default 100 and is written back through setSoundFXVolume, which
        /// also applies it to the audio component and saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkSoundEffectsAllowed() {

            DataNode configData = null;
            int volumeSettings = -1;
            bool retVal = true;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
                (Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkSoundEffectsAllowed");

                loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                volumeSettings = configData.getInteger(CONFIG_ATTR_SOUND_EFFECTS_VOLUME);
            }
            catch (NullReferenceException)
            {
                volumeSettings = DEFAULT_SOUND_EFFECTS_VOLUME;
                this.setSoundFXVolume(DEFAULT_SOUND_EFFECTS_VOLUME);
            }

            // Example: a stored 0 or -5 gives false, while 1 or 100 gives true.
            if (volumeSettings <= 0)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Same rule for the music volume: zero or below means music is off. A missing value is
        /// stored as 100 and the file is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkMusicAllowed() {

            DataNode configData = null;
            int volumeSettings = -1;
            bool retVal = true;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkMusicAllowed");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                volumeSettings = configData.getInteger(CONFIG_ATTR_MUSIC_VOLUME);
            }
            catch (NullReferenceException)
            {
                volumeSettings = DEFAULT_MUSIC_VOLUME;
                this.setMusicVolume(DEFAULT_MUSIC_VOLUME);
                persistData();
            }

            if (volumeSettings <= 0)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the CanStopExternalMusic flag. A missing attribute is treated as false, written
        /// back and saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkCanStopExternalMusic() {

            DataNode configData = null;
            bool canStop = false;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkCanStopExternalMusic");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                canStop = configData.getBoolean(CONFIG_ATTR_CAN_STOP_EXTERNAL_MUSIC);
            }
            catch (NullReferenceException)
            {
                canStop = false;
                this.setCanStopExternalMusic(canStop);
                persistData();
            }

            return canStop;
        }

        /// <summary>
        /// Reads the RememberCanStopChoice flag, with the same false-write-and-save handling when
        /// it is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkRememberCanStopChoice() {

            DataNode configData = null;
            bool remember = false;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkRememberCanStopChoice");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                remember = configData.getBoolean(CONFIG_ATTR_REMEMBER_CAN_STOP_CHOICE);
            }
            catch (NullReferenceException)
            {
                remember = false;
                this.setRememberCanStopChoice(remember);
                persistData();
            }

            return remember;
        }

        /// <summary>
        /// Returns the stored music volume as is, with no clamping. A missing value is replaced by
        /// 100, stored and saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getMusicVolume() {

            DataNode configData = null;
            int volumeSettings = -1;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at getMusicVolume");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                volumeSettings = configData.getInteger(CONFIG_ATTR_MUSIC_VOLUME);
            }
            catch (NullReferenceException)
            {
                volumeSettings = DEFAULT_MUSIC_VOLUME;
                this.setMusicVolume(DEFAULT_MUSIC_VOLUME);
                persistData();
            }

            return volumeSettings;
        }

        /// <summary>
        /// Returns the stored sound-effects volume; a missing value becomes 100 through
        /// setSoundFXVolume, which also applies it to the audio component.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getSoundFXVolume() {

            DataNode configData = null;
            int volumeSettings = -1;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at getSoundFXVolume");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                configData = rootData.getChild(CONFIG_KEY);
            }

            try
            {
                volumeSettings = configData.getInteger(CONFIG_ATTR_SOUND_EFFECTS_VOLUME);
            }
            catch (NullReferenceException)
            {
                volumeSettings = DEFAULT_SOUND_EFFECTS_VOLUME;
                this.setSoundFXVolume(DEFAULT_SOUND_EFFECTS_VOLUME);
                persistData();
            }

            return volumeSettings;
        }

        /// <summary>
        /// Stores the music volume and saves. Its recovery differs from the readers: after the
        /// reload, if Config still cannot be read, whether because rootData is null or because the
        /// loaded tree lacks that node, it rebuilds the whole default tree and replaces what was
        /// loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setMusicVolume(int volume) {

            DataNode configData = null;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				loadData();
                try {
                    configData = rootData.getChild(CONFIG_KEY);
                } catch (NullReferenceException) {
                    createInitialData();
                    configData = rootData.getChild(CONFIG_KEY);
                }
            }

            configData.putInteger(CONFIG_ATTR_MUSIC_VOLUME, volume);
            persistData();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSoundFXVolume(int volume) {
            DataNode configData = null;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				loadData();
                try {
                    configData = rootData.getChild(CONFIG_KEY);
                } catch (NullReferenceException) {
                    createInitialData();
                    configData = rootData.getChild(CONFIG_KEY);
                }
            }

            // Besides being stored, the new level is applied to the audio component at once;
            // setMusicVolume makes no such call.
            configData.putInteger(CONFIG_ATTR_SOUND_EFFECTS_VOLUME, volume);
            (Application.Current as App).getAudio().setSoundFXVolume(volume);
            persistData();
        }

        /// <summary>
        /// Stores the CanStopExternalMusic flag with the same recovery as setMusicVolume, then
        /// saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setCanStopExternalMusic(bool canStop) {

            DataNode configData = null;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				loadData();
                try {
                    configData = rootData.getChild(CONFIG_KEY);
                } catch (NullReferenceException) {
                    createInitialData();
                    configData = rootData.getChild(CONFIG_KEY);
                }
            }

            configData.putBoolean(CONFIG_ATTR_CAN_STOP_EXTERNAL_MUSIC, canStop);
            persistData();
        }

        /// <summary>
        /// Stores the RememberCanStopChoice flag with the same recovery as setMusicVolume, then
        /// saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setRememberCanStopChoice(bool remember) {

            DataNode configData = null;

            try
            {
                configData = rootData.getChild(CONFIG_KEY);
            }
            catch (NullReferenceException)
            {
				loadData();
                try {
                    configData = rootData.getChild(CONFIG_KEY);
                } catch (NullReferenceException) {
                    createInitialData();
                    configData = rootData.getChild(CONFIG_KEY);
                }
            }

            configData.putBoolean(CONFIG_ATTR_REMEMBER_CAN_STOP_CHOICE, remember);
            persistData();
        }

        /// <summary>
        /// Only the GIRL and ACROBATIC flags are read, in that order. If neither is true the result
        /// is REGULAR, even when some other bike node carries the selected flag. A missing GIRL or
        /// ACROBATIC node is recreated unselected and reading goes on; nothing is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Bike.BikeType checkSelectedBike() {

            // order is inverse of default selected bike

            DataNode shopData = null;

            try
            {
                shopData = rootData.getChild(SHOP_KEY);
            }
            catch (NullReferenceException)
            {
                loadData();
                try {
                    shopData = rootData.getChild(SHOP_KEY);
                } catch (NullReferenceException) {
                    createInitialData();
                    shopData = rootData.getChild(SHOP_KEY);
                }
            }

            try
            {
				// priority over others
				if (shopData.getChild(SHOP_BIKE_KEY_GIRL).getBoolean(SHOP_BIKE_ATTR_SELECTED))
                {
					return Bike.BikeType.GIRL;
				}
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_GIRL));
            }

            try
            {
				// priority over REGULAR/default
				if (shopData.getChild(SHOP_BIKE_KEY_ACROBATIC).getBoolean(SHOP_BIKE_ATTR_SELECTED))
                {
					return Bike.BikeType.ACROBATIC;
				}
            }
            catch (NullReferenceException)
            {
                shopData.addChild(createInitialBikeData(SHOP_BIKE_KEY_ACROBATIC));
            }

            return Bike.BikeType.REGULAR;
        }

        /// <summary>
        /// Clears a bike's lock flag through changeBikeState and saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void unlockBike(Bike.BikeType type) {
            this.changeBikeState(type, false);
        }

        /// <summary>
        /// Sets a bike's lock flag through changeBikeState and saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void lockBike(Bike.BikeType type) {
            this.changeBikeState(type, true);
        }

        /// <summary>
        /// Only GIRL and ACROBATIC are mapped to a shop node here. For any other type bikeData
        /// stays null, nothing is written, and the file is still saved. The null check also skips
        /// the write when one of those two nodes is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void changeBikeState(Bike.BikeType type, bool locked) {

            DataNode shopData = null;

            try
            {
                shopData = rootData.getChild(SHOP_KEY);
            }
            catch (NullReferenceException)
            {
				(Application.Current as App).getAnalytics().onWarning(GetType().ToString(), "Null pointer at checkBikeLocked");

				loadData();

                if (rootData == null)
                {
                    createInitialData();
                }

                shopData = rootData.getChild(SHOP_KEY);
            }

            DataNode bikeData = null;

            switch (type)
            {
                case Bike.BikeType.GIRL:
                    bikeData = shopData.getChild(SHOP_BIKE_KEY_GIRL);
                    break;
                case Bike.BikeType.ACROBATIC:
                    bikeData = shopData.getChild(SHOP_BIKE_KEY_ACROBATIC);
                    break;
                case Bike.BikeType.REGULAR:
                // always unlocked
                default:
                    break;
            }

            if (bikeData != null)
            {
                bikeData.putBoolean(SHOP_BIKE_ATTR_LOCKED, locked);
            }

            persistData();
        }

        /*
                PRIVATE METHODS
         */

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void createInitialData()
        {
            // Builds a fresh default tree and assigns it to rootData, replacing any loaded tree.
            // rootData is set before the children are added because the calls at the end read it.
            rootData = new DataNode(ROOT_KEY);

            rootData.addChild(createInitialShopData());
            rootData.addChild(createInitialConfigData());
            rootData.addChild(createInitialStatsData());
            // Adds one world node for each number from 1 to NUM_WORLDS, each locked unless the
            // everything-unlocked build flag is set.
            for (int i = 1; i <= WorldFactory.NUM_WORLDS; i++) {
                rootData.addChild(createInitialWorldData(WORLD_KEY_PREFIX + i));
            }

            // Each of these calls saves the file, and they run while this thread already holds the
            // monitor, which the reentrant lock allows. Level 1 is already unlocked by
            // createInitialLevelData, and setSelectedBike with REGULAR leaves every bike flag
            // false.
            this.unlockWorld(1);
            this.unlockLevel(1, 1);
            this.setSelectedBike(Bike.BikeType.REGULAR);

            // Final save of the complete tree.
            persistData();
        }

        /// <summary>
        /// Builds a level node with zero stars. Only the first level of a world starts unlocked,
        /// unless MainConfig reports the everything-unlocked version, where every level starts
        /// unlocked; for example, in a normal build isFirstLevel false gives locked true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialLevelData(string levelName, bool isFirstLevel) {
            DataNode newNode = new DataNode(levelName);

            bool levelLocked = !isFirstLevel;

            if (MainConfig.isEverythingUnlockedVersion()) {
              levelLocked = false;
            }

            newNode.putBoolean(LEVEL_ATTR_LOCKED, levelLocked);
            newNode.putInteger(LEVEL_ATTR_NUM_STARS, 0);

            return newNode;
        }

        /// <summary>
        /// Builds the shop node with one locked, unselected child per bike key and the no-ads flag
        /// set to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialShopData()
        {
            DataNode newNode = new DataNode(SHOP_KEY);

            // bikes

            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_KIDS));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_SUPER));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_GHOST));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_GIRL));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_RETRO));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_ACROBATIC));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_BRONZE));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_NINJA));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_POLICE));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_FUTURE));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_SILVER));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_BEAT));
            newNode.addChild(createInitialBikeData(SHOP_BIKE_KEY_GOLD));

            // upsell-related data

            newNode.putBoolean(SHOP_NO_ADS_LOCKED, true);

            return newNode;
        }

        /// <summary>
        /// Builds a world node with a zero star total and World.LEVELS_PER_WORLD level nodes named
        /// Level_1 upward, where only Level_1 is marked as the first level. The world starts locked
        /// except in the everything-unlocked build.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialWorldData(string worldName)
        {
            DataNode newNode = new DataNode(worldName);

            bool worldLocked = true;
            if (MainConfig.isEverythingUnlockedVersion())
            {
                //ensure world is unlocked
                worldLocked = false;
            }
            newNode.putBoolean(WORLD_ATTR_LOCKED, worldLocked);
            newNode.putInteger(WORLD_ATTR_NUM_STARS, 0);

            for (int i = 1; i <= World.LEVELS_PER_WORLD; i++)
            {
                newNode.addChild(createInitialLevelData(LEVEL_KEY_PREFIX + i, i == 1));
            }

            return newNode;
        }

        /// <summary>
        /// Builds the statistics node with all six counters at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialStatsData()
        {
            DataNode newNode = new DataNode(STATS_KEY);
            newNode.putInteger(STATS_MULTIPLAYER_WINS_TOTAL, 0);
            newNode.putInteger(STATS_MULTIPLAYER_WINS_CONSECUTIVE, 0);
            newNode.putInteger(STATS_MULTIPLAYER_WINS_CONSECUTIVE_BEST, 0);
            newNode.putInteger(STATS_MULTIPLAYER_PENDING_SMS, 0);
            newNode.putInteger(STATS_MULTIPLAYER_PENDING_EMAIL, 0);
            newNode.putInteger(STATS_MULTIPLAYER_RETRIES, 0);

            return newNode;
		}

        /// <summary>
        /// Builds a bike node that starts locked and unselected; REGULAR has no node, so this never
        /// applies to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialBikeData(string bikeName)
        {
            DataNode newNode = new DataNode(bikeName);

            newNode.putBoolean(SHOP_BIKE_ATTR_LOCKED, true);
            newNode.putBoolean(SHOP_BIKE_ATTR_SELECTED, false);

            return newNode;
        }

        /// <summary>
        /// Builds the config node: both volumes at 100, both external-music flags false, push on,
        /// and the single-ghost flag taken from the constructor argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private DataNode createInitialConfigData()
        {
            DataNode newNode = new DataNode(CONFIG_KEY);

            // max volume by default
            newNode.putInteger(CONFIG_ATTR_MUSIC_VOLUME, DEFAULT_MUSIC_VOLUME);
            newNode.putInteger(CONFIG_ATTR_SOUND_EFFECTS_VOLUME, DEFAULT_SOUND_EFFECTS_VOLUME);
            newNode.putBoolean(CONFIG_ATTR_CAN_STOP_EXTERNAL_MUSIC, false);
            newNode.putBoolean(CONFIG_ATTR_REMEMBER_CAN_STOP_CHOICE, false);
            newNode.putBoolean(CONFIG_ATTR_PUSH, true);
			newNode.putBoolean(CONFIG_ATTR_GHOST_SINGLE, defaultBestTimeGhostConfig);

            return newNode;
        }

        /// <summary>
        /// Replaces rootData with the tree read from the main save file. OpenOrCreate makes an
        /// empty file when none exists instead of raising FileNotFoundException, and callers check
        /// rootData for null afterwards and build defaults if needed. Load errors caught below are
        /// reported to analytics and leave rootData unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void loadData()
        {
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication();
            
            try
            {
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(DATA_FILENAME, FileMode.OpenOrCreate, isoFile))
                {
                    // The as cast gives null rather than throwing if the result is not a DataNode.
                    rootData = JSONNETSerializationHelper.Deserialize(isoStream, typeof(DataNode)) as DataNode;
                }
            }
            catch (FileLoadException e)
            {
				(Application.Current as App).getAnalytics().onDataLoadError(e);
            }
            catch (FileNotFoundException)
            {
                // Builds defaults here, which also writes a new save file.
                this.createInitialData();
            }
            catch (IOException e)
            {
				(Application.Current as App).getAnalytics().onDataLoadError(e);
            }
        }

        /// <summary>
        /// Single entry point for saving; each mutator ends with this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void persistData()
        {
            _persistDataImpl();
        }

        // this should only be called from the synchronized method persistData
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _persistDataImpl()
        {
            // tempWriteOK records whether the whole tree reached the temporary file. The main file
            // is touched only when it did, so a failed serialization leaves the previous save in
            // place.
            bool tempWriteOK = true;
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication();

            try
            {
                // FileMode.Create truncates any temp file left over from an earlier attempt before
                // writing.
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(DATA_FILENAME_TEMP, FileMode.Create, isoFile))
                {
                    JSONNETSerializationHelper.Serialize(isoStream, rootData);
                }
            }
            catch (FileNotFoundException e)
            {
				(Application.Current as App).getAnalytics().onDataSaveError(e);
                tempWriteOK = false;
            }
            catch (IOException e)
            {
				(Application.Current as App).getAnalytics().onDataSaveError(e);
                tempWriteOK = false;
            }
            catch (NullReferenceException e)
            {
				(Application.Current as App).getAnalytics().onDataSaveError(e);
                tempWriteOK = false;
            }
            catch (Exception e)
            {
                (Application.Current as App).getAnalytics().onDataSaveError(e);
                tempWriteOK = false;
            }

            // Every exception in the write, including serializer errors caught by the final
            // general catch, is reported and marks the write as failed.
            if (tempWriteOK)
            {
                try
                {
                    // IsolatedStorageFile.MoveFile does not overwrite an existing destination, so
                    // the old save is deleted first. Failures in this swap are only reported.
                    isoFile.DeleteFile(DATA_FILENAME);
                    isoFile.MoveFile(DATA_FILENAME_TEMP, DATA_FILENAME);
                }
                catch (Exception e)
                {
                    (Application.Current as App).getAnalytics().onDataSaveError(e);
                }
            }
            // Releases the store handle taken at the start; every exception above is caught, so
            // this line is reached on each path.
            isoFile.Dispose();
        }
    }
}
