/*
 * Checks level geometry and scoring: finding boards after optimize, fitting the camera to a
 * level's area, the built-in worlds, and star times. boardsFromZeroTo lays out a row of unit-wide
 * boards whose right ends rise to 0, 0.5 or 1 in turn, so the row has width and some height.
 */
using System;
using BikeraceWP.bikerace;
using BikeraceWP.common;
using BikeraceWP.levels;
using Xunit;

namespace BikeraceWP.Tests
{
    public class LevelRulesTests
    {
        private static LevelBoards boardsFromZeroTo(int count)
        {
            LevelBoards boards = new LevelBoards();
            for (int i = 0; i < count; i++)
                boards.addBoard(new Board(new Vector2D(i, 0), new Vector2D(i + 1, 0.5f * (i % 3))));
            return boards;
        }

        [Fact]
        public void NearestBoardsAreTheGroupsOverlappingTheBox()
        {
            LevelBoards boards = boardsFromZeroTo(200);
            boards.optimize();
            LevelBoards near = new LevelBoards();

            // The box covers only boards 100 and 101. The check accepts any board from 60 to 140,
            // so boards come back by nearby group rather than one by one.
            boards.getNearestBoards(new RectF(100.2f, -1f, 101.5f, 1f), near);
            Assert.InRange(near.getNumBoards(), 1, 80);
            bool holdsBoardAt100 = false;
            for (int i = 0; i < near.getNumBoards(); i++)
            {
                Assert.InRange(near.getBoard(i).v1.x, 60f, 140f);
                holdsBoardAt100 |= near.getBoard(i).v1.x == 100f;
            }
            Assert.True(holdsBoardAt100);

            // near still holds the previous result here, so an empty count shows that each call
            // replaces its contents rather than adding to them.
            boards.getNearestBoards(new RectF(500f, -1f, 501f, 1f), near);
            Assert.Equal(0, near.getNumBoards());
            boards.getNearestBoards(new RectF(-1000f, -1000f, 1000f, 1000f), near);
            Assert.Equal(200, near.getNumBoards());
        }

        [Fact]
        public void CameraCentresOnAndScalesToTheLevelArea()
        {
            Camera camera = new Camera();
            // A level's area has its top above its bottom, so its height is negative.
            camera.setLimitsAndLookAll(new RectF(0f, 2f, 19.4f, -2f), 1f);
            // The centre of 0..19.4 is 9.7, and the centre of 2..-2 is 0.
            Assert.Equal(9.7f, camera.getLookAtPosition().x, 3);
            Assert.Equal(0f, camera.getLookAtPosition().y, 3);
            Assert.Equal(10f, camera.getScale(), 3);

            // An area 19.4 wide gave 10 and one 9.7 tall gives 5, the same 1.94 units per step of
            // scale, so in these cases the larger extent decides. The tiny area below still gets
            // exactly 1.
            camera.setLimitsAndLookAll(new RectF(0f, 8f, 1f, -1.7f), 1f);
            Assert.Equal(5f, camera.getScale(), 3);

            camera.setLimitsAndLookAll(new RectF(0f, 0.5f, 1f, 0f), 1f);
            Assert.Equal(1f, camera.getScale());
        }

        [Fact]
        public void SixWorldsOfEightLevelsWithBoards()
        {
            World[] worlds = WorldFactory.createWorlds();
            Assert.Equal(6, worlds.Length);
            foreach (World world in worlds)
                for (int level = 0; level < World.LEVELS_PER_WORLD; level++)
                {
                    LevelBoards boards = world.getLevel(level).getBoards();
                    Assert.True(boards.getNumBoards() > 10);
                    Assert.True(boards.getArea().width() > 0);
                }
            // World 2 bends its tracks through LevelFactory.toRad: its first level climbs and
            // falls, so its area has a height.
            Assert.True(Math.Abs(worlds[1].getLevel(0).getBoards().getArea().height()) > 0.5f);
        }

        [Fact]
        public void StarsFollowTheLevelTimes()
        {
            Level level = new Level(new LevelBoards(), new float[] { 20f, 14f, 10f });
            Assert.Equal(3, level.checkNumStars(9.5f));
            // 10.004 against the 10 s limit still earns three stars while 10.02 does not, so a
            // small margin above a limit is allowed.
            Assert.Equal(3, level.checkNumStars(10.004f));
            Assert.Equal(2, level.checkNumStars(10.02f));
            Assert.Equal(1, level.checkNumStars(19.9f));
            Assert.Equal(0, level.checkNumStars(20.5f));
            // The next time is the nearest limit that would earn more stars. 12 already beats 14,
            // so it is 10; at 9 nothing is better, so it is 0.
            Assert.Equal(0f, level.checkNextStarTime(9f));
            Assert.Equal(10f, level.checkNextStarTime(12f));
            Assert.Equal(20f, level.checkNextStarTime(30f));
        }
    }
}
