/*
 * Adds a new skin to the Commando survivor, built from an asset bundle embedded in this assembly.
 * When the plugin loads, Awake registers the bundle so Resources.Load can find its assets, then
 * hooks SurvivorCatalog.Init. Once the catalog is built, AddDoommando creates the skin, adds it to
 * Commando's skin controller, and puts that same array into BodyCatalog's private skin table.
 */
using System;
using R2API;
using R2API.Utils;
using On;
using R2API.AssetPlus;
using RoR2;
using BepInEx;
using UnityEngine;
using System.Reflection;
using static R2API.LoadoutAPI;

namespace DoommandoMod
{
    /// <summary>
    /// Declares the R2API submodules this plugin needs, so R2API loads them before Awake runs.
    /// </summary>
    [R2APISubmoduleDependency(nameof(PrefabAPI), nameof(LoadoutAPI), nameof(SurvivorAPI), nameof(ResourcesAPI))]
    [BepInDependency("com.bepis.r2api")]
    [BepInPlugin("com.Garterio.Doommando", "Doommando", "1.0.0")]

    public class SkinTest : BaseUnityPlugin
    {
        private void Awake()
        {
            //Base code to add an assetbundle. assetbundles are like a compressed zip of all the things I made in Unity.
            using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("MyCharacterMod.doommando"))
            {
                // The bundle is loaded while the using block keeps the resource stream open; the
                // stream is disposed as soon as the block ends.
                var bundle = AssetBundle.LoadFromStream(assetStream);

                // After this call, paths beginning "@MyCharacterMod:" are looked up in this
                // bundle, so the prefix used in AddDoommando must match it exactly.
                ResourcesAPI.AddProvider(new AssetBundleResourcesProvider("@MyCharacterMod", bundle));
            }

            On.RoR2.SurvivorCatalog.Init += orig =>
            {
                // The original Init runs first so Commando's SurvivorDef and body prefab exist
                // before AddDoommando reads them.
                orig();

                AddDoommando();
            };
        }

        /// <summary>
        /// The skin lists skins[0] as its base, so parts it does not override keep the default
        /// look. Array.Resize makes a new array, so BodyCatalog would still point to the old one
        /// without the reflection write at the end. For example, two existing skins become three,
        /// and the new skin sits at index 2.
        /// </summary>
        private void AddDoommando()
        {
            //finding commandos stuff and creating a new skin for doommando.
            SurvivorDef commandoSurvivorDef = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Commando);
            GameObject commandoBody = commandoSurvivorDef.bodyPrefab;
            // The renderers come back in hierarchy order, and the code below uses indexes 0 to 2.
            // If there are fewer than three renderers, it throws IndexOutOfRangeException.
            var renderers = commandoBody.GetComponentsInChildren<Renderer>();
            var skinController = commandoBody.GetComponentInChildren<ModelSkinController>();
            // The GameObject that carries the ModelSkinController becomes the skin's root object.
            var rootObject = skinController.gameObject;

            //skin def creation info.
            SkinDefInfo doommandoSkinDefInfo = new SkinDefInfo
            {                
                Icon = CreateSkinIcon(new Color(0.47f, 0.52f, 0.44f), new Color(0.2f, 0.28f, 0.27f), new Color(0.77f, 0.47f, 0.29f), new Color(0.54f, 0.49f, 0.38f)),
                Name = "Doommando",
                NameToken = "Doommando",
                RootObject = rootObject,
                BaseSkins = new[]
                {
                    skinController.skins[0],
                },
                UnlockableName = "",
                GameObjectActivations = new SkinDef.GameObjectActivation[]
                  {
                  },
                RendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {                      
                        // renderers[2] gets the body material and mesh, while renderers[1] and
                        // renderers[0] get the pistol material. The material and mesh lists must
                        // use the same indexes so each renderer matches.
                        defaultMaterial = Resources.Load<Material>("@MyCharacterMod:Assets/DoommandoMat.mat"),                        
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[2]
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = Resources.Load<Material>("@MyCharacterMod:Assets/PistolMat.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[1]
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = Resources.Load<Material>("@MyCharacterMod:Assets/PistolMat.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[0]
                    },
                },
                MeshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        // Each mesh goes to the same renderer index as its material above. For
                        // example, renderers[1] gets the uacpistol0 mesh together with PistolMat.
                        mesh = Resources.Load<Mesh>("@MyCharacterMod:Assets/Doommando.mesh"),
                        renderer = renderers[2]
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = Resources.Load<Mesh>("@MyCharacterMod:Assets/uacpistol0.mesh"),
                        renderer = renderers[1]
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = Resources.Load<Mesh>("@MyCharacterMod:Assets/uacpistol1.mesh"),
                        renderer = renderers[0]
                    },
                },
                ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { },
                MinionSkinReplacements = new SkinDef.MinionSkinReplacement[] { },
                
            };

            //add 1 to len for skindef.
            Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
            //then set len - 1 to the doommando info.
            skinController.skins[skinController.skins.Length - 1] = CreateNewSkinDef(doommandoSkinDefInfo);
            //get the skins of every body by index
            var localSkins = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
            //finds commandos body index.
            localSkins[BodyCatalog.FindBodyIndex(commandoBody)] = skinController.skins;
            //sets skins with new array
            Reflection.SetFieldValue(typeof(BodyCatalog), "skins", localSkins);

        }
    }
}
