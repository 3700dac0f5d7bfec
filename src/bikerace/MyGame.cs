/*
 * Runs one bike race: it loads a world and level, reads touch and tilt input each frame, steps the
 * bike physics in small substeps against the level's boards, and ends the race at the finish line,
 * on leaving the level, after a crash or on timeout. Mode-specific rules go through
 * IGameBehaviour, and initSinglePlayer installs GameBehaviourSinglePlayer. That call must come
 * before run, draw, pause, resume or the request methods, since gameBehaviour starts null. The
 * behaviour reads and writes MyGame's private fields directly through its gameRef, so both classes
 * share one race state. World and level IDs are stored zero-based and exposed one-based through
 * the getters.
 */
using BikeraceWP.bikerace;
using BikeraceWP.bikerace.Achievements;
using BikeraceWP.common;
using BikeraceWP.levels;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Windows;

namespace BikeraceWP.bikerace
{
	public class MyGame
	{
		/// <summary>
		/// Hooks MyGame calls at each point of a race: loading, each physics frame, each draw, the
		/// two race endings, and pause and resume.
		/// </summary>
		private interface IGameBehaviour
		{
			void afterHelpBehaviour();

			bool checkFinishLevelBehaviour();

			void drawSceneBehaviour(float timeSinceLastFrame);

			void endRaceFinishLineBehaviour();

			void endRaceLostBehaviour();

			void loadLevelBehaviour(bool reloadingContext);

			bool loadNextLevelBehaviour();

			void retryLevelBehaviour();

			void runBehaviour(float timeSinceLastFrame);

			void startBehaviour();

			void resumeBehaviour();

			void pauseBehaviour();

			void stopBehaviour();
		}

		/// <summary>
		/// Keeps per-attempt state (try count, trick counters) and works on the owning MyGame's
		/// fields through gameRef.
		/// </summary>
		private class GameBehaviourSinglePlayer : MyGame.IGameBehaviour
		{
			private const int NUM_TRIES_BEFORE_ADVISING_SKIP = 5;

			private MyGame gameRef;

			/// <summary>
			/// Starts at 1, goes up on each retry and returns to 1 when moving to the next level.
			/// </summary>
			private int numTriesCurrentLevel = 1;

			private MyGame.AchievementsTricksInstrumentation achievementsInstr = new MyGame.AchievementsTricksInstrumentation();

			private float currentWorldLevelBestTime = -1f;

			public GameBehaviourSinglePlayer(MyGame game)
			{
				this.gameRef = game;
			}

			/// <summary>
			/// Passes the one-based IDs from the getters because initSinglePlayer subtracts one. It
			/// builds a new behaviour object, so the try count and trick counters of this one are
			/// dropped.
			/// </summary>
			void MyGame.IGameBehaviour.afterHelpBehaviour()
			{
				this.gameRef.state = MyGame.GameState.WAITING_START;
				this.gameRef.initSinglePlayer(this.gameRef.getCurrentWorldID(), this.gameRef.getCurrentLevelID());
			}

			bool MyGame.IGameBehaviour.checkFinishLevelBehaviour()
			{
				return this.gameRef.checkBikeCrossedFinishLevel();
			}

			void MyGame.IGameBehaviour.drawSceneBehaviour(float timeSinceLastFrame)
			{
				// The camera is moved before drawing so the frame shows this frame's bike
				// position.
				this.gameRef.updateCamera(timeSinceLastFrame, this.gameRef.currentBike);
				this.gameRef.sceneDirector.drawSceneSingle(this.gameRef.currentLevel, this.gameRef.currentBike, this.gameRef.opponentBike);
			}

			void MyGame.IGameBehaviour.endRaceFinishLineBehaviour()
			{
				// Setting PAUSED first stops run from simulating further frames while the results
				// are handled.
				this.gameRef.state = MyGame.GameState.PAUSED;
				this.gameRef.accelSensor.Stop();
				this.gameRef.gameAudio.pauseAll();
				// Stars depend only on the finish time, and the next star's target time is
				// computed from the same runningTime for the page.
				int numStars = this.gameRef.currentLevel.checkNumStars(this.gameRef.runningTime);
				this.gameRef.gameData.setLevelNumStars(this.gameRef.getCurrentWorldID(), this.gameRef.getCurrentLevelID(), numStars);
				this.gameRef.gameAnalytics.onFinishRaceSinglePlayer(this.gameRef.getCurrentWorldID(), this.gameRef.getCurrentLevelID(), numStars, this.gameRef.gameData.getTotalStarsAcquired());
				try
				{
					// The as cast gives null if the root content is not a GamePage; that exception
					// and any failure in the page handler are swallowed, so star saving,
					// achievements and unlocking still run.
					GamePage gamePage = ((App)Application.Current).RootFrame.Content as GamePage;
					gamePage.onFinishLine(numStars, this.gameRef.runningTime, 0f, this.gameRef.currentLevel.checkNextStarTime(this.gameRef.runningTime));
				}
				catch (Exception)
				{
				}
				AchievementsManager achievements = AchievementsManager.getInstance();
				// Trick achievements are only reported on a full-star finish. For one-based world
				// 1, level 6 the back-flip count is not reported.
				if (numStars >= Level.STARS_PER_LEVEL)
				{
					if (this.gameRef.getCurrentWorldID() != 1 || this.gameRef.getCurrentLevelID() != 6)
					{
						achievements.setValueForAchievements(BikeraceWP.bikerace.Achievements.AchievementsCatalog.TRICK_BACK_FLIP, this.achievementsInstr.getBackFlipsCount());
					}
					achievements.setValueForAchievements(BikeraceWP.bikerace.Achievements.AchievementsCatalog.TRICK_FRONT_FLIP, this.achievementsInstr.getFrontFlipsCount());
					achievements.setValueForAchievements(BikeraceWP.bikerace.Achievements.AchievementsCatalog.TRICK_WHEELY, this.achievementsInstr.getWheely());
				}
				// The star total is reported on every finish, full-star or not.
				achievements.setValueForAchievements(BikeraceWP.bikerace.Achievements.AchievementsCatalog.GET_STARS, this.gameRef.gameData.getTotalStarsAcquired());
				this.unlockNextLevel();
				this.gameRef.gameAudio.playWinSoundFx();
			}

