//Working replacement for R2API, the mods' library.
using System;
using System.Reflection;
using R2API.AssetPlus;
using RoR2;
using UnityEngine;

namespace R2API
{
    public class PrefabAPI { }

    public class SurvivorAPI { }

    public static class ResourcesAPI
    {
        //"<prefix>:<path>" loads from the provider's bundle.
        public static void AddProvider(AssetBundleResourcesProvider provider)
        {
            var previous = Resources.Loader;
            var prefix = provider.ModPrefix + ":";
            Resources.Loader = (path, type) => path.StartsWith(prefix)
                ? provider.Bundle.LoadAsset(path.Substring(prefix.Length), type)
                : previous(path, type);
        }
    }

    public static class LoadoutAPI
    {
        public class SkinDefInfo
        {
            public string Name, NameToken, UnlockableName;
            public SkinDef[] BaseSkins;
            public Sprite Icon;
            public GameObject RootObject;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
        }

        /// <summary>
        /// Copies only the name, icon, renderer infos and mesh replacements; R2API's version also
        /// carries over the other SkinDefInfo fields.
        /// </summary>
        public static SkinDef CreateNewSkinDef(SkinDefInfo skin) => new SkinDef
        {
            name = skin.Name,
            icon = skin.Icon,
            rendererInfos = skin.RendererInfos,
            meshReplacements = skin.MeshReplacements,
        };

        //four triangles cut by the diagonals, y up.
        public static Sprite CreateSkinIcon(Color top, Color right, Color bottom, Color left)
        {
            var pixels = new Color[128, 128];
            for (var x = 0; x < 128; x++)
            {
                for (var y = 0; y < 128; y++)
                {
                    var dx = x - 63.5f;
                    var dy = y - 63.5f;
                    pixels[x, y] = dy >= Math.Abs(dx) ? top : -dy >= Math.Abs(dx) ? bottom : dx > 0 ? right : left;
                }
            }
            return new Sprite { pixels = pixels };
        }
    }
}

namespace R2API.AssetPlus
{
    public class AssetBundleResourcesProvider
    {
        public readonly string ModPrefix;
        public readonly AssetBundle Bundle;

        public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle) => (ModPrefix, Bundle) = (modPrefix, bundle);
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : Attribute
    {
        /// <summary>
        /// Ignores the submodule names, which in R2API decide which submodules get loaded.
        /// </summary>
        public R2APISubmoduleDependency(params string[] submodules) { }
    }

    public static class Reflection
    {
        public static T GetFieldValue<T>(Type type, string name) => (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public static void SetFieldValue<T>(Type type, string name, T value) => type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}
