using System;

namespace BikeraceWP.levels
{
    /// <summary>
    /// Helpers shared by the per-world level factories.
    /// </summary>
    class LevelFactory
    {
        /// <summary>
        /// Degrees to radians, e.g. 180 gives pi.
        /// </summary>
        public static float toRad(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }
    }
}
