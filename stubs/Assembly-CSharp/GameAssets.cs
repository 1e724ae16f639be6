// Stand-in for the game's own assets (Totally Accurate Battle Simulator's prefabs, blueprints, campaigns
// and maps): not the game's data. The base-game objects that the mod looks up by name, built as plain data
// when the database is first asked for, each carrying the components that the mod's code reaches on it.
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS.UnitEditor;
using Landfall.TABS.Workshop;

namespace Landfall.TABS
{
    public partial class LandfallUnitDatabase
    {
        private static readonly string[] ClothNames =
        {
            "Crusader_Priest_Gown", "Evil_DarkKingBracer001", "Evil_DarkKingCrown001", "Evil_DarkKingPants001", "Evil_DarkKingTorso001",
            "Evil_DarkKingTransformedTorso001", "Evil_Wings001", "Halloween_Ghost_Gown001", "Misc_Devilhorns", "ScarecrowShoes", "SpawnEyes_Ghost",
            "evil_axeswap_legguard001", "evil_axeswap_wristguard001", "evil_cleric_head001", "evil_firewhip_armpads001", "evil_firewhip_kneepads001",
            "evil_slicey_headhsroud001", "evil_slicey_skull001", "evil_stormwizard_Torso001", "evil_stormwizard_head001", "evil_stormwizard_pants001",
            "evil_stormwizard_skirt001", "halloween_Death_cape001", "halloween_Death_gown001", "halloween_Death_hood001", "legacy_blowdart_legwrap001",
            "spooky_banshee_chains001", "spooky_banshee_crown001", "spooky_crown004", "spooky_horns001", "spooky_necromancer_armband_001",
            "spooky_necromancer_hat001", "spooky_necromancer_pants001", "spooky_necromancer_shirt001", "spooky_necromancer_shoes001",
            "spooky_necromancer_upperarmband_001"
        };

        private static readonly string[] PlainMoveNames =
        {
            "Move_ReaperDeath", "KnightCharge", "Move_Wall_Necromancer", "JumpKick_Piratequeen_L", "ProjectileDodge_Quickdraw", "CavalryCharge",
            "Move_SpeedExplosions_Chariot_Horse"
        };

        private static readonly (string unit, string voice)[] BlueprintNames =
        {
            ("UNIT_TRIBAL_CLUB", "Tribal"), ("UNIT_FANTASYEVIL_DARKKING", "DarkKing"), ("UNIT_HALLOWEEN_REAPER", "Reaper"),
            ("UNIT_SECRET_BANSHEE", "Banshee"), ("UNIT_HALLOWEEN_SKELETONWARRIOR", "SkeletonWarrior"), ("UNIT_SECRET_NECROMANCER", "Necromancer")
        };

        private static readonly Type[] ProjectileParts =
            { typeof(ProjectileEntity), typeof(TFBGames.Projectile), typeof(ProjectileHit), typeof(RaycastTrail) };

        private static readonly Type[] WeaponParts =
            { typeof(WeaponItem), typeof(CollisionWeapon), typeof(Holdable), typeof(WeaponForceAnimation), typeof(DodgeMove), typeof(MeshRenderer), typeof(BoxCollider) };

