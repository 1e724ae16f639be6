// Stand-in for the game's weapons, moves, effects, explosions and projectiles (Totally Accurate Battle
// Simulator): not the game's code. Only the fields that the mod sets or reads, with no behaviour of their own.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Landfall.TABS
{
    public class CharacterItem : MonoBehaviour, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;
        [SerializeField] private bool m_showInEditor = true;

        public DatabaseEntity Entity => m_entity;
    }

    public class WeaponItem : CharacterItem { }

    public class PropItem : CharacterItem { }

    public class ProjectileEntity : MonoBehaviour, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;

        public DatabaseEntity Entity => m_entity;
    }

    public abstract class UnitEffectBase : MonoBehaviour
    {
        public abstract void DoEffect();

        public abstract void Ping();
    }

    public class DamageOverTimeEffect : UnitEffectBase
    {
        public UnitColorInstance color;
        public AnimationCurve damageCurve;
        public float damageMultiplier = 1f, effectDuration = 5f;

        public override void DoEffect() { }

        public override void Ping() { }
    }

    public class MeleeWeapon : MonoBehaviour
    {
        public float maxRange = 1f, internalCooldown = 1f, requiredPowerToParry, curveForce = 1f;
        public bool canDealDamageOutSideOfSwing;
        public Vector3 swingDirection;
    }

    public class RangeWeapon : MonoBehaviour
    {
        public GameObject ObjectToSpawn;
        public UnitBlueprint unitToSpawn;
        public float maxRange = 10f, internalCooldown = 1f, charge = 1f, reloadTime = 1f;
        public int numberOfObjects = 1, magSize = 1;
    }

    public class CollisionWeapon : MonoBehaviour
    {
        public float damage = 10f, onImpactForce, screenShakeMultiplier = 1f, selfDamageMultiplier, impactMultiplier = 1f;
        public bool ignoreTeamMates;
    }

    public class WeaponForceAnimation : MonoBehaviour
    {
        public SpellAnimation[] animations;
        public float upwardsModifier;
    }

    [Serializable]
    public class SpellAnimation
    {
        public float rigAnimationForce = 1f;
    }

    public class DodgeMove : MonoBehaviour
    {
        public CombatMoveDataInstance[] moves;
    }

    [Serializable]
    public class CombatMoveDataInstance
    {
        public float force = 1f;
    }

    public class BlockMove : MonoBehaviour { }

    public class Cost : MonoBehaviour { }

    public class Holdable : MonoBehaviour
    {
        public HoldableData holdableData;
    }

    [Serializable]
    public class HoldableData
    {
        public Vector3 relativePosition;
    }

    public class MeleeWeaponStick : MonoBehaviour
    {
        public Joint joint;
        public UnityEvent stickEvent;
        // The rigidbody that the weapon holds now; none while nothing is stuck.
        public Rigidbody otherRigidbody;
        public float breakForce, downwardsForceOnStuckRig, fixPositionAmount, time;
        public bool hardStick, onlyOtherTeam, walkBackwardsWhenStuck = true;
    }

    public class StickPosition : MonoBehaviour
    {
        public bool lockRotation;
        public float radius;
    }

    public class MeleeWeaponSpawn : MonoBehaviour
    {
        public enum Pos { OnSwing, OnHit }

        public enum Rot { Normal, Facing }

        public GameObject objectToSpawn;
        public float cd;
        public Pos pos;
        public Rot rot;
    }

    public class MeleeWeaponAddEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class ProjectileHitAddEffectWithSize : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class AddObjectEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class ExplosionAddEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class AddEffectToSelf : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class Explosion : MonoBehaviour
    {
        public enum ForceDirection { Out_From_Center, Out_From_Back }

        public float damage = 100f, radius = 2f, force = 100f;
        public bool ignoreTeamMates, onlyTeamMates, onlyRoot, ignoreRoot;
        public ForceDirection forceDirection;
    }

    public class PlaySoundEffect : MonoBehaviour
    {
        public string soundRef;
        public bool PlayOnAwake;
    }

    public class UnitSpawner : MonoBehaviour
    {
        public UnitBlueprint unitBlueprint, rangedUnitBlueprint;
        public GameObject poofEffect;
        public bool useRootWeapon = true, useHealthOfRootForAmount, useUnitTeam, destroyroot = true;
    }

    public class SpawnObject : MonoBehaviour
    {
        public GameObject objectToSpawn;
        public bool followMe;
    }

    public class ConditionalEvent : MonoBehaviour
    {
        public ConditionalEventInstance[] events;
    }

    [Serializable]
    public class ConditionalEventInstance
    {
        public EventCondition[] conditions;
        public float delay;
    }

    [Serializable]
    public class EventCondition
    {
        public enum ValueType { Percentage, Number }

        public enum ConditionType { Is_Less_Than, Is_More_Than }

        public float value;
        public ValueType valueType;
        public ConditionType conditionType;
    }

    public class Wings : MonoBehaviour
    {
        public AnimationCurve flightCurve;
        public float flightForce = 1f, heightVariance, variationSpeed = 1f;
    }

    public class ReaperWings : MonoBehaviour { }

    public class SpinToWinBehaviour : MonoBehaviour
    {
        public float spinForce = 1f;
    }

    public class AddMeleeCopy : MonoBehaviour
    {
        public GameObject poof;
    }

    public class VapireBite : MonoBehaviour
    {
        public enum TargetPoint { Head, Hand }

        public UnitColorInstance color;
        public TargetPoint targetPoint;
        public float damage, dist, rate;
        public int bites;
    }

    public class ChangeTargetingType : MonoBehaviour
    {
        public float targetFriendlyFor, stopAttacksFor, teamDamage;
        public bool stopAttacks = true;
    }

    public class GoToBodyPart : MonoBehaviour { }

    public class LoopHandler : MonoBehaviour { }
}

namespace Landfall.TABS.UnitEditor
{
    public class SpecialAbility : CharacterItem { }
}

namespace TFBGames
{
    public class Projectile : MonoBehaviour
    {
        public int PrefabId;
    }
}

// The projectile's parts, in the global namespace as the game has them.
public class HitData { }

public abstract class ProjectileSurfaceEffect : MonoBehaviour
{
    public abstract bool DoEffect(HitData hit, GameObject projectile);
}

public class ProjectileHit : MonoBehaviour
{
    public float damage = 50f, force, shakeAmount, blockPoweredNeeded;
    public bool canHitOrgUnit;
}

public class RaycastTrail : MonoBehaviour
{
    public int ignoredFrames;
}
