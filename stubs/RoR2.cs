//Plain stand-in for the game's code and its MonoMod hook.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
    public enum SurvivorIndex { Commando }

    public class SurvivorDef
    {
        public GameObject bodyPrefab;
    }

    public static class SurvivorCatalog
    {
        private static SurvivorDef[] survivorDefs;

        public static SurvivorDef GetSurvivorDef(SurvivorIndex survivorIndex) => survivorDefs[(int)survivorIndex];

        public static void Init(params SurvivorDef[] defs)
        {
            var hook = On.RoR2.SurvivorCatalog.Init ?? (orig => orig());
            hook(() => survivorDefs = defs);
        }
    }

    public static class BodyCatalog
    {
        private static GameObject[] bodyPrefabs;
        private static SkinDef[][] skins;

        public static void Init(params GameObject[] bodies)
        {
            bodyPrefabs = bodies;
            skins = bodies.Select(body => body.GetComponentInChildren<ModelSkinController>()?.skins).ToArray();
        }

        public static int FindBodyIndex(GameObject body) => Array.IndexOf(bodyPrefabs, body);
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins;
    }

    public class CharacterModel
    {
        public struct RendererInfo
        {
            public Material defaultMaterial;
            public ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
            public Renderer renderer;
        }
    }

    public class SkinDef : UnityEngine.Object
    {
        public Sprite icon;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements;

        public struct GameObjectActivation { }

        public struct MeshReplacement
        {
            public Renderer renderer;
            public Mesh mesh;
        }

        public struct ProjectileGhostReplacement { }

        public struct MinionSkinReplacement { }
    }
}

namespace On.RoR2
{
    public static class SurvivorCatalog
    {
        /// <summary>
        /// A plain field holding one hook, where MonoMod's generated On.RoR2 member is an event
        /// that chains every handler added with +=.
        /// </summary>
        public static Action<Action> Init;
    }
}
