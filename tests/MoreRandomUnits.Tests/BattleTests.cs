/*
 * Each test copies a pooled unit base with Game.Spawn, triggers an effect or sets a field, then
 * advances time with Frames.Run and asserts between runs, pinning when each change starts and
 * ends. Frames.Run(step, count) adds step to the shared clock once per frame, so the time elapsed
 * is step times count; a coroutine waiting on WaitForSeconds resumes only once that much time has
 * passed. Frames.Run drives every live behaviour, including ones that earlier tests left alive, so
 * each test asserts only on objects it made itself.
 */
using System.Linq;
using Landfall.TABS;
using UnityEngine;
using Xunit;

// The mod's components on units of the stand-in game, driven as a battle drives them: a weapon's hit puts
// its effect on the unit hit and calls DoEffect (Ping on a new hit), and the engine runs the frames.
public class BattleTests
{
    /// <summary>
    /// Touching Game runs its static constructor, once per process, before any test body; Start
    /// itself does nothing.
    /// </summary>
    public BattleTests() => Game.Start();

    /// <summary>
    /// Instantiate parents the copy under the unit before waking its components, so their Awake
    /// already sees the unit above them; the cast throws if the weapon carries another effect type.
    /// </summary>
    private static T Hit<T>(Unit unit, string weapon) where T : UnitEffectBase =>
        (T)Object.Instantiate(Game.Pooled(weapon).GetComponent<MeleeWeaponAddEffect>().EffectPrefab, unit.transform);

    [Fact]
    public void HeadlessEffectHurtsPushesAndStunsTheUnitHit()
    {
        var unit = Game.Spawn("Magistrate");
        unit.data.health = 1500f;
        var effect = Hit<HeadlessEffect>(unit, "Headlessaxe");
        // Set after Instantiate has run Awake, so these values reach DoEffect but not Awake.
        effect.force = 4f;
        effect.stunDelay = 1f;
        effect.stunTime = 2f;
        var colors = unit.GetComponent<UnitColorHandler>();

        effect.DoEffect();
        // After one 0.1 s frame the 1 s stunDelay has not passed: damage and push have landed, but
        // there is no fall yet.
        Frames.Run(0.1f);

        Assert.Equal(1490f, unit.data.health);
        Assert.InRange(unit.data.mainRig.velocity.z, 2f, 12f);
        Assert.Equal(Color.white, colors.currentColor);
        Assert.Equal(0f, unit.data.fallTime);
        // Fifteen more frames make 1.6 s since the hit, past the delay, so the stun is now in
        // force.
        Frames.Run(0.1f, 15);
        Assert.Equal(0.5f, unit.data.fallTime);
        Assert.False(unit.GetComponent<GravityHandler>().enabled);
        Assert.Equal((10f, 10f), (unit.data.mainRig.drag, unit.data.mainRig.velocity.y));
        Assert.Equal(0f, unit.data.head.GetComponent<Rigidbody>().drag);
        // Thirty-five more frames make 5.1 s, past delay plus stunTime (3 s), so gravity is back.
        Frames.Run(0.1f, 35);
        Assert.True(unit.GetComponent<GravityHandler>().enabled);
        // Clearing the colour and running one frame shows nothing writes it any more.
        colors.currentColor = default;
        Frames.Run(0.1f);
        Assert.Equal(default, colors.currentColor);
    }

    [Fact]
    public void HeadlessEffectLiftsAndShrinksAUnitLeftWith200HealthOrLess()
    {
        var unit = Game.Spawn("Magistrate");
        unit.data.health = 210f;

        // Starting from 210, the hit's damage must leave 200 or less for the lift to apply.
        Hit<HeadlessEffect>(unit, "Headlessaxe").DoEffect();
        Frames.Run(0.1f);

        var rigs = unit.GetComponentsInChildren<Rigidbody>();
        // rigs[0] is the main rig only because GetComponentsInChildren lists the root's components
        // before its children's.
        Assert.Same(unit.data.mainRig, rigs[0]);
        Assert.Equal((20f, 30f), (rigs[0].drag, rigs[0].velocity.y));
        Assert.All(rigs.Skip(1), rig => Assert.Equal((10f, 20f), (rig.drag, rig.velocity.y)));
        Assert.Equal(Vector3.zero, rigs[0].transform.localScale);
    }

    [Fact]
    public void ConfusionEffectHurtsAndStunsForItsStunTime()
    {
        var unit = Game.Spawn("Undying");
        var effect = Hit<ConfusionEffect101>(unit, "Trail");

        // The damage and the 5 s stun apply during DoEffect itself, with no frame run.
        effect.DoEffect();

        Assert.Equal((95f, 5f), (unit.data.health, unit.data.fallTime));
        // At 4.5 s the stun still holds; two more frames reach 5.5 s, and it is over.
        Frames.Run(0.5f, 9);
        Assert.Equal(5f, unit.data.fallTime);
        Frames.Run(0.5f, 2);
        Assert.Equal(0f, unit.data.fallTime);
    }

