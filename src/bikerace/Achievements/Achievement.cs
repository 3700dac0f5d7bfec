/*
 * An achievement counts progress toward a target. setValue records the current count, keeps the
 * highest count seen, marks the achievement complete once the target is reached, and has the
 * mediator save on every accepted change. All state lives in one AchievementSerializableData
 * object, which is either passed in from storage or built from separate values, and is handed back
 * by reference for saving. The descriptions are format strings filled in with the target and the
 * current count.
 */
using System;
using System.ComponentModel;

namespace BikeraceWP.bikerace.Achievements
{
    /**
     * Essa classe representa a unidade base do sistema de conquistas.
     * 
     * Uma conquista possui um identificador (id), uma descricao, um estado (finalizado ou
     * nao) e uma flag que indica se deve exibir a mensagem de que a conquista foi finalizada.
     * 
     * Ha um mediador nessa classe, mediator, que eh usado para grava-la no dispositivo.
     */
    public class Achievement
    {
        /// <summary>
        /// Holds an empty object at first. The data constructor replaces it with the stored one,
        /// and the other constructor fills its fields.
        /// </summary>
        private volatile AchievementSerializableData data = new AchievementSerializableData();

        private IAchievementMediator mediator;

        /// <summary>
        /// Wraps stored data as it is, without checking its values; only the two arguments must be
        /// non-null.
        /// </summary>
        public Achievement(AchievementSerializableData data, IAchievementMediator mediator)
        {
            if (data == null)
            {
                throw new ArgumentNullException("Data cannot be null!");
            }

            if (mediator == null)
            {
                throw new ArgumentNullException("Mediator cannot be null! ");
            }

            this.data = data;
            this.mediator = mediator;
        }

        /// <summary>
        /// Builds fresh data. maxValueAchieved starts at 0 whatever currentValue is passed, so
        /// getMax reads 0 until the first setValue.
        /// </summary>
        public Achievement(string id, bool isCompleted, int valueToComplete, int currentValue,
                            string description, string partialDescription, bool showWhenCompleted, IAchievementMediator mediator)
        {
            if (id == null)
            {
                throw new ArgumentNullException("Id cannot be null!");
            }

            if (description == null)
            {
                throw new ArgumentNullException("Description cannot be null!");
            }

            if (partialDescription == null)
            {
                throw new ArgumentNullException("Partial description cannot be null");
            }

            if (mediator == null)
            {
                throw new ArgumentNullException("Mediator description cannot be null!");
            }

            data.isCompleted = isCompleted;
            data.id = id;
            data.valueNecessaryToComplete = valueToComplete;
            data.currentValue = currentValue;
            data.maxValueAchieved = 0;
            data.description = description;
            data.partialDescription = partialDescription;
            data.shouldShowWhenCompleted = showWhenCompleted;
            this.mediator = mediator;
        }

        public string getId()
        {
            return data.id;
        }

        public bool isCompleted()
        {
            return data.isCompleted;
        }

        /// <summary>
        /// Goes through setValue, so completion, notification and saving happen exactly as for an
        /// explicit value.
        /// </summary>
        public void incrementValue()
        {
            setValue(data.currentValue + 1);
        }

        /// <summary>
        /// Negative values are dropped with no save. Completion is judged on the count alone and is
        /// never cleared here. For example, with target 3, setValue(3) marks the achievement
        /// complete and, if shouldShowWhenCompleted is set, notifies the mediator before saving; a
        /// later setValue(4) notifies it again.
        /// </summary>
        public void setValue(int v)
        {
            if (v >= 0)
            {
                this.data.currentValue = v;

                // Keeps the best count reached, so lowering the value later leaves getMax
                // unchanged.
                if (this.data.currentValue > this.data.maxValueAchieved)
                {
                    this.data.maxValueAchieved = this.data.currentValue;
                }

                if (this.data.currentValue >= this.data.valueNecessaryToComplete)
                {
                    this.data.isCompleted = true;
                    if (this.data.shouldShowWhenCompleted)
                    {
                        this.mediator.hasFinishedAchievement(this);
                    }
                }

                // Runs for every accepted value, whether or not the achievement completed.
                this.mediator.save();
            }
        }

        private void resetValue()
        {
            data.currentValue = 0;
        }

        public int getValue()
        {
            return this.data.currentValue;
        }

        public int getMax()
        {
            return this.data.maxValueAchieved;
        }

        /// <summary>
        /// {0} is the target and {1} the current count. String.Format ignores extra arguments, so
        /// the first call already handles texts that use either, both or neither. The fallbacks
        /// apply only when formatting throws, and the last one returns the raw text.
        /// </summary>
        public String getDescription()
        {
            try
            {
                return String.Format(this.data.description, this.data.valueNecessaryToComplete, this.data.currentValue);
            }
            catch (Exception formatEx)
            {
                try
                {
                    return String.Format(this.data.description, this.data.valueNecessaryToComplete);
                }
                catch (Exception formatEx2)
                {
                    return this.data.description;
                }
            }
        }

        /// <summary>
        /// The argument order is the reverse of getDescription: {0} is the current count and {1}
        /// the target, so "{0}/{1}" at 2 of 5 gives "2/5". The fallback call is not guarded, so an
        /// exception from it reaches the caller.
        /// </summary>
        public String getPartialDescription()
        {
            try
            {
                return String.Format(data.partialDescription, this.data.currentValue, this.data.valueNecessaryToComplete);
            }
            catch (Exception formatEx)
            {
                return String.Format(data.partialDescription, this.data.currentValue);
            }
        }

        /// <summary>
        /// Returns the live object, so later setValue calls change what the caller holds.
        /// </summary>
        public AchievementSerializableData getSerializableData()
        {
            return data;
        }

        /// <summary>
        /// Plain public fields that make up the stored form of one achievement.
        /// </summary>
        public class AchievementSerializableData
        {
            public string id;
            public string description;
            public string partialDescription;
            public bool isCompleted;
            public bool shouldShowWhenCompleted;
            public int maxValueAchieved;
            public int valueNecessaryToComplete;
            public int currentValue;
            private static long serialVersionUID = 1L;
        }
    }
}
