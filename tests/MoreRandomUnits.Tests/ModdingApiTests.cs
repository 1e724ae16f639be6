/*
 * Exercises the mod-facing helpers GTool, GLoader and UPool against the game state that Game.Start
 * sets up. Results are checked through the game database, GTool's named lists and GLoader's
 * category dictionaries. Each test creates copies or new entries, then asserts two things: that
 * each copy is registered where the game looks for it, and that the source it came from is left
 * unchanged. GLoader.GDic is read as a two-level dictionary of category then asset name, and the
 * Asset helper is the shortcut for its GameObject entries.
 */
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI.Components.Modifiers;
using Landfall.TABS.UnitEditor;
using Landfall.TABS.Workshop;
using SLMAStandalone;
using UMT;
using UnityEngine;
using Xunit;

// GTool, GLoader and UPool as other mod code calls them, on the database and dictionaries the start built.
public class ModdingApiTests
{
    /// <summary>
    /// xUnit builds a fresh instance of the class for each test, so Game.Start runs before every
    /// test rather than once for the class.
    /// </summary>
    public ModdingApiTests() => Game.Start();

    /// <summary>
    /// The cast throws for entries that are not GameObjects, so blueprints are read straight from
    /// GDic with their own cast.
    /// </summary>
    private static GameObject Asset(string category, string name) => (GameObject)GLoader.GDic[category][name];

    [Fact]
    public void GToolMakesFactionsAndUnits()
    {
        var icon = UManager.CustomSprite.Image2Sprite("ghost.png");
        var ghost = Game.Blueprint("Ghost");
        // 9001 is the faction's database ID, and the first assert looks the faction up again by
        // this same value.
        var faction = GTool.CreateFaction("Test faction", null, icon, 9001);

        var club = GTool.CreateUnit("Test club", null, faction, icon);
        var clone = GTool.CreateUnit("Test ghost", ghost, faction, icon);
        // Index 0 puts the existing Ghost blueprint in front of the units already in the faction,
        // while the call without an index appends.
        GTool.AddUnitToFaction(ghost, faction, 0);
        GTool.AddUnitToFaction(Game.Blueprint("Soul"), faction);
        GTool.UnitCost(club, 42);
        GTool.UnitStats(clone, 300f, false, 7, 2f, 3f, 4f, 5f, 0.5f, 0.6f, 7f, true);
        GTool.UnitRiders(club, new[] { clone });

        Assert.Same(faction, Game.Database.GetFaction(new DatabaseID(9001)));
        Assert.Contains(faction, Game.Database.GetFactions());
        // Expected order traced: CreateUnit adds club and then clone to the faction, the index-0
        // insert puts ghost before them, and Soul is appended last.
        Assert.Equal(new[] { ghost, club, clone, Game.Blueprint("Soul") }, faction.Units);
        Assert.Same(club, Game.Database.GetUnitBlueprint(club.Entity.GUID));
        Assert.Same(club, GTool.NamedObjects["Test club"]);
        Assert.Equal((null, null, 42u), (club.RightWeapon, club.m_props, club.forceCost));
        // A unit built with no base blueprint gets exactly one movement component, a
        // KeepRangedDistance with distance 8.
        Assert.Equal(8f, Assert.IsType<KeepRangedDistance>(Assert.Single(club.MovementComponents)).distance);
        Assert.Equal(new[] { clone }, club.GetField("Riders"));
        Assert.Equal(("Test ghost", "Ghost"), (clone.Entity.Name, ghost.Entity.Name));
        Assert.NotEqual(ghost.Entity.GUID, clone.Entity.GUID);
        // UnitStats arguments land as 300 for health, 7 for forceCost, 0.6 for maxSizeRandom and
        // the final true for holdinigWithTwoHands. Ghost keeping health 250 shows the stats went
        // only to the copy.
        Assert.Equal((300f, 7u, 0.6f, true, 250f), (clone.health, clone.forceCost, clone.maxSizeRandom, clone.holdinigWithTwoHands, ghost.health));
    }

