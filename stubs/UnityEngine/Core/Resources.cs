// Stand-in for UnityEngine.Resources (engine): reads Resources/ beside the assembly. A GameObject is
// its prefab file (<path>.prefab.txt) or a blank placeholder model; a TextAsset is its file;
// textures, sprites, materials, meshes and audio clips are blank placeholders named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly string[] s_TextExtensions = { ".txt", ".xml", ".json", ".bytes" };

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>Without a type the asset's kind comes from its file (prefab, text, image, material, audio).</summary>
        public static Object Load(string path)
        {
            return Load(path, KindOfFile(path));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached)
                return cached;
            Object asset = Create(path, systemTypeInstance);
            s_Cache[key] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        /// <summary>Every asset file in the folder and its subfolders, named after its file.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir))
                return new Object[0];
            List<Object> found = new List<Object>();
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string relative = Path.GetRelativePath(Root, file).Replace('\\', '/');
                int dot = relative.IndexOf('.', relative.LastIndexOf('/') + 1);
                string assetPath = dot > 0 ? relative.Substring(0, dot) : relative;
                Type kind = KindOfFile(assetPath);
                if (systemTypeInstance.IsAssignableFrom(kind) || systemTypeInstance == typeof(Sprite) && typeof(Texture).IsAssignableFrom(kind))
                    found.Add(Load(assetPath, systemTypeInstance == typeof(Object) ? kind : systemTypeInstance));
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, KindOfFile(path));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // Completes at once with the asset already loaded, unlike Unity, whose request
            // finishes over later frames.
            return new ResourceRequest { asset = Load(path, type), isDone = true };
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Does nothing here, and cached assets stay in the cache; Unity frees assets that are
            // no longer referenced.
            return new AsyncOperation { isDone = true };
        }

        private static string FileOf(string path, string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string file = Path.Combine(Root, path + ext);
                if (File.Exists(file))
                    return file;
            }
            return null;
        }

        private static Type KindOfFile(string path)
        {
            if (FileOf(path, new[] { ".prefab.txt" }) != null)
                return typeof(GameObject);
            if (FileOf(path, s_TextExtensions) != null)
                return typeof(TextAsset);
            if (FileOf(path, new[] { ".png", ".jpg", ".psd", ".tga" }) != null)
                return typeof(Texture2D);
            if (FileOf(path, new[] { ".mat" }) != null)
                return typeof(Material);
            if (FileOf(path, new[] { ".wav", ".mp3", ".ogg" }) != null)
                return typeof(AudioClip);
            // A path with no file counts as a model, so Load gives a blank placeholder here, where
            // Unity returns null for a missing asset.
            return typeof(GameObject);
        }

        private static string LastPart(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        private static Object Create(string path, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
                return LoadGameObject(path);
            if (typeof(Component).IsAssignableFrom(type))
                return LoadGameObject(path).GetComponent(type);
            if (type == typeof(TextAsset))
            {
                string file = FileOf(path, s_TextExtensions);
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = LastPart(path) };
            }
            if (type == typeof(Texture))
                type = typeof(Texture2D);
            if (type == typeof(Sprite))
            {
                Texture2D texture = Load<Texture2D>(path);
                return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            Object placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = LastPart(path);
            // A material asset carries its texture, a blank placeholder of the same name.
            if (placeholder is Material material)
                material.mainTexture = Load<Texture2D>(path);
            return placeholder;
        }

        private static GameObject LoadGameObject(string path)
        {
            string file = FileOf(path, new[] { ".prefab.txt" });
            if (file != null)
                return PrefabReader.Read(File.ReadAllLines(file), path);
            GameObject model = new GameObject(LastPart(path), true, null);
            model.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = LastPart(path) };
            model.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = LastPart(path) };
            model.AddComponent<BoxCollider>();
            return model;
        }
    }
}
