/*
 * A level pairs its track boards with three star time limits and turns a finishing time into a
 * star count and the time needed for the next star. Times are compared at hundredths, and when the
 * configuration switch is on the boards are grouped by position as the level is set up.
 */
using System;
using BikeraceWP.bikerace;

namespace BikeraceWP.levels
{

    internal class Level
    {

        public const int STARS_PER_LEVEL = 3;
        public LevelBoards boards;
        protected float[] starsTimes = new float[STARS_PER_LEVEL];

        public Level(LevelBoards levelBoards, float[] starsTimes)
        {
            setBoards(levelBoards);
            setStarsTimes(starsTimes);
        }

        /// <summary>
        /// Returns the limit for the next star, or 0 when all stars are earned: limits {30,25,20}
        /// and time 24 give 2 stars and return 20.
        /// </summary>
        public float checkNextStarTime(float time)
        {
            int stars = checkNumStars(time);
            if (stars == STARS_PER_LEVEL) { return 0; }
            return starsTimes[stars];
        }

        public int checkNumStars(float time)
        {
            for (int i = 0; i < STARS_PER_LEVEL; i++)
            {
                // Both sides are truncated to hundredths, so 20.004 against a limit of 20 compares
                // 2000 with 2000 and still meets it.
                if ((int)(100 * starsTimes[i]) < (int)(100 * time))
                {
                    return i;
                }
            }
            return STARS_PER_LEVEL;
        }

        public LevelBoards getBoards()
        {
            return boards;
        }

        protected void setBoards(LevelBoards boards)
        {
            if (boards == null) { throw new ArgumentNullException("Boards cannot be null!"); }

            this.boards = boards;

            if (MainConfig.usePhysicsOptimization()) {
                this.boards.optimize();
            }
        }

        protected void setStarsTimes(float[] starsTimes)
        {
            if (starsTimes == null) { throw new ArgumentNullException("Stars times cannot be null!"); }
            // Exactly STARS_PER_LEVEL limits are required, and the array is kept by reference, not
            // copied.
            if (starsTimes.Length != STARS_PER_LEVEL) { throw new ArgumentException("Incorrect stars times format!"); }
            this.starsTimes = starsTimes;
        }

    }
}