			void MyGame.IGameBehaviour.endRaceLostBehaviour()
			{
				this.gameRef.state = MyGame.GameState.PAUSED;
				// Analytics receives -1 as the star count for a lost race.
				this.gameRef.gameAnalytics.onFinishRaceSinglePlayer(this.gameRef.getCurrentWorldID(), this.gameRef.getCurrentLevelID(), -1, this.gameRef.gameData.getTotalStarsAcquired());
				// Passing false reloads the same level at once without the user-retry analytics
				// event. It still raises numTriesCurrentLevel through retryLevelBehaviour.
				this.gameRef.requestRetryLevel(false);
			}

			/// <summary>
			/// Runs at the end of LoadLevelTask, after currentLevel has been set. It puts a new
			/// bike at the start, zeroes the clock and waits in WAITING_START for the first touch.
			/// </summary>
			void MyGame.IGameBehaviour.loadLevelBehaviour(bool reloadingContext)
			{
				if (this.gameRef.currentLevel == null)
				{
					throw new ArgumentNullException("Current level cannot be null!");
				}
				this.achievementsInstr.reset();
				this.setupPlayerBike(this.gameRef.currentLevel);
				this.gameRef.runningTime = 0f;
				this.gameRef.state = MyGame.GameState.WAITING_START;
				// The next level is unlocked as soon as this level is loaded, not only after a
				// finish.
				this.unlockNextLevel();
				try
				{
					GamePage gamePage = ((App)Application.Current).RootFrame.Content as GamePage;
					gamePage.onStartLevel();
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// Advances only within the current world. With currentLevelID at LEVELS_PER_WORLD - 1
			/// nothing is loaded and false is returned, leaving the caller to handle the world's
			/// end. Analytics has already been sent by requestLoadNextLevel.
			/// </summary>
			bool MyGame.IGameBehaviour.loadNextLevelBehaviour()
			{
				this.achievementsInstr.reset();
				this.unlockNextLevel();
				this.numTriesCurrentLevel = 1;
				int nextLevelID = this.gameRef.currentLevelID + 1;
				if (nextLevelID < World.LEVELS_PER_WORLD)
				{
					this.gameRef.LoadLevelTask(this.gameRef.currentWorldID, nextLevelID, false);
					return true;
				}
				return false;
			}

			void MyGame.IGameBehaviour.retryLevelBehaviour()
			{
				this.achievementsInstr.reset();
				this.numTriesCurrentLevel++;
				// Same world and level IDs, so LoadLevelTask takes its reloadLevel path instead of
				// loading the level again.
				this.gameRef.LoadLevelTask(this.gameRef.currentWorldID, this.gameRef.currentLevelID, false);
			}

			void MyGame.IGameBehaviour.runBehaviour(float timeSinceLastFrame)
			{
				// Physics first: it sets the wheel contact flags that the trick tracker and engine
				// sound then read for this frame.
				this.gameRef.runPhysics(timeSinceLastFrame);
				this.achievementsInstr.update(this.gameRef.backWheelTouchingGround, this.gameRef.frontWheelTouchingGround, this.gameRef.runningTime, this.gameRef.currentBike);
				this.gameRef.gameAudio.playEngineSoundFx(this.gameRef.currentBike, this.gameRef.backWheelTouchingGround, timeSinceLastFrame);
			}

			void MyGame.IGameBehaviour.startBehaviour()
			{
			}

			void MyGame.IGameBehaviour.pauseBehaviour()
			{
				// WAITING_START is kept so that resume does not start the clock before the first
				// touch.
				if (this.gameRef.state != MyGame.GameState.WAITING_START)
				{
					this.gameRef.state = MyGame.GameState.PAUSED;
				}
				this.gameRef.sceneDirector.setZoomMode(false);
				try
				{
					// accelSensor stays null until start has run once; that case is caught here.
					this.gameRef.accelSensor.Stop();
				}
				catch (NullReferenceException)
				{
					MainConfig.isDebug();
				}
				this.gameRef.gameAnalytics.onPauseRace(this.gameRef.getCurrentWorldID(), this.gameRef.getCurrentLevelID(), !this.gameRef.isSinglePlayer());
			}

			void MyGame.IGameBehaviour.resumeBehaviour()
			{
				if (this.gameRef.state != MyGame.GameState.WAITING_START)
				{
					this.gameRef.state = MyGame.GameState.RUNNING;
				}
			}

			void MyGame.IGameBehaviour.stopBehaviour()
			{
			}

			/// <summary>
			/// Places a new bike 0.5 units to the right of the first board's v1; with v1 at (2, 1)
			/// the bike starts at (2.5, 1). The kids bike gets the weaker gravity.
			/// </summary>
			private void setupPlayerBike(Level level)
			{
				if (level == null)
				{
					throw new ArgumentNullException("Level cannot be null!");
				}
				// auxVector is shared scratch that checkBikeCrossedFinishLevel and
				// checkBikeOutOfLevel also overwrite.
				this.gameRef.auxVector.set(0.5f, 0f).add(level.getBoards().getFirstBoard().v1);
				Bike.BikeType bikeType = this.gameRef.gameData.checkSelectedBike();
				this.gameRef.currentBike = Bike.create(bikeType, this.gameRef.auxVector);
				this.gameRef.bikeTouchingGround = 1f;
				if (bikeType == Bike.BikeType.KIDS)
				{
					this.gameRef.gravityToUse = this.gameRef.PHYSICS_GRAVITY_KIDS;
					return;
				}
				this.gameRef.gravityToUse = this.gameRef.PHYSICS_GRAVITY_REGULAR;
			}

			/// <summary>
			/// Works out the zero-based slot after the current one, wrapping to level 0 of the next
			/// world. In the last world the world index is stepped back, so the target becomes that
			/// world's first level. Both values are then made one-based for gameData. Example:
			/// world 0, level 2 unlocks one-based (1, 4).
			/// </summary>
			private void unlockNextLevel()
			{
				int nextLevel = this.gameRef.currentLevelID + 1;
				int nextWorld = this.gameRef.currentWorldID;
				if (nextLevel >= World.LEVELS_PER_WORLD)
				{
					nextLevel = 0;
					nextWorld++;
					if (nextWorld >= this.gameRef.allWorlds.Length)
					{
						nextWorld--;
					}
				}
				nextLevel++;
				nextWorld++;
				if (this.gameRef.gameData.checkLevelLocked(nextWorld, nextLevel))
				{
					this.gameRef.gameData.unlockLevel(nextWorld, nextLevel);
				}
			}
		}

		/// <summary>
		/// Counts flips and tracks whether the front wheel stayed off the ground during one
		/// attempt; reset at each load, retry and next level.
		/// </summary>
		private class AchievementsTricksInstrumentation
		{
			private static float PI2 = 6.28318548f;

			/// <summary>
			/// Unwrapped bike rotation since the last flip was counted, so it can exceed π in
			/// either direction.
			/// </summary>
			private float acumulatedRotation;

			private int frontFlipsCount;

			private int backFlipsCount;

			private bool isWheely;

			public AchievementsTricksInstrumentation()
			{
				this.reset();
			}

			/// <summary>
			/// Contact of the front wheel during the first second is ignored, since the bike starts
			/// resting on the ground.
			/// </summary>
			public void update(bool isBackWheelTouchingGround, bool isFrontWheelTouchingGround, float runningTime, Bike bike)
			{
				if (isFrontWheelTouchingGround && runningTime > 1f)
				{
					this.isWheely = false;
				}
				float angleDelta = bike.getAngleRadians() - this.acumulatedRotation;
				// Removes the nearest multiple of 2π from the step so a wrap of the raw angle
				// counts as a small turn. Example: accumulated 3.1, raw -3.1, delta -6.2,
				// round(-6.2 / 6.283) = -1, step +0.083, accumulated 3.183.
				this.acumulatedRotation += angleDelta - (float)Math.Round(angleDelta / MyGame.AchievementsTricksInstrumentation.PI2) * MyGame.AchievementsTricksInstrumentation.PI2;
				// A full positive turn counts as a back flip and a full negative turn as a front
				// flip. Taking 2π off keeps further turns counting. At most one flip is counted
				// per call.
				if (this.acumulatedRotation > MyGame.AchievementsTricksInstrumentation.PI2)
				{
					this.backFlipsCount++;
					this.acumulatedRotation -= MyGame.AchievementsTricksInstrumentation.PI2;
					return;
				}
				if (this.acumulatedRotation < -MyGame.AchievementsTricksInstrumentation.PI2)
				{
					this.frontFlipsCount++;
					this.acumulatedRotation += MyGame.AchievementsTricksInstrumentation.PI2;
				}
			}

			public void reset()
			{
				this.acumulatedRotation = 0f;
				this.frontFlipsCount = 0;
				this.backFlipsCount = 0;
				this.isWheely = true;
			}

			public int getBackFlipsCount()
			{
				return this.backFlipsCount;
			}

			public int getFrontFlipsCount()
			{
				return this.frontFlipsCount;
			}

			/// <summary>
			/// Returned as 1 or 0 because achievements take an integer value.
			/// </summary>
			public int getWheely()
			{
				if (!this.isWheely)
				{
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// run does nothing in HELP and simulates only in RUNNING. The other states only affect
		/// input, camera and pause handling.
		/// </summary>
		public enum GameState
		{
			HELP,
			WAITING_START,
			RUNNING,
			RUNNING_CRASH,
			PAUSED
		}

		private enum GameType
		{
			SINGLE_PLAYER,
			MULTI_PLAYER
		}

		private const int MAX_NUM_TRIES = 3;

		/// <summary>
		/// Seconds of running time the simulation continues after a crash before the race counts as
		/// lost.
		/// </summary>
		private const float TIME_RUN_AFTER_CRASH = 0.5f;

		/// <summary>
		/// Rate per second at which bikeTouchingGround moves toward 0 or 1.
		/// </summary>
		private const float TOUCHING_GROUND_FILTER_K = 3f;

		private const int INVALID_CURRENT_WORLD_ID = -1;

		private const int INVALID_CURRENT_LEVEL_ID = -1;

		/// <summary>
		/// The previous IDs start at -2, different from the current -1 and from any valid ID, so
		/// the first load always takes the world-change path.
		/// </summary>
		private const int INVALID_PREVIOUS_WORLD_ID = -2;

		private const int INVALID_PREVIOUS_LEVEL_ID = -2;

		/// <summary>
		/// Seconds after which a race that is still running is turned into a crash.
		/// </summary>
		private const float RACE_TIME_MAX = 120f;

		/// <summary>
		/// Largest physics substep in seconds. A capped 0.05 s frame becomes 17 substeps.
		/// </summary>
		private const float PHYSICS_ITERATION_MAX_DT = 0.003f;

		private Vector2D PHYSICS_GRAVITY_REGULAR = new Vector2D(0f, -4f);

		/// <summary>
		/// The smaller downward pull is used for the kids bike.
		/// </summary>
		private Vector2D PHYSICS_GRAVITY_KIDS = new Vector2D(0f, -3f);

		private MyGame.IGameBehaviour gameBehaviour;

		private MyGame.GameType type;

		private Bike currentBike;

		private Bike opponentBike;

		private Level currentLevel;

		private World currentWorld;

		private World[] allWorlds;

		private float runningTime;

		private float timeOfBikeCrash;

		private long timeLastRunStarted;

		private bool backWheelTouchingGround;

		private bool frontWheelTouchingGround;

		/// <summary>
		/// Smoothed wheel contact between 0 and 1, passed to the impact sound. It is set to 1 for
		/// each new bike.
		/// </summary>
		private float bikeTouchingGround = 1f;

		private MyGame.GameState state = MyGame.GameState.WAITING_START;

		/// <summary>
		/// Zero-based. -1 means nothing is loaded, which makes the getters return 0.
		/// </summary>
		private int currentWorldID = INVALID_CURRENT_WORLD_ID;

		private int previousWorldID = INVALID_PREVIOUS_WORLD_ID;

		private int currentLevelID = INVALID_CURRENT_LEVEL_ID;

		private int previousLevelID = INVALID_PREVIOUS_LEVEL_ID;

		private GameSceneDirector sceneDirector = new GameSceneDirector();

		private Microsoft.Devices.Sensors.Accelerometer accelSensor;

		private GameData gameData;

		private GameAudio gameAudio;

		private GameAnalytics gameAnalytics;

		/// <summary>
		/// Only Y is used, already flipped for orientation and clamped to ±0.5 by the sensor
		/// handler.
		/// </summary>
		private Microsoft.Xna.Framework.Vector3 currentAccelerometerGravityReadings = default(Microsoft.Xna.Framework.Vector3);

		private Microsoft.Xna.Framework.Vector2 currentTouchPoint = default(Microsoft.Xna.Framework.Vector2);

		private Microsoft.Xna.Framework.Vector2 previousTouchPoint = default(Microsoft.Xna.Framework.Vector2);

		/// <summary>
		/// Rebuilt from touch input each frame and applied to the bike only while it has not
		/// crashed.
		/// </summary>
		private Bike.BikeState inputBasedBikeState = Bike.BikeState.IDLE;

		private Vector2D gravityToUse = new Vector2D();

		/// <summary>
		/// Scratch objects reused each frame rather than allocated. Their contents are valid only
		/// until the next method that writes them.
		/// </summary>
		private Vector2D auxVector = new Vector2D();

		private RectF auxRectF = new RectF();

		private LevelBoards auxLevelBoards = new LevelBoards();

		private RectF auxBikeBoundingBox = new RectF();

		/// <summary>
		/// Null arguments throw. A failure inside the try is only logged in debug builds, and
		/// because the assignments follow createWorlds there, such a failure also leaves the three
		/// services unassigned.
		/// </summary>
		public MyGame(GameData gameData, GameAudio gameAudio, GameAnalytics gameAnalytics)
		{
			if (gameData == null)
			{
				throw new ArgumentNullException("Data cannot be null!");
			}
			if (gameAudio == null)
			{
				throw new ArgumentNullException("Audio cannot be null!");
			}
			if (gameAnalytics == null)
			{
				throw new ArgumentNullException("Analytics cannot be null!");
			}
			try
			{
				this.allWorlds = WorldFactory.createWorlds();
				this.gameData = gameData;
				this.gameAudio = gameAudio;
				this.gameAnalytics = gameAnalytics;
			}
			catch (Exception ex)
			{
				if (MainConfig.isDebug())
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Converts the stored zero-based ID to one-based for callers, analytics and saved data.
		/// </summary>
		public int getCurrentLevelID()
		{
			return this.currentLevelID + 1;
		}

		public int getCurrentWorldID()
		{
			return this.currentWorldID + 1;
		}

		/// <summary>
		/// Takes one-based IDs. The behaviour must exist before loading, since LoadLevelTask ends
		/// by calling it.
		/// </summary>
		public void initSinglePlayer(int world, int level)
		{
			this.type = MyGame.GameType.SINGLE_PLAYER;
			this.gameBehaviour = new MyGame.GameBehaviourSinglePlayer(this);
			this.initLoadLevel(world, level);
		}

		public bool isSinglePlayer()
		{
			return this.type == MyGame.GameType.SINGLE_PLAYER;
		}

		/// <summary>
		/// Analytics is sent with the IDs of the level being left, before the behaviour advances
		/// them.
		/// </summary>
		public bool requestLoadNextLevel(bool isSkip)
		{
			if (isSkip)
			{
				this.gameAnalytics.onSkipRace(this.getCurrentWorldID(), this.getCurrentLevelID());
			}
			else
			{
				this.gameAnalytics.onNextRace(this.getCurrentWorldID(), this.getCurrentLevelID());
			}
			return this.gameBehaviour.loadNextLevelBehaviour();
		}

		public void pause()
		{
			this.gameBehaviour.pauseBehaviour();
		}

		/// <summary>
		/// Checks one-based values. LoadLevelTask checks the zero-based values again.
		/// </summary>
		private void checkValidWorldAndLevel(int world, int level)
		{
			if (world <= 0 || world > WorldFactory.NUM_WORLDS)
			{
				throw new ArgumentOutOfRangeException("Invalid world value: " + world);
			}
			if (level <= 0 || level > World.LEVELS_PER_WORLD)
			{
				throw new ArgumentOutOfRangeException("Invalid level value: " + level);
			}
		}

		public void onExitHelp()
		{
			this.gameBehaviour.afterHelpBehaviour();
		}

		public void requestRetryLevel(bool isUserInput)
		{
			if (isUserInput)
			{
				this.gameAnalytics.onRequestRetryRace(this.getCurrentWorldID(), this.getCurrentLevelID(), !this.isSinglePlayer());
			}
			this.gameBehaviour.retryLevelBehaviour();
		}

		public void start()
		{
			this.state = MyGame.GameState.RUNNING;
			// The sensor is created on the first start and started again on each later one. Any
			// start failure is swallowed, so the game keeps running without tilt.
			if (this.accelSensor == null)
			{
				this.accelSensor = new Microsoft.Devices.Sensors.Accelerometer();
				this.accelSensor.ReadingChanged += new EventHandler<Microsoft.Devices.Sensors.AccelerometerReadingEventArgs>(this.AccelerometerReadingChanged);
			}
			try
			{
				this.accelSensor.Start();
			}
			catch (Microsoft.Devices.Sensors.AccelerometerFailedException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (Exception)
			{
			}
			// A missing page or a failing page handler is ignored so the race still starts.
			try
			{
				GamePage gamePage = ((App)Application.Current).RootFrame.Content as GamePage;
				gamePage.onStartRunning();
			}
			catch (Exception)
			{
			}
			this.gameBehaviour.startBehaviour();
		}

		/// <summary>
		/// Resumes game state and the sensor only; audio is not restarted here.
		/// </summary>
		public void resume()
		{
			this.gameBehaviour.resumeBehaviour();
			try
			{
				this.accelSensor.Start();
			}
			catch (Microsoft.Devices.Sensors.AccelerometerFailedException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (NullReferenceException)
			{
				MainConfig.isDebug();
			}
		}

		/// <summary>
		/// The finish counts once the chassis is both right of and above the last board's v1.
		/// </summary>
		private bool checkBikeCrossedFinishLevel()
		{
			Vector2D chassisPosition = this.auxVector;
			chassisPosition.set(this.currentBike.getChassisPosition());
			Board lastBoard = this.currentLevel.boards.getLastBoard();
			return chassisPosition.x > lastBoard.v1.x && chassisPosition.y > lastBoard.v1.y;
		}

		/// <summary>
		/// Out of the level means more than 1 unit past the left or right of the boards' area or
		/// 0.5 below its bottom. There is no upper bound.
		/// </summary>
		private bool checkBikeOutOfLevel()
		{
			Vector2D chassisPosition = this.auxVector;
			chassisPosition.set(this.currentBike.getChassisPosition());
			this.auxRectF.set(this.currentLevel.getBoards().getArea());
			return chassisPosition.x < this.auxRectF.left - 1f || chassisPosition.x > this.auxRectF.right + 1f || chassisPosition.y < this.auxRectF.bottom - 0.5f;
		}

		private bool checkRaceTimeout()
		{
			return this.runningTime > RACE_TIME_MAX;
		}

		private void initLoadLevel(int world, int level)
		{
			this.checkValidWorldAndLevel(world, level);
			this.LoadLevelTask(world - 1, level - 1, false);
		}

		/// <summary>
		/// The bike state is reset to IDLE each frame and set only by Moved touches, so a held
		/// finger drives the bike only while it reports Moved. Later touches in the collection
		/// overwrite earlier ones. A new press in WAITING_START starts the race, and later touches
		/// in the same frame are then read as running input.
		/// </summary>
		private void readTouchInput()
		{
			Microsoft.Xna.Framework.Input.Touch.TouchCollection touches = Microsoft.Xna.Framework.Input.Touch.TouchPanel.GetState();
			this.inputBasedBikeState = Bike.BikeState.IDLE;
			foreach (Microsoft.Xna.Framework.Input.Touch.TouchLocation touch in touches)
			{
				if (this.state == MyGame.GameState.WAITING_START && touch.State != Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Released && touch.State != Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Moved)
				{
					this.start();
				}
				else if (this.state == MyGame.GameState.RUNNING)
				{
					if (touch.State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Moved)
					{
						this.setBikeStateFromTouchInput(touch.Position.X, touch.Position.Y);
					}
					else if (touch.State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Released)
					{
						this.inputBasedBikeState = Bike.BikeState.IDLE;
					}
				}
			}
		}

		private void readAccelerometer()
		{
		}

		/// <summary>
		/// Keeps the Y tilt, flips its sign unless the app is in landscape-left so the direction
		/// matches the screen, and clamps it to ±0.5; a reading of 0.8 is stored as 0.5.
		/// </summary>
		public void AccelerometerReadingChanged(object sender, Microsoft.Devices.Sensors.AccelerometerReadingEventArgs e)
		{
			this.currentAccelerometerGravityReadings.Y = (float)e.Y;
			if (!((App)Application.Current).orientationLandscapeLeft)
			{
				this.currentAccelerometerGravityReadings.Y = this.currentAccelerometerGravityReadings.Y * -1f;
			}
			if (this.currentAccelerometerGravityReadings.Y > 0.5f)
			{
				this.currentAccelerometerGravityReadings.Y = 0.5f;
				return;
			}
			if (this.currentAccelerometerGravityReadings.Y < -0.5f)
			{
				this.currentAccelerometerGravityReadings.Y = -0.5f;
			}
		}

		public MyGame.GameState getGameState()
		{
			return this.state;
		}

		public void run(int elapsedTimeMilli)
		{
			if (this.state == MyGame.GameState.HELP)
			{
				return;
			}
			// Frames longer than 50 ms are simulated as 50 ms; a 120 ms frame advances the race by
			// only 0.05 s.
			float timeSinceLastFrame = elapsedTimeMilli / 1000f;
			if (timeSinceLastFrame > 0.05f)
			{
				timeSinceLastFrame = 0.05f;
			}
			this.readTouchInput();
			if (this.state == MyGame.GameState.RUNNING)
			{
				this.runningTime += timeSinceLastFrame;
				this.readAccelerometer();
				// After a crash, input no longer reaches the bike, and the race is lost once
				// TIME_RUN_AFTER_CRASH seconds have passed since the crash.
				if (this.currentBike.hasCrashed())
				{
					if (this.runningTime - this.timeOfBikeCrash > TIME_RUN_AFTER_CRASH)
					{
						this.gameBehaviour.endRaceLostBehaviour();
						return;
					}
				}
				else
				{
					this.currentBike.setState(this.inputBasedBikeState);
				}
				this.gameBehaviour.runBehaviour(timeSinceLastFrame);
				// The finish check comes before the out-of-level check, so a frame that does both
				// counts as a finish.
				if (this.gameBehaviour.checkFinishLevelBehaviour())
				{
					this.gameBehaviour.endRaceFinishLineBehaviour();
					return;
				}
				if (this.checkBikeOutOfLevel())
				{
					this.gameBehaviour.endRaceLostBehaviour();
					return;
				}
				// A timeout is handled as a crash, so the race ends as lost 0.5 s later through
				// the crash branch above.
				if (!this.currentBike.hasCrashed() && this.checkRaceTimeout())
				{
					this.currentBike.setState(Bike.BikeState.CRASHED);
					this.timeOfBikeCrash = this.runningTime;
				}
			}
		}

		/// <summary>
		/// Uses the same 50 ms cap as run, so the camera's follow speed never sees a longer frame.
		/// </summary>
		public void draw(int elapsedTimeMilli)
		{
			float timeSinceLastFrame = elapsedTimeMilli / 1000f;
			if (timeSinceLastFrame > 0.05f)
			{
				timeSinceLastFrame = 0.05f;
			}
			this.gameBehaviour.drawSceneBehaviour(timeSinceLastFrame);
		}

		private void setBikeStateFromTouchInput(float x, float y)
		{
			this.previousTouchPoint = this.currentTouchPoint;
			this.currentTouchPoint = new Microsoft.Xna.Framework.Vector2(x, y);
			if (this.state == MyGame.GameState.PAUSED)
			{
				this.inputBasedBikeState = Bike.BikeState.IDLE;
				return;
			}
			// The left half of the screen brakes and the right half accelerates; on an 800-wide
			// screen x = 400 gives 0.5 and brakes.
			if (this.currentTouchPoint.X / this.sceneDirector.getScreenSize().X <= 0.5)
			{
				this.inputBasedBikeState = Bike.BikeState.BRAKING;
				return;
			}
			this.inputBasedBikeState = Bike.BikeState.ACCELERATING;
		}

		private void runPhysics(float timeSinceLastFrame)
		{
			// Splits the frame into equal substeps of at most 0.003 s: 0.05 / 0.003 = 16.67,
			// giving 17 substeps of about 0.00294 s. A zero frame still runs one substep of 0.
			int numIterations = (int)(timeSinceLastFrame / PHYSICS_ITERATION_MAX_DT) + 1;
			float iterationDt = timeSinceLastFrame / numIterations;
			this.backWheelTouchingGround = false;
			this.frontWheelTouchingGround = false;
			Board board = null;
			// Only the first impact in a frame plays a sound, whichever of wheels or chassis it
			// is.
			bool impactSoundPending = true;
			// With the optimization, the nearby boards are picked once per frame from the starting
			// bounding box and are not refreshed between substeps.
			if (MainConfig.usePhysicsOptimization())
			{
				this.currentBike.getBoundingBox(this.auxBikeBoundingBox);
				this.currentLevel.getBoards().getNearestBoards(this.auxBikeBoundingBox, this.auxLevelBoards);
			}
			else
			{
				this.auxLevelBoards = this.currentLevel.getBoards();
			}
			int numBoards = this.auxLevelBoards.getNumBoards();
			for (int i = 0; i < numIterations; i++)
			{
				this.currentBike.applyGravity(this.gravityToUse, iterationDt);
				this.currentBike.iterateSprings(iterationDt);
				for (int j = 0; j < numBoards; j++)
				{
					board = this.auxLevelBoards.getBoard(j);
					if (this.currentBike.checkAnyCollisionPossible(board))
					{
						float impact = 0f;
						impact = this.currentBike.collideBackWheelToBoard(board, iterationDt);
						if (impact > 0f)
						{
							this.backWheelTouchingGround = true;
							if (impactSoundPending)
							{
								impactSoundPending = false;
								this.gameAudio.playImpactSoundFx(impact, this.bikeTouchingGround);
							}
						}
						impact = this.currentBike.collideFrontWheelToBoard(board, iterationDt);
						if (impact > 0f)
						{
							this.frontWheelTouchingGround = true;
							if (impactSoundPending)
							{
								impactSoundPending = false;
								this.gameAudio.playImpactSoundFx(impact, this.bikeTouchingGround);
							}
						}
						impact = this.currentBike.collideChassisToBoard(board, iterationDt);
						if (impact > 0f)
						{
							if (impactSoundPending)
							{
								impactSoundPending = false;
								this.gameAudio.playImpactSoundFx(impact, this.bikeTouchingGround);
							}
						}
					}
				}
				this.currentBike.update(iterationDt);
				// Tilt rotates the bike only while it has not crashed, and the call is given front
				// wheel contact.
				if (!this.currentBike.hasCrashed())
				{
					this.currentBike.rotate(this.currentAccelerometerGravityReadings.Y, iterationDt, this.frontWheelTouchingGround);
				}
			}
			// Fatal contact is checked once per frame, after all substeps, and the first fatal
			// board stops the scan.
			for (int k = 0; k < numBoards; k++)
			{
				if (this.currentBike.checkFatalCollision(this.auxLevelBoards.getBoard(k)))
				{
					this.accelSensor.Stop();
					this.gameAudio.playExplosionSoundFx();
					this.currentBike.setState(Bike.BikeState.CRASHED);
					this.timeOfBikeCrash = this.runningTime;
					break;
				}
			}
			// Example: fully grounded (1) and airborne for a 0.05 s frame gives 1 + (0 - 1) * 3 *
			// 0.05 = 0.85.
			float touchingTarget = (this.frontWheelTouchingGround || this.backWheelTouchingGround) ? 1f : 0f;
			// This is an exponential approach toward 1 or 0 at rate 3 per second of frame time.
			this.bikeTouchingGround += (touchingTarget - this.bikeTouchingGround) * TOUCHING_GROUND_FILTER_K * timeSinceLastFrame;
		}

		/// <summary>
		/// Follow speed is 6 while running and 4 otherwise, and becomes 1/dt once dt reaches 1/6 s
		/// or 0.25 s, so speed times dt stays at most 1. Zoom ratio is 2 while running and 4
		/// otherwise.
		/// </summary>
		private void updateCamera(float dt, Bike bike)
		{
			if (bike == null)
			{
				throw new ArgumentNullException("Bike cannot be null!");
			}
			float cameraFollowSpeed = 0f;
			float cameraZoomRatio = 0f;
			if (this.state == MyGame.GameState.RUNNING)
			{
				cameraZoomRatio = 2f;
				if (dt < 0.166666672f)
				{
					cameraFollowSpeed = 6f;
				}
				else
				{
					cameraFollowSpeed = 1f / dt;
				}
			}
			else
			{
				cameraZoomRatio = 4f;
				if (dt < 0.25f)
				{
					cameraFollowSpeed = 4f;
				}
				else
				{
					cameraFollowSpeed = 1f / dt;
				}
			}
			// The horizontal camera offset defaults to 0.9 and is overridden for the one-based
			// world and level pairs below.
			float cameraOffsetXToUse = 0.9f;
			int currentWorldID = this.getCurrentWorldID();
			int currentLevelID = this.getCurrentLevelID();
			if (currentWorldID == 3 && currentLevelID == 3)
			{
				cameraOffsetXToUse = 0.009f;
			}
			else if (currentWorldID == 10 && currentLevelID == 1)
			{
				cameraOffsetXToUse = 0.29f;
			}
			else if (currentWorldID == 10 && currentLevelID == 2)
			{
				cameraOffsetXToUse = 0.29f;
			}
			else if (currentWorldID == 10 && currentLevelID == 4)
			{
				cameraOffsetXToUse = 0.49f;
			}
			else if (currentWorldID == 10 && currentLevelID == 5)
			{
				cameraOffsetXToUse = 0.59f;
			}
			else if (currentWorldID == 10 && currentLevelID == 6)
			{
				cameraOffsetXToUse = 0.49f;
			}
			else if (currentWorldID == 10 && currentLevelID == 7)
			{
				cameraOffsetXToUse = 0.29f;
			}
			else if (currentWorldID == 10 && currentLevelID == 8)
			{
				cameraOffsetXToUse = 0.09f;
			}
			this.sceneDirector.updateCamera(bike.getCenterOfMassPosition(), bike.getCenterOfMassVelocity(), cameraOffsetXToUse, dt, cameraFollowSpeed, cameraZoomRatio);
		}

		/// <summary>
		/// Takes zero-based IDs. A world change reloads resources and clears previousLevelID so the
		/// level is loaded too. The same level again only calls reloadLevel: a retry of world 0,
		/// level 2 sets previous and current both to (0, 2). On the first load previous becomes
		/// (-1, -1), so both loads run.
		/// </summary>
		private void LoadLevelTask(int world, int level, bool reloading)
		{
			if (world < 0 || world >= WorldFactory.NUM_WORLDS)
			{
				throw new ArgumentOutOfRangeException("Invalid world id: " + world);
			}
			if (level < 0 || level >= World.LEVELS_PER_WORLD)
			{
				throw new ArgumentOutOfRangeException("Invalid level id: " + level);
			}
			this.previousWorldID = this.currentWorldID;
			this.previousLevelID = this.currentLevelID;
			this.currentLevelID = level;
			this.currentWorldID = world;
			// Sounds are paused before the scene changes, and the win sound plays only after an
			// end of race.
			this.gameAudio.pauseAll();
			if (reloading)
			{
				this.sceneDirector.reloadLevel();
			}
			else
			{
				if (this.currentWorldID != this.previousWorldID)
				{
					this.currentWorld = this.allWorlds[this.currentWorldID];
					this.sceneDirector.loadResources();
					this.previousLevelID = INVALID_PREVIOUS_LEVEL_ID;
				}
				if (this.currentLevelID != this.previousLevelID)
				{
					this.currentLevel = this.currentWorld.getLevel(this.currentLevelID);
					this.sceneDirector.loadLevel(this.currentLevel);
					this.previousLevelID = this.currentLevelID;
				}
				else
				{
					this.sceneDirector.reloadLevel();
				}
			}
			this.gameAnalytics.onLoadRace(this.getCurrentWorldID(), this.getCurrentLevelID(), !this.isSinglePlayer());
			// Called after currentLevel is set, since the behaviour places the bike on that
			// level's first board.
			this.gameBehaviour.loadLevelBehaviour(reloading);
			this.sceneDirector.setZoomMode(false);
		}
	}
}
