//Plain stand-in for BepInEx, the mod loader: the plug-in's base class and attributes.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour { }

    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Unlike BepInEx, this stub discards guid, name and version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string guid) { }
    }
}
