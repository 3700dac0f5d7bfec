/*
 * Names the numeric world IDs and builds the playable worlds. createWorlds calls the builders for
 * worlds 1 to 6 in order, and each builder wraps the levels from its LevelFactoryWorld class in a
 * World. As a result, world ID n sits at array index n-1.
 */
using System.Collections.Generic;
namespace BikeraceWP.levels
{
    class WorldFactory
    {
        /// <summary>
        /// IDs 7 to 14 are only declared here; createWorlds builds worlds 1 to 6.
        /// </summary>
        public static class WorldsIDs
        {
            public const int DESERT = 1;
            public const int ARTIC = 2;
            public const int DUNES = 3;
            public const int HILLS = 4;
            public const int BEACH = 5;
            public const int SAVANNA = 6;
            public const int DESERT_2 = 7;
            public const int ARTIC_2 = 8;
            public const int DUNES_2 = 9;
            public const int HILLS_2 = 10;
            public const int BEACH_2 = 11;
            public const int SAVANNA_2 = 12;
            public const int HOLIDAY = 13;
            public const int HOLIDAY_2 = 14;
        }

        public static class WorldsPacksIDs
        {
            public const int HOLIDAY_PACK = -1;
        }

        /// <summary>
        /// Count of the worlds createWorlds builds. Here it only sets the list's starting capacity,
        /// so adding a world also needs its own builder call.
        /// </summary>
        public const int NUM_WORLDS = 6;
        public static World[] createWorlds()
        {
            List<World> result = new List<World>(NUM_WORLDS);
            result.Add(createWorld_1());
            result.Add(createWorld_2());
            result.Add(createWorld_3());
            result.Add(createWorld_4());
            result.Add(createWorld_5());
            result.Add(createWorld_6());
            return result.ToArray();
        }

        private static World createWorld_1()//desert
        {
            return new World(LevelFactoryWorld1.createLevels());
        }

        private static World createWorld_2()//artic
        {
            return new World(LevelFactoryWorld2.createLevels());
        }

        private static World createWorld_3()//dunes
        {
            return new World(LevelFactoryWorld3.createLevels());
        }

        private static World createWorld_4()//hills
        {
            return new World(LevelFactoryWorld4.createLevels());
        }

        private static World createWorld_5()//beach
        {
            return new World(LevelFactoryWorld5.createLevels());
        }

        private static World createWorld_6()//savanna
        {
            return new World(LevelFactoryWorld6.createLevels());
        }
        private static World createWorld_7()
        {
            return new World(LevelFactoryWorld7.createLevels());
        }
    }
}
