/*
 * Checks the achievement rules: flip and wheelie counting in the game's trick instrumentation, and
 * how achievements, groups and group dependencies complete. The instrumentation is a non-public
 * type nested in MyGame, so Tricks builds it and calls it through reflection, one bike pose per
 * update call. One counting mediator is shared by every achievement in the group test.
 */
using System;
using System.Reflection;
using BikeraceWP.bikerace;
using BikeraceWP.bikerace.Achievements;
using BikeraceWP.common;
using Xunit;

namespace BikeraceWP.Tests
{
    public class AchievementRulesTests
    {
        /// <summary>
        /// Counts each reported completion; saving does nothing.
        /// </summary>
        private class Mediator : IAchievementMediator
        {
            public int finished;
            public void hasFinishedAchievement(Achievement a) { finished++; }
            public void save() { }
        }

        /// <summary>
        /// MyGame's trick counter, fed with a bike whose wheels are turned to each angle.
        /// </summary>
        private class Tricks
        {
            /// <summary>
            /// Passing true allows a non-public constructor. Each Tricks owns its instance, so
            /// counts never carry over from one case to the next.
            /// </summary>
            private readonly object instrumentation = Activator.CreateInstance(
                typeof(MyGame).GetNestedType("AchievementsTricksInstrumentation", BindingFlags.NonPublic), true);
            private readonly Bike bike = Bike.create(Bike.BikeType.REGULAR, new Vector2D());

            public void at(float angle, bool frontWheelTouching = false, float time = 2f)
            {
                // Puts the front wheel one unit from the back wheel in the direction of angle, so
                // the bike's tilt is angle radians.
                bike.bodyWheelFront.position.set(bike.bodyWheelBack.position).add((float)Math.Cos(angle), (float)Math.Sin(angle));
                call("update", false, frontWheelTouching, time, bike);
            }

            public int count(string getter) { return (int)call(getter); }

            private object call(string name, params object[] args)
            {
                return instrumentation.GetType().GetMethod(name).Invoke(instrumentation, args);
            }
        }

        [Fact]
        public void FullTurnsCountAsFlipsAcrossTheHalfTurnBoundary()
        {
            Tricks back = new Tricks();
            // 27 samples from 0 to 13 rad, 0.5 apart. 13 rad is just over two turns of 6.28, which
            // gives two back flips and no front flip.
            for (float a = 0; a < 13.5f; a += 0.5f) back.at(a);
            Assert.Equal(2, back.count("getBackFlipsCount"));
            Assert.Equal(0, back.count("getFrontFlipsCount"));

            Tricks front = new Tricks();
            // Down to -6.5 rad is just past one turn the other way, which gives one front flip.
            for (float a = 0; a > -7f; a -= 0.5f) front.at(a);
            Assert.Equal(1, front.count("getFrontFlipsCount"));

            Tricks rocking = new Tricks();
            // 3.0 and -3.0 lie 0.28 rad apart across ±π. The bike swings to and fro across the
            // half turn and never completes a turn.
            for (int i = 0; i < 20; i++) rocking.at(i % 2 == 0 ? 3.0f : -3.0f);
            Assert.Equal(0, rocking.count("getBackFlipsCount") + rocking.count("getFrontFlipsCount"));
        }

        [Fact]
        public void AWheelieLastsUntilTheFrontWheelTouchesAfterTheFirstSecond()
        {
            Tricks tricks = new Tricks();
            // The counter reads 1 at time 0.5 even though the front wheel touches. At 1.5 it drops
            // to 0 and stays there.
            tricks.at(0.3f, true, 0.5f);
            Assert.Equal(1, tricks.count("getWheely"));
            tricks.at(0.3f, true, 1.5f);
            Assert.Equal(0, tricks.count("getWheely"));
            tricks.at(0.3f, false, 2f);
            Assert.Equal(0, tricks.count("getWheely"));
        }

        [Fact]
        public void GroupsCompleteWithTheirAchievementsAndActivateOnceFewDependenciesRemain()
        {
            Mediator mediator = new Mediator();
            AchievementGroup group = new AchievementGroup("group");
            Achievement stars = new Achievement("stars", false, 12, 0, "Get {0} stars", "Get {0} stars", true, mediator);
            Achievement flip = new Achievement("flip", false, 1, 0, "Flip", "Flip", true, mediator);
            group.addAchievement(stars);
            group.addAchievement(flip);

            stars.setValue(11);
            Assert.False(stars.isCompleted());
            stars.setValue(12);
            // Lowering the value afterwards does not undo the completion.
            stars.setValue(3);
            Assert.True(stars.isCompleted());
            Assert.False(group.hasJustCompleted());
            flip.setValue(1);
            // The group reports its completion once; the next call returns false.
            Assert.True(group.hasJustCompleted());
            Assert.False(group.hasJustCompleted());
            Assert.True(group.isCompleted());
            Assert.Equal(2, mediator.finished);

            AchievementGroup dependent = new AchievementGroup("dependent");
            AchievementGroup[] needed = { new AchievementGroup("a"), new AchievementGroup("b"), new AchievementGroup("c") };
            Achievement blocker = new Achievement("x", false, 1, 0, "X", "X", false, mediator);
            // One blocker sits in all three needed groups, so completing it completes every
            // dependency at once.
            foreach (AchievementGroup g in needed) { g.addAchievement(blocker); dependent.addDependency(g); }
            Assert.False(dependent.isActive());
            blocker.setValue(1);
            Assert.True(dependent.isActive());
            Assert.Equal(0, dependent.countDependenciesGroupsToBeCompleted());
        }
    }
}
