// The host's part, and no more: the stand-in game makes its database, BepInEx loads the plug-in as its
// chainloader does, and the game's unit menu lists the factions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx;
using Landfall.TABS;
using UnityEngine;

public static class TabsHost
{
    public static void Main()
    {
        var database = LandfallUnitDatabase.GetDatabase();
        LoadPlugins(Assembly.Load("MoreRandomUnits"));
        foreach (var faction in database.GetFactions())
        {
            Console.WriteLine($"{faction.Entity.Name} ({(faction.m_displayFaction ? "shown" : "hidden")})");
            foreach (var unit in faction.Units)
                Console.WriteLine($"  {unit.Entity.Name}: cost {unit.forceCost}, health {unit.health}");
        }
    }

    // The chainloader: the first BaseUnityPlugin of each GUID, in the assembly's order, on a GameObject of its own.
    public static List<BaseUnityPlugin> LoadPlugins(Assembly assembly)
    {
        var guids = new HashSet<string>();
        var plugins = new List<BaseUnityPlugin>();
        foreach (var type in assembly.GetTypes().Where(type => typeof(BaseUnityPlugin).IsAssignableFrom(type) && !type.IsAbstract))
        {
            var info = type.GetCustomAttribute<BepInPlugin>();
            if (info != null && guids.Add(info.GUID))
                plugins.Add((BaseUnityPlugin)new GameObject(info.GUID).AddComponent(type));
        }
        return plugins;
    }
}
