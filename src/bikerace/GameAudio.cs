/*
 * Plays the game's audio: one looping menu song through MediaPlayer, and eight sound effects that
 * are each loaded once and held as a single SoundEffectInstance per clip. The constructor calls
 * loadMusics, which fills the effect, instance, duration and type dictionaries that every play,
 * stop and volume method indexes into. playEngineSoundFx adds the elapsed seconds it is given to a
 * timer, moves a small engine state machine from the bike's state and back-wheel speed, and then
 * makes the one looping engine clip for that state sound while stopping the other engine clips.
 * Every public method apart from the constructor locks on the instance, and the play methods
 * return early when the game lacks control of the media player or GameData forbids that kind of
 * audio.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Media;
using System.Windows;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.Serialization.Json;

namespace BikeraceWP.bikerace
{
    /// <summary>
    /// Owns all audio handles. Because callers reach it from different places, its public methods
    /// serialize on the instance lock.
    /// </summary>
    public class GameAudio
    {
        /// <summary>
        /// Supplies the music and sound-effect permission checks used by checkPlayAllowed and
        /// playEngineSoundFx.
        /// </summary>
        private GameData gameData;

        /// <summary>
        /// Keys every dictionary below. MENU is the only music entry and the rest are effects;
        /// being 0, MENU is also the value an unset field of this type holds.
        /// </summary>
        enum AudioEnum
        {
            MENU = 0,
            BIKE_ENGINE_LOW,
            BIKE_ENGINE_MEDIUM,
            BIKE_ENGINE_MEDIUM_HI,
            BIKE_ENGINE_HI_MEDIUM,
            BIKE_ENGINE_HI,
            FALL_IMPACT,
            EXPLOSION,
            WIN
        }

        /// <summary>
        /// Decides which GameData permission checkPlayAllowed consults for a clip.
        /// </summary>
        enum AudioType
        {
            MUSIC,
            SOUND_FX
        }

        /// <summary>
        /// Each state is tied to one engine clip in playEngineSoundFx: STOPPED to LOW, SLOW to
        /// MEDIUM, ACCELERATING to MEDIUM_HI, FAST to HI and DEACCELERATING to HI_MEDIUM.
        /// </summary>
        enum EngineSoundState
        {
            STOPPED,
            SLOW,
            ACCELERATING,
            FAST,
            DEACCELERATING
        }

        /// <summary>
        /// Starts as STOPPED, the enum default, until the first engine update moves it.
        /// </summary>
        private EngineSoundState engineSoundState;
        
        /// <summary>
        /// An impact must reach at least this force to make a sound; the comparison is &gt;=, so a
        /// force of exactly 300 plays.
        /// </summary>
        private static float SOUND_IMPACT_FORCE_THRESHOLD = 300;

        /// <summary>
        /// SLOW moves to ACCELERATING at or above this back-wheel speed. Because this is higher
        /// than the threshold below, a speed between the two keeps the current state: at 3.5, SLOW
        /// stays SLOW and FAST stays FAST.
        /// </summary>
        private static float SOUND_WHEEL_SPEED_ACCELERATING_THRESHOLD = 4.5f; //4.5
        /// <summary>
        /// FAST moves to DEACCELERATING only when the back-wheel speed is strictly below this
        /// value.
        /// </summary>
        private static float SOUND_WHEEL_SPEED_DEACCELERATING_THRESHOLD = 2.8f; //2.8

        /// <summary>
        /// Seconds spent in the current engine state, built from the dt values passed to
        /// playEngineSoundFx. It is compared with 95% of a transitional clip's duration.
        /// </summary>
        private float currentSoundFxTime;
        /// <summary>
        /// Holds the default DateTime until the first impact sound, so the first impact that
        /// qualifies always passes the time gap check.
        /// </summary>
        private DateTime impactSoundFxLastStartTime;

        /// <summary>
        /// Filled by loadMusics. A clip with no entry makes checkPlayAllowed throw.
        /// </summary>
        private Dictionary<AudioEnum, AudioType> audioTypes = new Dictionary<AudioEnum, AudioType>();
        private Dictionary<AudioEnum, int> soundsIDs = new Dictionary<AudioEnum, int>();
        private Dictionary<AudioEnum, int> streamIDs = new Dictionary<AudioEnum, int>();
        /// <summary>
        /// Clip lengths in seconds, taken from SoundEffect.Duration when the clips load.
        /// </summary>
        private Dictionary<AudioEnum, float> durations = new Dictionary<AudioEnum, float>();
        private Dictionary<int, bool> soundsLoaded = new Dictionary<int, bool>();
        private Dictionary<AudioEnum , SoundEffect> soundPool = new Dictionary<AudioEnum,SoundEffect>();
        /// <summary>
        /// One instance per clip, so Stop and Volume always act on the single instance that Play
        /// started.
        /// </summary>
        private Dictionary<AudioEnum, SoundEffectInstance> soundPoolInstances = new Dictionary<AudioEnum, SoundEffectInstance>();
        /// <summary>
        /// Stays null until loadMusics succeeds; pauseMenuMusic tests it before touching
        /// MediaPlayer.
        /// </summary>
        private Song menuMusic = null;
        /// <summary>
        /// Holds the engine clip last started by playEngineSoundFx and guards against restarting
        /// it. It starts at MENU, the default enum value, so the first call always starts a clip;
        /// stopAllSoundFx sets it back to MENU, so the next call starts the clip again.
        /// </summary>
        private AudioEnum currentlyPlaying;

        //constructors
        public GameAudio(GameData gameData)
        {
            // Stored before loadMusics runs so the permission checks have a source as soon as
            // construction ends.
            this.gameData = gameData;

            //load musics
            loadMusics();
        }

        /// <summary>
        /// Pauses the song and stops every effect. If the game does not control the media player it
        /// returns at once, and in that case effects are not stopped either.
        /// </summary>
        public void pauseAll()
        {
            lock (this)
            {
                // GameHasControl is false while the user's own music owns the MediaPlayer, and the
                // game must not change it then.
                if (!MediaPlayer.GameHasControl)
                    return;

                pauseMenuMusic();
                stopAllSoundFx();
            }
        }

        /// <summary>
        /// Acts only when the song is actually playing. A stopped or already paused player is left
        /// as it is, and any exception from MediaPlayer is swallowed.
        /// </summary>
        public void pauseMenuMusic()
        {
            lock (this)
            {
                if (!MediaPlayer.GameHasControl)
                    return;

                if (menuMusic != null)
                {
                    try
                    {
                        switch (MediaPlayer.State)
                        {
                            case MediaState.Playing:
                                MediaPlayer.Pause();
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// This stops every effect instance, engine clips included. It needs loadMusics to have
        /// filled soundPoolInstances, or the indexer throws KeyNotFoundException.
        /// </summary>
        public void stopAllSoundFx()
        {
            lock (this)
            {
                
                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Stop();
                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Stop();
                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Stop();
                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Stop();
                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Stop();
                soundPoolInstances[AudioEnum.FALL_IMPACT].Stop();
                soundPoolInstances[AudioEnum.EXPLOSION].Stop();
                soundPoolInstances[AudioEnum.WIN].Stop();
                currentlyPlaying = AudioEnum.MENU;
            }
        }

        /// <summary>
        /// Called repeatedly with dt in seconds. It first updates engineSoundState from the bike
        /// and then starts the matching clip. The guards at the top return before any state change,
        /// so while effects are disabled the state machine stays where it was.
        /// </summary>
        public void playEngineSoundFx(Bike bike, bool backWheelTouchingGround, float dt)
        {
            lock (this)
            {
                if (!MediaPlayer.GameHasControl)
                    return;

                if (bike == null)
                    return;

                if (!gameData.checkSoundEffectsAllowed())
                    return;

                if (durations == null)
                    throw new Exception("Sounds were not previosly loaded!");

                // The bike state is read once, so every branch below works from the same value.
                Bike.BikeState readBikeState = bike.getState();
             
                try
                {
                    // While the bike is CRASHED, neither the state nor the timer changes. The clip
                    // switch further down still runs, but it starts nothing new because
                    // currentlyPlaying already matches, unless stopAllSoundFx has reset it.
                    if (readBikeState != Bike.BikeState.CRASHED)
                    {
                        // Time is added before the transition checks; any transition below then
                        // resets the timer to 0.
                        currentSoundFxTime += dt;

                        switch (readBikeState)
                        {
                            case Bike.BikeState.ACCELERATING:

                                // Only the back wheel's speed drives the thresholds.
                                float backWheelSpeed = bike.bodyWheelBack.velocity.magnitude();

                                //se esta tudo parado TOCAR SOM TODO DEVAGAR
                                if (engineSoundState == EngineSoundState.STOPPED)
                                {
                                    // On the first accelerating frame the state moves to SLOW
                                    // whatever the speed is.
                                    engineSoundState = EngineSoundState.SLOW;
                                    currentSoundFxTime = 0;
                                }
                                //se ja estava tocando no slow e comecou a se movimentar, TOCAR SOM ACELERANDO
                                else if (engineSoundState == EngineSoundState.SLOW)
                                {
                                    // A back wheel that is off the ground counts as fast enough:
                                    // at a speed of 1 while airborne, SLOW still moves to
                                    // ACCELERATING.
                                    if (backWheelSpeed >= SOUND_WHEEL_SPEED_ACCELERATING_THRESHOLD || !backWheelTouchingGround)
                                    {
                                        engineSoundState = EngineSoundState.ACCELERATING;
                                        currentSoundFxTime = 0;
                                    }
                                }
                                //se ja estava tocando no medium_high e o tempo dele tocar acabou, TOCAR SOM RAPIDO
                                else if (engineSoundState == EngineSoundState.ACCELERATING)
                                {
                                    // The rising clip must nearly finish before FAST takes over. A
                                    // 2.0 s clip switches once the timer reaches 1.9 s.
                                    float medium_highTime = durations[AudioEnum.BIKE_ENGINE_MEDIUM_HI];
                                    if (currentSoundFxTime >= medium_highTime * 0.95f)
                                    {
                                        engineSoundState = EngineSoundState.FAST;
                                        currentSoundFxTime = 0;
                                    }
                                }
                                //se ja estava tocando no fast e comecou a desacelerar, TOCAR SOM DESACELERANDO
                                else if (engineSoundState == EngineSoundState.FAST)
                                {
                                    // Slowing down alone is not enough; the nested check also
                                    // requires ground contact.
                                    if (backWheelSpeed < SOUND_WHEEL_SPEED_DEACCELERATING_THRESHOLD)
                                    {
                                        //só desacelera se tiver encostado no chao pelo meno com a rodinha traseira
                                        if (backWheelTouchingGround)
                                        {
                                            engineSoundState = EngineSoundState.DEACCELERATING;
                                            currentSoundFxTime = 0;
                                        }
                                    }
                                }
                                //se ja estava tocando no medium_hi e o tempo dele tocar acabou, TOCAR SOM SLOW
                                else if (engineSoundState == EngineSoundState.DEACCELERATING)
                                {
                                    // The same 95% rule applies to the falling clip. A 1.0 s clip
                                    // hands back to SLOW at 0.95 s.
                                    float hiMediumTime = durations[AudioEnum.BIKE_ENGINE_HI_MEDIUM];
                                    if (currentSoundFxTime >= hiMediumTime * 0.95f)
                                    {
                                        engineSoundState = EngineSoundState.SLOW;
                                    }
                                }
                                break;
                            // Any bike state other than ACCELERATING or CRASHED, idle for example,
                            // drops to STOPPED. That state then plays the LOW clip.
                            default:
                                engineSoundState = EngineSoundState.STOPPED;
                                break;
                        }


                        
                    }


                    // XNA audio outside the Game class needs FrameworkDispatcher.Update pumped
                    // before clips are played or stopped.
                    FrameworkDispatcher.Update();
                    // Each case plays its clip only when it is not already the current one, so
                    // repeated frames in one state do not restart the clip. It then stops the
                    // other four engine clips so that only one engine clip sounds.
                    switch (engineSoundState)
                    {
                        case EngineSoundState.STOPPED:
                            if (currentlyPlaying != AudioEnum.BIKE_ENGINE_LOW)
                            {
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Play();
                                currentlyPlaying = AudioEnum.BIKE_ENGINE_LOW;

                                //para os outros
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Stop();
                            }
                            break;

                        case EngineSoundState.SLOW:
                            if (currentlyPlaying != AudioEnum.BIKE_ENGINE_MEDIUM)
                            {
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Play();
                                currentlyPlaying = AudioEnum.BIKE_ENGINE_MEDIUM;

                                //para os outros
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Stop();
                            }
                            break;

                        case EngineSoundState.ACCELERATING:
                            if (currentlyPlaying != AudioEnum.BIKE_ENGINE_MEDIUM_HI)
                            {
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Play();
                                currentlyPlaying = AudioEnum.BIKE_ENGINE_MEDIUM_HI;

                                //para os outros
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Stop(); 
                            }
                            break;

                        case EngineSoundState.FAST:
                            if (currentlyPlaying != AudioEnum.BIKE_ENGINE_HI)
                            {
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Play();
                                currentlyPlaying = AudioEnum.BIKE_ENGINE_HI;
                                //para os outros
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Stop();
                            }
                            break;

                        case EngineSoundState.DEACCELERATING:
                            if (currentlyPlaying != AudioEnum.BIKE_ENGINE_HI_MEDIUM)
                            {
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Play();
                                currentlyPlaying = AudioEnum.BIKE_ENGINE_HI_MEDIUM;

                                //para os outros
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Stop();
                                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Stop();
                            }
                            break;
                    }
                }
                catch (Exception exc)
                {
                    // Any exception during the update, such as a missing dictionary key, ends this
                    // frame's audio work without being rethrown.
                    MainConfig.isDebug();
                }
            }
        }

        /// <summary>
        /// The explosion is a one-shot effect gated only by media control and the sound-effects
        /// setting.
        /// </summary>
        public void playExplosionSoundFx()
        {
            lock (this)
            {
                if (!MediaPlayer.GameHasControl)
                    return;

                if (!checkPlayAllowed(AudioEnum.EXPLOSION))
                    return;

                soundPoolInstances[AudioEnum.EXPLOSION].Play();       
            }
        }

        /// <summary>
        /// Both conditions must hold: force at least 300 and bikeTouchingGround below 0.6. A force
        /// of 350 with 0.5 plays; the same force with 0.6 does not.
        /// </summary>
        public void playImpactSoundFx(float collisionForce, float bikeTouchingGround)
        {
            lock (this)
            {
                if (!MediaPlayer.GameHasControl)
                    return;

                if (!checkPlayAllowed(AudioEnum.FALL_IMPACT))
                    return;

                if (collisionForce >= SOUND_IMPACT_FORCE_THRESHOLD && bikeTouchingGround < 0.6f)
                {
                    // durations is in seconds and the gap below is in milliseconds, so the value
                    // is scaled here. A 0.8 s clip gives a gap of 800 ms.
                    float fall_impactTime = durations[AudioEnum.FALL_IMPACT] * 1000f;
                    // The clock time, used only to compare with the last start time.
                    DateTime now = DateTime.UtcNow;

                    //se ele ainda esta em alguma fase de impacto
                    if (now > impactSoundFxLastStartTime.AddMilliseconds(fall_impactTime))
                    {
                        // The start time is recorded only when the clip actually starts. With a
                        // 0.8 s clip, an impact 500 ms after the last start is ignored and one 900
                        // ms after it plays.
                        impactSoundFxLastStartTime = now;

                        soundPoolInstances[AudioEnum.FALL_IMPACT].Play();
                    }    
                }
            }
        }

        
        /// <summary>
        /// Starts the song from Stopped or Paused and leaves a song that is already playing alone.
        /// If anything throws, the catch reloads every asset and plays the song again without
        /// checkPlayAllowed and without setting the volume.
        /// </summary>
        public void playMenuMusic()
        {
            try
            {
                lock (this)
                {
                    if (!MediaPlayer.GameHasControl)
                        return;

                    if (checkPlayAllowed(AudioEnum.MENU))
                    {
                        switch (MediaPlayer.State)
                        {
                            case MediaState.Stopped:
                            case MediaState.Paused:
                                FrameworkDispatcher.Update();
                                MediaPlayer.IsRepeating = true;
                                // The stored music volume is on a 0–100 scale and
                                // MediaPlayer.Volume takes 0–1, so 75 becomes 0.75.
                                MediaPlayer.Volume = (((App)Application.Current).getData().getMusicVolume() / 100f);
                                MediaPlayer.Play(menuMusic);
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                //tenta carregar de novo     
                try
                {
                    lock (this)
                    {
                        if (!MediaPlayer.GameHasControl)
                            return;

                        // The reload also recreates every effect instance and stops the old ones
                        // first, so any engine clip that was sounding goes silent until the next
                        // engine update.
                        loadMusics();

                        MediaPlayer.IsRepeating = true;
                        MediaPlayer.Play(menuMusic);
                    }
                }
                catch (Exception exc2)
                {
                    // A failure on the retry as well is swallowed here.
                    MainConfig.isDebug();
                }
            }
        }

        /// <summary>
        /// Gated like the explosion and played once, with no looping.
        /// </summary>
        public void playWinSoundFx()
        {
            lock (this)
            {
                if (!MediaPlayer.GameHasControl)
                    return;

                if (!checkPlayAllowed(AudioEnum.WIN))
                    return;

                soundPoolInstances[AudioEnum.WIN].Play();
            }
        }

        /// <summary>
        /// Converts a 0–100 setting to the 0–1 scale of SoundEffectInstance.Volume, so 40 becomes
        /// 0.4. It is applied to all eight effect instances and leaves the music volume untouched.
        /// </summary>
        public void setSoundFXVolume(int volume)
        {
            lock (this)
            {
                float newVolume = volume / 100f;

                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].Volume = newVolume;
                soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Volume = newVolume;
                soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].Volume = newVolume;
                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].Volume = newVolume;
                soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Volume = newVolume;
                soundPoolInstances[AudioEnum.EXPLOSION].Volume = newVolume;
                soundPoolInstances[AudioEnum.FALL_IMPACT].Volume = newVolume;
                soundPoolInstances[AudioEnum.WIN].Volume = newVolume;
            }
        }

        /// <summary>
        /// Routes MUSIC clips to the music setting and SOUND_FX clips to the effects setting. It
        /// reads audioTypes with the indexer, so it needs loadMusics to have run first.
        /// </summary>
        private bool checkPlayAllowed(AudioEnum audio)
        {
            lock (this)
            {
                AudioType audioType = audioTypes[audio];

                if (audioType == AudioType.MUSIC)
                    return gameData.checkMusicAllowed();
                else if (audioType == AudioType.SOUND_FX)
                    return gameData.checkSoundEffectsAllowed();

                return false;
            }
        }

        /// <summary>
        /// Loads the song, the effects, their instances, durations and types, in that order. The
        /// order matters because instances and durations are built from the loaded effects. An
        /// exception at any step leaves the later dictionaries partly filled, and it is reported
        /// instead of thrown.
        /// </summary>
        private void loadMusics()
        {
            try
            {
                lock (this)
                {
                    //music  
                    menuMusic = ((App)Application.Current).Content.Load<Song>("Sounds/Musica_menu");

                    //sound fx
                    soundPool[AudioEnum.BIKE_ENGINE_HI] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/rot_alta");
                    // Every effect must be present in soundPool before the CreateInstance calls
                    // below read it.
                    soundPool[AudioEnum.BIKE_ENGINE_HI_MEDIUM] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/rot_alta_media");
                    soundPool[AudioEnum.BIKE_ENGINE_LOW] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/rot_baixa");
                    soundPool[AudioEnum.BIKE_ENGINE_MEDIUM] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/rot_media");
                    soundPool[AudioEnum.BIKE_ENGINE_MEDIUM_HI] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/rot_media_alta");
                    soundPool[AudioEnum.FALL_IMPACT] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/queda");
                    soundPool[AudioEnum.EXPLOSION] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/explosion");
                    soundPool[AudioEnum.WIN] = ((App)Application.Current).Content.Load<SoundEffect>("Sounds/win");

                    //instances
                    // A reload replaces them, so the old ones are stopped first.
                    foreach (SoundEffectInstance oldInstance in soundPoolInstances.Values) oldInstance.Stop();
                    // Cleared so that the next playEngineSoundFx call starts a clip on the fresh
                    // instances instead of thinking one is already playing.
                    currentlyPlaying = AudioEnum.MENU;
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_HI] = soundPool[AudioEnum.BIKE_ENGINE_HI].CreateInstance();
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM] = soundPool[AudioEnum.BIKE_ENGINE_HI_MEDIUM].CreateInstance();
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW] = soundPool[AudioEnum.BIKE_ENGINE_LOW].CreateInstance();
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM] = soundPool[AudioEnum.BIKE_ENGINE_MEDIUM].CreateInstance();
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM_HI] = soundPool[AudioEnum.BIKE_ENGINE_MEDIUM_HI].CreateInstance();
                    soundPoolInstances[AudioEnum.FALL_IMPACT] = soundPool[AudioEnum.FALL_IMPACT].CreateInstance();
                    soundPoolInstances[AudioEnum.EXPLOSION] = soundPool[AudioEnum.EXPLOSION].CreateInstance();
                    soundPoolInstances[AudioEnum.WIN] = soundPool[AudioEnum.WIN].CreateInstance();

                    //configuro engine instances
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_HI].IsLooped = true;
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_HI_MEDIUM].IsLooped = true;
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_LOW].IsLooped = true;
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].IsLooped = true;
                    soundPoolInstances[AudioEnum.BIKE_ENGINE_MEDIUM].IsLooped = true;

                    //durations
                    durations[AudioEnum.BIKE_ENGINE_HI] = (float)soundPool[AudioEnum.BIKE_ENGINE_HI].Duration.TotalSeconds;
                    // Like the entry above, each duration is TotalSeconds as a float.
                    // playEngineSoundFx compares these with its summed dt, and playImpactSoundFx
                    // converts FALL_IMPACT to milliseconds.
                    durations[AudioEnum.BIKE_ENGINE_HI_MEDIUM] = (float)soundPool[AudioEnum.BIKE_ENGINE_HI_MEDIUM].Duration.TotalSeconds;
                    durations[AudioEnum.BIKE_ENGINE_LOW] = (float)soundPool[AudioEnum.BIKE_ENGINE_LOW].Duration.TotalSeconds;
                    durations[AudioEnum.BIKE_ENGINE_MEDIUM] = (float)soundPool[AudioEnum.BIKE_ENGINE_MEDIUM].Duration.TotalSeconds;
                    durations[AudioEnum.BIKE_ENGINE_MEDIUM_HI] = (float)soundPool[AudioEnum.BIKE_ENGINE_MEDIUM_HI].Duration.TotalSeconds;
                    durations[AudioEnum.FALL_IMPACT] = (float)soundPool[AudioEnum.FALL_IMPACT].Duration.TotalSeconds;
                    durations[AudioEnum.EXPLOSION] = (float)soundPool[AudioEnum.EXPLOSION].Duration.TotalSeconds;
                    durations[AudioEnum.WIN] = (float)soundPool[AudioEnum.WIN].Duration.TotalSeconds;
                    

                    //types
                    audioTypes[AudioEnum.BIKE_ENGINE_HI] = AudioType.SOUND_FX;
                    // Every effect is marked SOUND_FX, so checkPlayAllowed routes it to the
                    // sound-effects setting.
                    audioTypes[AudioEnum.BIKE_ENGINE_HI_MEDIUM] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.BIKE_ENGINE_LOW] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.BIKE_ENGINE_MEDIUM] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.BIKE_ENGINE_MEDIUM_HI] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.EXPLOSION] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.FALL_IMPACT] = AudioType.SOUND_FX;
                    audioTypes[AudioEnum.WIN] = AudioType.SOUND_FX;
                    // MENU is the one MUSIC entry; playMenuMusic's permission check goes to the
                    // music setting through it.
                    audioTypes[AudioEnum.MENU] = AudioType.MUSIC;

                    audioTypes[AudioEnum.MENU] = AudioType.MUSIC;
                }
            }
            catch (Exception exc)
            {
                // The error is passed to the app's analytics with the class name and method name
                // before loading stops.
                MainConfig.isDebug();
                ((App)Application.Current).getAnalytics().onError(this.GetType().ToString(), "loadMusics", exc);
            }
        }
    }
}
