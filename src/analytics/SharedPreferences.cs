/*
 * Stores and reads integer values by key in the application's isolated-storage settings, writing
 * to storage after each put.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.IsolatedStorage;
using BikeraceWP.bikerace;

namespace BikeraceWP.analytics
{
    class SharedPreferences
    {
        public void putInt(string key, int value)
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            // Updates an existing key through the indexer and adds a new one with Add, so the same
            // call works for both first and later writes.
            if (settings.Contains(key))
            {
                settings[key] = value;
            }
            else
            {
                settings.Add(key, value);
            }

            settings.Save();
        }

        public int getInt(string key, int defValue)
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            // A missing key makes the indexer throw KeyNotFoundException, which is turned into
            // defValue. A stored value of another type still throws on the cast.
            try
            {
                return (int)settings[key];
            }
            catch (KeyNotFoundException)
            {
                MainConfig.isDebug();

                return defValue;
            }
        }
    }
}
