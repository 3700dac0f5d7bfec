/*
 * An achievement group holds achievements and the other groups it depends on, and decides when it
 * becomes active and when it counts as complete. A group activates once at most
 * MAX_PENDING_DEPENDENCIES of its dependency groups remain incomplete. It is complete when every
 * achievement in it is. Both flags stay true once set, except when changed through setActive or
 * setCompleted. The state is mirrored in an AchievementGroupSerializableData object, which
 * getSerializableData refreshes before handing it out and which the data constructor uses to
 * rebuild the whole tree. Most methods are synchronized on the instance.
 */
using System.Collections.Generic;
using System;

namespace BikeraceWP.bikerace.Achievements
{
    public class AchievementGroup
    {
        /// <summary>
        /// The number of dependency groups that may still be incomplete when the group activates.
        /// </summary>
        private static int MAX_PENDING_DEPENDENCIES = 2;

        private volatile List<Achievement> achievementList;
        private volatile List<AchievementGroup> dependencyList;
        private volatile AchievementGroupSerializableData data;

        /// <summary>
        /// Builds an empty, inactive group; achievements and dependencies are added afterwards
        /// through addAchievement and addDependency.
        /// </summary>
        public AchievementGroup(string id)
        {
            if (id == null)
            {
                new ArgumentNullException("Id cannot be null!");
            }

            data = new AchievementGroupSerializableData();
            data.id = id;
            data.isActive = false;
            data.isCompleted = false;
            data.isPartiallyCompleted = false;
            this.achievementList = new List<Achievement>();
            this.dependencyList = new List<AchievementGroup>();
        }

        /// <summary>
        /// Rebuilds the achievements and dependency groups recursively from stored data, all
        /// sharing the one mediator. Both stored lists must be non-null, or the foreach throws.
        /// Each dependency becomes a new instance, so a group listed under two parents is loaded as
        /// two separate objects.
        /// </summary>
        public AchievementGroup(AchievementGroupSerializableData data, IAchievementMediator mediator)
        {
            if (data == null)
            {
                throw new ArgumentNullException("Data cannot be null!");
            }

            if (mediator == null)
            {
                throw new ArgumentNullException("Mediator cannot be null!");
            }

            this.data = data;
            this.achievementList = new List<Achievement>();
            foreach (Achievement.AchievementSerializableData achSerialized in this.data.achievementList)
            {
                this.achievementList.Add(new Achievement(achSerialized, mediator));
            }
            this.dependencyList = new List<AchievementGroup>();
            foreach (AchievementGroupSerializableData groupSerialized in this.data.dependencyList)
            {
                this.dependencyList.Add(new AchievementGroup(groupSerialized, mediator));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public string getId()
        {
            return data.id;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void addAchievement(Achievement a)
        {
            this.achievementList.Add(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void addDependency(AchievementGroup g)
        {
            this.dependencyList.Add(g);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Achievement getAchievement(string id)
        {
            foreach (Achievement a in this.achievementList)
            {
                // The first matching id wins; null means there is no such achievement in this
                // group.
                if (a.getId() == id) return a;
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public List<Achievement> getAchievements()
        {
            // Hands out the live list, so changes a caller makes to it go straight into the group.
            return this.achievementList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private int countDependenciesGroupsToBeCompleted(bool subtractMaxPending)
        {
            // Counts the incomplete dependencies, optionally minus the allowed pending ones, and
            // floors the result at zero. For example, with 5 dependencies of which 2 are complete,
            // the result is 5 − 2 − 2 = 1 with the subtraction and 3 without it.
            int needToComplete = dependencyList.Count - (subtractMaxPending ? AchievementGroup.MAX_PENDING_DEPENDENCIES : 0);

            foreach (AchievementGroup g in this.dependencyList)
            {
                if (g.isCompleted()) needToComplete--;
            }

            if (needToComplete < 0) needToComplete = 0;

            return needToComplete;
        }

        /// <summary>
        /// The public form gives how many more dependencies must be completed before isActive can
        /// turn true.
        /// </summary>
        public int countDependenciesGroupsToBeCompleted()
        {
            return countDependenciesGroupsToBeCompleted(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public int countAchievementsToComplete()
        {
            int needToComplete = achievementList.Count;

            foreach (Achievement a in this.achievementList)
            {
                if (a.isCompleted()) needToComplete--;
            }

            return needToComplete;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool isActive()
        {
            // Activation is checked again on each call while still false, and once set it is never
            // cleared here. For example, 4 dependencies with 2 complete leave 2 incomplete, which
            // is ≤ 2, so the group activates. A group with 0 to 2 dependencies activates on its
            // first call.
            if (!data.isActive)
            {
                if (countDependenciesGroupsToBeCompleted(false) <= AchievementGroup.MAX_PENDING_DEPENDENCIES)
                {
                    data.isActive = true;
                }
            }

            return data.isActive;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool isCompleted()
        {
            // A group with no achievements counts as complete. Once the flag is true it is not
            // recomputed, so adding an incomplete achievement later does not clear it.
            if (!data.isCompleted)
            {
                data.isCompleted = true;
                foreach (Achievement a in this.achievementList)
                {
                    if (!a.isCompleted())
                    {
                        data.isCompleted = false;
                        break;
                    }
                }
            }

            return data.isCompleted;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void setActive(bool active)
        {
            data.isActive = active;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool hasJustCompleted()
        {
            // Reads the stored flag before isCompleted can set it. It therefore returns true only
            // on the call where the group first turns complete, and false on every later call.
            if (!data.isCompleted && this.isCompleted())
            {
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private bool hasCompletedOneAchievement()
        {
            if (!data.isPartiallyCompleted)
            {
                foreach (Achievement a in this.achievementList)
                {
                    if (a.isCompleted())
                    {
                        data.isPartiallyCompleted = true;
                        break;
                    }
                }
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public AchievementGroupSerializableData getSerializableData()
        {
            // The lists are rebuilt on each call, so the stored form matches the current
            // achievements and dependencies. Dependencies are serialized recursively.
            data.achievementList = new List<Achievement.AchievementSerializableData>();
            data.dependencyList = new List<AchievementGroupSerializableData>();

            foreach (Achievement a in this.achievementList)
            {
                data.achievementList.Add(a.getSerializableData());
            }

            foreach (AchievementGroup g in this.dependencyList)
            {
                data.dependencyList.Add(g.getSerializableData());
            }

            return this.data;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void setCompleted(bool forcedIsCompleted)
        {
            // Seeds the flag before isCompleted runs. Forcing true makes isCompleted return at
            // once, so the flag stays true. Forcing false lets isCompleted recompute from the
            // achievements, so a group whose achievements are all complete still ends up complete.
            data.isCompleted = forcedIsCompleted;

            bool realIsCompleted = this.isCompleted();

            data.isCompleted = forcedIsCompleted ? true : realIsCompleted;
        }

        /// <summary>
        /// Plain public fields that make up the stored form of a group, with nested lists for its
        /// achievements and dependencies.
        /// </summary>
        public class AchievementGroupSerializableData
        {
            public string id;

            public bool isActive;
            public bool isCompleted;
            public bool isPartiallyCompleted;

            public List<Achievement.AchievementSerializableData> achievementList;
            public List<AchievementGroupSerializableData> dependencyList;

            private static long serialVersionUID = 1L;
        }
    }
}
