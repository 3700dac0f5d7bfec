// Stand-in for XNA Framework for Windows Phone: the math types (real math), the game timer and
// framework dispatcher, the shared graphics device (which counts what is drawn instead of
// drawing), the content manager (reading the app's Content folder), sound effects, the media
// player and the touch panel. The phone (Phone.cs) drives timers, touch and the other app's music.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public static float ToRadians(float degrees) { return degrees * (float)(Math.PI / 180.0); }
        public static float ToDegrees(float radians) { return radians * (float)(180.0 / Math.PI); }
    }

    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public static Vector2 Zero { get { return new Vector2(0, 0); } }
        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;
        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Color
    {
        public byte R, G, B, A;
        public Color(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }
        public static Color White { get { return new Color(255, 255, 255, 255); } }
    }

    /// <summary>
    /// Row-major 4x4 matrix acting on row vectors, as XNA's.
    /// </summary>
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public static Matrix Identity
        {
            get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
        }

        public static Matrix CreateTranslation(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M41 = x; m.M42 = y; m.M43 = z;
            return m;
        }

        public static Matrix CreateTranslation(Vector3 position) { return CreateTranslation(position.X, position.Y, position.Z); }

        public static Matrix CreateScale(float scale) { return CreateScale(new Vector3(scale, scale, scale)); }

        public static Matrix CreateScale(Vector3 scales)
        {
            Matrix m = Identity;
            m.M11 = scales.X; m.M22 = scales.Y; m.M33 = scales.Z;
            return m;
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
            return m;
        }

        public static Matrix CreateOrthographic(float width, float height, float zNearPlane, float zFarPlane)
        {
            Matrix m = Identity;
            m.M11 = 2f / width;
            m.M22 = 2f / height;
            m.M33 = 1f / (zNearPlane - zFarPlane);
            m.M43 = zNearPlane / (zNearPlane - zFarPlane);
            return m;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[] x = a.toArray(), y = b.toArray(), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return fromArray(r);
        }

        private float[] toArray()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        private static Matrix fromArray(float[] r)
        {
            return new Matrix
            {
                M11 = r[0], M12 = r[1], M13 = r[2], M14 = r[3], M21 = r[4], M22 = r[5], M23 = r[6], M24 = r[7],
                M31 = r[8], M32 = r[9], M33 = r[10], M34 = r[11], M41 = r[12], M42 = r[13], M43 = r[14], M44 = r[15]
            };
        }
    }

    public class GameTimerEventArgs : EventArgs
    {
        public GameTimerEventArgs(TimeSpan elapsed) { ElapsedTime = elapsed; }
        public TimeSpan ElapsedTime { get; private set; }
    }

    /// <summary>
    /// Raised once a phone frame while started.
    /// </summary>
    public class GameTimer
    {
        internal static readonly List<GameTimer> Started = new List<GameTimer>();

        public TimeSpan UpdateInterval { get; set; }
        public event EventHandler<GameTimerEventArgs> Update;
        public event EventHandler<EventArgs> FrameAction;

        public void Start() { if (!Started.Contains(this)) Started.Add(this); }
        public void Stop() { Started.Remove(this); }

        internal void RaiseFrame(TimeSpan elapsed)
        {
            if (FrameAction != null) FrameAction(this, EventArgs.Empty);
            GameTimerEventArgs e = new GameTimerEventArgs(elapsed);
            if (Update != null && Started.Contains(this)) Update(this, e);
        }
    }

    public static class FrameworkDispatcher
    {
        /// <summary>
        /// This stub does nothing, while XNA's FrameworkDispatcher.Update processes the framework's
        /// pending audio and media events.
        /// </summary>
        public static void Update() { }
    }

    public class SharedGraphicsDeviceManager : IGraphicsDeviceService, IApplicationService
    {
        public static SharedGraphicsDeviceManager Current { get; private set; }

        public SharedGraphicsDeviceManager()
        {
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 480;
            GraphicsDevice = new GraphicsDevice();
            Current = this;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }

        void IApplicationService.StartService(ApplicationServiceContext context) { Current = this; }
        void IApplicationService.StopService() { }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public enum PrimitiveType { TriangleStrip }

    public enum CullMode { None }

    public enum SpriteEffects { None }

    public enum SpriteSortMode { Immediate }

    public class RasterizerState
    {
        public CullMode CullMode { get; set; }
    }

    public class BlendState
    {
        public static readonly BlendState AlphaBlend = new BlendState();
    }

    public class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
    }

    public struct VertexPositionTexture
    {
        public Vector3 Position;
        public Vector2 TextureCoordinate;
        public VertexPositionTexture(Vector3 position, Vector2 textureCoordinate)
        {
            Position = position; TextureCoordinate = textureCoordinate;
        }
    }

    /// <summary>
    /// Draws nothing; counts the draw calls of the current and the last frame.
    /// </summary>
    public class GraphicsDevice
    {
        public static int LastFrameDrawCalls { get; private set; }
        private static int drawCalls;

        public RasterizerState RasterizerState { get; set; }
        public BlendState BlendState { get; set; }
        public DepthStencilState DepthStencilState { get; set; }

        internal static void NextFrame()
        {
            LastFrameDrawCalls = drawCalls;
            drawCalls = 0;
        }

        internal static void Count()
        {
            drawCalls++;
        }

        /// <summary>
        /// This stub draws nothing; each valid call only adds one to the frame's draw-call count.
        /// </summary>
        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices,
            short[] indexData, int indexOffset, int primitiveCount) where T : struct
        {
            if (vertexData == null || indexData == null) throw new ArgumentNullException("vertexData");
            if (primitiveCount <= 0) throw new ArgumentOutOfRangeException("primitiveCount");
            Count();
        }
    }

    public static class GraphicsDeviceExtensions
    {
        /// <summary>
        /// This stub does nothing, while on the phone this call switches the device between
        /// Silverlight's rendering and XNA's rendering.
        /// </summary>
        public static void SetSharingMode(this GraphicsDevice device, bool enabled) { }
    }

    public class EffectParameter
    {
        /// <summary>
        /// Values are discarded here, whereas XNA stores them on the effect.
        /// </summary>
        public void SetValue(Texture2D value) { }
        public void SetValue(Matrix value) { }
    }

    public class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter p;
                // Any name gives a parameter, created on first use, while XNA's collection returns
                // null for a name the effect does not define.
                if (!parameters.TryGetValue(name, out p)) parameters[name] = p = new EffectParameter();
                return p;
            }
        }
    }

    public class EffectPass
    {
        /// <summary>
        /// This stub does nothing, while XNA's Apply sets the pass's state on the device.
        /// </summary>
        public void Apply() { }
    }

    public class EffectTechnique
    {
        private readonly List<EffectPass> passes = new List<EffectPass> { new EffectPass() };
        public IEnumerable<EffectPass> Passes { get { return passes; } }
    }

    public class Effect
    {
        private readonly EffectParameterCollection parameters = new EffectParameterCollection();

        public Effect(GraphicsDevice device)
        {
            GraphicsDevice = device;
            CurrentTechnique = new EffectTechnique();
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public EffectTechnique CurrentTechnique { get; set; }
        public EffectParameterCollection Parameters { get { return parameters; } }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device) : base(device) { }
        public bool TextureEnabled { get; set; }
    }

    public class Texture2D
    {
        /// <summary>
        /// The device is ignored and null is accepted, while XNA throws ArgumentNullException; the
        /// texture holds only a size, with no pixel data.
        /// </summary>
        public Texture2D(GraphicsDevice device, int width, int height) { Width = width; Height = height; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    /// <summary>
    /// Holds a texture of the element's size; rendering the element into it is the renderer's
    /// work and is not done here.
    /// </summary>
    public class UIElementRenderer : IDisposable
    {
        public UIElementRenderer(UIElement element, int width, int height)
        {
            Texture = new Texture2D(null, width, height);
        }

        public Texture2D Texture { get; private set; }
        /// <summary>
        /// This stub leaves the texture untouched, while the phone's renderer draws the element
        /// into it.
        /// </summary>
        public void Render() { }
        public void Dispose() { }
    }

    /// <summary>
    /// Each Draw between Begin and End counts as one draw call.
    /// </summary>
    public class SpriteBatch
    {
        private bool begun;

        public SpriteBatch(GraphicsDevice device) { }

        public void Begin()
        {
            if (begun) throw new InvalidOperationException("Begin cannot be called again until End has been called.");
            begun = true;
        }

        /// <summary>
        /// The sort mode and blend state are ignored in this stub.
        /// </summary>
        public void Begin(SpriteSortMode sortMode, BlendState blendState) { Begin(); }

        public void End()
        {
            if (!begun) throw new InvalidOperationException("Begin must be called before End.");
            begun = false;
        }

        public void Draw(Texture2D texture, Vector2 position, Color color) { draw(texture); }

        public void Draw(Texture2D texture, Rectangle destination, Rectangle? source, Color color) { draw(texture); }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? source, Color color, float rotation, Vector2 origin,
            Vector2 scale, SpriteEffects effects, float layerDepth) { draw(texture); }

        private void draw(Texture2D texture)
        {
            if (!begun) throw new InvalidOperationException("Begin must be called before Draw.");
            if (texture == null) throw new ArgumentNullException("texture");
            // Each Draw counts as a separate draw call here, while XNA batches sprites and usually
            // sends several with one call.
            GraphicsDevice.Count();
        }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    /// <summary>
    /// Loads Content/&lt;asset&gt; from the app's folder: a texture's size from its PNG, a sound's
    /// length from its WAV; a song is the file itself.
    /// </summary>
    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        /// <summary>
        /// The service provider is ignored, while XNA throws on null.
        /// </summary>
        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            string name = assetName.Replace('\\', '/');
            lock (loaded)
            {
                object asset;
                if (loaded.TryGetValue(name, out asset)) return (T)asset;
                string dir = Path.Combine(AppContext.BaseDirectory, RootDirectory, Path.GetDirectoryName(name) ?? "");
                // This stub takes the alphabetically first file of any extension with the asset's
                // name, where XNA reads only the compiled .xnb file.
                string file = Directory.Exists(dir)
                    ? Directory.GetFiles(dir, Path.GetFileName(name) + ".*").OrderBy(f => f).FirstOrDefault()
                    : null;
                if (file == null) throw new ContentLoadException("File not found: " + RootDirectory + "/" + name);
                byte[] data = File.ReadAllBytes(file);
                // Only the width and height are read from the PNG header; no pixels are decoded.
                if (typeof(T) == typeof(Texture2D))
                {
                    if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
                        throw new ContentLoadException("Not a PNG image: " + name);
                    asset = new Texture2D(null, readBigEndian(data, 16), readBigEndian(data, 20));
                }
                else if (typeof(T) == typeof(Microsoft.Xna.Framework.Audio.SoundEffect))
                    asset = new Microsoft.Xna.Framework.Audio.SoundEffect(name, wavDuration(data, name));
                else if (typeof(T) == typeof(Microsoft.Xna.Framework.Media.Song))
                    asset = new Microsoft.Xna.Framework.Media.Song(name);
                else
                    throw new ContentLoadException("Cannot load " + typeof(T).Name + " assets.");
                loaded[name] = asset;
                return (T)asset;
            }
        }

        private static int readBigEndian(byte[] d, int at)
        {
            return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3];
        }

        /// <summary>
        /// The length of a RIFF WAVE file: its data chunk's size over the format's byte rate.
        /// </summary>
        private static TimeSpan wavDuration(byte[] d, string name)
        {
            if (d.Length < 12 || BitConverter.ToInt32(d, 0) != 0x46464952 || BitConverter.ToInt32(d, 8) != 0x45564157)
                throw new ContentLoadException("Not a WAV sound: " + name);
            int byteRate = 0;
            for (int at = 12; at + 8 <= d.Length; )
            {
                int id = BitConverter.ToInt32(d, at), size = BitConverter.ToInt32(d, at + 4);
                if (id == 0x20746d66) byteRate = BitConverter.ToInt32(d, at + 16);
                if (id == 0x61746164 && byteRate > 0) return TimeSpan.FromSeconds((double)size / byteRate);
                at += 8 + size + (size & 1);
            }
            throw new ContentLoadException("No sound data in " + name);
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// Paused is missing here, though XNA's SoundState has it.
    /// </summary>
    public enum SoundState { Playing, Stopped }

    public class SoundEffect
    {
        internal SoundEffect(string name, TimeSpan duration) { Name = name; Duration = duration; }
        public string Name { get; private set; }
        public TimeSpan Duration { get; private set; }
        public SoundEffectInstance CreateInstance() { return new SoundEffectInstance(this); }
    }

    /// <summary>
    /// Prints "sound: play|stop NAME" on the phone when its state changes; a sound that is not
    /// looped stops by itself after its duration.
    /// </summary>
    public class SoundEffectInstance
    {
        internal static readonly List<SoundEffectInstance> Playing = new List<SoundEffectInstance>();
        private readonly SoundEffect effect;
        private long endsAt;

        internal SoundEffectInstance(SoundEffect effect)
        {
            this.effect = effect;
            State = SoundState.Stopped;
            Volume = 1f;
        }

        public bool IsLooped { get; set; }
        /// <summary>
        /// The volume is stored but never affects anything in this stub.
        /// </summary>
        public float Volume { get; set; }
        public SoundState State { get; private set; }

        public void Play()
        {
            if (State == SoundState.Playing) return;
            State = SoundState.Playing;
            endsAt = Stubs.PhoneClock.Now + (long)effect.Duration.TotalMilliseconds;
            lock (Playing) Playing.Add(this);
            Stubs.Phone.WriteLine("sound: play " + effect.Name);
        }

        public void Stop()
        {
            if (State == SoundState.Stopped) return;
            State = SoundState.Stopped;
            lock (Playing) Playing.Remove(this);
            Stubs.Phone.WriteLine("sound: stop " + effect.Name);
        }

        internal static void StopFinished()
        {
            List<SoundEffectInstance> finished;
            lock (Playing) finished = Playing.Where(s => !s.IsLooped && Stubs.PhoneClock.Now >= s.endsAt).ToList();
            foreach (SoundEffectInstance s in finished) s.Stop();
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    public class Song
    {
        internal Song(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>
    /// The phone's one media player. While another app's music plays the game has no control of
    /// it; stopping it gives control back.
    /// </summary>
    public static class MediaPlayer
    {
        private static Song current;

        public static bool GameHasControl { get; private set; } = true;
        public static MediaState State { get; private set; }
        public static bool IsRepeating { get; set; }
        public static float Volume { get; set; } = 1f;

        public static void Play(Song song)
        {
            if (song == null) throw new ArgumentNullException("song");
            GameHasControl = true;
            current = song;
            State = MediaState.Playing;
            Stubs.Phone.WriteLine("music: play " + song.Name);
        }

        public static void Pause()
        {
            if (State != MediaState.Playing) return;
            State = MediaState.Paused;
            if (GameHasControl) Stubs.Phone.WriteLine("music: pause " + current.Name);
        }

        public static void Stop()
        {
            if (!GameHasControl)
            {
                GameHasControl = true;
                State = MediaState.Stopped;
                Stubs.Phone.WriteLine("music: stop (other app)");
                return;
            }
            if (State == MediaState.Stopped) return;
            State = MediaState.Stopped;
            Stubs.Phone.WriteLine("music: stop " + current.Name);
        }

        /// <summary>
        /// Another app's music starts (it takes the player) or ends.
        /// </summary>
        internal static void SetOtherAppPlaying(bool playing)
        {
            GameHasControl = !playing;
            State = playing ? MediaState.Playing : MediaState.Stopped;
            current = null;
        }

        internal static void Reset()
        {
            SetOtherAppPlaying(false);
            IsRepeating = false;
            Volume = 1f;
        }
    }
}

namespace Microsoft.Xna.Framework.Input.Touch
{
    public enum TouchLocationState { Invalid, Released, Pressed, Moved }

    /// <summary>
    /// Touches carry no Id here and at most one finger is reported, while XNA tracks several
    /// touches, each with an Id.
    /// </summary>
    public struct TouchLocation
    {
        public TouchLocation(TouchLocationState state, Vector2 position) { State = state; Position = position; }
        public TouchLocationState State { get; private set; }
        public Vector2 Position { get; private set; }
    }

    public class TouchCollection : IEnumerable<TouchLocation>
    {
        private readonly List<TouchLocation> touches;
        internal TouchCollection(List<TouchLocation> touches) { this.touches = touches; }
        public IEnumerator<TouchLocation> GetEnumerator() { return touches.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return touches.GetEnumerator(); }
    }

    /// <summary>
    /// One finger: Pressed on the first frame it is down, Moved while held, Released once.
    /// </summary>
    public static class TouchPanel
    {
        private static bool down, pressedShown, releasePending;
        private static Vector2 position;
        private static TouchLocationState frameState = TouchLocationState.Invalid;

        public static TouchCollection GetState()
        {
            List<TouchLocation> list = new List<TouchLocation>();
            if (frameState != TouchLocationState.Invalid) list.Add(new TouchLocation(frameState, position));
            return new TouchCollection(list);
        }

        internal static void Touch(float x, float y)
        {
            position = new Vector2(x, y);
            if (!down) { down = true; pressedShown = false; }
        }

        internal static void Release()
        {
            if (down) { down = false; releasePending = true; }
        }

        /// <summary>
        /// Sets what GetState reports for the coming frame.
        /// </summary>
        internal static void NextFrame()
        {
            if (down)
            {
                frameState = pressedShown ? TouchLocationState.Moved : TouchLocationState.Pressed;
                pressedShown = true;
            }
            else if (releasePending)
            {
                frameState = TouchLocationState.Released;
                releasePending = false;
            }
            else frameState = TouchLocationState.Invalid;
        }

        internal static void Reset()
        {
            down = pressedShown = releasePending = false;
            frameState = TouchLocationState.Invalid;
        }
    }
}
