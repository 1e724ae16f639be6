/*
 * Checks what loading the plug-in leaves in the game: the factions and unit lists added to the
 * database, the stats and parts set on blueprints, the mod's reshaped pooled copies beside the
 * game's untouched originals, the chains of transformations and resurrections between blueprints,
 * and the icon sprites. Game's static constructor loads everything once, so these tests only read
 * shared state. Game.Pooled uses Single, so a missing or duplicated pooled name fails the test,
 * and Game.Blueprint looks a blueprint up by name. Objects read from GLoader.GDic are the game's
 * own originals and serve as the unchanged reference.
 */
using System.Linq;
using Landfall.TABS;
using SLMAStandalone;
using UMT;
using UnityEngine;
using Xunit;

public class LoadTests
{
    public LoadTests() => Game.Start();

    [Fact]
    public void StartingThePluginAsBepInExDoesListsTheModsFactions()
    {
        // Single also fails if more than one plug-in was started; the only one started must have a
        // type named Loader.
        Assert.Equal("Loader", Assert.Single(Game.Plugins).GetType().Name);
        Assert.Single(Resources.FindObjectsOfTypeAll<Main>());
        // ToDictionary throws if two factions share a name, so this also checks that the names are
        // unique.
        var factions = Game.Database.GetFactions().ToDictionary(faction => faction.Entity.Name);

        var soulless = factions["Soulless creatures"];
        Assert.True(soulless.m_displayFaction);
        // Equal compares the sequences element by element, so the units must come in this order,
        // each with its cost and health.
        Assert.Equal(new[] { ("Ghost", 500u, 250f), ("Undying Skeleton", 1000u, 700f), ("Headless Soul Reaper", 1000u, 1500f),
                ("Undying Necromancer", 2000u, 2000f), ("Undead Magistrate", 5000u, 2000f), ("Death", 10000u, 900000f) },
            soulless.Units.Select(unit => (unit.Entity.Name, unit.forceCost, unit.health)));
        Assert.False(factions["Hidden soulless"].m_displayFaction);
        // The hidden faction holds the extra forms and helper units, in this order, and is not
        // displayed.
        Assert.Equal(new[] { "Deathjudge", "Deathteleport2", "Minideath", "Deathmelee", "Soul", "Deathteleport", "Undying Skeleton2",
                "Undying Skeleton3", "Undying Skeleton4", "Undying Skeleton5", "Undead Magistrate2", "Possesive Skull" },
            factions["Hidden soulless"].Units.Select(unit => unit.Entity.Name));
        Assert.False(factions["Unsorted stuff"].m_displayFaction);
        // The faction must hold exactly one unit.
        Assert.Equal(("Sonic", 3000u, 2000f), Assert.Single(factions["Unsorted stuff"].Units.Select(unit => (unit.Entity.Name, unit.forceCost, unit.health))));
    }

