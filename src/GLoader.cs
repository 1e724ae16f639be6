/*
 * Builds name-keyed lookup tables of game assets and exposes them through static members. The
 * tables are built once, when GetInstance first creates a persistent GameObject. GenDicts reads
 * private lists of the unit database by reflection, then adds objects found through
 * Resources.FindObjectsOfTypeAll. It strips known suffixes from object names and appends "-" until
 * each key is unique. Each table is stored in dicts under a fixed category key such as "weapons",
 * "projectiles" or "blueprints". GetSDicByID and GetSDicByIndex read those categories, so
 * GetInstance must have run first; before that, the category lookup throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Landfall.TABS;
using SLMAStandalone;
using TFBGames;
using UnityEngine;

public class GLoader : MonoBehaviour
{
    /// <summary>
    /// Maps a category name to a table of unique key to asset. Categories are added with Add, which
    /// throws ArgumentException on an existing key, so the tables can be filled only once per
    /// domain. GetInstance runs GenDicts only while creating the instance.
    /// </summary>
    private static Dictionary<string, Dictionary<string, object>> dicts;

    /// <summary>
    /// Creates the instance lazily. It adds a GLoader component to a new GameObject and fills the
    /// tables through Init before returning. Later calls return the same component for as long as
    /// it exists.
    /// </summary>
    public static GLoader GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("GLoader").AddComponent<GLoader>();
            instance.Init();
            // Keeps the loader's GameObject alive across scene loads, so the tables are not
            // rebuilt on each scene change.
            DontDestroyOnLoad(instance);
        }
        return instance;
    }

    private void Init() => GenDicts();

    /// <summary>
    /// Scans one category in insertion order and returns the first matching value, or null. For a
    /// GameObject, a TFBGames.Projectile found in its children is matched by PrefabId; otherwise
    /// the first IDatabaseEntity in its children is matched by GUID m_ID. A value that is itself an
    /// IDatabaseEntity is matched by GUID directly. Values of any other type, such as materials or
    /// sprites, never match.
    /// </summary>
    public static object GetSDicByID(string masterkey, int ID)
    {
        foreach (var keyvalue in GLoader.dicts[masterkey])
        {
            var value = keyvalue.Value;
            if (value is GameObject)
            {
                var go = (GameObject)value;
                var component = go.GetComponentInChildren<TFBGames.Projectile>();
                var item = go.GetComponentInChildren<IDatabaseEntity>();
                // Unity's bool conversion is false for null or destroyed components. An object
                // carrying a Projectile is therefore only ever matched by PrefabId, never by its
                // entity GUID.
                if (component)
                {
                    if (component.PrefabId != ID)
                    {
                        continue;
                    }
                }
                else
                {
                    // A GameObject with neither a Projectile nor an IDatabaseEntity is skipped.
                    if (item == null || item.Entity.GUID.m_ID != ID)
                    {
                        continue;
                    }
                }
                return go;
            }
            else if (value is IDatabaseEntity)
            {
                var x = (IDatabaseEntity)value;
                if (x.Entity.GUID.m_ID == ID) return x;
            }
        }
        return null;
    }

    /// <summary>
    /// Copies all values of the category into a list on every call, so each lookup costs time
    /// proportional to the category size. The index follows the dictionary's enumeration order. An
    /// index outside 0..Count-1 throws ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public static object GetSDicByIndex(string masterkey, int index)
    {
        var obj = GLoader.dicts[masterkey].Values.ToList()[index];
        if (obj != null)
        {
            return obj;
        }
        return null;
    }

    /// <summary>
    /// Returns the live table, not a copy, so a caller's changes are seen by GetSDicByID and
    /// GetSDicByIndex.
    /// </summary>
    public static Dictionary<string, Dictionary<string, object>> GDic
    {
        get => GLoader.dicts;
    }
    
    private static GLoader instance{ get; set; }

    /// <summary>
    /// Fetched from GetDatabase on every access; GenDicts reads it many times.
    /// </summary>
    public static LandfallUnitDatabase db => LandfallUnitDatabase.GetDatabase();

    /// <summary>
    /// Uses one key pattern throughout: take the object name, remove listed suffixes, then append
    /// "-" while the key is taken. Example: weapons named "Sword_1 Weapons_VB" and then "Sword"
    /// both reduce to "Sword", so the second is stored as "Sword-".
    /// </summary>
    private void GenDicts()
    {
        var weapdic = new Dictionary<string, object>();
        // Reads the non-public instance field "Weapons" by reflection. If that field is absent,
        // GetField returns null and GetValue throws NullReferenceException.
        foreach (var weapon in (List<GameObject>)typeof(LandfallUnitDatabase).GetField("Weapons", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db))
        {
            var key = weapon.name;
            key = key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
            while (weapdic.ContainsKey(key))
            {
                key += "-";
            }
            weapdic.Add(key, weapon);
        }
        var clothdic = new Dictionary<string, object>();
        foreach (var cloth in (List<GameObject>)typeof(LandfallUnitDatabase).GetField("CharacterProps", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db))
        {
            var key = cloth.name;
            // The chained ternary removes at most one of its two suffixes. A name containing "CP_"
            // never has "_1 Weapons_VB" removed here. Replace removes every occurrence, including
            // a "CP_" in the middle of a name. Example: "CP_Hat_0 UnitBases_VB" becomes "Hat_0
            // UnitBases_VB" here and "Hat" on the next line.
            key = key.Contains("CP_") ? key.Replace("CP_", "") : key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
            key = key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
            while (clothdic.ContainsKey(key))
            {
                key += "-";
            }
            clothdic.Add(key, cloth);
        }
        var movdic = new Dictionary<string, object>();
        foreach (var mov in (List<GameObject>)typeof(LandfallUnitDatabase).GetField("CombatMoves", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db))
        {
            var key = mov.name;
            // Each of these two lines strips at most one suffix of its pair, so a name carrying
            // both "_1 Prefabs_VB" and "_1 Weapons_VB" keeps the second.
            key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
            key = key.Contains("_4 Moves_VB") ? key.Replace("_4 Moves_VB", "") : key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
            while (movdic.ContainsKey(key))
            {
                key += "-";
            }
            movdic.Add(key, mov);
        }
        // This second pass adds items that exist in memory but are missing from the database
        // lists. Keys and values use the item's root GameObject, so an item on a child object is
        // stored as its top-level prefab.
        foreach (var item in Resources.FindObjectsOfTypeAll<CharacterItem>())
        {
            var obj = item.transform.root.gameObject;
            // Mutates the asset: an item whose localized name is empty gets its object name as its
            // entity name.
            if (string.IsNullOrEmpty(Localizer.GetSinglePhrase(item.Entity.Name))) item.Entity.Name = item.name;
            // Only the first matching type branch runs for each item, checked in the order weapon,
            // prop, special ability.
            if (item is WeaponItem)
            {
                var weps = typeof(LandfallUnitDatabase).GetField("Weapons", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db);
                // Objects already in the database list were stored by the first loop, so they are
                // skipped here.
                if (!((List<GameObject>)weps).Contains(obj))
                {
                    var key = obj.name;
                    key = key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
                    while (weapdic.ContainsKey(key))
                    {
                        key += "-";
                    }
                    weapdic.Add(key, obj);
                }
            }
            else if (item is PropItem)
            {
                var charaProps = typeof(LandfallUnitDatabase).GetField("CharacterProps", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db);
                if (!((List<GameObject>)charaProps).Contains(obj))
                {
                    var key = obj.name;
                    key = key.Contains("CP_") ? key.Replace("CP_", "") : key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
                    key = key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
                    while (clothdic.ContainsKey(key))
                    {
                        key += "-";
                    }
                    clothdic.Add(key, obj);
                }
            }
            else if (item is Landfall.TABS.UnitEditor.SpecialAbility)
            {
                var combatMoves = typeof(LandfallUnitDatabase).GetField("CombatMoves", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db);
                if (!((List<GameObject>)combatMoves).Contains(obj))
                {
                    var key = obj.name;
                    key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
                    key = key.Contains("_4 Moves_VB") ? key.Replace("_4 Moves_VB", "") : key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
                    while (movdic.ContainsKey(key))
                    {
                        key += "-";
                    }
                    movdic.Add(key, obj);
                }
            }
        }
        // These three categories are registered only after the CharacterItem pass, because that
        // pass still adds to the same tables.
        GLoader.dicts.Add("weapons", weapdic);
        GLoader.dicts.Add("clothes", clothdic);
        GLoader.dicts.Add("moves", movdic);
        var projdic = new Dictionary<string, object>();
        foreach (var proj in (List<GameObject>)typeof(LandfallUnitDatabase).GetField("Projectiles", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db))
        {
            var key = proj.name;
            key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_2 Projectiles_VB") ? key.Replace("_2 Projectiles_VB", "") : key;
            key = key.Contains("_3 Effects_VB") ? key.Replace("_3 Effects_VB", "") : key;
            while (projdic.ContainsKey(key))
            {
                key += "-";
            }
            projdic.Add(key, proj);
        }
        // Projectiles are gathered from two component types, ProjectileEntity here and
        // TFBGames.Projectile below. Both passes filter only against the database's Projectiles
        // list, not against projdic.
        foreach (var item in Resources.FindObjectsOfTypeAll<Landfall.TABS.ProjectileEntity>())
        {
            var obj = item.transform.root.gameObject;
            if (!((List<GameObject>)typeof(LandfallUnitDatabase).GetField("Projectiles", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db)).Contains(obj))
            {
                var key = obj.name;
                key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_2 Projectiles_VB") ? key.Replace("_2 Projectiles_VB", "") : key;
                key = key.Contains("_3 Effects_VB") ? key.Replace("_3 Effects_VB", "") : key;
                while (projdic.ContainsKey(key))
                {
                    key += "-";
                }
                projdic.Add(key, obj);
            }
        }
        foreach (var item in Resources.FindObjectsOfTypeAll<TFBGames.Projectile>())
        {
            var obj = item.transform.root.gameObject;
            if (!((List<GameObject>)typeof(LandfallUnitDatabase).GetField("Projectiles", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db)).Contains(obj))
            {
                var key = obj.name;
                key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_2 Projectiles_VB") ? key.Replace("_2 Projectiles_VB", "") : key;
                key = key.Contains("_3 Effects_VB") ? key.Replace("_3 Effects_VB", "") : key;
                while (projdic.ContainsKey(key))
                {
                    key += "-";
                }
                projdic.Add(key, obj);
            }
        }
        GLoader.dicts.Add("projectiles", projdic);
        var explodic = new Dictionary<string, object>();
        foreach (var expl in Resources.FindObjectsOfTypeAll<Explosion>())
        {
            var obj = expl.transform.root.gameObject;
            // Unlike the other passes, this one de-duplicates by value, so a root with several
            // Explosion components is stored once.
            if (!explodic.ContainsValue(obj))
            {
                var key = obj.name;
                key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_1 Weapons_VB") ? key.Replace("_1 Weapons_VB", "") : key;
                key = key.Contains("_4 Moves_VB") ? key.Replace("_4 Moves_VB", "") : key.Contains("_2 Projectiles_VB") ? key.Replace("_2 Projectiles_VB", "") : key;
                key = key.Contains("_3 Effects_VB") ? key.Replace("_3 Effects_VB", "") : key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
                while (explodic.ContainsKey(key))
                {
                    key += "-";
                }
                explodic.Add(key, obj);
            }
        }
        GLoader.dicts.Add("explosions", explodic);
        var effectsdic = new Dictionary<string, object>();
        // Effects keep their raw object names, with no suffix stripping and no value check.
        foreach (var effect in Resources.FindObjectsOfTypeAll<UnitEffectBase>())
        {
            var obj = effect.transform.root.gameObject;
            var key = obj.name;
            while (effectsdic.ContainsKey(key))
            {
                key += "-";
            }
            effectsdic.Add(key, obj);
        }
        GLoader.dicts.Add("effects", effectsdic);
        var basedic = new Dictionary<string, object>();
        foreach (var unit in (List<GameObject>)typeof(LandfallUnitDatabase).GetField("UnitBases", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db))
        {
            var key = unit.name;
            key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
            while (basedic.ContainsKey(key))
            {
                key += "-";
            }
            basedic.Add(key, unit);
        }
        foreach (var item in Resources.FindObjectsOfTypeAll<Unit>())
        {
            var obj = item.transform.root.gameObject;
            if (!((List<GameObject>)typeof(LandfallUnitDatabase).GetField("UnitBases", (BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(db)).Contains(obj))
            {
                var key = obj.name;
                key = key.Contains("_1 Prefabs_VB") ? key.Replace("_1 Prefabs_VB", "") : key.Contains("_0 UnitBases_VB") ? key.Replace("_0 UnitBases_VB", "") : key;
                while (basedic.ContainsKey(key))
                {
                    key += "-";
                }
                basedic.Add(key, obj);
            }
        }
        GLoader.dicts.Add("bases", basedic);

        var bpdic = new Dictionary<string, object>();
        // Reads the private static m_locale before the blueprint loop. SetLanguage after the loop
        // reapplies it, so the language active after GenDicts is the one that was active before.
        var lang = (Localizer.Language)typeof(Localizer).GetField("m_locale", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (var bp in Resources.FindObjectsOfTypeAll<UnitBlueprint>())
        {
            // Blueprints are keyed by their Name property rather than the Unity object name.
            var key = bp.Name;
            while (bpdic.ContainsKey(key))
            {
                key += "-";
            }
            bpdic.Add(key, bp);
            // A blueprint missing from the private Units list gets its entity name set to Name. It
            // is then appended to that list and passed to AddUnitWithID.
            if (!((List<UnitBlueprint>)typeof(LandfallUnitDatabase).GetField("Units", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db)).Contains(bp))
            {
                bp.Entity.Name = bp.Name;
                ((List<UnitBlueprint>)typeof(LandfallUnitDatabase).GetField("Units", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db)).Add(bp);
                db.AddUnitWithID(bp);
            }
        }
        Localizer.SetLanguage(lang);
        GLoader.dicts.Add("blueprints", bpdic);

        var factionsdic = new Dictionary<string, object>();
        // Factions, materials, sprites and damage-over-time effects below are keyed by plain
        // object name with "-" de-duplication only.
        foreach (var faction in Resources.FindObjectsOfTypeAll<Faction>())
        {
            var key = faction.name;
            while (factionsdic.ContainsKey(key))
            {
                key += "-";
            }
            factionsdic.Add(key, faction);
        }
        GLoader.dicts.Add("factions", factionsdic);

        var matdic = new Dictionary<string, object>();
        foreach (var mat in Resources.FindObjectsOfTypeAll<Material>())
        {
            var key = mat.name;
            while (matdic.ContainsKey(key))
            {
                key += "-";
            }
            matdic.Add(key, mat);
        }
        GLoader.dicts.Add("materials", matdic);

        var spridic = new Dictionary<string, object>();
        foreach (var spr in Resources.FindObjectsOfTypeAll<Sprite>())
        {
            var key = spr.name;
            while (spridic.ContainsKey(key))
            {
                key += "-";
            }
            spridic.Add(key, spr);
        }
        GLoader.dicts.Add("sprites", spridic);

        var campdic = new Dictionary<string, object>();
        // Campaigns, campaign levels and maps are keyed by entity name, not object name.
        foreach (var camp in Resources.FindObjectsOfTypeAll<Landfall.TABS.Workshop.TABSCampaignAsset>())
        {
            var key = camp.Entity.Name;
            while (campdic.ContainsKey(key))
            {
                key += "-";
            }
            campdic.Add(key, camp);
        }
        GLoader.dicts.Add("campaigns", campdic);

        var campleveldic = new Dictionary<string, object>();
        foreach (var camp in Resources.FindObjectsOfTypeAll<Landfall.TABS.Workshop.TABSCampaignLevelAsset>())
        {
            var key = camp.Entity.Name;
            while (campleveldic.ContainsKey(key))
            {
                key += "-";
            }
            campleveldic.Add(key, camp);
        }
        GLoader.dicts.Add("campaignlevels", campleveldic);

        var mapdic = new Dictionary<string, object>();
        foreach (var map in Resources.FindObjectsOfTypeAll<Landfall.TABS.MapAsset>())
        {
            var key = map.Entity.Name;
            while (mapdic.ContainsKey(key))
            {
                key += "-";
            }
            mapdic.Add(key, map);
        }
        GLoader.dicts.Add("maps", mapdic);

        var damdic = new Dictionary<string, object>();
        foreach (var dam in Resources.FindObjectsOfTypeAll<DamageOverTimeEffect>())
        {
            var key = dam.name;
            while (damdic.ContainsKey(key))
            {
                key += "-";
            }
            damdic.Add(key, dam);
        }
        GLoader.dicts.Add("damageovertimeeffects", damdic);
    }
    /// <summary>
    /// Runs before any static member is used, so GDic returns an empty, non-null table even before
    /// GetInstance.
    /// </summary>
    static GLoader() => GLoader.dicts = new Dictionary<string, Dictionary<string, object>>();
}