    [Fact]
    public void GToolCopiesAndEditsTheGamesAssets()
    {
        var move = GTool.CreateCombatMove("Hover", "Test hover");
        var scythe = GTool.CreateWeapon("Scythe", "Test scythe");
        var lantern = GTool.CreateWeapon("NecromancerLantern", "Test lantern");
        var shot = Object.Instantiate(Asset("projectiles", "P_Clam"));
        var unitBase = GTool.CreateUnitBase("Stiffy");
        var effect = GTool.CreateEffect(Asset("effects", "E_Enrage").GetComponent<UnitEffectBase>(), "Test enrage");
        var gown = GTool.CreateClothing("Test gown", Asset("clothes", "Halloween_Ghost_Gown001"));
        Material red = new(Shader.Find("Standard")), blue = new(Shader.Find("Standard"));
        var buckle = new GameObject("Test buckle").AddComponent<MeshRenderer>();
        // The buckle renderer sits under the gown before MaterialReplacer runs, yet the last
        // assert expects it to get no TeamColor.
        buckle.transform.SetParent(gown.transform);

        GTool.EditMeleeWeapon(scythe, 1f, 2f, 3f, 4f, 5f, 6f);
        GTool.EditRangeWeapon(lantern, shot, 1f, 2f, 3f, 4f, 5f, 6f);
        // Arguments go blue then red, and the asserts read them back as redMaterial = red and
        // blueMaterial = blue.
        GTool.MaterialReplacer(gown, blue, red);
        GTool.MaterialReplacer(scythe, blue, red);
        GTool.SetFlagsChildren(unitBase.transform, HideFlags.DontSave);

        Assert.Contains(move, GTool.Group("CombatMoves"));
        // Copied combat moves come back inactive and hidden from saving and the inspector.
        Assert.Equal(("Test hover", false, HideFlags.HideAndDontSave | HideFlags.HideInInspector), (move.name, move.activeInHierarchy, move.hideFlags));
        Assert.Contains(scythe, GTool.Group("Weapons"));
        Assert.Equal("Test scythe", scythe.GetComponent<WeaponItem>().Entity.Name);
        // The source Scythe keeps its name, so CreateWeapon renamed only the copy.
        Assert.Equal("Scythe", Asset("weapons", "Scythe").GetComponent<WeaponItem>().Entity.Name);
        // EditMeleeWeapon's six values map in argument order to internalCooldown, maxRange,
        // damage, onImpactForce, screenShakeMultiplier and requiredPowerToParry, which is why 6
        // pairs with the parry field here.
        Assert.Equal((1f, 2f, 6f, 3f, 4f, 5f), (scythe.GetComponent<MeleeWeapon>().internalCooldown, scythe.GetComponent<MeleeWeapon>().maxRange,
            scythe.GetComponent<MeleeWeapon>().requiredPowerToParry, scythe.GetComponent<CollisionWeapon>().damage,
            scythe.GetComponent<CollisionWeapon>().onImpactForce, scythe.GetComponent<CollisionWeapon>().screenShakeMultiplier));
        var hit = shot.GetComponent<ProjectileHit>();
        Assert.Equal((shot, 1f, 2f), (lantern.GetComponent<RangeWeapon>().ObjectToSpawn, lantern.GetComponent<RangeWeapon>().internalCooldown, lantern.GetComponent<RangeWeapon>().maxRange));
        // The last four range values are written onto the projectile's ProjectileHit rather than
        // onto the weapon.
        Assert.Equal((3f, 4f, 5f, 6f), (hit.damage, hit.force, hit.shakeAmount, hit.blockPoweredNeeded));
        Assert.Contains(unitBase, GTool.Group("UnitBases"));
        // The copied base loses its googly eyes and highlighter, while the source base still has
        // two eyes.
        Assert.Empty(unitBase.GetComponentsInChildren<GooglyEye>());
        Assert.Null(unitBase.GetComponentInChildren<HighlightingSystem.Highlighter>());
        Assert.Equal(2, Asset("bases", "Stiffy").GetComponentsInChildren<GooglyEye>().Length);
        // GetComponentsInChildren includes the root, so this checks the flags on the base itself
        // and on every descendant.
        Assert.All(unitBase.GetComponentsInChildren<Transform>(), part => Assert.Equal(HideFlags.DontSave, part.gameObject.hideFlags));
        Assert.Equal(("Test enrage", false), (effect.name, effect.gameObject.activeInHierarchy));
        Assert.Contains(gown, GTool.Group("CharacterProps"));
        Assert.All(new[] { gown, scythe }.SelectMany(item => item.GetComponentsInChildren<Renderer>()).Where(renderer => renderer != buckle),
            renderer => Assert.Equal((red, blue), (renderer.GetComponent<TeamColor>().redMaterial, renderer.GetComponent<TeamColor>().blueMaterial)));
        Assert.Null(buckle.GetComponent<TeamColor>());
    }

    [Fact]
    public void GToolCopiesCampaignsLevelsAndMaps()
    {
        var campaign = GTool.CreateCampaign("Test campaign", 0);
        var level = GTool.CreateCampaignLevel("Test level", 0);
        var map = GTool.CreateMap("Test map", 0);

        // SuperGroup lists the game's existing entry first and the new copy after it, and the copy
        // gets its own GUID.
        Assert.Equal(new[] { "Ancient", "Test campaign" }, GTool.SuperGroup<TABSCampaignAsset>("Campaigns").Select(c => c.Entity.Name));
        Assert.Equal(new[] { "Ancient_Level_1", "Test level" }, GTool.SuperGroup<TABSCampaignLevelAsset>("CampaignLevels").Select(c => c.Entity.Name));
        Assert.Equal(new[] { "Ancient_Arena", "Test map" }, GTool.SuperGroup<MapAsset>("Maps").Select(m => m.Entity.Name));
        Assert.NotEqual(GTool.SuperGroup<TABSCampaignAsset>("Campaigns")[0].Entity.GUID, campaign.Entity.GUID);
        Assert.Equal((campaign, level, map), (GTool.NamedObjects["Test campaign"], GTool.NamedObjects["Test level"], GTool.NamedObjects["Test map"]));
    }

