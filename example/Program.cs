//Does the host's part: loads the mod on Commando's body and prints its skins.
using System;
using R2API.Utils;
using RoR2;
using UnityEngine;

var commandoBody = new GameObject();
commandoBody.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "Default" } };
foreach (var name in new[] { "GunMeshL", "GunMeshR", "CommandoMesh" })
{
    commandoBody.AddComponent<Renderer>().name = name;
}
// The blank object takes index 0, so Commando's body is index 1, the index the loop below reads;
// index 0's skin list is null because that object has no ModelSkinController.
BodyCatalog.Init(new GameObject(), commandoBody);

// The stub's AddComponent calls SkinTest's Awake here, before SurvivorCatalog.Init runs its hook
// below.
new GameObject().AddComponent<DoommandoMod.SkinTest>();
SurvivorCatalog.Init(new SurvivorDef { bodyPrefab = commandoBody });

foreach (var skin in Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins")[1])
{
    // If CreateSkinIcon made the icon, pixel (64, 127) lies in the top triangle (dx 0.5, dy 63.5),
    // so this prints the top colour's red.
    Console.WriteLine(skin.name + (skin.icon == null ? "" : $" {skin.icon.pixels[64, 127].r}"));
    foreach (var info in skin.rendererInfos ?? new CharacterModel.RendererInfo[0])
    {
        var mesh = Array.Find(skin.meshReplacements, replacement => replacement.renderer == info.renderer).mesh;
        Console.WriteLine($"  {info.renderer.name} {info.defaultMaterial.name} {mesh.name}");
    }
}