    [Fact]
    public void SetBlueprintGivesAUnitItsStatsVoicesGearMovesAndIcon()
    {
        var death = Game.Blueprint("Death");

        Assert.Equal((10000u, 900000f, 1.5f, 2f), (death.forceCost, death.health, death.sizeMultiplier, death.movementSpeedMuiltiplier));
        // The voice bundle is the game's own object, shared by reference.
        Assert.Same(((UnitBlueprint)GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"]).voiceBundle, death.voiceBundle);
        Assert.Equal("Fantasy Dark Attack Vocals/DarkKingHuman", death.GetField("vocalRef"));
        Assert.Equal("Footsteps/Skeleton", death.GetField("footRef"));
        Assert.Equal((Game.Pooled("1stdeathweap1"), Game.Pooled("1stdeathweap2"), true), (death.RightWeapon, death.LeftWeapon, death.holdinigWithTwoHands));
        Assert.Same(Game.Pooled("Deathbase"), death.UnitBase);
        // The props must be the pooled objects, in this order.
        Assert.Equal(new[] { "1stdeath1", "1stdeath2", "1stdeath3", "1stdeath4", "Deatheyes" }.Select(Game.Pooled), death.m_props);
        Assert.Equal(new[] { "1stdeathtransform", "Immortalitymove" }.Select(Game.Pooled), death.objectsToSpawnAsChildren);
        Assert.Equal(64, death.Entity.SpriteIcon.texture.width);
    }

    [Fact]
    public void ThePooledCopiesAreReshapedAndTheGamesOriginalsAreNot()
    {
        // The game's own move, read straight from GDic, is the reference for the pooled resurrect
        // move beside it.
        var enrage = ((GameObject)GLoader.GDic["moves"]["Move_Jarl_Enrage"]).GetComponent<ConditionalEvent>().events[0];
        var resurrect = Game.Pooled("Skeletonressurect").GetComponent<ConditionalEvent>().events[0];
        var stiffy = (GameObject)GLoader.GDic["bases"]["Stiffy"];

        // The third condition of the pooled move's first event reads 300 and Is_More_Than, while
        // the game's stays 0 and Is_Less_Than.
        Assert.Equal((300f, EventCondition.ConditionType.Is_More_Than), (resurrect.conditions[2].value, resurrect.conditions[2].conditionType));
        Assert.Equal((0f, EventCondition.ConditionType.Is_Less_Than), (enrage.conditions[2].value, enrage.conditions[2].conditionType));
        // Two pooled moves hold separate condition objects, so changing one leaves the other
        // alone.
        Assert.NotSame(resurrect.conditions[2], Game.Pooled("Skeletonressurect2").GetComponent<ConditionalEvent>().events[0].conditions[2]);
        Assert.Equal(250f, Game.Pooled("Deathweapmeleeexp").GetComponent<Explosion>().damage);
        // The game's transform move keeps its explosion at 100, while the pooled copy's explosion
        // deals 250.
        Assert.Equal(100f, ((GameObject)GLoader.GDic["moves"]["Move_DarkkingTransform"]).GetComponent<SpawnObject>().objectToSpawn.GetComponent<Explosion>().damage);
        Assert.Equal(3000, Game.Pooled("Deathbase").GetComponentInChildren<Renderer>().material.renderQueue);
        // The game's Stiffy base keeps render queue 2000 and gains no GhostProjPass, so the edits
        // went to the copies only.
        Assert.Equal(2000, stiffy.GetComponentInChildren<Renderer>().material.renderQueue);
        Assert.Empty(stiffy.GetComponentsInChildren<GhostProjPass>());
        Assert.True(stiffy.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes);
    }

    [Fact]
    public void TheUnitBasesAreSeeThroughAndLetProjectilesPass()
    {
        // Every renderer in each base has that base's colour and render queue 3000.
        foreach (var (name, color) in new[] { ("Deathbase", new Color(0.1f, 0.1f, 0.1f, 1f)), ("SoulUnitbase", new Color(0.15234375f, 0.83203125f, 0.90625f, 0.6f)),
                     ("GhostUnitbase", new Color(1f, 1f, 1f, 0.6f)) })
        {
            var unitBase = Game.Pooled(name);
            Assert.All(unitBase.GetComponentsInChildren<Renderer>(), renderer => Assert.Equal((color, 3000), (renderer.material.color, renderer.material.renderQueue)));
            // GetComponent on a collider looks only at the collider's own GameObject, so each of
            // those objects needs its own GhostProjPass.
            Assert.All(unitBase.GetComponentsInChildren<Collider>(), collider => Assert.NotNull(collider.GetComponent<GhostProjPass>()));
        }
        var soul = Game.Pooled("SoulUnitbase");
        Assert.NotNull(soul.GetComponent<SoulUntargeting>());
        Assert.NotNull(soul.GetComponent<ToggleSoulcolor>());
        Assert.Equal(15f, soul.GetComponent<KillAfterSeconds>().seconds);
        // The pooled soul already has a multiplier of 0 before any frame runs.
        Assert.Equal(0f, soul.GetComponent<Unit>().targetingPriorityMultiplier);
        Assert.NotNull(Game.Pooled("GhostUnitbase").GetComponent<ToggleGhostcolor>());
        var trail = Game.Pooled("Sonicbase").GetComponent<Unit>().data.mainRig.GetComponent<TrailRenderer>();
        Assert.Equal((new Color(0.008934f, 0.153101f, 0.8f), 3000), (trail.material.color, trail.material.renderQueue));

        var headless = Game.Pooled("Soulless").GetComponent<Unit>();
        var eyes = headless.GetComponent<EyeSpawner>().eyeObject;
        // The headless base has a head scaled to zero and uses the pooled Noeyes object with its
        // mesh renderers off.
        Assert.Equal(Vector3.zero, headless.data.head.localScale);
        Assert.Same(Game.Pooled("Noeyes"), eyes);
        Assert.All(eyes.GetComponentsInChildren<MeshRenderer>(), renderer => Assert.False(renderer.enabled));
        // The game's Stiffy eyes still render, so the eye object was copied before being changed.
        Assert.All(((GameObject)GLoader.GDic["bases"]["Stiffy"]).GetComponent<EyeSpawner>().eyeObject.GetComponentsInChildren<MeshRenderer>(),
            renderer => Assert.True(renderer.enabled));
    }

    [Fact]
    public void TheTransformationsAndResurrectionsLeadToTheRightBlueprints()
    {
        // First(spawner => spawner) uses Object's conversion to bool, so it skips moves with no
        // UnitSpawner and takes the first one that has it.
        static UnitBlueprint Transformed(string unit) =>
            Game.Blueprint(unit).objectsToSpawnAsChildren.Select(move => move.GetComponent<UnitSpawner>()).First(spawner => spawner).unitBlueprint;
        // Follows the first spawned move through its self effect and the object that effect spawns
        // to the blueprint that the UnitSpawner brings back.
        static UnitBlueprint Resurrected(string unit) =>
            Game.Blueprint(unit).objectsToSpawnAsChildren[0].GetComponent<AddEffectToSelf>().EffectPrefab.GetComponent<SpawnObject>().objectToSpawn
                .GetComponent<UnitSpawner>().unitBlueprint;

        var transformations = new[] { "Death", "Deathteleport", "Deathmelee", "Deathteleport2", "Deathjudge", "Deathteleport" };
        var resurrections = new[] { "Undying Skeleton", "Undying Skeleton2", "Undying Skeleton3", "Undying Skeleton4", "Undying Skeleton5", "Ghost" };
        // i stops one short of the end, giving five pairs; the last transformation, Deathjudge,
        // leads back to Deathteleport, and the resurrections run from Undying Skeleton up to
        // Ghost.
        for (var i = 0; i + 1 < transformations.Length; i++)
        {
            Assert.Same(Game.Blueprint(transformations[i + 1]), Transformed(transformations[i]));
            Assert.Same(Game.Blueprint(resurrections[i + 1]), Resurrected(resurrections[i]));
        }
        // The two magistrate forms turn into each other, both ways.
        Assert.Same(Game.Blueprint("Undead Magistrate2"), Transformed("Undead Magistrate"));
        Assert.Same(Game.Blueprint("Undead Magistrate"), Transformed("Undead Magistrate2"));
        // The second MeleeWeaponSpawn on the pooled melee weapon spawns the blast whose effect
        // spawns the Soul unit.
        var soulBlast = Game.Pooled("Deathweapmelee1").GetComponents<MeleeWeaponSpawn>()[1].objectToSpawn;
        Assert.Same(Game.Blueprint("Soul"), soulBlast.GetComponent<AddObjectEffect>().EffectPrefab.GetComponent<UnitSpawner>().unitBlueprint);
    }

    [Fact]
    public void TheIconsLoadFromThePluginsResources()
    {
        foreach (var icon in new[] { "soulless.png", "ghost.png", "skeleton.png", "headless.png", "necro.png", "devilicon.png", "death.png" })
        {
            // Each sprite must cover a full 64 by 64 rect at the origin.
            var sprite = UManager.CustomSprite.Image2Sprite(icon);
            Assert.Equal(new Rect(0, 0, 64, 64), sprite.rect);
        }
    }
}
