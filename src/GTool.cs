/*
 * Adds modded content to the game's unit database at runtime by cloning existing blueprints,
 * prefabs and assets, giving each clone a fresh database ID and appending it to the database's own
 * lists. Prefab clones are parked under an inactive, hidden container object so they serve as
 * templates rather than live scene objects. Templates come from GLoader.GDic by category and key,
 * and most creators also record the result in NamedObjects under its name. The remaining helpers
 * edit stats, costs, riders and team materials on existing objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using HarmonyLib;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Reflection;
using Landfall.TABS;
using Landfall.TABS.Workshop;
using Landfall.TABS.AI.Components;
using Landfall.TABS.AI.Components.Modifiers;
using SLMAStandalone;

public class GTool
{
    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so each name passed to a registering method must
    /// be unique for the whole session.
    /// </summary>
    public static Dictionary<string, object> NamedObjects = new Dictionary<string, object>();

    /// <summary>
    /// Does nothing when either argument is null or a destroyed Unity object. With index -1 the
    /// unit is appended, otherwise inserted: Units [A, B] with index 1 becomes [A, unit, B]. A
    /// faction with no array yet gets a one-element array and index is ignored.
    /// </summary>
    public static void AddUnitToFaction(UnitBlueprint unit, Faction faction, int index = -1)
    {
        if (faction && unit)
        {
            if (faction.Units != null)
            {
                var f = faction.Units.ToList();
                if (index != -1)
                    f.Insert(index, unit);
                else
                    f.Add(unit);
                faction.Units = f.ToArray();
                return;
            }
            faction.Units = [unit];
        }
        return;
    }
    /// <summary>
    /// An id of 0 means a newly generated DatabaseID; any other value is used as the faction's ID.
    /// </summary>
    public static Faction CreateFaction(string name, UnitBlueprint[] units = null, Sprite icon = null, int id = 0)
    {
        var faction = ScriptableObject.CreateInstance<Faction>();
        faction.Init();
        faction.Entity.GUID = id != 0 ? new DatabaseID(id) : DatabaseID.NewID();
        faction.Entity.Name = name;
        faction.Units = units ?? [];
        if (icon)
            faction.Entity.SpriteIcon = icon;
        (LandfallUnitDatabase.GetDatabase().GetField("Factions") as List<Faction>).Add(faction);
        // Besides the direct append to the database's Factions list, the faction is also passed to
        // AddFactionWithID.
        LandfallUnitDatabase.GetDatabase().AddFactionWithID(faction);
        NamedObjects.Add(name, faction);
        return faction;
    }
    /// <summary>
    /// With a template, the clone keeps its weapons and props; without one it starts from
    /// UNIT_TRIBAL_CLUB. Only the template-less path records the unit in NamedObjects, and a null
    /// faction skips the faction step.
    /// </summary>
    public static UnitBlueprint CreateUnit(string name, UnitBlueprint unit, Faction faction, Sprite sprite)
    {
        LandfallUnitDatabase database = LandfallUnitDatabase.GetDatabase();
        if (unit != null)
        {
            var unitBP = Object.Instantiate(unit);
            ((DatabaseEntity)unitBP.SetField("m_entity", new DatabaseEntity()).GetField("m_entity")).GenerateNewID();
            // m_entity was replaced with a new DatabaseEntity and given a new ID just above, so
            // the clone does not share its template's identity when added here.
            database.AddUnitWithID(unitBP);
            unitBP.Entity.Name = name;
            unitBP.Entity.SpriteIcon = sprite;
            if (faction != null && unitBP != null)
                if (faction.Units == null)
                    faction.Units = [unitBP];
                else
                {
                    List<UnitBlueprint> f = faction.Units.ToList();
                    f.Add(unitBP);
                    faction.Units = f.ToArray();
                }
            return unitBP;
        }
        else
        {
            var unitV = Object.Instantiate(GLoader.GDic["blueprints"]["UNIT_TRIBAL_CLUB"] as UnitBlueprint);
            ((DatabaseEntity)unitV.SetField("m_entity", new DatabaseEntity()).GetField("m_entity")).GenerateNewID();
            // Clearing props and the right weapon leaves a bare body, and the single
            // KeepRangedDistance of 8 replaces the template's movement components.
            unitV.m_props = null;
            unitV.RightWeapon = null;
            unitV.MovementComponents = [new KeepRangedDistance() { distance = 8 }];
            database.AddUnitWithID(unitV);
            unitV.Entity.Name = name;
            unitV.Entity.SpriteIcon = sprite;
            if (faction != null && unitV != null)
                if (faction.Units == null)
                    faction.Units = [unitV];
                else
                {
                    List<UnitBlueprint> f = faction.Units.ToList();
                    f.Add(unitV);
                    faction.Units = f.ToArray();
                }
            NamedObjects.Add(name, unitV);
            return unitV;
        }
    }

    /// <summary>
    /// Returns the database's own list, so adding to it changes the database directly; the as cast
    /// gives null when the field is not a List&lt;GameObject&gt;.
    /// </summary>
    public static List<GameObject> Group(string key)
    {
        return LandfallUnitDatabase.GetDatabase().GetField(key) as List<GameObject>;
    }

    /// <summary>
    /// The int is cast to uint in the default unchecked context, so -1 becomes 4294967295.
    /// </summary>
    public static void UnitCost(UnitBlueprint unit, int cost)
    {
        unit.forceCost = (uint)cost;
    }
    /// <summary>
    /// If root itself has a TeamColor, only renderers that already carry one get the new materials;
    /// otherwise every renderer under root receives a new TeamColor with both materials.
    /// </summary>
    public static void MaterialReplacer(GameObject root, Material blue, Material red)
    {
        if (root.GetComponent<TeamColor>())
        {
            foreach (Renderer r in root.gameObject.GetComponentsInChildren<Renderer>())
            {
                if (!r.GetComponent<TeamColor>()) continue;
                r.GetComponent<TeamColor>().redMaterial = red;
                r.GetComponent<TeamColor>().blueMaterial = blue;
            }
        }
        else
        {
            foreach (Renderer r in root.gameObject.GetComponentsInChildren<Renderer>())
            {
                r.gameObject.AddComponent<TeamColor>().redMaterial = red;
                r.GetComponent<TeamColor>().blueMaterial = blue;
            }
        }
    }
    /// <summary>
    /// Depth-first over the whole subtree, replacing each object's previous flags with flag.
    /// </summary>
    public static void SetFlagsChildren(Transform child, HideFlags flag)
    {
        child.gameObject.hideFlags = flag;
        for (int i = 0; i < child.childCount; i++)
            SetFlagsChildren(child.GetChild(i), flag);
    }
    /// <summary>
    /// The move is instantiated directly as a child of the inactive container, so the clone never
    /// becomes active and serves as a template; the hide flags keep both out of the hierarchy and
    /// out of saved scenes.
    /// </summary>
    public static GameObject CreateCombatMove(string moveNameToClone, string name)
    {
        GameObject empty = new GameObject();
        empty.SetActive(false);
        SetFlagsChildren(empty.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        GameObject move = Object.Instantiate(GLoader.GDic["moves"][moveNameToClone] as GameObject, empty.transform);
        SetFlagsChildren(move.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        move.name = name;
        NamedObjects.Add(name, move);
        GTool.Group("CombatMoves").Add(move);
        return move;
    }
    public static UnitEffectBase CreateEffect(UnitEffectBase effectToClone, string name)
    {
        GameObject empty = new GameObject();
        empty.SetActive(false);
        SetFlagsChildren(empty.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        // worldPositionStays is true, so the clone keeps the template's world transform. Unlike
        // the other prefab creators, the effect joins no database list.
        UnitEffectBase effect = Object.Instantiate<UnitEffectBase>(effectToClone, empty.transform, true);
        SetFlagsChildren(effect.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        effect.name = name;
        GTool.NamedObjects.Add(name, effect);
        return effect;
    }
    /// <summary>
    /// The clone is made at scene root and parented afterwards, so it is active until SetParent
    /// places it under the inactive container.
    /// </summary>
    public static GameObject CreateUnitBase(string unitBaseNameToClone)
    {
        GameObject empty = new GameObject();
        empty.SetActive(false);
        SetFlagsChildren(empty.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        GameObject ub = Object.Instantiate<GameObject>(GLoader.GDic["bases"][unitBaseNameToClone] as GameObject);
        ub.transform.SetParent(empty.transform);
        SetFlagsChildren(ub.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        ub.GetComponent<Unit>().Entity.GUID = DatabaseID.NewID();
        // DestroyImmediate removes the first GooglyEye at once, so the second lookup finds the
        // next one; with Destroy both lookups would return the same object.
        if (ub.GetComponentInChildren<GooglyEye>())
        {
            Object.DestroyImmediate(ub.GetComponentInChildren<GooglyEye>().gameObject);
            Object.DestroyImmediate(ub.GetComponentInChildren<GooglyEye>().gameObject);
        }
        HighlightingSystem.Highlighter highlighter = ub.GetComponentInChildren<HighlightingSystem.Highlighter>();
        if (highlighter != null) Object.Destroy(highlighter);
        Group("UnitBases").Add(ub);
        return ub;
    }
    /// <summary>
    /// As in CreateUnitBase, the clone is active at root until parented. The GameObject name and
    /// the WeaponItem entity name both become name.
    /// </summary>
    public static GameObject CreateWeapon(string weaponNameToClone, string name)
    {
        GameObject empty = new GameObject();
        empty.SetActive(false);
        SetFlagsChildren(empty.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        GameObject weapon = Object.Instantiate<GameObject>(GLoader.GDic["weapons"][weaponNameToClone] as GameObject);
        weapon.transform.SetParent(empty.transform);
        SetFlagsChildren(weapon.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        weapon.name = name;
        weapon.GetComponent<WeaponItem>().Entity.Name = name;
        weapon.GetComponent<WeaponItem>().Entity.GUID = DatabaseID.NewID();
        GTool.Group("Weapons").Add(weapon);
        NamedObjects.Add(name, weapon);
        return weapon;
    }
    /// <summary>
    /// MeleeWeapon must be on gameObject itself, while CollisionWeapon is the first match in
    /// gameObject or its children.
    /// </summary>
    public static void EditMeleeWeapon(GameObject gameObject, float cooldown, float range, float damage, float force, float shake, float parry)
    {
        gameObject.GetComponent<MeleeWeapon>().internalCooldown = cooldown;
        gameObject.GetComponent<MeleeWeapon>().maxRange = range;
        gameObject.GetComponent<MeleeWeapon>().requiredPowerToParry = parry;
        gameObject.GetComponentInChildren<CollisionWeapon>().damage = damage;
        gameObject.GetComponentInChildren<CollisionWeapon>().onImpactForce = force;
        gameObject.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier = shake;
    }
    /// <summary>
    /// Projectile stats are written onto objectToSpawn itself, so every weapon spawning that same
    /// object shares the new values.
    /// </summary>
    public static void EditRangeWeapon(GameObject gameObject, GameObject objectToSpawn, float cooldown, float range, float damage, float force, float shake, float block)
    {
        gameObject.GetComponent<RangeWeapon>().ObjectToSpawn = objectToSpawn;
        gameObject.GetComponent<RangeWeapon>().internalCooldown = cooldown;
        gameObject.GetComponent<RangeWeapon>().maxRange = range;
        objectToSpawn.GetComponentInChildren<ProjectileHit>().damage = damage;
        objectToSpawn.GetComponentInChildren<ProjectileHit>().force = force;
        objectToSpawn.GetComponentInChildren<ProjectileHit>().shakeAmount = shake;
        objectToSpawn.GetComponentInChildren<ProjectileHit>().blockPoweredNeeded = block;

    }
    /// <summary>
    /// With calCost true forceCost is written as 0 and cost is ignored; with calCost false and cost
    /// 150 it becomes 150.
    /// </summary>
    public static void UnitStats(UnitBlueprint unitBlueprint, float health, bool calCost, uint cost, float bal, float speed, float turn, float step, float minSize, float maxSize, float mass, bool holding)
    {
        unitBlueprint.health = health;
        unitBlueprint.forceCost = calCost ? 0 : cost;
        unitBlueprint.balanceMultiplier = bal;
        unitBlueprint.movementSpeedMuiltiplier = speed;
        unitBlueprint.turnSpeed = turn;
        unitBlueprint.stepMultiplier = step;
        unitBlueprint.minSizeRandom = minSize;
        unitBlueprint.maxSizeRandom = maxSize;
        unitBlueprint.massMultiplier = mass;
        unitBlueprint.holdinigWithTwoHands = holding;
    }
    public static List<T> SuperGroup<T>(string key)
    {
        return LandfallUnitDatabase.GetDatabase().GetField(key) as List<T>;
    }
    /// <summary>
    /// campaignToClone indexes the database's Campaigns list, so an out-of-range index throws.
    /// CreateCampaignLevel and CreateMap follow the same steps for their own lists.
    /// </summary>
    public static TABSCampaignAsset CreateCampaign(string name, int campaignToClone)
    {
        var campaigns = LandfallUnitDatabase.GetDatabase().GetField("Campaigns") as List<TABSCampaignAsset>;
        var c = Object.Instantiate(campaigns[campaignToClone]);
        c.Entity.GUID = DatabaseID.NewID();
        campaigns.Add(c);
        c.Entity.Name = name;
        NamedObjects.Add(name, c);
        return c;
    }
    public static TABSCampaignLevelAsset CreateCampaignLevel(string name, int campaignLevelToClone)
    {
        var campaignLevels = LandfallUnitDatabase.GetDatabase().GetField("CampaignLevels") as List<TABSCampaignLevelAsset>;
        var c = Object.Instantiate(campaignLevels[campaignLevelToClone]);
        c.Entity.GUID = DatabaseID.NewID();
        campaignLevels.Add(c);
        c.Entity.Name = name;
        NamedObjects.Add(name, c);
        return c;
    }
    /// <summary>
    /// clothingToClone is passed in rather than looked up in GLoader; it must carry a PropItem,
    /// whose GUID is renewed before the clone joins CharacterProps.
    /// </summary>
    public static GameObject CreateClothing(string name, GameObject clothingToClone)
    {
        GameObject empty = new GameObject();
        empty.SetActive(false);
        GTool.SetFlagsChildren(empty.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        GameObject clothing = Object.Instantiate(clothingToClone);
        clothing.transform.SetParent(empty.transform);
        GTool.SetFlagsChildren(clothing.transform, HideFlags.HideAndDontSave | HideFlags.HideInHierarchy | HideFlags.HideInInspector);
        clothing.GetComponent<PropItem>().Entity.GUID = DatabaseID.NewID();
        Group("CharacterProps").Add(clothing);
        clothing.name = name;
        NamedObjects.Add(name, clothing);
        return clothing;
    }
    public static MapAsset CreateMap(string name, int mapToClone)
    {
        var maps = LandfallUnitDatabase.GetDatabase().GetField("Maps") as List<MapAsset>;
        var c = Object.Instantiate(maps[mapToClone]);
        c.Entity.GUID = DatabaseID.NewID();
        maps.Add(c);
        c.Entity.Name = name;
        NamedObjects.Add(name, c);
        return c;
    }
    /// <summary>
    /// Replaces the Riders field with units rather than adding to it.
    /// </summary>
    public static void UnitRiders(UnitBlueprint unit, UnitBlueprint[] units)
    {
        unit.SetField("Riders", units);
    }
}
