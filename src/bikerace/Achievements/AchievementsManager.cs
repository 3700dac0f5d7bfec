/*
 * Keeps one process-wide list of achievement groups, filled from isolated storage when the
 * singleton is first created, or rebuilt with two default groups when nothing loads. Game code
 * reports progress by achievement id through setValueForAchievements and
 * incrementValueForAchievements, which reach only uncompleted achievements in active groups.
 * Achievements built here get this manager as their last constructor argument, and
 * hasFinishedAchievement, its IAchievementMediator callback, either hands a just-completed group
 * to the completed delegate or shows the single achievement through the presenter. Saving writes a
 * temp file first and then moves it over the data file.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using BikeraceWP.common;


using System.Diagnostics;

namespace BikeraceWP.bikerace.Achievements
{
	public class AchievementsManager : IAchievementMediator
	{
		/// <summary>
		/// FILE_PATH holds the saved groups; FILE_PATH_TEMP receives each new save and replaces
		/// FILE_PATH only after a complete write.
		/// </summary>
		private static string FILE_PATH = "BikeRaceAch.dat";
		private static string FILE_PATH_TEMP = "BikeRaceAch.tmp";
		/// <summary>
		/// load and reset assign a new list instead of clearing this one.
		/// </summary>
		private volatile List<AchievementGroup> achievementGroupsList = new List<AchievementGroup>();
	
		/// <summary>
		/// On a static method, Synchronized locks the type, so concurrent first calls create only
		/// one instance; that first call also runs load through the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static AchievementsManager getInstance()
		{
			if (instance == null) 
			{ 
				instance = new AchievementsManager(); 
			} 
			return instance;
		}
		
		
		
		
		/*
		 * INSTANCE
		 */
		private static AchievementsManager instance = null;
		AchievementPresenter presenter = new AchievementPresenter();
		/// <summary>
		/// May be null after unsetCompletedAchievementGroupDelegate; hasFinishedAchievement then
		/// shows each finished achievement on its own.
		/// </summary>
		IAchievementCompletedDelegate completedDelegate = null;
		
		private AchievementsManager ()
		{
			completedDelegate = new AchievementCompletedDelegate();
			// Loading in the constructor means the list is filled, or defaulted by reset, before
			// getInstance hands the instance out.
			load();
		}
		
		
		
		/*
		 * Singleton methods
		 */
	 
		public List<Achievement> getPendingAchievements( string id )
		{
			// Takes whatever getAchievement returns for id from each active group, so there is at
			// most one result per group; inactive groups and completed achievements are skipped,
			// and no match gives an empty list, not null.
			if( id == null )
			{
				throw new ArgumentNullException( "Id cannot be null!" );
			}
			List<Achievement> pendingAchievements = new List<Achievement>();
			
			Achievement achievement;
			foreach( AchievementGroup group in achievementGroupsList )
			{
				if( group.isActive() )
				{
					achievement = group.getAchievement( id ); //get achievement in specified Id
				    if( achievement != null && !achievement.isCompleted() )
				    {
						pendingAchievements.Add( achievement ); // + if it isn't completed
						
				     }
				}
			}
			
			return pendingAchievements;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public AchievementGroup getAchievementGroup( string groupId )
		{
			if( groupId == null )
			{
				throw new ArgumentNullException( "Id cannot be null!" );
			}
			// Linear scan; string == compares values, and the first matching group is returned, or
			// null if none.
			foreach( AchievementGroup group in achievementGroupsList )
			{
				if( group.getId() == groupId )
				{
					return group;
				}
			}
			
			return null;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setValueForAchievements( string id, int value )
		{
			// The same value goes to every pending achievement with this id across groups. For
			// example, TRICK_BACK_FLIP exists in both default groups, so one call updates both
			// while both are active and uncompleted.
			List<Achievement> pending = getPendingAchievements( id );
			foreach( Achievement achieve in pending )
			{
				achieve.setValue( value );
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void incrementValueForAchievements( string id )
		{
			List<Achievement> pending = getPendingAchievements( id );
			foreach( Achievement achieve in pending )
			{
				achieve.incrementValue();
			}
		}
		
		/// <summary>
		/// group must be non-null. The change is saved at once instead of waiting for a later save.
		/// </summary>
		public void forceGroupCompleted( AchievementGroup group, bool isCompleted )
		{
			group.setCompleted( isCompleted );
			this.save();
		}
		
		public void showAchievement( Achievement a )
		{
			if( a == null )
			{
				throw new System.ArgumentNullException( "Achievement cannot be null!" );
			}
			// Delegates registered with registerPresenterDelegate are managed by the presenter.
			presenter.showAchievement( a );
		}
		
		
		public void setCompletedAchievementGroupDelegate( IAchievementCompletedDelegate myDelegate )
		{
			if( myDelegate == null )
			{
				throw new System.ArgumentNullException( "Delegate cannot be null!" );
			}
			
			// Replaces any earlier delegate; only one is held at a time.
			completedDelegate = myDelegate;
		}
		
		public void unsetCompletedAchievementGroupDelegate()
		{
			completedDelegate = null;
		}
		
		public void registerPresenterDelegate( IAchievementPresenterDelegate myDelegate )
		{
			presenter.registerDelegate( myDelegate );
		}
		
		public void unregisterPresenterDelegate( IAchievementPresenterDelegate myDelegate )
		{
			presenter.unregisterDelegate( myDelegate );
		}
		
		
		private void reset()
		{
			// Builds the default data from scratch. The numeric constructor arguments are passed
			// exactly as written.
			achievementGroupsList = new List<AchievementGroup>();
		    
			
			
			Achievement achieveGetStars = new Achievement( AchievementsCatalog.GET_STARS, false, 12, 0, "Get {0} stars", "Get {0} stars", true, this );
			Achievement achieveOneBackFlip = new Achievement( AchievementsCatalog.TRICK_BACK_FLIP, false, 1, 0, "Do a back flip and get 3 stars", "Do a back flip and get 3 stars", true, this );
			
			AchievementGroup groupGirl = new AchievementGroup( AchievementsGroupsCatalog.BIKE_GIRL );
			groupGirl.addAchievement( achieveGetStars );
			groupGirl.addAchievement( achieveOneBackFlip );			
			achievementGroupsList.Add( groupGirl );
			
			
			
			Achievement achieveWheely = new Achievement( AchievementsCatalog.TRICK_WHEELY, false, 1, 0, "Race 100% wheely and get 3 stars", "Race 100% wheely and get 3 stars", true, this );
			Achievement achieveFrontFlip = new Achievement( AchievementsCatalog.TRICK_FRONT_FLIP, false, 2, 0, "Do {0} front flips and get 3 stars", "Do {0} front flips and get 3 stars", true, this );
			Achievement achieveBackFlip = new Achievement( AchievementsCatalog.TRICK_BACK_FLIP, false, 4, 0, "Do {0} back flips and get 3 stars", "Do {0} back flips and get 3 stars", true, this );				
			AchievementGroup groupAcrobat = new AchievementGroup( AchievementsGroupsCatalog.BIKE_ACROBATIC );
			groupAcrobat.addAchievement( achieveWheely );
			groupAcrobat.addAchievement( achieveFrontFlip );
			groupAcrobat.addAchievement( achieveBackFlip );
			
			achievementGroupsList.Add( groupAcrobat );
			// The acrobatic group is made dependent on the girl group after both are in the list.
			groupAcrobat.addDependency( groupGirl );
			
			
			
			// Saving here lets the next load find these defaults instead of rebuilding them.
			this.save();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		
		void IAchievementMediator.hasFinishedAchievement( Achievement a )
		{
			// Groups are scanned in list order, and only the first group whose hasJustCompleted is
			// true is considered. With a delegate set, that group goes to the delegate and the
			// single alert is suppressed. Without one, the single alert is still shown.
			bool shouldShowCompleteAlertIndividualy = true;
			foreach( AchievementGroup group in achievementGroupsList )
			{ //check if has complete groups
				if( group.hasJustCompleted() )
				{
					if( completedDelegate != null )
					{
						shouldShowCompleteAlertIndividualy = false;
						
						if( completedDelegate != null )
						{ //has complete groups 
							completedDelegate.hasCompletedAchievementGroup( group );
						}
					}
					
					break;
				}
			}
			
			if( shouldShowCompleteAlertIndividualy )
			{ //alert complete individual achievement
				showAchievement( a );
			}
		} 
		
		
		/* Persistency operations */ 
		public void save()
		{
			// Forwards to _save, which holds the Synchronized lock for the whole write and
			// replace.
			this._save();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void _save()
		{
			// Stays true only if the temp file was fully written; otherwise the previous data file
			// is left untouched.
			bool success = true;
			IsolatedStorageFile isolatedFile = IsolatedStorageFile.GetUserStoreForApplication();
			try
			{
				// Snapshot of each group's serializable data, taken in list order.
				List<AchievementGroup.AchievementGroupSerializableData> list = new List<AchievementGroup.AchievementGroupSerializableData>();
				foreach( AchievementGroup group in achievementGroupsList )
				{
					list.Add( group.getSerializableData() );
				}
				
				// Create truncates, so no trailing bytes of an earlier, longer temp file remain.
				using(IsolatedStorageFileStream stream = new IsolatedStorageFileStream(FILE_PATH_TEMP, FileMode.Create, isolatedFile))
				{
					JSONNETSerializationHelper.Serialize(stream, list);
				}
			}
			catch(System.IO.FileNotFoundException e)
			{
				// Each catch here prints only in debug builds, reports to analytics and clears
				// success. FileNotFoundException must come before IOException, its base class, and
				// both before Exception.
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.save: FileNotFoundException "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "save", e);
				success = false;
			}
			catch(System.IO.IOException e)
			{
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.save: FileIOException "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "save", e);
				success = false;
			}
			catch(NullReferenceException e)
			{
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.save: NullReferenceException "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "save", e);
				success = false;
			}
			catch(Exception e)
			{
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.save: Exception "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "save", e);
				success = false;
			}
			
			if( success )
			{
				try
				{
					// The old file is deleted first because IsolatedStorageFile.MoveFile does not
					// overwrite an existing destination.
					isolatedFile.DeleteFile( FILE_PATH );
					isolatedFile.MoveFile( FILE_PATH_TEMP, FILE_PATH );
				}
				catch(NullReferenceException e)
				{
					( App.Current as App ).getAnalytics().onDataSaveError( e );
				}
			}
			isolatedFile.Dispose();
		}
		
		
		private void load()
		{
			IsolatedStorageFile isolatedFile = IsolatedStorageFile.GetUserStoreForApplication();
			try
			{
				List<AchievementGroup.AchievementGroupSerializableData> list = null;
				// OpenOrCreate makes an empty file on first run instead of throwing. The as cast
				// yields null for a result of any other type, and that leaves the list empty.
				using(IsolatedStorageFileStream stream = new IsolatedStorageFileStream(FILE_PATH, FileMode.OpenOrCreate, isolatedFile))
				{
					list = JSONNETSerializationHelper.Deserialize(stream, typeof(List<AchievementGroup.AchievementGroupSerializableData>)) as List<AchievementGroup.AchievementGroupSerializableData>;
				}
				// The list is replaced only after deserialization returns; on an exception it
				// keeps its earlier, empty value.
				achievementGroupsList = new List<AchievementGroup>();
				if( list != null )
				{
					foreach( AchievementGroup.AchievementGroupSerializableData data in list )
					{
						// Each group is rebuilt with this manager passed in along with its saved
						// data.
						achievementGroupsList.Add( new AchievementGroup( data, this ) );
					}
				}
			}
			catch( System.IO.FileLoadException e )
			{
				// FileLoadException and FileNotFoundException derive from IOException, so they are
				// caught first; a missing file is ignored without logging.
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.load: FileLoadException "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "load", e);
			}
			catch( System.IO.FileNotFoundException )
			{
				
			}
			catch( System.IO.IOException e )
			{
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.load: IOException "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "load", e);
			}
			catch( Exception e )
			{
				if( MainConfig.isDebug() )
				{
					Debug.WriteLine( "AchivementsManager.load: Exception "+e.Message);
				}
				( App.Current as App ).getAnalytics().onError( this.GetType().Name, "load", e);
			}
			
			// Any load that ends with no groups, such as a first run with an empty file, falls
			// back to reset, which also saves the defaults.
			if( achievementGroupsList == null || achievementGroupsList.Count <= 0  )
			{
				reset();
			}
		}
		
		private void handleConditionsExceptions()
		{
			
		}
		
		
		
		
		
		
		
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void addNewAchievementsToOldData()
		{
			// Requires a group with the BIKE_RETRO id in the list; getAchievementGroup returns
			// null otherwise, and the next line would throw.
			AchievementGroup groupRetro = this.getAchievementGroup( AchievementsGroupsCatalog.BIKE_RETRO );
			
			// One or no achievements marks older data, so the two page achievements are appended
			// once; data that already has them, with a count of three or more, is left alone.
			if( groupRetro.getAchievements().Count <= 1 )
			{
				//if old saved file
				Achievement achieveLikeBikeRACE = new Achievement( AchievementsCatalog.LIKE_BIKERACE_PAGE, false, 1, 0, "Like Bike Race Page", "Like Bike Race Page", true, this );
				Achievement achieveLikeBRIBEVEL = new Achievement( AchievementsCatalog.LIKE_FENVITIA_PAGE, false, 1, 0, "Like FenviTia Page", "Like FenviTia Page", true, this );
				groupRetro.addAchievement( achieveLikeBikeRACE );
				groupRetro.addAchievement( achieveLikeBRIBEVEL );
			}

		}
	}
}
