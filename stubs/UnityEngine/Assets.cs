// Stand-in for Unity's asset types: ScriptableObject, textures, sprites, clips, materials, fonts and
// asset bundles. Art is not loaded here: each is a blank placeholder carrying its name; a
// ScriptableObject is filled from Resources/<path>.json when one is shipped (its m_Script names its class).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = string.Empty;
            MonoBehaviour.FindMessage(type, "Awake")?.Invoke(so, null);
            MonoBehaviour.FindMessage(type, "OnEnable")?.Invoke(so, null);
            return so;
        }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14 }
    public enum SpriteMeshType { FullRect, Tight }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height; this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public Color32[] GetPixels32() => pixels.Select(c => (Color32)c).ToArray();
        public void SetPixels32(Color32[] colors) => pixels = colors.Select(c => (Color)c).ToArray();
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        /// <summary>
        /// The data is ignored, so the pixels stay as they were; Unity copies it into the texture.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { }
        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// Nothing is decoded: non-empty data reports success and the texture is unchanged, while
        /// Unity decodes PNG or JPG and resizes to fit.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable) => data != null && data.Length > 0;
        /// <summary>
        /// These three return an empty array; Unity gives the encoded image.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
        public byte[] EncodeToJPG() => new byte[0];
        public byte[] EncodeToJPG(int quality) => new byte[0];
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
        public bool Create() => true;
        public void Release() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public Vector4 border => Vector4.zero;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture?.name };
        /// <summary>
        /// extrude, meshType and border are ignored, so border is always zero; Unity keeps the
        /// given border.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default) =>
            Create(texture, rect, pivot, pixelsPerUnit);
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; values = new Dictionary<string, object>(source.values); color = source.color; }
        public Shader shader { get; set; }
        /// <summary>
        /// color and mainTexture are kept apart from the named values here; in Unity they read and
        /// write _Color and _MainTex.
        /// </summary>
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        private T Get<T>(string n) => values.TryGetValue(n, out var v) && v is T t ? t : default;
        public void SetColor(string n, Color c) => values[n] = c;
        public Color GetColor(string n) => Get<Color>(n);
        public void SetFloat(string n, float v) => values[n] = v;
        public float GetFloat(string n) => Get<float>(n);
        public void SetInt(string n, int v) => values[n] = v;
        public int GetInt(string n) => Get<int>(n);
        public void SetTexture(string n, Texture t) => values[n] = t;
        public Texture GetTexture(string n) => Get<Texture>(n);
        public void SetVector(string n, Vector4 v) => values[n] = v;
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        internal static AssetBundle Placeholder(string name) { var b = new AssetBundle { name = name }; loaded.Add(b); return b; }
        /// <summary>
        /// Any existing file becomes an empty bundle here; Unity reads the file and gives null for
        /// one that is not a bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => System.IO.File.Exists(path) ? Placeholder(System.IO.Path.GetFileName(path)) : null;
        public bool isStreamedSceneAssetBundle { get; set; }
        public string[] GetAllScenePaths() => new string[0];
        /// <summary>
        /// Contains always says false and any name loads a placeholder; Unity answers from the
        /// bundle and gives null for a missing asset.
        /// </summary>
        public bool Contains(string name) => false;
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public Object LoadAsset(string name, Type type) => Resources.Placeholder(name, type);
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => new AssetBundleRequest(LoadAsset<T>(name));
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest(LoadAsset(name, type));
        public void Unload(bool unloadAllLoadedObjects) => loaded.Remove(this);
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; }
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; StandIn.Engine.NextFrame(Complete); }
    }
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; }
        internal AssetBundleRequest(Object asset) { this.asset = asset; StandIn.Engine.NextFrame(Complete); }
    }
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; }
        internal ResourceRequest(Object asset) { this.asset = asset; StandIn.Engine.NextFrame(Complete); }
    }

    public static class Resources
    {
        internal static Object Placeholder(string path, Type type)
        {
            // What a part ships for the path: Resources/<path>.json for an asset, .txt for a TextAsset.
            var shipped = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Asked for as any Object, a shipped asset is of the class its JSON names in m_Script, as a .asset names its script.
            if (type == typeof(Object) && System.IO.File.Exists(shipped + ".json") && Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(shipped + ".json"))["m_Script"] is Newtonsoft.Json.Linq.JToken script)
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType((string)script)).First(t => t != null);
            if (type == typeof(GameObject) || type == typeof(Object)) return new GameObject(System.IO.Path.GetFileName(path)) { };
            if (typeof(Component).IsAssignableFrom(type)) return new GameObject(System.IO.Path.GetFileName(path), type).GetComponent(type);
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(1, 1) { name = path }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(1, 1) { name = path };
            if (type == typeof(TextAsset))
                return System.IO.File.Exists(shipped + ".txt") ? new TextAsset(System.IO.File.ReadAllBytes(shipped + ".txt")) { name = path } : null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var so = ScriptableObject.CreateInstance(type); so.name = path;
                if (System.IO.File.Exists(shipped + ".json")) JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText(shipped + ".json"), so);
                return so;
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = path;
            return o;
        }
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (typeof(GameObject) == systemTypeInstance && StandIn.PrefabSource.Resolve?.Invoke(path) is GameObject prefab)
            {
                prefab.SetActive(false);
                prefab.prefabAsset = true;
                return prefab;
            }
            // Except for a TextAsset, a path with nothing shipped still returns a placeholder;
            // Unity gives null.
            var o = Placeholder(path, systemTypeInstance);
            if (o is Component c) c.gameObject.SetActive(false);
            else if (o is GameObject g) g.SetActive(false);
            return o;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); StandIn.Engine.NextFrame(op.Complete); return op; }
    }
}
