using System.Collections.Generic;
using System.Linq;
using BepInEx;
using Landfall.TABS;
using UnityEngine;
using Xunit;

// The engine and the game are one world per process, so the tests take turns in it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The plug-in, started once as the host starts it: the game's database, then BepInEx's chainloader.
internal static class Game
{
    /// <summary>
    /// One loaded plug-in per test run, in the order the chainloader started them.
    /// </summary>
    internal static readonly List<BaseUnityPlugin> Plugins;

    /// <summary>
    /// Runs once per process; every test class calls Start so this runs before its first assertion.
    /// </summary>
    static Game()
    {
        // The database is built before the chainloader starts the plug-in.
        LandfallUnitDatabase.GetDatabase();
        Plugins = TabsHost.LoadPlugins(typeof(UMT.Main).Assembly);
    }

    /// <summary>
    /// Empty on purpose: calling it is what runs the static constructor.
    /// </summary>
    internal static void Start() { }

    internal static LandfallUnitDatabase Database => LandfallUnitDatabase.GetDatabase();

    /// <summary>
    /// Single throws if no object, or more than one, carries the prefixed name.
    /// </summary>
    internal static GameObject Pooled(string name) => Resources.FindObjectsOfTypeAll<GameObject>().Single(o => o.name == "MoreRandomUnits:" + name);

    internal static UnitBlueprint Blueprint(string name) => (UnitBlueprint)GTool.NamedObjects[name];

    // A unit as a battle places it: a copy of the mod's pooled unit base.
    internal static Unit Spawn(string unitBase) => Object.Instantiate(Pooled(unitBase)).GetComponent<Unit>();
}
