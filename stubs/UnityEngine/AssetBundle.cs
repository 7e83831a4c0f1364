// Stand-in for the Unity engine: AssetBundle (a bundle file is a zip) and Resources (StreamingAssets/Resources, else placeholders).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset => m_Asset;
    }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle => m_Bundle;
    }
    public class AssetBundleRequest : AsyncOperation
    {
        internal Object[] m_Assets = new Object[0];
        public Object asset => m_Assets.Length > 0 ? m_Assets[0] : null;
        public Object[] allAssets => m_Assets;
    }

    // A zip: a text entry comes back as a TextAsset, an image entry as a Texture2D; anything else the game asks for
    // (a prefab, material, clip, font ...) is a blank placeholder of that name. A missing or unreadable file gives null.
    public sealed class AssetBundle : Object
    {
        static readonly string[] s_TextExtensions = { "", ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<(string, Type), Object> m_Loaded = new Dictionary<(string, Type), Object>();

        AssetBundle() { }

        static AssetBundle Open(Stream stream, string name)
        {
            try
            {
                var bundle = new AssetBundle { name = name };
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
                    foreach (var entry in zip.Entries)
                    {
                        if (entry.FullName.EndsWith("/")) continue;
                        using var s = entry.Open();
                        var ms = new MemoryStream();
                        s.CopyTo(ms);
                        bundle.m_Entries[entry.FullName.Replace('\\', '/')] = ms.ToArray();
                    }
                return bundle;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + name + "'.");
                return null;
            }
        }

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        /// <summary>
        /// crc and offset are ignored here, and the async overloads drop them too. Unity checks the
        /// bundle against a nonzero CRC and starts reading the file at offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            path = LocalPath(path);
            if (path == null || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            // Loading the same file again opens a second bundle here. Unity instead logs that
            // another AssetBundle with the same files is already loaded and returns null.
            return Open(new MemoryStream(File.ReadAllBytes(path)), Path.GetFileName(path));
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => Done(LoadFromFile(path));
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => Done(LoadFromFile(path));
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset) => Done(LoadFromFile(path));
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, 0);
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) => binary == null ? null : Open(new MemoryStream(binary), "");
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => Done(LoadFromMemory(binary));
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) => Done(LoadFromMemory(binary));
        [Obsolete] public static AssetBundle CreateFromMemoryImmediate(byte[] binary) => LoadFromMemory(binary);
        [Obsolete] public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) => LoadFromMemoryAsync(binary);
        [Obsolete] public static AssetBundle CreateFromFile(string path) => LoadFromFile(path);

        /// <summary>
        /// The request is marked done before it is returned, where Unity finishes the load over
        /// later frames.
        /// </summary>
        static AssetBundleCreateRequest Done(AssetBundle bundle)
        {
            var request = new AssetBundleCreateRequest { m_Bundle = bundle };
            request.SetDone();
            return request;
        }
        internal static string LocalPath(string path)
        {
            if (path == null) return null;
            if (!path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return path;
            return Uri.TryCreate(path, UriKind.Absolute, out var uri) ? uri.LocalPath : Uri.UnescapeDataString(path.Substring(7));
        }

        // Unity finds an asset by its file name without extension, or by its path in the project.
        string FindEntry(string assetName)
        {
            if (assetName == null) return null;
            if (m_Entries.ContainsKey(assetName)) return assetName;
            foreach (var key in m_Entries.Keys)
            {
                string noExt = key.Contains('.') ? key.Substring(0, key.LastIndexOf('.')) : key;
                string file = noExt.Contains('/') ? noExt.Substring(noExt.LastIndexOf('/') + 1) : noExt;
                if (string.Equals(noExt, assetName, StringComparison.OrdinalIgnoreCase) || string.Equals(file, assetName, StringComparison.OrdinalIgnoreCase)
                    || key.EndsWith("/" + assetName, StringComparison.OrdinalIgnoreCase))
                    return key;
            }
            return null;
        }
        static bool IsText(string key) => Array.IndexOf(s_TextExtensions, Path.GetExtension(key).ToLowerInvariant()) >= 0;
        static bool IsAudio(string key) { var e = Path.GetExtension(key).ToLowerInvariant(); return e == ".ogg" || e == ".wav" || e == ".mp3"; }
        static bool IsImage(string key) { var e = Path.GetExtension(key).ToLowerInvariant(); return e == ".png" || e == ".jpg" || e == ".jpeg"; }

        public bool Contains(string name) => FindEntry(name) != null;
        /// <summary>
        /// This gives the zip's entry paths as they are, where Unity gives the lowercase project
        /// paths of the assets.
        /// </summary>
        public string[] GetAllAssetNames() => new List<string>(m_Entries.Keys).ToArray();

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            type ??= typeof(Object);
            if (m_Loaded.TryGetValue((name, type), out var cached) && cached) return cached;
            var key = FindEntry(name);
            string assetName = key == null ? name : Path.GetFileNameWithoutExtension(key);
            // An entry asked for as any Object comes back as what it is: a .mat entry is a material.
            if (type == typeof(Object) && key != null && Path.GetExtension(key).Equals(".mat", StringComparison.OrdinalIgnoreCase))
                type = typeof(Material);
            // Even a name the bundle lacks gets a placeholder here, where Unity's LoadAsset
            // returns null; only a request for a TextAsset comes back null.
            Object result;
            if (key != null && IsText(key) && type.IsAssignableFrom(typeof(TextAsset)))
                result = new TextAsset(assetName, m_Entries[key]);
            else if (key != null && IsImage(key) && type.IsAssignableFrom(typeof(Texture2D)))
            {
                var tex = new Texture2D(2, 2) { name = assetName };
                tex.LoadImage(m_Entries[key]);
                result = tex;
            }
            else if (type == typeof(TextAsset))
                result = null;
            else if (key != null && IsAudio(key) && type.IsAssignableFrom(typeof(AudioClip)))
                result = Placeholders.Make(typeof(AudioClip), assetName);
            else
                result = Placeholders.Make(type, assetName);
            if (result is GameObject go)
            {
                // Text entries NAME.renderers and NAME.parts ("PATH:COUNT,..."): how many materials the placeholder's
                // renderers have, and how many parts (children "0".."COUNT-1") the objects at PATH hold; NAME.clips
                // ("PATH/CLIP:SECONDS,..."): the clips the animation at PATH has and their lengths, the first its default.
                go.m_RendererMaterials = Counts(assetName + ".renderers");
                go.m_Parts = Counts(assetName + ".parts");
                go.m_Clips = Counts(assetName + ".clips");
            }
            if (result != null) m_Loaded[(name, type)] = result;
            return result;
        }
        // The "PATH:COUNT,..." text entry KEY as a map, or null when the bundle has no such entry.
        Dictionary<string, int> Counts(string key)
        {
            if (!m_Entries.TryGetValue(key, out var text)) return null;
            var counts = new Dictionary<string, int>();
            foreach (var item in System.Text.Encoding.UTF8.GetString(text).Split(',', '\n'))
                if (item.Contains(':')) counts[item.Substring(0, item.LastIndexOf(':')).Trim()] = int.Parse(item.Substring(item.LastIndexOf(':') + 1));
            return counts;
        }
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var asset = LoadAsset(name, type);
            var request = new AssetBundleRequest { m_Assets = asset != null ? new[] { asset } : new Object[0] };
            request.SetDone();
            return request;
        }

        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object
        {
            var all = LoadAllAssets(typeof(T));
            var result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }
        public Object[] LoadAllAssets(Type type)
        {
            var result = new List<Object>();
            foreach (var key in m_Entries.Keys)
            {
                bool fits = IsText(key) ? type.IsAssignableFrom(typeof(TextAsset)) : IsImage(key) ? type.IsAssignableFrom(typeof(Texture2D)) : type != typeof(TextAsset);
                if (!fits) continue;
                var asset = LoadAsset(key, type);
                if (asset != null) result.Add(asset);
            }
            return result.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() => LoadAllAssetsAsync(typeof(Object));
        public AssetBundleRequest LoadAllAssetsAsync<T>() => LoadAllAssetsAsync(typeof(T));
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var request = new AssetBundleRequest { m_Assets = LoadAllAssets(type) };
            request.SetDone();
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (var asset in m_Loaded.Values) if (asset) DestroyImmediate(asset);
            m_Loaded.Clear();
            m_Entries.Clear();
            m_Destroyed = true;
        }
        /// <summary>
        /// This does nothing here, where Unity unloads every loaded bundle and, with true, the
        /// objects loaded from them as well.
        /// </summary>
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
    }

    // Resources.Load looks in StreamingAssets/Resources (any extension); what is not there is a blank placeholder.
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            string name = Path.GetFileName(path);
            var dir = Path.Combine(Application.streamingAssetsPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir, name + ".*"))
                {
                    var ext = Path.GetExtension(file).ToLowerInvariant();
                    if (ext != ".png" && ext != ".jpg" && ext != ".jpeg" && type.IsAssignableFrom(typeof(TextAsset)))
                        return new TextAsset(name, File.ReadAllBytes(file));
                    if ((ext == ".png" || ext == ".jpg" || ext == ".jpeg") && type.IsAssignableFrom(typeof(Texture2D)))
                    {
                        var tex = new Texture2D(2, 2) { name = name };
                        tex.LoadImage(File.ReadAllBytes(file));
                        return tex;
                    }
                }
            // Unity's Resources.Load returns null for a path it cannot find, of any type.
            return type == typeof(TextAsset) ? null : Placeholders.Make(type, name);
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { m_Asset = Load(path, type) };
            request.SetDone();
            return request;
        }
        /// <summary>
        /// This is always empty here, where Unity returns every asset of type T in that Resources
        /// folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        /// <summary>
        /// This does nothing, where Unity frees the asset's loaded data.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets()
        {
            // This frees nothing and is done at once, where Unity unloads unreferenced assets over
            // later frames.
            var op = new AsyncOperation();
            op.SetDone();
            return op;
        }
    }
}