        private void LoadGameAssets()
        {
            // Explosions and effects are no list's: the mod finds them by their components.
            var poof = Asset(null, "E_WitchPoof", typeof(Explosion));
            var darkKingPoof = Asset(null, "E_DarkkingTransform", typeof(Explosion));
            Child(Asset(null, "E_ExplosionTreeGiant", typeof(Explosion)), "Sparks", typeof(ParticleSystem));
            Asset(null, "E_ExplosionIceGiant", typeof(Explosion));
            Asset(null, "E_Expotion", typeof(Explosion), typeof(PlaySoundEffect), typeof(AddObjectEffect));
            Asset(null, "E_ReaperDeath", typeof(Explosion), typeof(PlaySoundEffect)).GetComponent<PlaySoundEffect>().soundRef = "Halloween Death Vocals/Reaper";
            Asset(null, "E_Blowdart", typeof(DamageOverTimeEffect), typeof(DodgeMove));
            Asset(null, "E_Enrage", typeof(DamageOverTimeEffect));
            Asset(null, "2_E_CandleFirePush", typeof(DamageOverTimeEffect));
            Asset(null, "8_E_Cupid", typeof(DamageOverTimeEffect), typeof(VapireBite), typeof(PlaySoundEffect), typeof(DodgeMove), typeof(ParticleSystem),
                typeof(ParticleSystemRenderer), typeof(GoToBodyPart), typeof(ChangeTargetingType));
            Asset(null, "E_Necromancer_SoulSiphon_Damage", typeof(DamageOverTimeEffect), typeof(UnitSpawner), typeof(SpawnObject));

            Asset(Projectiles, "P_Clam", ProjectileParts.Append(typeof(UnitSpawner)).ToArray());
            var lanternShot = Asset(Projectiles, "P_NecromancerLantern", ProjectileParts.Append(typeof(ProjectileHitAddEffectWithSize)).ToArray());
            for (var i = 0; i < Projectiles.Count; i++) Projectiles[i].GetComponent<TFBGames.Projectile>().PrefabId = i + 1;

            var mace = Weapon("Mace_New", typeof(MeleeWeapon));
            Weapon("Scythe", typeof(MeleeWeapon));
            Weapon("WarGlaivecurved", typeof(MeleeWeapon));
            Weapon("MinoTaurGrab", typeof(MeleeWeapon), typeof(MeleeWeaponStick));
            Weapon("Leg_SuperP_W", typeof(MeleeWeapon), typeof(AudioSource), typeof(LoopHandler), typeof(AudioLowPassFilter));
            Weapon("Whip", typeof(MeleeWeapon), typeof(Explosion), typeof(AddObjectEffect));
            Weapon("Thrown_Spear", typeof(RangeWeapon));
            Weapon("NecromancerLantern", typeof(RangeWeapon)).GetComponent<RangeWeapon>().ObjectToSpawn = lanternShot;

            foreach (var name in ClothNames) Asset(CharacterProps, "CP_" + name, typeof(PropItem), typeof(MeshRenderer), typeof(TeamColor));

            foreach (var name in PlainMoveNames) Asset(CombatMoves, name, typeof(SpecialAbility));
            foreach (var name in new[] { "Small_Hover", "Hover", "Wings", "Wings_Leg_SuperP" })
                Asset(CombatMoves, name, typeof(SpecialAbility), typeof(Wings)).GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(5f, 2f));
            var reaperWings = Asset(CombatMoves, "Move_ReaperWings", typeof(SpecialAbility), typeof(ReaperWings));
            Child(reaperWings, "WingLeft", typeof(LineRenderer));
            Child(reaperWings, "WingRight", typeof(LineRenderer));
            Asset(CombatMoves, "Vampirebite", typeof(SpecialAbility), typeof(CollisionWeapon), typeof(VapireBite), typeof(PlaySoundEffect));
            Conditions(Asset(CombatMoves, "Move_Jarl_Enrage", typeof(SpecialAbility), typeof(AddEffectToSelf), typeof(ConditionalEvent)));
            Conditions(Asset(CombatMoves, "Move_BatTransformation", typeof(SpecialAbility), typeof(UnitSpawner), typeof(SpawnObject), typeof(ConditionalEvent)));
            Conditions(Asset(CombatMoves, "SpinToWin_Mace", typeof(SpecialAbility), typeof(SpinToWinBehaviour), typeof(ConditionalEvent)));
            Asset(CombatMoves, "Move_DarkkingTransform", typeof(SpecialAbility), typeof(SpawnObject)).GetComponent<SpawnObject>().objectToSpawn = darkKingPoof;
            Asset(CombatMoves, "Move_Stay_Ability", typeof(SpecialAbility), typeof(Explosion), typeof(ExplosionAddEffect));
            Asset(CombatMoves, "Move_CopySelf", typeof(SpecialAbility), typeof(AddMeleeCopy)).GetComponent<AddMeleeCopy>().poof = poof;

