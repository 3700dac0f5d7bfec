/*
 * Holds one world's levels and hands them out by zero-based index, throwing for any index outside
 * the array.
 */
using System;
namespace BikeraceWP.levels
{
    class World
    {
        public const int LEVELS_PER_WORLD = 8;
        private Level[] levels;
        public World(Level[] levels)
        {
            this.levels = levels;
        }
        public Level getLevel(int levelID)
        {
            if (levelID >= levels.Length || levelID < 0) throw new ArgumentOutOfRangeException("Invalid value: " + levelID);
            return levels[levelID];
        }
    }
}