    [Fact]
    public void GLoaderFindsTheGamesAssetsByCategoryIDAndIndex()
    {
        var scythe = Asset("weapons", "Scythe");
        var clam = Asset("projectiles", "P_Clam");
        var club = (UnitBlueprint)GLoader.GDic["blueprints"]["UNIT_TRIBAL_CLUB"];

        // The key order is pinned as well as the set of categories.
        Assert.Equal(new[] { "weapons", "clothes", "moves", "projectiles", "explosions", "effects", "bases", "blueprints", "factions", "materials",
            "sprites", "campaigns", "campaignlevels", "maps", "damageovertimeeffects" }, GLoader.GDic.Keys);
        Assert.Equal(36, GLoader.GDic["clothes"].Count);
        Assert.Contains("Halloween_Ghost_Gown001", GLoader.GDic["clothes"].Keys);
        // Weapons and blueprints are found by entity GUID, projectiles by their Projectile
        // PrefabId, and an unknown ID gives null.
        Assert.Same(scythe, GLoader.GetSDicByID("weapons", scythe.GetComponent<WeaponItem>().Entity.GUID.m_ID));
        Assert.Same(clam, GLoader.GetSDicByID("projectiles", clam.GetComponent<TFBGames.Projectile>().PrefabId));
        Assert.Same(club, GLoader.GetSDicByID("blueprints", club.Entity.GUID.m_ID));
        Assert.Null(GLoader.GetSDicByID("weapons", -1));
        // Index lookup follows the enumeration order of the category's dictionary values.
        Assert.Same(GLoader.GDic["moves"].Values.ElementAt(2), GLoader.GetSDicByIndex("moves", 2));
    }

    [Fact]
    public void UPoolKeepsACallersCopiesAndRegistersThemInTheDatabase()
    {
        var pool = UPool.MyPool;
        var icon = UManager.CustomSprite.Image2Sprite("necro.png");

        var hover = pool.AddObject("Test hover copy", Asset("moves", "Hover"), icon: icon, id: 9100, showInEditor: true);
        var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);

        Assert.Same(pool, UPool.MyPool);
        Assert.Null(pool.GetObject("Deathbase"));
        // Deathbase belongs to the game's own pool, so this pool's GetObject knows nothing of it.
        Assert.NotSame(Game.Pooled("Deathbase").transform.parent.gameObject, pool.Pooler);
        // The stored copy's name gains the prefix "MoreRandomUnits.Tests:" and it is parented
        // under Pooler, while GetObject takes the plain name.
        Assert.Equal(("MoreRandomUnits.Tests:Test hover copy", pool.Pooler.transform), (hover.name, hover.transform.parent));
        Assert.Same(hover, pool.GetObject("Test hover copy"));
        var ability = hover.GetComponent<SpecialAbility>();
        // The id, name, icon and showInEditor values are written onto the copy's database entity.
        Assert.Equal((9100, "Test hover copy", icon, true), (ability.Entity.GUID.m_ID, ability.Entity.Name, ability.Entity.SpriteIcon, ((CharacterItem)ability).GetField("m_showInEditor")));
        Assert.Equal("Hover", Asset("moves", "Hover").GetComponent<SpecialAbility>().Entity.Name);
        Assert.Contains(hover, GTool.Group("CombatMoves"));
        foreach (var (list, category, name) in new[] { ("Weapons", "weapons", "Scythe"), ("CharacterProps", "clothes", "ScarecrowShoes"),
                     ("UnitBases", "bases", "Stiffy"), ("Projectiles", "projectiles", "P_Clam") })
        {
            var copy = pool.AddObject("Test " + name, Asset(category, name));
            Assert.Contains(copy, GTool.Group(list));
            // Each copy goes into the GTool list for its kind and gets a GUID distinct from its
            // source.
            Assert.NotEqual(Asset(category, name).GetComponent<IDatabaseEntity>().Entity.GUID, copy.GetComponent<IDatabaseEntity>().Entity.GUID);
        }
        // With false the pool keeps the passed object itself instead of a copy, only reparenting
        // it.
        Assert.Same(cube, pool.AddObject("Test cube", cube, false));
        Assert.Same(pool.Pooler.transform, cube.transform.parent);
        pool.RemoveObject("Test cube");
        // A destroyed Unity object converts to false, so this proves RemoveObject destroyed the
        // cube.
        Assert.False(cube);
        Assert.Null(pool.GetObject("Test cube"));
        // Removing a name that is no longer pooled is expected not to throw.
        pool.RemoveObject("Test cube");
        // A null source yields null instead of an entry.
        Assert.Null(pool.AddObject("Test nothing", null));
    }
}
