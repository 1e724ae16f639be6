using System;
using UnityEngine;
using Landfall.TABS;
using BepInEx;

namespace UMT
{
    [BepInPlugin("org.bepinex.plugins.YourModName", "YourModName", "1.0.0")]
    internal class Loader : BaseUnityPlugin
    {
        // Awake is called when your plugin is created. Use this to set up your mod.
        private void Awake()
        {
            Debug.Log("Mod by"+UManager.mod_author);
            Debug.Log("Using Standalone SLMACore");
            GameObject gameObject = new GameObject(UManager.mod_name);
            // Keeps this object and the Main component added below alive when Unity loads a new
            // scene.
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            gameObject.AddComponent<Main>();
        }

    }
}
