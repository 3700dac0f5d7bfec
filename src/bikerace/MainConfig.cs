/*
 * Static game settings read by the rest of the program. A compile-time PROFILE constant decides
 * whether isDebug is true, and the Flurry key returned by getId depends on that. The remaining
 * flags are constants: physics optimization is on, the everything-unlocked version is off, and
 * sprite-batch drawing is off for every key.
 */
using System;

namespace BikeraceWP.bikerace
{
	class MainConfig
	{

		////////////////////////////////////////////
		// SOME GAME VARIABLES
		////////////////////////////////////////////
		private enum Profile
		{
			DEBUG_SINGLE_MARKETPLACE,
			RELEASE_SINGLE_MARKETPLACE
		}
		
		// CREATE NEW PROFILE TO CONFIGURE THE NEW GAME
		private const Profile PROFILE = Profile.RELEASE_SINGLE_MARKETPLACE;
		
		
		////////////////////////////////////////////
		// SOME FEATURES FLAGS ALLOWED FOR ALL PROFILES
		////////////////////////////////////////////
		private const bool USE_PHYSICS_OPTIMIZATION = true;
		
		////////////////////////////////////////////
		// PHYSICS FLAGS
		////////////////////////////////////////////
		public static bool usePhysicsOptimization()
		{
			return USE_PHYSICS_OPTIMIZATION;
		}

		public static bool isDebug()
		{
			// The result rests only on the PROFILE constant, which is RELEASE_SINGLE_MARKETPLACE,
			// so this returns false.
			if (PROFILE == Profile.DEBUG_SINGLE_MARKETPLACE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public static bool isEverythingUnlockedVersion()
		{
			return false;
		}
		
		////////////////////////////////////////////
		// DRAWING FLAGS
		////////////////////////////////////////////
		public static bool shouldDrawWithSpriteBatch(String key)
		{
			// The named cases and the default all return false, so every key, known or not, is
			// drawn without the sprite batch.
			switch (key)
			{
				case "backgroundBack":
					return false;
				case "periodicBackground":
					return false;
				case "bike":
					return false;
				case "level":
					return false;
				default:
					return false;
			}

		}
		
		public static class Flurry
		{
			
			private static string API_ID_DEBUG = "YOUR_FLURRY_DEBUG_API_KEY";
			private static string API_ID_MARKETPLACE_FREE = "";
			private static string API_ID_MARKETPLACE_PAID = "YOUR_FLURRY_PAID_API_KEY";
			

			/// <summary>
			/// Picks the analytics key from isDebug: the debug key in the debug profile, otherwise
			/// the paid-marketplace key.
			/// </summary>
			public static string getId()
			{
				if (isDebug())
				{
					return API_ID_DEBUG;
				}
				else
				{
					return API_ID_MARKETPLACE_PAID;
				}
			}
		}
		
	}
}