            var eyes = Asset(null, "Eyes");
            Child(eyes, "EyeLeft", typeof(MeshRenderer));
            Child(eyes, "EyeRight", typeof(MeshRenderer));
            var stiffy = UnitBase("Stiffy", eyes);
            UnitBase("Humanoid", eyes);

            foreach (var (unit, voice) in BlueprintNames)
            {
                var blueprint = Entity(CreateInstance<UnitBlueprint>(), unit);
                blueprint.UnitBase = stiffy;
                blueprint.RightWeapon = mace;
                blueprint.m_props = new[] { CharacterProps[0] };
                blueprint.voiceBundle = CreateInstance<VoiceBundle>();
                blueprint.voiceBundle.name = voice;
                Units.Add(blueprint);
                AddUnitWithID(blueprint);
            }
            Campaigns.Add(Entity(CreateInstance<TABSCampaignAsset>(), "Ancient"));
            CampaignLevels.Add(Entity(CreateInstance<TABSCampaignLevelAsset>(), "Ancient_Level_1"));
            Maps.Add(Entity(CreateInstance<MapAsset>(), "Ancient_Arena"));
        }

        // A unit base: the unit, its handlers and a rig of body parts, each with a rigidbody, a collider and a renderer.
        private GameObject UnitBase(string name, GameObject eyes)
        {
            var unitBase = Asset(UnitBases, name, typeof(Unit), typeof(DataHandler), typeof(HealthHandler), typeof(GravityHandler), typeof(UnitColorHandler),
                typeof(RigidbodyHolder), typeof(EyeSpawner), typeof(TeamColor), typeof(HighlightingSystem.Highlighter));
            var data = unitBase.GetComponent<DataHandler>();
            unitBase.GetComponent<Unit>().data = data;
            unitBase.GetComponent<EyeSpawner>().eyeObject = eyes;
            data.healthHandler = unitBase.GetComponent<HealthHandler>();
            Transform Part(string part) => Child(unitBase, part, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(TeamColor)).transform;
            data.hip = Part("Hip");
            data.mainRig = data.hip.GetComponent<Rigidbody>();
            Part("Torso");
            data.head = Part("Head");
            data.leftArm = Part("ArmLeft");
            data.rightArm = Part("ArmRight");
            data.rightHand = Part("HandRight");
            Part("LegLeft");
            data.legRight = Part("LegRight");
            data.footLeft = Part("FootLeft");
            data.footRight = Part("FootRight");
            Child(data.head.gameObject, "GooglyEyeLeft", typeof(GooglyEye));
            Child(data.head.gameObject, "GooglyEyeRight", typeof(GooglyEye));
            return unitBase;
        }

        private GameObject Weapon(string name, params Type[] parts)
        {
            var weapon = Asset(Weapons, name, WeaponParts.Concat(parts).ToArray());
            weapon.GetComponent<WeaponForceAnimation>().animations = new[] { new SpellAnimation(), new SpellAnimation() };
            weapon.GetComponent<DodgeMove>().moves = new[] { new CombatMoveDataInstance() };
            return weapon;
        }

        private static void Conditions(GameObject move) =>
            move.GetComponent<ConditionalEvent>().events = new[] { new ConditionalEventInstance { conditions = new[] { new EventCondition(), new EventCondition(), new EventCondition() } } };

        private static GameObject Asset(List<GameObject> list, string name, params Type[] components)
        {
            var asset = new GameObject(name);
            foreach (var type in components) asset.AddComponent(type);
            foreach (var renderer in asset.GetComponents<Renderer>()) renderer.material = new Material(Shader.Find("Standard"));
            foreach (var entity in asset.GetComponents<IDatabaseEntity>()) Entity(entity, name);
            list?.Add(asset);
            return asset;
        }

        private static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var child = Asset(null, name, components);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static T Entity<T>(T asset, string name) where T : IDatabaseEntity
        {
            if (asset is ScriptableObject scriptable) scriptable.name = name;
            asset.Entity.Name = name;
            asset.Entity.GUID = DatabaseID.NewID();
            return asset;
        }
    }
}