    [Fact]
    public void ConfusionEffectStunsAgainFromANewHit()
    {
        var unit = Game.Spawn("Undying");
        var effect = Hit<ConfusionEffect101>(unit, "Trail");

        effect.DoEffect();
        Frames.Run(0.5f, 8);
        // A new hit at 4 s, before the first stun ends.
        effect.Ping();
        Frames.Run(0.5f, 4);

        // Health has dropped twice, 95 then 90, and at 6 s the unit is still stunned, past the
        // first stun's 5 s end.
        Assert.Equal((90f, 5f), (unit.data.health, unit.data.fallTime));
        // 3.5 s more, 5.5 s after the ping, and the stun is over.
        Frames.Run(0.5f, 7);
        Assert.Equal(0f, unit.data.fallTime);
    }

    [Fact]
    public void GhostProjPassLetsAProjectileThroughUnlessDisabled()
    {
        var pass = Game.Spawn("Deathbase").GetComponentInChildren<GhostProjPass>();
        // Two separate copies of one pooled projectile, so the second starts from the prefab's
        // values.
        var projectile = Object.Instantiate(Game.Pooled("UndyingNecroLanternproj"));
        var blocked = Object.Instantiate(Game.Pooled("UndyingNecroLanternproj"));

        Assert.True(pass.DoEffect(new HitData(), projectile));
        Assert.Equal((true, 1), (projectile.GetComponent<ProjectileHit>().canHitOrgUnit, projectile.GetComponent<RaycastTrail>().ignoredFrames));
        pass.enabled = false;
        // DoEffect is called directly rather than by the frame loop, so the false result comes
        // from the pass's own check.
        Assert.False(pass.DoEffect(new HitData(), blocked));
        Assert.Equal((false, 0), (blocked.GetComponent<ProjectileHit>().canHitOrgUnit, blocked.GetComponent<RaycastTrail>().ignoredFrames));
    }

    [Fact]
    public void NoUnitTargetsTheSoulWhileItLives()
    {
        var soul = Game.Spawn("SoulUnitbase");
        // Set to 1 so that only the frame can bring it back to 0.
        soul.targetingPriorityMultiplier = 1f;

        Frames.Run(0.1f);

        Assert.Equal(0f, soul.targetingPriorityMultiplier);
        soul.data.healthHandler.TakeDamage(1000f, Vector3.forward);
        // Reset after 1000 damage; a value still at 1 after a frame shows the untargeting has
        // stopped.
        soul.targetingPriorityMultiplier = 1f;
        Frames.Run(0.1f);
        Assert.Equal(1f, soul.targetingPriorityMultiplier);
    }

    [Fact]
    public void TheSoulAndTheGhostFlickerWhileTheyLive()
    {
        var soul = Game.Spawn("SoulUnitbase").GetComponentInChildren<Renderer>();
        var ghost = Game.Spawn("GhostUnitbase");

        Frames.Run(0.1f, 3);

        Assert.Equal(new Color(0.15234375f, 0.83203125f, 0.90625f, 0.3f), soul.material.color);
        Assert.Equal(new Color(1f, 1f, 1f, 0.3f), ghost.GetComponentInChildren<Renderer>().material.color);
        ghost.data.healthHandler.TakeDamage(1000f, Vector3.forward);
        Frames.Run(0.1f, 3);
        Assert.Equal(0.6f, soul.material.color.a);
        Assert.Equal(0.3f, ghost.GetComponentInChildren<Renderer>().material.color.a);
    }

    [Fact]
    public void TheGhostGoesIntoTheUnitItsWeaponHoldsAndLetsGo()
    {
        var ghost = Game.Spawn("GhostUnitbase");
        // [1] takes the second MeleeWeaponStick; copied components keep their source order.
        var stick = Object.Instantiate(Game.Pooled("Ghostweap"), ghost.transform).GetComponents<MeleeWeaponStick>()[1];
        var held = Game.Spawn("Undying").data.mainRig;
        held.position = new Vector3(5f, 0f, 0f);

        Frames.Run(0.1f);
        Assert.Equal(Vector3.zero, ghost.data.mainRig.position);
        stick.otherRigidbody = held;
        Frames.Run(0.1f);
        // The ghost reaches the held rig's position within one frame.
        Assert.Equal(held.position, ghost.data.mainRig.position);
        stick.otherRigidbody = null;
        held.position = new Vector3(9f, 0f, 0f);
        Frames.Run(0.1f);
        // Released, the ghost keeps the last held position, 5, and does not follow the rig to 9.
        Assert.Equal(new Vector3(5f, 0f, 0f), ghost.data.mainRig.position);
    }

    [Fact]
    public void TheMagistrateRisesAndLandsInTurn()
    {
        var magistrate = Game.Spawn("Magistrate");
        var wings = Object.Instantiate(Game.Pooled("MagisHover"), magistrate.transform).GetComponent<Wings>();
        var hoverCurve = wings.flightCurve;

        // After 3 s of 1 s frames the curve has been swapped for one that is 0 at 2.
        Frames.Run(1f, 3);
        Assert.Equal(0f, wings.flightCurve.Evaluate(2f));
        Frames.Run(1f, 3);
        // Same checks that the very same curve object is restored, not an equal copy.
        Assert.Same(hoverCurve, wings.flightCurve);
    }
}
