/*
 * Builds the content of a unit mod in two stages. Init creates three factions and their units,
 * then registers every base body, weapon, garment, move, effect and explosion it needs in MyPool
 * under a string key, mostly taken from GLoader.GDic by category and asset name. SetBlueprint
 * later fills in each unit's stats and parts by matching the unit name and pulling those parts
 * back out of the pool by key. The other Set hooks each receive one object and compare it by
 * identity against pool entries, editing only the entry that matches, so a part is customised only
 * if Init added it under that key. Several units, moves and effects point at each other through
 * GTool.NamedObjects, forming spawn chains such as a five-step skeleton line, a two-form
 * magistrate swap and a repeating cycle of death forms.
 */
using HarmonyLib;
using System;
using Landfall.TABS;
using SLMAStandalone;
using System.IO;
using UnityEngine;
using System.Reflection.Emit;
using System.Reflection;
using static SLMAStandalone.UPool;

namespace UMT
{
	/// <summary>
	/// Every member is static, and apart from the three strings at the end, all the state these
	/// hooks read or write lives in MyPool, GLoader.GDic and GTool.NamedObjects. What matters is
	/// therefore the order in which the hooks run against those shared tables, not any instance of
	/// this class.
	/// </summary>
	public static class UManager
	{

		/// <summary>
		/// Must run before every other hook here, because they all look parts up with
		/// MyPool.GetObject using keys added below, and the unit names passed to CreateUnit are the
		/// ones later fetched from GTool.NamedObjects. Each GLoader.GDic lookup indexes a category
		/// and then an asset name. The `as GameObject` cast yields null rather than throwing when
		/// the stored value is not a GameObject.
		/// </summary>
		public static void Init(LandfallUnitDatabase db)
		{
			// Assignments to `comment` only overwrite one static string and serve as section
			// dividers. They have no effect on the game, so any of them can be moved or dropped
			// without changing behaviour.
			comment = "Use comments to comment things out!";
		
			// Soulless Faction
			Faction soulless = GTool.CreateFaction("Soulless creatures", null, CustomSprite.Image2Sprite("soulless.png"), 70);
			// Shown in the faction list under the ORIGINAL category. The icon comes from an
			// embedded resource through CustomSprite.Image2Sprite, so the file name must match a
			// resource embedded in this assembly.
			soulless.m_displayFaction = true;
			soulless.m_FactionCatagory = Faction.FactionCatagory.ORIGINAL;

			// Hidden Soulless Faction - Contains secret minions and hidden units
			Faction hidd_soulless = GTool.CreateFaction("Hidden soulless", null, CustomSprite.Image2Sprite("soulless.png"), 71);
			// Kept out of the faction list. Every unit created under it is brought into battle by
			// another unit's weapon, move or effect configured further down in this file, rather
			// than being placed directly.
			hidd_soulless.m_displayFaction = false;
			hidd_soulless.m_FactionCatagory = Faction.FactionCatagory.DaggersPierce;

			// Unsorted Stuff Faction
			Faction other = GTool.CreateFaction("Unsorted stuff", null, CustomSprite.Image2Sprite("soulless.png"), 72);
			// Also hidden from the list. It holds a single unit that SetBlueprint builds on the
			// Humanoid-based body with its own weapon and child moves.
			other.m_displayFaction = false;
			other.m_FactionCatagory = Faction.FactionCatagory.DaggersPierce;

			// Soulless Faction Units 
			GTool.CreateUnit("Ghost", null, soulless, CustomSprite.Image2Sprite("ghost.png"));
			// The name passed to CreateUnit is the string SetBlueprint compares with
			// unit.Entity.Name and the key the hooks use in GTool.NamedObjects. Renaming a unit
			// therefore means changing every matching string below. This unit is the first step of
			// the skeleton chain and is also what the necromancer's lantern spawns.
			GTool.CreateUnit("Undying Skeleton", null, soulless, CustomSprite.Image2Sprite("skeleton.png"));
			// Built on the pooled Soulless body, which SetUnits makes headless and translucent
			// dark grey.
			GTool.CreateUnit("Headless Soul Reaper", null, soulless, CustomSprite.Image2Sprite("headless.png"));
			// Carries two lanterns that spawn Undying Skeleton units (see SetWeapon), and shares
			// the Skeletonressurect5 move with the last skeleton step, so its end link spawns a
			// Ghost.
			GTool.CreateUnit("Undying Necromancer", null, soulless, CustomSprite.Image2Sprite("necro.png"));
			// Swaps with Undead Magistrate2 through MagisTransform, while MagisTransform2 on the
			// second form spawns this one again.
			GTool.CreateUnit("Undead Magistrate", null, soulless, CustomSprite.Image2Sprite("devilicon.png"));
			// First form of the death line. Its 1stdeathtransform move spawns Deathteleport, which
			// leads on to Deathmelee, Deathteleport2 and Deathjudge, and Deathjudge loops back to
			// Deathteleport.
			GTool.CreateUnit("Death", null, soulless, CustomSprite.Image2Sprite("death.png"));

			comment = "=====================================";

			// Hidden Soulless Faction Units
			// Devil's Army
			GTool.CreateUnit("Deathjudge", null, hidd_soulless, CustomSprite.Image2Sprite("devilicon.png"));

			// Destroyed Death's Army
			GTool.CreateUnit("Deathteleport2", null, hidd_soulless, CustomSprite.Image2Sprite("devilicon.png"));
			// Spawned by Death's left-hand lantern, 1stdeathweap2, which SetWeapon points at this
			// blueprint.
			GTool.CreateUnit("Minideath", null, hidd_soulless, CustomSprite.Image2Sprite("devilicon.png"));

			// Damned Army
			GTool.CreateUnit("Deathmelee", null, hidd_soulless, CustomSprite.Image2Sprite("devilicon.png"));
			// Spawned by several damage-over-time effects (Deatheffect, Deathjudgeeffect,
			// Miniturneffect) whose UnitSpawner is pointed at this name. SetUnits gives its body a
			// fixed 15 second lifetime.
			GTool.CreateUnit("Soul", null, hidd_soulless, CustomSprite.Image2Sprite("ghost.png"));
			// Reached from Death's first transform and from Deathjudge's fifth. Its own
			// 2nddeathtransform move spawns Deathmelee.
			GTool.CreateUnit("Deathteleport", null, hidd_soulless, CustomSprite.Image2Sprite("devilicon.png"));
			// Undying Skeleton2 to Skeleton5 are the later steps of the skeleton chain. Each
			// step's resurrection move makes the next one, and SetBlueprint lowers health from 600
			// to 300 and size from 1.4 to 1.1 along the way.
			GTool.CreateUnit("Undying Skeleton2", null, hidd_soulless, CustomSprite.Image2Sprite("ghost.png"));
			GTool.CreateUnit("Undying Skeleton3", null, hidd_soulless, CustomSprite.Image2Sprite("ghost.png"));
			GTool.CreateUnit("Undying Skeleton4", null, hidd_soulless, CustomSprite.Image2Sprite("ghost.png"));
			GTool.CreateUnit("Undying Skeleton5", null, hidd_soulless, CustomSprite.Image2Sprite("ghost.png"));
			// Spawned by MagisTransform on Undead Magistrate. Its MagisTransform2 spawns the first
			// form again after a one second delay, so the two forms keep alternating.
			GTool.CreateUnit("Undead Magistrate2", null, hidd_soulless, CustomSprite.Image2Sprite("headless.png"));
			// Spawned by the lanterns deathjudgeweap2 and Magisweap1. SetUnits hides its Skull
			// body and kills it after ten seconds.
			GTool.CreateUnit("Possesive Skull", null, hidd_soulless, CustomSprite.Image2Sprite("headless.png"));

			// Unsorted Stuff Faction Units
			GTool.CreateUnit("Sonic", null, other, CustomSprite.Image2Sprite("devilicon.png"));

			comment = "=====================================";
			comment = "=====================================";
			comment = "=============UNITBASES===============";
			comment = "=====================================";

			// Unit base models for creating custom units
			MyPool.AddObject("Minideathbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			// Every base here except one is the same Stiffy body. The separate keys let
			// SetBlueprint hand each unit its own base entry, and SetUnits keys its per-body
			// changes on these same strings.
			MyPool.AddObject("Deathteleportbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("Deathbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("Magistrate", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("Magistrate2", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("Soulless", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("Skull", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("GhostUnitbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("SoulUnitbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			// The only base built from the Humanoid body rather than Stiffy. SetUnits tints it a
			// fixed blue and gives its main rig a trail.
			MyPool.AddObject("Sonicbase", GLoader.GDic["bases"]["Humanoid"] as GameObject);
			MyPool.AddObject("Undying", GLoader.GDic["bases"]["Stiffy"] as GameObject);
			MyPool.AddObject("UndyingNecromancerbase", GLoader.GDic["bases"]["Stiffy"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Scythe for the right hand of Headless Soul Reaper. SetWeapon shrinks it to 0.75,
			// sets 200 damage and adds two on-hit effects.
			MyPool.AddObject("Headlessaxe", GLoader.GDic["weapons"]["Scythe"] as GameObject);
			// Headless1 to Headless4 are the reaper's garments, handed to it in this order as its
			// m_props.
			MyPool.AddObject("Headless1", GLoader.GDic["clothes"]["evil_stormwizard_head001"] as GameObject);
			MyPool.AddObject("Headless2", GLoader.GDic["clothes"]["evil_stormwizard_pants001"] as GameObject);
			MyPool.AddObject("Headless3", GLoader.GDic["clothes"]["evil_stormwizard_skirt001"] as GameObject);
			MyPool.AddObject("Headless4", GLoader.GDic["clothes"]["evil_stormwizard_Torso001"] as GameObject);

			MyPool.AddObject("HeadlessDeath", GLoader.GDic["moves"]["Move_ReaperDeath"] as GameObject);
			// Hover move of the reaper. SetCombatMove scales it to 0.35, disables its ReaperWings
			// component and paints the wing lines translucent red.
			MyPool.AddObject("HeadlessHover", GLoader.GDic["moves"]["Move_ReaperWings"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Builds a fresh cube primitive as a carrier for HeadlessEffect. Headlessaxe later
			// applies it on hit by passing its UnitEffectBase to a MeleeWeaponAddEffect.
			GameObject headlessEffect = MyPool.AddObject("Headless effect", GameObject.CreatePrimitive(PrimitiveType.Cube), false);
			// The next line's GetComponentInChildren finds this same component, since the new cube
			// holds no other HeadlessEffect. It sets stunTime to 0.05 and damage to 10.
			headlessEffect.AddComponent<HeadlessEffect>().stunTime = 0.05f;
			headlessEffect.GetComponentInChildren<HeadlessEffect>().damage = 10;
			// Multiplying the scale by zero collapses the cube, so its mesh never shows wherever
			// the carrier ends up.
			headlessEffect.transform.localScale *= 0;

			// Starts from the blowdart effect, strips its DodgeMove and borrows the enrage
			// effect's tint, keeping the damage-over-time part as a second on-hit effect for
			// Headlessaxe.
			GameObject bleedingHeadless = MyPool.AddObject("bleedingheadless", GLoader.GDic["effects"]["E_Blowdart"] as GameObject);
			// Object.Destroy removes the component at the end of the current frame, not at once.
			// So the DodgeMove is still present for the rest of this frame.
			UnityEngine.Object.Destroy(bleedingHeadless.GetComponentInChildren<DodgeMove>());
			bleedingHeadless.GetComponentInChildren<DamageOverTimeEffect>().color = (GLoader.GDic["effects"]["E_Enrage"] as GameObject).GetComponentInChildren<DamageOverTimeEffect>().color;

			comment = "=====================================";
			comment = "=====================================";

			// Curved glaive used in both hands of Possesive Skull. SetWeapon hides its mesh and
			// turns it into a sticking grab that applies Magistrateeffect.
			MyPool.AddObject("Trail", GLoader.GDic["weapons"]["WarGlaivecurved"] as GameObject);
			// SkullHover also keeps Deathteleport aloft, since both units list it among their
			// child moves.
			MyPool.AddObject("SkullHover", GLoader.GDic["moves"]["Small_Hover"] as GameObject);

			// Derived from the cupid effect. The bite, sound, dodge, particle and body-part
			// components are removed and the targeting change is tuned, leaving a damage-over-time
			// effect that the Ghost grab applies on hit.
			GameObject possessiveControl = MyPool.AddObject("PossesiveControl", GLoader.GDic["effects"]["8_E_Cupid"] as GameObject);
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<VapireBite>());
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<PlaySoundEffect>());
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<DodgeMove>());
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<ParticleSystem>());
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<ParticleSystemRenderer>());
			UnityEngine.Object.Destroy(possessiveControl.GetComponentInChildren<GoToBodyPart>());
			// Each GetComponentInChildren call re-finds the same ChangeTargetingType, so these
			// four assignments all land on one component: targetFriendlyFor 10, stopAttacks false,
			// stopAttacksFor 0 and teamDamage 1.
			possessiveControl.GetComponentInChildren<ChangeTargetingType>().targetFriendlyFor = 10.0f;
			possessiveControl.GetComponentInChildren<ChangeTargetingType>().stopAttacks = false;
			possessiveControl.GetComponentInChildren<ChangeTargetingType>().stopAttacksFor = 0.0f;
			possessiveControl.GetComponentInChildren<ChangeTargetingType>().teamDamage = 1.0f;
			// Borrows both the damage curve and the colour of the soul-siphon damage effect, then
			// sets its damage multiplier to 30.
			possessiveControl.GetComponentInChildren<DamageOverTimeEffect>().damageCurve = (GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject).GetComponentInChildren<DamageOverTimeEffect>().damageCurve;
			possessiveControl.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 30f;
			possessiveControl.GetComponentInChildren<DamageOverTimeEffect>().color = (GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject).GetComponentInChildren<DamageOverTimeEffect>().color;

			comment = "=====================================";
			comment = "=====================================";

			// A thrown spear that SetWeapon turns into an invisible launcher of Possesive Skull
			// units for Undead Magistrate.
			MyPool.AddObject("Magisweap1", GLoader.GDic["weapons"]["Thrown_Spear"] as GameObject);
			MyPool.AddObject("Magisweap1.5", GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject);
			// The lantern's projectile prefab gets its own key so that SetWeapon can fetch it and
			// give it Magisweap1.5projeffect as its hit effect.
			MyPool.AddObject("Magisweap1.5proj", (GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject).GetComponentInChildren<RangeWeapon>().ObjectToSpawn);
			MyPool.AddObject("Magisweap1.5projeffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			// Mace held in both hands by Undead Magistrate2. SetWeapon doubles its size and makes
			// each hit spawn Boombanana.
			MyPool.AddObject("Magisweap2", GLoader.GDic["weapons"]["Mace_New"] as GameObject);

			// Magis1 to Magis10 dress both magistrate forms. Magis10 alone is reused as the only
			// prop of the unit built on Sonicbase.
			MyPool.AddObject("Magis1", GLoader.GDic["clothes"]["evil_slicey_skull001"] as GameObject);
			MyPool.AddObject("Magis2", GLoader.GDic["clothes"]["evil_cleric_head001"] as GameObject);
			MyPool.AddObject("Magis3", GLoader.GDic["clothes"]["evil_slicey_headhsroud001"] as GameObject);
			MyPool.AddObject("Magis4", GLoader.GDic["clothes"]["Evil_DarkKingCrown001"] as GameObject);
			MyPool.AddObject("Magis5", GLoader.GDic["clothes"]["Evil_DarkKingTorso001"] as GameObject);
			MyPool.AddObject("Magis6", GLoader.GDic["clothes"]["Evil_DarkKingTransformedTorso001"] as GameObject);
			MyPool.AddObject("Magis7", GLoader.GDic["clothes"]["Evil_DarkKingBracer001"] as GameObject);
			MyPool.AddObject("Magis8", GLoader.GDic["clothes"]["evil_firewhip_kneepads001"] as GameObject);
			MyPool.AddObject("Magis9", GLoader.GDic["clothes"]["Evil_DarkKingPants001"] as GameObject);
			MyPool.AddObject("Magis10", GLoader.GDic["clothes"]["evil_axeswap_legguard001"] as GameObject);

			// Wings for both magistrate forms. SetCombatMove halves their scale and gives the wing
			// lines a dark translucent material.
			MyPool.AddObject("MagisWings", GLoader.GDic["moves"]["Move_ReaperWings"] as GameObject);
			MyPool.AddObject("MagisHover", GLoader.GDic["moves"]["Hover"] as GameObject);
			// MagisTransform and MagisTransform2 both start from the bat transformation move, but
			// SetCombatMove retargets them. The first spawns Undead Magistrate2 and the second
			// spawns Undead Magistrate, so the two forms swap back and forth.
			MyPool.AddObject("MagisTransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);
			MyPool.AddObject("MagisTransform2", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);
			// Spin move given to Possesive Skull. SetCombatMove doubles its spin force and
			// rewrites its first trigger condition.
			MyPool.AddObject("MagisSpin", GLoader.GDic["moves"]["SpinToWin_Mace"] as GameObject);
			// Giant tree explosion spawned by the Magistrate2 mace. SetExplosion hides its
			// visuals, removes its particles and pushes out from the back with double force.
			MyPool.AddObject("Boombanana", GLoader.GDic["explosions"]["E_ExplosionTreeGiant"] as GameObject);

			// Uses the same carrier pattern as the headless effect: an invisible cube holding
			// ConfusionEffect101 with stunTime 5 and damage 5. The Trail grab of Possesive Skull
			// applies it.
			GameObject magistrateEffect = MyPool.AddObject("Magistrateeffect", GameObject.CreatePrimitive(PrimitiveType.Cube), false);
			magistrateEffect.AddComponent<ConfusionEffect101>().stunTime = 5.0f;
			magistrateEffect.GetComponentInChildren<ConfusionEffect101>().damage = 5;
			magistrateEffect.transform.localScale *= 0;

			comment = "=====================================";
			comment = "=====================================";

			// Ghostmove1 to Ghostmove4 are the Ghost's four child moves. They are a hover, wings
			// whose flight force SetCombatMove sets to zero, a charge, and a bite turned into a
			// slow drain.
			MyPool.AddObject("Ghostmove1", GLoader.GDic["moves"]["Hover"] as GameObject);
			MyPool.AddObject("Ghostmove2", GLoader.GDic["moves"]["Wings"] as GameObject);
			MyPool.AddObject("Ghostmove3", GLoader.GDic["moves"]["KnightCharge"] as GameObject);
			MyPool.AddObject("Ghostmove4", GLoader.GDic["moves"]["Vampirebite"] as GameObject);

			// Grab weapon held in both hands by the Ghost. SetWeapon turns it into a sticking hold
			// that applies PossesiveControl on hit.
			MyPool.AddObject("Ghostweap", GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject);

			// Ghost1 to Ghost4 are the Ghost's garments. SetClothes removes their TeamColor and
			// makes them white at 0.6 alpha.
			MyPool.AddObject("Ghost1", GLoader.GDic["clothes"]["SpawnEyes_Ghost"] as GameObject);
			MyPool.AddObject("Ghost2", GLoader.GDic["clothes"]["Halloween_Ghost_Gown001"] as GameObject);
			MyPool.AddObject("Ghost3", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("Ghost4", GLoader.GDic["clothes"]["halloween_Death_gown001"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Leg weapon used in both hands of the unit on Sonicbase. SetWeapon makes each hit
			// spawn Sonicboom, the ice giant explosion registered next.
			MyPool.AddObject("Sonicweap", GLoader.GDic["weapons"]["Leg_SuperP_W"] as GameObject);
			MyPool.AddObject("Sonicboom", GLoader.GDic["explosions"]["E_ExplosionIceGiant"] as GameObject);

			comment = "=====================================";
			comment = "=======1st ressurection==============";
			comment = "=====================================";

			// Each resurrection step registers three parts. An explosion projectile has a
			// UnitSpawner that makes the next skeleton, a damage-over-time effect fires that
			// projectile, and an enrage move applies the effect to its own unit. SetCombatMove
			// links the three per step.
			MyPool.AddObject("Undyingexp", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Undyingeffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Skeletonressurect", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);

			comment = "=====================================";
			comment = "=====2nd ressurection================";
			comment = "=====================================";

			MyPool.AddObject("Undyingexp2", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Undyingeffect2", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Skeletonressurect2", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);

			comment = "=====================================";
			comment = "=====3rd ressurection================";
			comment = "=====================================";

			MyPool.AddObject("Undyingexp3", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Undyingeffect3", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Skeletonressurect3", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);

			comment = "=====================================";
			comment = "=====4th ressurection================";
			comment = "=====================================";

			MyPool.AddObject("Undyingexp4", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Undyingeffect4", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Skeletonressurect4", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);

			comment = "=====================================";
			comment = "=====5th ressurection================";
			comment = "=====================================";

			MyPool.AddObject("Undyingexp5", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Undyingeffect5", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Skeletonressurect5", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Grab weapon shared by all five skeleton steps in both hands. No SetWeapon block
			// matches it, so it keeps its stock settings.
			MyPool.AddObject("Skeletonweap", GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject);
			MyPool.AddObject("Skeletaleyes", GLoader.GDic["clothes"]["SpawnEyes_Ghost"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Lantern held in both hands by Undying Necromancer. SetWeapon makes it spawn Undying
			// Skeleton units with the Necromanyexp poof.
			MyPool.AddObject("UndyingNecroLantern", GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject);
			MyPool.AddObject("UndyingNecroLanternproj", (GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject).GetComponentInChildren<RangeWeapon>().ObjectToSpawn);

			// Necro1 to Necro9 are the necromancer's garments, passed in this order as its
			// m_props.
			MyPool.AddObject("Necro1", GLoader.GDic["clothes"]["evil_slicey_skull001"] as GameObject);
			MyPool.AddObject("Necro2", GLoader.GDic["clothes"]["spooky_necromancer_armband_001"] as GameObject);
			MyPool.AddObject("Necro3", GLoader.GDic["clothes"]["spooky_necromancer_upperarmband_001"] as GameObject);
			MyPool.AddObject("Necro4", GLoader.GDic["clothes"]["spooky_necromancer_shoes001"] as GameObject);
			MyPool.AddObject("Necro5", GLoader.GDic["clothes"]["spooky_necromancer_hat001"] as GameObject);
			MyPool.AddObject("Necro6", GLoader.GDic["clothes"]["spooky_horns001"] as GameObject);
			MyPool.AddObject("Necro7", GLoader.GDic["clothes"]["spooky_necromancer_shirt001"] as GameObject);
			MyPool.AddObject("Necro8", GLoader.GDic["clothes"]["spooky_necromancer_pants001"] as GameObject);
			MyPool.AddObject("Necro9", GLoader.GDic["clothes"]["spooky_banshee_chains001"] as GameObject);

			// Witch poof played by the necromancer's lantern each time it spawns a skeleton.
			MyPool.AddObject("Necromanyexp", GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Scythe of Deathmelee. SetWeapon scales it by 1.5, sets 250 damage and attaches both
			// explosions below.
			MyPool.AddObject("Deathweapmelee1", GLoader.GDic["weapons"]["Scythe"] as GameObject);
			// Takes the explosion that the dark king transform move spawns, reached through that
			// move's SpawnObject. Deathmelee's scythe spawns it on every hit.
			MyPool.AddObject("Deathweapmeleeexp", (GLoader.GDic["moves"]["Move_DarkkingTransform"] as GameObject).GetComponentInChildren<SpawnObject>().objectToSpawn);
			// A second explosion for the same scythe. SetExplosion replaces its sound and makes it
			// apply Deatheffect, which spawns Soul units from its victims.
			MyPool.AddObject("Deathweapmeleeexp2", GLoader.GDic["explosions"]["E_Expotion"] as GameObject);

			// Damage-over-time effect applied by Deathweapmeleeexp2. SetExplosion points its
			// spawner at Soul and lowers its multiplier to 2.
			MyPool.AddObject("Deatheffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);

			// Death1 to Death15 are the garments of Deathmelee. Several are the same source asset
			// registered under a new key.
			MyPool.AddObject("Death1", GLoader.GDic["clothes"]["evil_slicey_skull001"] as GameObject);
			MyPool.AddObject("Death2", GLoader.GDic["clothes"]["Misc_Devilhorns"] as GameObject);
			MyPool.AddObject("Death3", GLoader.GDic["clothes"]["spooky_horns001"] as GameObject);
			MyPool.AddObject("Death4", GLoader.GDic["clothes"]["Evil_Wings001"] as GameObject);
			MyPool.AddObject("Death5", GLoader.GDic["clothes"]["Crusader_Priest_Gown"] as GameObject);
			MyPool.AddObject("Death6", GLoader.GDic["clothes"]["spooky_banshee_chains001"] as GameObject);
			MyPool.AddObject("Death7", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("Death8", GLoader.GDic["clothes"]["evil_stormwizard_Torso001"] as GameObject);
			MyPool.AddObject("Death9", GLoader.GDic["clothes"]["evil_firewhip_armpads001"] as GameObject);
			MyPool.AddObject("Death10", GLoader.GDic["clothes"]["evil_axeswap_wristguard001"] as GameObject);
			MyPool.AddObject("Death11", GLoader.GDic["clothes"]["Evil_DarkKingPants001"] as GameObject);
			MyPool.AddObject("Death12", GLoader.GDic["clothes"]["legacy_blowdart_legwrap001"] as GameObject);
			MyPool.AddObject("Death13", GLoader.GDic["clothes"]["ScarecrowShoes"] as GameObject);
			MyPool.AddObject("Death14", GLoader.GDic["clothes"]["spooky_crown004"] as GameObject);
			MyPool.AddObject("Death15", GLoader.GDic["clothes"]["spooky_banshee_crown001"] as GameObject);
			// Eye prop worn by Deathjudge, Death, Deathmelee, Minideath and Soul.
			MyPool.AddObject("Deatheyes", GLoader.GDic["clothes"]["SpawnEyes_Ghost"] as GameObject);

			// Wings of Deathmelee. SetCombatMove disables their ReaperWings component and thins
			// the wing lines to 0.2.
			MyPool.AddObject("DeathWings", GLoader.GDic["moves"]["Move_ReaperWings"] as GameObject);
			// Small hover worn by Deathmelee alongside its wings.
			MyPool.AddObject("Deathmeleehover", GLoader.GDic["moves"]["Small_Hover"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Soul1 to Soul4 are the Soul's garments. SetClothes tints them cyan at 0.6 alpha.
			MyPool.AddObject("Soul1", GLoader.GDic["clothes"]["SpawnEyes_Ghost"] as GameObject);
			MyPool.AddObject("Soul2", GLoader.GDic["clothes"]["Halloween_Ghost_Gown001"] as GameObject);
			MyPool.AddObject("Soul3", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("Soul4", GLoader.GDic["clothes"]["halloween_Death_gown001"] as GameObject);

			// Hover for the Soul. SetCombatMove gives it a flight curve that stays at 1.
			MyPool.AddObject("Soulfly", GLoader.GDic["moves"]["Hover"] as GameObject);
			// An enrage move that SetCombatMove turns into a self-applied drain through
			// Soulparticles2. Deathteleport and Deathteleport2 carry it as well as the Soul.
			MyPool.AddObject("Soulparticles", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);
			MyPool.AddObject("Soulparticles2", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Deathtrail and Deathtrail2 are the hand weapons of the two teleport forms. SetWeapon
			// strips their colliders, and Deathtrail also gets a grey trail renderer.
			MyPool.AddObject("Deathtrail", GLoader.GDic["weapons"]["Leg_SuperP_W"] as GameObject);
			MyPool.AddObject("Deathtrail2", GLoader.GDic["weapons"]["WarGlaivecurved"] as GameObject);

			// The second to fifth transform entries all start from the bat transformation.
			// SetCombatMove points each one at the next form of the death cycle with its own
			// delay.
			MyPool.AddObject("2nddeathtransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);
			MyPool.AddObject("3rddeathtransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);
			MyPool.AddObject("4thdeathtransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);
			MyPool.AddObject("5thdeathtransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);

			// Hover of Deathteleport2 and Deathjudge. SetCombatMove gives it a flight curve that
			// stays at 2.
			MyPool.AddObject("Deathteleport2fly", GLoader.GDic["moves"]["Hover"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Enrage move on Minideath. SetCombatMove makes it apply Minideathharm2 to its own
			// unit.
			MyPool.AddObject("Minideathharm", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);
			MyPool.AddObject("Minideathharm2", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);

			// Scythe and lantern of Minideath. SetWeapon shrinks the scythe to 0.3 and leaves the
			// lantern firing no objects.
			MyPool.AddObject("Minideathweap1", GLoader.GDic["weapons"]["Scythe"] as GameObject);
			MyPool.AddObject("Minideathweap2", GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject);

			MyPool.AddObject("Minideath1", GLoader.GDic["clothes"]["halloween_Death_cape001"] as GameObject);
			MyPool.AddObject("Minideath2", GLoader.GDic["clothes"]["halloween_Death_gown001"] as GameObject);
			MyPool.AddObject("Minideath3", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("Minideath4", GLoader.GDic["clothes"]["spooky_banshee_chains001"] as GameObject);

			// A stay-ability move that SetCombatMove turns into a 200-radius blast applying
			// Miniturneffect to enemies.
			MyPool.AddObject("Miniturnexp", GLoader.GDic["moves"]["Move_Stay_Ability"] as GameObject);
			MyPool.AddObject("Miniturneffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// 1stdeath1 to 1stdeath4 dress Death. They are the same four source garments used by
			// Minideath and Deathjudge, under separate keys.
			MyPool.AddObject("1stdeath1", GLoader.GDic["clothes"]["halloween_Death_cape001"] as GameObject);
			MyPool.AddObject("1stdeath2", GLoader.GDic["clothes"]["halloween_Death_gown001"] as GameObject);
			MyPool.AddObject("1stdeath3", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("1stdeath4", GLoader.GDic["clothes"]["spooky_banshee_chains001"] as GameObject);

			// Death's weapons. SetWeapon halves the scythe and turns the lantern into a Minideath
			// spawner.
			MyPool.AddObject("1stdeathweap1", GLoader.GDic["weapons"]["Scythe"] as GameObject);
			MyPool.AddObject("1stdeathweap2", GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject);

			// Death's only transform. SetCombatMove makes it spawn Deathteleport after 3 seconds,
			// following the unit.
			MyPool.AddObject("1stdeathtransform", GLoader.GDic["moves"]["Move_BatTransformation"] as GameObject);

			comment = "=====================================";
			comment = "=====================================";

			// Devil's Army components
			MyPool.AddObject("deathjudge1", GLoader.GDic["clothes"]["halloween_Death_cape001"] as GameObject);
			// deathjudge1 to deathjudge4, plus deathjudge1 just above, are Deathjudge's garments.
			// SetClothes tints them cyan at 0.7 alpha.
			MyPool.AddObject("deathjudge2", GLoader.GDic["clothes"]["halloween_Death_gown001"] as GameObject);
			MyPool.AddObject("deathjudge3", GLoader.GDic["clothes"]["halloween_Death_hood001"] as GameObject);
			MyPool.AddObject("deathjudge4", GLoader.GDic["clothes"]["spooky_banshee_chains001"] as GameObject);

			// Whip and lantern of Deathjudge. SetWeapon sets the whip to 1000 damage and makes the
			// lantern throw Possesive Skull units.
			MyPool.AddObject("deathjudgeweap1", GLoader.GDic["weapons"]["Whip"] as GameObject);
			MyPool.AddObject("deathjudgeweap2", GLoader.GDic["weapons"]["NecromancerLantern"] as GameObject);

			MyPool.AddObject("Deathjudgeteleport2fly", GLoader.GDic["moves"]["Hover"] as GameObject);
			// Effect applied by Deathjudge's whip on hit. SetWeapon points its spawner at Soul.
			MyPool.AddObject("Deathjudgeeffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			// Importalityeffectproj and Immortalityeffect feed Immortalitymove. The move applies
			// the effect to its own unit, and the effect fires the projectile, whose spawner
			// brings in Deathteleport2.
			MyPool.AddObject("Importalityeffectproj", GLoader.GDic["projectiles"]["P_Clam"] as GameObject);
			MyPool.AddObject("Immortalityeffect", GLoader.GDic["effects"]["E_Necromancer_SoulSiphon_Damage"] as GameObject);
			MyPool.AddObject("Immortalitymove", GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject);
		}

		// Function to set unit blueprints with customized stats and visuals
		public static void SetBlueprint(UnitBlueprint unit, LandfallUnitDatabase db)
		{

			// Devil's Army
			if (unit.Entity.Name == "Deathjudge")
			{
				// Each block matches one unit by the name given to CreateUnit in Init. It
				// overwrites cost, size, speed, health, voice, weapons, base, props, child moves
				// and icon. The names are distinct, so at most one block runs per unit, and a name
				// with no block keeps what GTool.CreateUnit gave it. Every MyPool key read here
				// must already have been added by Init.
				GTool.UnitCost(unit, 10000);
				unit.sizeMultiplier = 1.5f;
				unit.movementSpeedMuiltiplier = 2f;
				// All five forms of the death cycle (Deathjudge, Death, Deathmelee and both
				// teleport forms) use 900000 health.
				unit.health = 900000;

				// SetField writes these reference fields by name string, so a misspelled field
				// name is not caught by the compiler.
				unit.SetField("vocalRef", "Fantasy Dark Attack Vocals/DarkKingHuman");
				unit.SetField("deathRef", "Fantasy Dark Death Vocals/DarkKingHuman");
				// The voice bundle is borrowed from the stock dark king blueprint in
				// GLoader.GDic's blueprints table. The `as` cast gives null if that entry is not a
				// UnitBlueprint, and reading voiceBundle would then throw.
				unit.voiceBundle =  (GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"] as UnitBlueprint).voiceBundle;
				unit.SetField("footRef", "Footsteps/Skeleton");
				// Whip in the right hand and lantern in the left. SetWeapon gives the whip 1000
				// damage plus a soul-spawning effect, and makes the lantern throw Possesive Skull
				// units.
				unit.RightWeapon = MyPool.GetObject("deathjudgeweap1");
				unit.LeftWeapon = MyPool.GetObject("deathjudgeweap2");
				// False here because the two hands hold two separate weapons, unlike Death and
				// Deathmelee.
				unit.holdinigWithTwoHands = false;
				// Deathbase is shared by Deathjudge, Death and Deathmelee. SetUnits gives it
				// GhostProjPass on every collider and a dark opaque material.
				unit.UnitBase = MyPool.GetObject("Deathbase");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("deathjudge1"),
					MyPool.GetObject("deathjudge2"),
					MyPool.GetObject("deathjudge3"),
					MyPool.GetObject("deathjudge4"),
					MyPool.GetObject("Deatheyes"),

				};
				// 5thdeathtransform spawns Deathteleport after 15 seconds. That closes the cycle
				// Deathteleport, Deathmelee, Deathteleport2, Deathjudge. Immortalitymove sits on
				// every form in the cycle and on Death.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Deathteleport2fly"),
					MyPool.GetObject("5thdeathtransform"),
					MyPool.GetObject("Immortalitymove"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Death")
			{
				// Same cost, size, speed and health as Deathjudge. Death differs in its weapons,
				// its garments and the shorter 3 second delay of its transform.
				GTool.UnitCost(unit, 10000);
				unit.sizeMultiplier = 1.5f;
				unit.movementSpeedMuiltiplier = 2f;
				unit.health = 900000;

				unit.SetField("vocalRef", "Fantasy Dark Attack Vocals/DarkKingHuman");
				unit.SetField("deathRef", "Fantasy Dark Death Vocals/DarkKingHuman");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"] as UnitBlueprint).voiceBundle;
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("1stdeathweap1");
				unit.LeftWeapon = MyPool.GetObject("1stdeathweap2");
				// True for Death even though a lantern is set as LeftWeapon.
				unit.holdinigWithTwoHands = true;
				unit.UnitBase = MyPool.GetObject("Deathbase");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("1stdeath1"),
					MyPool.GetObject("1stdeath2"),
					MyPool.GetObject("1stdeath3"),
					MyPool.GetObject("1stdeath4"),
					MyPool.GetObject("Deatheyes"),

				};
				// Death's only transform is 1stdeathtransform, which spawns Deathteleport after 3
				// seconds. From there the cycle described in Deathjudge's block takes over.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("1stdeathtransform"),
					MyPool.GetObject("Immortalitymove"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("death.png");
			}

			if (unit.Entity.Name == "Deathmelee")
			{

				// Deathmelee costs half the other death forms but keeps their 900000 health and
				// doubled speed.
				GTool.UnitCost(unit, 5000);
				unit.sizeMultiplier = 1.5f;
				unit.movementSpeedMuiltiplier = 2f;
				unit.health = 900000;

				unit.SetField("vocalRef", "Fantasy Dark Attack Vocals/DarkKingHuman");
				unit.SetField("deathRef", "Fantasy Dark Death Vocals/DarkKingHuman");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"] as UnitBlueprint).voiceBundle;
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Deathweapmelee1");
				// With no left weapon and a two-handed grip, the scythe is the only weapon.
				unit.LeftWeapon = null;
				unit.holdinigWithTwoHands = true;
				unit.UnitBase = MyPool.GetObject("Deathbase");
				// Sixteen props in all: Death1 to Death15 plus the shared Deatheyes.
				unit.m_props = new GameObject[]
			   {
					MyPool.GetObject("Death1"),
					MyPool.GetObject("Death2"),
					MyPool.GetObject("Death3"),
					MyPool.GetObject("Death4"),
					MyPool.GetObject("Death5"),
					MyPool.GetObject("Death6"),
					MyPool.GetObject("Death7"),
					MyPool.GetObject("Death8"),
					MyPool.GetObject("Death9"),
					MyPool.GetObject("Death10"),
					MyPool.GetObject("Death11"),
					MyPool.GetObject("Death12"),
					MyPool.GetObject("Death13"),
					MyPool.GetObject("Death14"),
					MyPool.GetObject("Death15"),
					MyPool.GetObject("Deatheyes"),
			   };
				// 3rddeathtransform spawns Deathteleport2 after 15 seconds. DeathWings and
				// Deathmeleehover keep the unit airborne until then.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("DeathWings"),
					MyPool.GetObject("Deathmeleehover"),
					MyPool.GetObject("3rddeathtransform"),
					MyPool.GetObject("Immortalitymove"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Minideath")
			{
				// The only spawned death unit with ordinary health (1000) and no place in the
				// death cycle.
				GTool.UnitCost(unit, 1000);
				unit.sizeMultiplier = 0.8f;
				unit.movementSpeedMuiltiplier = 1;
				unit.health = 1000f;

				unit.SetField("vocalRef", "Halloween Attack Vocals/Reaper");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_REAPER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/Reaper");
				unit.SetField("footRef", "Footsteps/Skeleton");
				// Lantern on the right and scythe on the left. SetWeapon gives the lantern no
				// projectiles (numberOfObjects 0) and shrinks the scythe to 0.3.
				unit.RightWeapon = MyPool.GetObject("Minideathweap2");
				unit.LeftWeapon = MyPool.GetObject("Minideathweap1");
				unit.holdinigWithTwoHands = true;
				unit.UnitBase = MyPool.GetObject("Minideathbase");
				unit.m_props = new GameObject[]
			   {
					MyPool.GetObject("Minideath1"),
					MyPool.GetObject("Minideath2"),
					MyPool.GetObject("Minideath3"),
					MyPool.GetObject("Minideath4"),
					MyPool.GetObject("Deatheyes"),
			   };
				// No Immortalitymove here. Minideath carries its own self-drain (Minideathharm)
				// and the Miniturnexp blast instead.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Minideathharm"),
					MyPool.GetObject("Miniturnexp"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Deathteleport")
			{
				// Small (0.5) and fast (7x) form with the cycle's 900000 health. SetUnits scales
				// its body parts to zero, so only trails and moves are seen.
				GTool.UnitCost(unit, 500);
				unit.sizeMultiplier = 0.5f;
				unit.movementSpeedMuiltiplier = 7;
				unit.health = 900000;

				unit.SetField("vocalRef", "Halloween Attack Vocals/Reaper");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_REAPER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/Reaper");
				unit.SetField("footRef", "Footsteps/Small");
				// The same Deathtrail entry fills both hands, so SetWeapon sees that one pool
				// entry for each hand.
				unit.RightWeapon = MyPool.GetObject("Deathtrail");
				unit.LeftWeapon = MyPool.GetObject("Deathtrail");
				unit.UnitBase = MyPool.GetObject("Deathteleportbase");
				// Null props because the Deathteleportbase body is scaled to nothing in SetUnits,
				// so garments would have nothing visible to sit on.
				unit.m_props = null;
				// 2nddeathtransform leads to Deathmelee. SetCombatMove rewrites its first
				// condition to "more than 5" and gives it the reaper death sound.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("SkullHover"),
					MyPool.GetObject("Soulparticles"),
					MyPool.GetObject("2nddeathtransform"),
					MyPool.GetObject("Immortalitymove"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("headless.png");
			}

			if (unit.Entity.Name == "Deathteleport2")
			{
				// Mirrors Deathteleport except for its trail weapon, its Deathteleport2fly hover
				// and its 4thdeathtransform, which leads to Deathjudge after 1.5 seconds.
				GTool.UnitCost(unit, 500);
				unit.sizeMultiplier = 0.5f;
				unit.movementSpeedMuiltiplier = 7;
				unit.health = 900000;

				unit.SetField("vocalRef", "Halloween Attack Vocals/Reaper");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_REAPER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/Reaper");
				unit.SetField("footRef", "Footsteps/Small");
				unit.RightWeapon = MyPool.GetObject("Deathtrail2");
				unit.LeftWeapon = MyPool.GetObject("Deathtrail2");
				unit.UnitBase = MyPool.GetObject("Deathteleportbase");
				unit.m_props = null;
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Deathteleport2fly"),
					MyPool.GetObject("Soulparticles"),
					MyPool.GetObject("4thdeathtransform"),
					MyPool.GetObject("Immortalitymove"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("headless.png");
			}

			if (unit.Entity.Name == "Soul")
			{
				// A movement multiplier of 0 removes the Soul's own walking speed.
				GTool.UnitCost(unit, 500);
				unit.sizeMultiplier = 1f;
				unit.movementSpeedMuiltiplier = 0f;
				// Left out of the win condition, like Possesive Skull, because the field says so.
				unit.excludeFromWinCondition = true;
				unit.health = 500f;

				unit.SetField("vocalRef", "Secret Attack Vocals/Banshee");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_SECRET_BANSHEE"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Secret Death Vocals/Banshee");
				unit.SetField("footRef", "Footsteps/Skeleton");
				// The Soul carries no weapons. Its moves are a hover and the Soulparticles
				// self-drain.
				unit.RightWeapon = null;
				unit.LeftWeapon = null;
				unit.UnitBase = MyPool.GetObject("SoulUnitbase");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Soul1"),
					MyPool.GetObject("Soul2"),
					MyPool.GetObject("Soul3"),
					MyPool.GetObject("Soul4"),
					MyPool.GetObject("Deatheyes"),

				};
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Soulfly"),
					MyPool.GetObject("Soulparticles"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("ghost.png");
			}

			if (unit.Entity.Name == "Undying Skeleton")
			{
				// Step 1 of the skeleton chain and the unit the necromancer's lantern spawns. Its
				// body gets a fixed 30 second lifetime in SetUnits.
				GTool.UnitCost(unit, 1000);
				unit.sizeMultiplier = 1.5f;
				unit.movementSpeedMuiltiplier = 2f;
				unit.health = 700;

				unit.SetField("vocalRef", "Halloween Attack Vocals/SkeletonWarrior");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_SKELETONWARRIOR"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/SkeletonWarrior");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Skeletonweap");
				unit.LeftWeapon = MyPool.GetObject("Skeletonweap");
				unit.UnitBase = MyPool.GetObject("Undying");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Skeletaleyes"),
				};
				// Skeletonressurect is this step's link to Undying Skeleton2. The plain enrage
				// move next to it is taken straight from GDic, not through the pool, so no hook
				// changes it.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect"),
					GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("skeleton.png");
			}

			if (unit.Entity.Name == "Undying Skeleton2")
			{
				// Steps 2 to 5 each cost 3000, and their health drops by 100 per step: 600, 500,
				// 400, 300.
				GTool.UnitCost(unit, 3000);
				unit.sizeMultiplier = 1.4f;
				unit.movementSpeedMuiltiplier = 1.75f;
				unit.health = 600;

				unit.SetField("vocalRef", "Halloween Attack Vocals/SkeletonWarrior");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_SKELETONWARRIOR"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/SkeletonWarrior");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Skeletonweap");
				unit.LeftWeapon = MyPool.GetObject("Skeletonweap");
				unit.UnitBase = MyPool.GetObject("Undying");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Skeletaleyes"),
				};
				// Skeletonressurect2 spawns Undying Skeleton3.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect2"),
					GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Undying Skeleton3")
			{
				GTool.UnitCost(unit, 3000);
				unit.sizeMultiplier = 1.3f;
				unit.movementSpeedMuiltiplier = 1.5f;
				unit.health = 500;

				unit.SetField("vocalRef", "Halloween Attack Vocals/SkeletonWarrior");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_SKELETONWARRIOR"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/SkeletonWarrior");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Skeletonweap");
				unit.LeftWeapon = MyPool.GetObject("Skeletonweap");
				unit.UnitBase = MyPool.GetObject("Undying");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Skeletaleyes"),
				};
				// Skeletonressurect3 spawns Undying Skeleton4.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect3"),
					GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Undying Skeleton4")
			{
				GTool.UnitCost(unit, 3000);
				unit.sizeMultiplier = 1.2f;
				unit.movementSpeedMuiltiplier = 1.5f;
				unit.health = 400;

				unit.SetField("vocalRef", "Halloween Attack Vocals/SkeletonWarrior");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_SKELETONWARRIOR"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/SkeletonWarrior");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Skeletonweap");
				unit.LeftWeapon = MyPool.GetObject("Skeletonweap");
				unit.UnitBase = MyPool.GetObject("Undying");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Skeletaleyes"),
				};
				// Skeletonressurect4 spawns Undying Skeleton5.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect4"),
					GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Undying Skeleton5")
			{
				GTool.UnitCost(unit, 3000);
				unit.sizeMultiplier = 1.1f;
				unit.movementSpeedMuiltiplier = 1.5f;
				unit.health = 300;

				unit.SetField("vocalRef", "Halloween Attack Vocals/SkeletonWarrior");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_SKELETONWARRIOR"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/SkeletonWarrior");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Skeletonweap");
				unit.LeftWeapon = MyPool.GetObject("Skeletonweap");
				unit.UnitBase = MyPool.GetObject("Undying");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Skeletaleyes"),
				};
				// Skeletonressurect5 ends the chain by spawning a Ghost instead of another
				// skeleton.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect5"),
					GLoader.GDic["moves"]["Move_Jarl_Enrage"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Undying Necromancer")
			{
				// Cost 2000, size 1.25, normal speed, 2000 health.
				GTool.UnitCost(unit, 2000);
				unit.sizeMultiplier = 1.25f;
				unit.movementSpeedMuiltiplier = 1f;
				unit.health = 2000f;

				unit.SetField("vocalRef", "Secret Attack Vocals/Necromancer");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_SECRET_NECROMANCER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Secret Death Vocals/Necromancer");
				unit.SetField("footRef", "Footsteps/Skeleton");
				// The same lantern entry fills both hands. SetWeapon makes it spawn Undying
				// Skeleton units, three per magazine.
				unit.RightWeapon = MyPool.GetObject("UndyingNecroLantern");
				unit.LeftWeapon = MyPool.GetObject("UndyingNecroLantern");
				unit.UnitBase = MyPool.GetObject("UndyingNecromancerbase");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Necro1"),
					MyPool.GetObject("Necro2"),
					MyPool.GetObject("Necro3"),
					MyPool.GetObject("Necro4"),
					MyPool.GetObject("Necro5"),
					MyPool.GetObject("Necro6"),
					MyPool.GetObject("Necro7"),
					MyPool.GetObject("Necro8"),
					MyPool.GetObject("Necro9"),

				};
				// Shares Skeletonressurect5 with the last skeleton step, so its end link spawns a
				// Ghost. Move_Wall_Necromancer comes straight from GDic.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Skeletonressurect5"),
					GLoader.GDic["moves"]["Move_Wall_Necromancer"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("necro.png");
			}

			if (unit.Entity.Name == "Undead Magistrate")
			{
				// First magistrate form, with 2000 health at normal size and speed.
				GTool.UnitCost(unit, 5000);
				unit.sizeMultiplier = 1f;
				unit.movementSpeedMuiltiplier = 1f;
				unit.health = 2000f;

				unit.SetField("vocalRef", "Fantasy Dark Attack Vocals/DarkKingHuman");
				unit.SetField("deathRef", "Fantasy Dark Death Vocals/DarkKingHuman");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"] as UnitBlueprint).voiceBundle;
				unit.SetField("footRef", "Footsteps/Skeleton");
				// The thrown spear is made invisible and launches Possesive Skull units, while the
				// lantern fires projectiles whose hit effect spawns Ghosts.
				unit.RightWeapon = MyPool.GetObject("Magisweap1");
				unit.LeftWeapon = MyPool.GetObject("Magisweap1.5");
				unit.UnitBase = MyPool.GetObject("Magistrate");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Magis1"),
					MyPool.GetObject("Magis2"),
					MyPool.GetObject("Magis3"),
					MyPool.GetObject("Magis4"),
					MyPool.GetObject("Magis5"),
					MyPool.GetObject("Magis6"),
					MyPool.GetObject("Magis7"),
					MyPool.GetObject("Magis8"),
					MyPool.GetObject("Magis9"),
					MyPool.GetObject("Magis10"),
				};
				// MagisHover gets a ToggleMagistrateWingsCurve component in SetCombatMove, and
				// MagisTransform swaps this form for Undead Magistrate2.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("MagisWings"),
					MyPool.GetObject("MagisHover"),
					MyPool.GetObject("MagisTransform"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Sonic")
			{
				// Cost 3000, normal size, speed 7 and 2000 health.
				GTool.UnitCost(unit, 3000);
				unit.sizeMultiplier = 1f;
				unit.movementSpeedMuiltiplier = 7f;
				unit.health = 2000f;

				// Only the footstep sound is set. No vocal, death sound or voice bundle is
				// assigned here, so those stay as CreateUnit left them.
				unit.SetField("footRef", "Footsteps/Small");
				unit.RightWeapon = MyPool.GetObject("Sonicweap");
				unit.LeftWeapon = MyPool.GetObject("Sonicweap");
				unit.UnitBase = MyPool.GetObject("Sonicbase");
				// Its only prop is Magis10, shared with both magistrate forms.
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Magis10"),
				};
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					// risky - but good ability to boost in air in every direction
					GLoader.GDic["moves"]["JumpKick_Piratequeen_L"] as GameObject,
					// speed boost
					GLoader.GDic["moves"]["ProjectileDodge_Quickdraw"] as GameObject,
					// bunny hop with speed boost
					GLoader.GDic["moves"]["CavalryCharge"] as GameObject,
					// faster on ground and when attacking or dodging
					GLoader.GDic["moves"]["Move_SpeedExplosions_Chariot_Horse"] as GameObject,
					// faster while airborne (also works with SuperP)
					GLoader.GDic["moves"]["Wings_Leg_SuperP"] as GameObject,
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Ghost")
			{
				// A small (0.7) and cheap unit with 250 health. It is also the unit spawned by the
				// end of the skeleton chain and by the Magisweap1.5 projectile.
				GTool.UnitCost(unit, 500);
				unit.sizeMultiplier = .7f;
				unit.movementSpeedMuiltiplier = 2;
				unit.health = 250;

				unit.SetField("vocalRef", "Secret Attack Vocals/Banshee");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_SECRET_BANSHEE"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Secret Death Vocals/Banshee");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Ghostweap");
				unit.LeftWeapon = MyPool.GetObject("Ghostweap");
				unit.UnitBase = MyPool.GetObject("GhostUnitbase");
				// Ghost1 to Ghost4 are tinted white at 0.6 alpha in SetClothes.
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Ghost1"),
					MyPool.GetObject("Ghost2"),
					MyPool.GetObject("Ghost3"),
					MyPool.GetObject("Ghost4"),
				};
				// Hover, wings with zeroed lift, a charge and a bite that SetCombatMove turns into
				// a long low-damage drain.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("Ghostmove1"),
					MyPool.GetObject("Ghostmove2"),
					MyPool.GetObject("Ghostmove3"),
					MyPool.GetObject("Ghostmove4"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("ghost.png");
			}

			if (unit.Entity.Name == "Undead Magistrate2")
			{
				// Second magistrate form: cheaper (1500), bigger (1.5) and with 1500 health.
				GTool.UnitCost(unit, 1500);
				unit.sizeMultiplier = 1.5f;
				unit.movementSpeedMuiltiplier = 1f;
				unit.health = 1500f;

				// Uses the transformed dark king vocals, while the voice bundle is still the
				// untransformed dark king's.
				unit.SetField("vocalRef", "Fantasy Dark Attack Vocals/DarkKingTransformed");
				unit.SetField("deathRef", "Fantasy Dark Death Vocals/DarkKingTransformed");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"] as UnitBlueprint).voiceBundle;
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Magisweap2");
				unit.LeftWeapon = MyPool.GetObject("Magisweap2");
				unit.UnitBase = MyPool.GetObject("Magistrate2");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Magis1"),
					MyPool.GetObject("Magis2"),
					MyPool.GetObject("Magis3"),
					MyPool.GetObject("Magis4"),
					MyPool.GetObject("Magis5"),
					MyPool.GetObject("Magis6"),
					MyPool.GetObject("Magis7"),
					MyPool.GetObject("Magis8"),
					MyPool.GetObject("Magis9"),
					MyPool.GetObject("Magis10"),
				};
				// MagisTransform2 spawns Undead Magistrate after one second, so this form does not
				// last long.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("MagisWings"),
					MyPool.GetObject("MagisTransform2"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("devilicon.png");
			}

			if (unit.Entity.Name == "Possesive Skull")
			{
				// Cheap, small (0.5) and fast (7x), with 500 health. SetUnits hides its body and
				// kills it after ten seconds.
				GTool.UnitCost(unit, 500);
				unit.sizeMultiplier = 0.5f;
				unit.excludeFromWinCondition = true;
				unit.movementSpeedMuiltiplier = 7f;
				unit.health = 500f;

				unit.SetField("vocalRef", "Halloween Attack Vocals/Reaper");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_REAPER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/Reaper");
				unit.SetField("footRef", "Footsteps/Small");
				unit.RightWeapon = MyPool.GetObject("Trail");
				unit.LeftWeapon = MyPool.GetObject("Trail");
				unit.UnitBase = MyPool.GetObject("Skull");
				unit.m_props = null;
				// SkullHover keeps it airborne, and MagisSpin, with doubled spin force, spins it.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("SkullHover"),
					MyPool.GetObject("MagisSpin"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("headless.png");
			}

			if (unit.Entity.Name == "Headless Soul Reaper")
			{
				// Cost 1000 and 1500 health at normal speed.
				GTool.UnitCost(unit, 1000);
				// The random size range of 1.1 to 1.11 makes every reaper almost exactly 1.1 times
				// normal size.
				unit.minSizeRandom = 1.1f;
				unit.maxSizeRandom = 1.11f;
				unit.sizeMultiplier = 1f;
				unit.movementSpeedMuiltiplier = 1f;
				unit.health = 1500f;

				unit.SetField("vocalRef", "Halloween Attack Vocals/Reaper");
				unit.voiceBundle = (GLoader.GDic["blueprints"]["UNIT_HALLOWEEN_REAPER"] as UnitBlueprint).voiceBundle;
				unit.SetField("deathRef", "Halloween Death Vocals/Reaper");
				unit.SetField("footRef", "Footsteps/Skeleton");
				unit.RightWeapon = MyPool.GetObject("Headlessaxe");
				// No left weapon: the scythe is held alone.
				unit.LeftWeapon = null;
				unit.UnitBase = MyPool.GetObject("Soulless");
				unit.m_props = new GameObject[]
				{
					MyPool.GetObject("Headless1"),
					MyPool.GetObject("Headless2"),
					MyPool.GetObject("Headless3"),
					MyPool.GetObject("Headless4"),
				};
				// Its only child move is HeadlessHover, the shrunken red-winged hover.
				unit.objectsToSpawnAsChildren = new GameObject[]
				{
					MyPool.GetObject("HeadlessHover"),
				};
				unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("headless.png");
			}
		}

		// Set various effects
		public static void SetEffects(GameObject effect)
		{
			if (effect == MyPool.GetObject("aaaaaaaa"))
			{
				effect.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Ghost"] as UnitBlueprint;
				effect.GetComponentInChildren<UnitSpawner>().useRootWeapon = false;
			}
		}

		// Set various custom explosions
		public static void SetExplosion(GameObject explosion)
		{
			// Receives an explosion object and edits it only if it is one of four pool entries.
			// All other explosions pass through unchanged. Each comparison is by object identity
			// with the entry MyPool returns for that key.
			comment = "This section is to customized explosions";
			if (explosion == MyPool.GetObject("Deathweapmeleeexp2"))
			{
				// DestroyImmediate, not Destroy, because the old PlaySoundEffect must be gone
				// before a new one is added below. Otherwise the later
				// GetComponentInChildren<PlaySoundEffect> could find the old component, and
				// PlayOnAwake would be set on the wrong one.
				UnityEngine.Object.DestroyImmediate(explosion.GetComponentInChildren<PlaySoundEffect>());
				// Deatheffect is set up from this hook. Its settings are therefore only in place
				// once Deathweapmeleeexp2 has passed through SetExplosion.
				GameObject deathEffect = MyPool.GetObject("Deatheffect");
				deathEffect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 2.0f;
				deathEffect.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				deathEffect.GetComponentInChildren<UnitSpawner>().useRootWeapon = false;
				// useHealthOfRootForAmount and useUnitTeam are switched on, and both unitBlueprint
				// and rangedUnitBlueprint point at Soul, so whichever slot the spawner uses, it
				// makes Soul units.
				deathEffect.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = true;
				deathEffect.GetComponentInChildren<UnitSpawner>().useUnitTeam = true;
				deathEffect.GetComponentInChildren<UnitSpawner>().rangedUnitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				deathEffect.GetComponentInChildren<UnitSpawner>().poofEffect = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				// A 100 duration with multiplier 2 makes this a long, low drain on each victim.
				deathEffect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100.0f;
				// Zero scale hides the explosion's visuals while its damage and push still run.
				explosion.transform.localScale *= 0;
				// The replacement sound is borrowed from the reaper death explosion and set to
				// play on awake on the next line.
				explosion.AddComponent<PlaySoundEffect>().soundRef = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().soundRef;
				explosion.GetComponentInChildren<PlaySoundEffect>().PlayOnAwake = true;
				explosion.GetComponentInChildren<Explosion>().damage = 250;
				explosion.GetComponentInChildren<Explosion>().radius = 5.0f;
				explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
				explosion.GetComponentInChildren<Explosion>().force = 500.0f;
				// 250 damage in a radius of 5, pushing outward with force 500. ignoreTeamMates
				// keeps the blast off the wielder's side.
				explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Out_From_Center;
				// Links the explosion to Deatheffect, so each target hit receives the
				// soul-spawning drain.
				explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = MyPool.GetObject("Deatheffect").GetComponentInChildren<UnitEffectBase>();
			}

			if (explosion == MyPool.GetObject("Deathweapmeleeexp"))
			{
				// The first scythe explosion gets the same 250 damage, radius 5 and teammate
				// exclusion, but keeps its stock visuals, sound and push.
				explosion.GetComponentInChildren<Explosion>().damage = 250;
				explosion.GetComponentInChildren<Explosion>().radius = 5.0f;
				explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			}

			if (explosion == MyPool.GetObject("Boombanana"))
			{
				// Zero scale hides the tree explosion, and the loop below removes its particle
				// systems.
				explosion.transform.localScale *= 0;
				explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
				explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Out_From_Back;
				// The push is doubled from its stock value and now comes out from the back.
				explosion.GetComponentInChildren<Explosion>().force *= 2f;

				// Every ParticleSystem under the explosion is destroyed, leaving only the damage
				// and push. Destroy takes effect at the end of the frame, and nothing below reads
				// them.
				foreach (ParticleSystem particle in explosion.GetComponentsInChildren<ParticleSystem>())
				{
					UnityEngine.Object.Destroy(particle);
				}
			}

			if (explosion == MyPool.GetObject("Sonicboom"))
			{
				// Scaled to three quarters, then given radius 4 and a fixed force of 200 from the
				// back, set outright rather than scaled.
				explosion.transform.localScale *= .75f;
				explosion.GetComponentInChildren<Explosion>().radius = 4;
				explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
				explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Out_From_Back;
				explosion.GetComponentInChildren<Explosion>().force = 200;
			}
		}

		// Set unit-specific behaviors and visual effects
		public static void SetUnits(Unit unit, LandfallUnitDatabase db)
		{

			// Called with a live unit and matched on base names, the same strings the bases were
			// registered under in Init. Most blocks switch off random rigidbody sizes and fall
			// handling, set targeting priority 1, swap in a transparent material, and add a die
			// action that removes the body shortly after death.
			if (unit.Entity.Name == "Undying")
			{
				// KillAfterSeconds 30 gives every skeleton body a fixed lifetime on top of its
				// health.
				unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 30f;
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				// GetComponentInChildren<Unit>() checks the GameObject itself first, so this is
				// the same Unit as the parameter.
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				// The lambda captures `unit` and runs on death, adding RemoveAfterSeconds with 2
				// seconds so the body is cleared shortly afterwards.
				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "Soulless")
            {
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;

				unit.targetingPriorityMultiplier = 1f;

				// Registers the body's eye object under Noeyes, hides its first two mesh renderers
				// and points the EyeSpawner at it. The indexing needs at least two MeshRenderers
				// under the eye object, or it throws.
				GameObject eyes = MyPool.AddObject("Noeyes", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				eyes.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
				eyes.GetComponentsInChildren<MeshRenderer>()[1].enabled = false;
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				// Scaling the head to zero leaves the body headless, and the Headless garments
				// supply the rest of the look.
				unit.GetComponent<Unit>().data.head.transform.localScale = Vector3.zero;

				// Sets up the Standard shader for transparency by hand. Blend factors 5 and 10 are
				// SrcAlpha and OneMinusSrcAlpha, _ALPHABLEND_ON turns on alpha blending, and queue
				// 3000 is the transparent queue. _Mode 3 records the same choice.
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				// Dark grey at 0.7 alpha: with these blend factors each pixel is 0.7 of the body
				// colour plus 0.3 of what lies behind.
				alphaTransparentMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 0.7f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "Magistrate")
			{
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				// MagistrateEyes keeps both eye renderers on, but after the loop its first
				// renderer gets the same translucent material, so the eyes fade with the body.
				GameObject eyes = MyPool.AddObject("MagistrateEyes", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 0.7f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				eyes.GetComponentsInChildren<MeshRenderer>()[0].material = alphaTransparentMaterial;

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "Deathbase")
            {
				// GhostProjPass goes on the GameObject of every collider rather than on the root,
				// so each body part carries its own copy.
				foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
				{
					collider.gameObject.AddComponent<GhostProjPass>();
				}
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				// Alpha 1 here, so despite the blend setup the result is 1 x body colour + 0 x
				// background, a fully opaque dark grey.
				alphaTransparentMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 1f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "Minideathbase")
			{
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				// Same opaque dark grey as Deathbase, without the GhostProjPass components.
				alphaTransparentMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 1f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "UndyingNecromancerbase")
			{
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				// NecroEyes follows the magistrate pattern: the eyes stay on and get the body
				// material, here at 0.9 alpha.
				GameObject eyes = MyPool.AddObject("NecroEyes", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 0.9f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				eyes.GetComponentsInChildren<MeshRenderer>()[0].material = alphaTransparentMaterial;

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

            if (unit.Entity.Name == "Sonicbase")
			{
				// All TeamColor components are removed, then every renderer gets the same fixed
				// blue, so the body no longer carries a per-team tint component.
				foreach (TeamColor teamColor in unit.gameObject.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.008934f, 0.153101f, 0.8f, 1f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}

				// Adds a trail to the main rig, 0.25 wide at both ends and lasting 0.2 seconds, in
				// the same blue and with the same transparent material as the body.
				unit.GetComponent<Unit>().data.mainRig.gameObject.AddComponent<TrailRenderer>();
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().autodestruct = false;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().endWidth = 0.25f;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().time = 0.2f;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().startWidth = 0.25f;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.008934f, 0.153101f, 0.8f);
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.008934f, 0.153101f, 0.8f);
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().material = alphaTransparentMaterial;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.008934f, 0.153101f, 0.8f);
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().emitting = true;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().enabled = true;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
				unit.GetComponent<Unit>().data.mainRig.gameObject.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
			}

			if (unit.Entity.Name == "Magistrate2")
			{
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				GameObject eyes = MyPool.AddObject("MagistrateEyes2", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(5f, 0f, 0f, 0.7f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				eyes.GetComponentsInChildren<MeshRenderer>()[0].material = alphaTransparentMaterial;

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "SoulUnitbase")
            {
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				// Light cyan at 0.6 alpha, the same colour SetClothes gives the Soul garments.
				alphaTransparentMaterial.SetColor("_Color", new Color(0.15234375f, 0.83203125f, 0.90625f, 0.6f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
				{
					collider.gameObject.AddComponent<GhostProjPass>();
				}
				// SoulUntargeting is added and targeting priority is set to 0, as opposed to the 1
				// used by the other bodies.
				unit.gameObject.AddComponent<SoulUntargeting>();
				// Soul bodies last 15 seconds.
				unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 15f;
				unit.gameObject.AddComponent<ToggleSoulcolor>();
				unit.gameObject.GetComponentInChildren<Unit>().targetingPriorityMultiplier = 0f;

				// Removed one second after death, faster than the two seconds used by every other
				// body.
				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 1f);
            }

			if (unit.Entity.Name == "GhostUnitbase")
			{
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				// White at 0.6 alpha, matching the Ghost garments in SetClothes.
				alphaTransparentMaterial.SetColor("_Color", new Color(1f, 1f, 1f, 0.6f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
				{
					collider.gameObject.AddComponent<GhostProjPass>();
				}
				// ToggleGhostcolor is added after the material swap, so it starts from the
				// translucent white set above.
				unit.gameObject.AddComponent<ToggleGhostcolor>();
				unit.gameObject.GetComponentInChildren<Unit>().targetingPriorityMultiplier = 1f;

				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}

			if (unit.Entity.Name == "Deathteleportbase")
            {
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;


				// Deathtpeye hides both eye renderers the same way as Noeyes, in the opposite
				// index order.
				GameObject eyes = MyPool.AddObject("Deathtpeye", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				eyes.GetComponentsInChildren<MeshRenderer>()[1].enabled = false;
				eyes.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				// Every listed body part is scaled to zero, hiding the body so only its weapons,
				// trails and child moves stay visible.
				unit.GetComponent<Unit>().data.head.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.mainRig.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.footRight.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.footLeft.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.hip.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.leftArm.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.legRight.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.rightArm.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.rightHand.transform.localScale = Vector3.zero;

				foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
				{
					collider.gameObject.AddComponent<GhostProjPass>();
				}
				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
            }

			if (unit.Entity.Name == "Skull")
			{
				unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.takeFallDamage = false;
				unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;
				unit.targetingPriorityMultiplier = 1f;

				GameObject eyes = MyPool.AddObject("Skulleye", unit.GetComponentInChildren<EyeSpawner>().eyeObject);
				eyes.GetComponentsInChildren<MeshRenderer>()[1].enabled = false;
				eyes.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
				// Skull bodies are killed ten seconds after spawning.
				unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 10f;
				unit.GetComponentInChildren<EyeSpawner>().eyeObject = eyes;
				unit.GetComponent<Unit>().data.head.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.mainRig.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.footRight.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.footLeft.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.hip.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.leftArm.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.legRight.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.rightArm.transform.localScale = Vector3.zero;
				unit.GetComponent<Unit>().data.rightHand.transform.localScale = Vector3.zero;

				foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
				{
					collider.gameObject.AddComponent<GhostProjPass>();
				}
				unit.data.healthHandler.AddDieAction(()
					=> unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2f);
			}
		}

		// Set weapon-specific properties and behaviors
		public static void SetWeapon(GameObject weapon, HoldingHandler.HandType hand, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, LandfallUnitDatabase db)
		{
			// Called with a weapon plus its hand, team, owner and melee or range component. Each
			// block matches one pool entry by identity. Melee blocks read only `melee` and lantern
			// or spear blocks read only `range`, so each key must refer to the matching kind of
			// weapon.
			if (weapon == MyPool.GetObject("deathjudgeweap1"))
			{
				weapon.transform.localScale *= 1.5f;
				// A melee range of 500 lets the whip swing at targets from far away.
				melee.maxRange = 500f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 1000;

				// Deathjudgeeffect is configured from this hook, and each pass writes the same
				// values again.
				GameObject judgeEffect = MyPool.GetObject("Deathjudgeeffect");

				judgeEffect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 5.0f;
				judgeEffect.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				judgeEffect.GetComponentInChildren<UnitSpawner>().useRootWeapon = false;
				judgeEffect.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = true;
				judgeEffect.GetComponentInChildren<UnitSpawner>().useUnitTeam = true;
				judgeEffect.GetComponentInChildren<UnitSpawner>().rangedUnitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				judgeEffect.GetComponentInChildren<UnitSpawner>().poofEffect = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				judgeEffect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100.0f;
				// Makes each whip hit a 1000 damage blast that applies Deathjudgeeffect. The whip
				// must carry an Explosion and an AddObjectEffect for these lines to work.
				weapon.GetComponentInChildren<Explosion>().damage = 1000;
				weapon.GetComponentInChildren<AddObjectEffect>().EffectPrefab = MyPool.GetObject("Deathjudgeeffect").GetComponentInChildren<UnitEffectBase>();
			}

			if (weapon == MyPool.GetObject("deathjudgeweap2"))
			{
				weapon.transform.localScale *= 1.5f;
				range.maxRange = 500f;
				// One object per shot with an internal cooldown of 10. Each shot spawns a
				// Possesive Skull with a witch poof, at ranges up to 500.
				range.numberOfObjects = 1;
				range.internalCooldown = 10;
				range.ObjectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				range.unitToSpawn = GTool.NamedObjects["Possesive Skull"] as UnitBlueprint;
			}

			if (weapon == MyPool.GetObject("Deathtrail2"))
			{
				foreach (MeshRenderer meshrend in weapon.GetComponentsInChildren<MeshRenderer>())
				{
					UnityEngine.Object.Destroy(meshrend);
				}

				foreach (Collider collider in weapon.GetComponentsInChildren<Collider>())
				{
					UnityEngine.Object.Destroy(collider);
				}
				melee.maxRange = 0.5f;
				melee.internalCooldown = 10;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 1;
				weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -50f;
				weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
				weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0f;
				weapon.transform.localScale *= 5f;
			}

			if (weapon == MyPool.GetObject("1stdeathweap1"))
            {
				// Halves Death's scythe.
				weapon.transform.localScale *= 0.5f;
            }

			if (weapon == MyPool.GetObject("1stdeathweap2"))
            {
				// No charge-up. The lantern spawns one Minideath with a witch poof at up to 200
				// range, with an internal cooldown of 50.
				range.charge = 0f;
				range.ObjectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				range.unitToSpawn = GTool.NamedObjects["Minideath"] as UnitBlueprint;
				range.maxRange = 200f;
				range.numberOfObjects = 1;
				range.internalCooldown = 50;
			}

			if (weapon == MyPool.GetObject("Minideathweap1"))
			{
				weapon.transform.localScale *= 0.3f;
			}

			if (weapon == MyPool.GetObject("Minideathweap2"))
			{
				// numberOfObjects 0 means each shot of this lantern spawns no objects.
				range.maxRange = 1f;
				range.numberOfObjects = 0;
			}

			if (weapon == MyPool.GetObject("Deathtrail"))
            {
				// Colliders are removed, and so are the looping audio source, its loop handler and
				// its low-pass filter, so the glaive is silent.
				foreach (Collider collider in weapon.GetComponentsInChildren<Collider>())
				{
					UnityEngine.Object.Destroy(collider);
				}

				UnityEngine.Object.Destroy(weapon.GetComponentInChildren<AudioSource>());
				UnityEngine.Object.Destroy(weapon.GetComponentInChildren<LoopHandler>());
				UnityEngine.Object.Destroy(weapon.GetComponentInChildren<AudioLowPassFilter>());

				// Each spell animation's rig force and each dodge move's force is set to 20. The
				// glaive must carry WeaponForceAnimation and DodgeMove components for these loops
				// to work.
				foreach (SpellAnimation spell in weapon.GetComponentInChildren<WeaponForceAnimation>().animations)
                {
					spell.rigAnimationForce = 20f;
                }

				foreach (CombatMoveDataInstance move in weapon.GetComponentInChildren<DodgeMove>().moves)
                {
					move.force = 20f;
                }

				// Range 200 and an internal cooldown of 0.1 let the teleport form swing at far
				// targets almost constantly, with the curved swing force tripled.
				melee.maxRange = 200;
				melee.internalCooldown = 0.1f;
				melee.curveForce *= 3f;
				weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -5f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 5f;
				// Adds a grey trail 0.3 wide that lasts 0.3 seconds, using a translucent material
				// at 0.7 alpha.
				weapon.AddComponent<TrailRenderer>();
				weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
				weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0.3f;
				weapon.GetComponentInChildren<TrailRenderer>().time = 0.3f;
				weapon.GetComponentInChildren<TrailRenderer>().startWidth = 0.3f;
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.2f, 0.2f, 0.2f, 0.7f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				weapon.GetComponentInChildren<TrailRenderer>().material = alphaTransparentMaterial;
			}

			if (weapon == MyPool.GetObject("Deathweapmelee1"))
			{
				weapon.transform.localScale *= 1.5f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 250;
				// The first MeleeWeaponSpawn spawns Deathweapmeleeexp on hit, facing forward, at
				// most every 0.1 seconds. The second is added with only its object set, so
				// Deathweapmeleeexp2 uses that component's default position, rotation and
				// cooldown.
				MeleeWeaponSpawn tospawn = weapon.AddComponent<MeleeWeaponSpawn>();
				tospawn.objectToSpawn = MyPool.GetObject("Deathweapmeleeexp");
				tospawn.cd = 0.1f;
				tospawn.pos = MeleeWeaponSpawn.Pos.OnHit;
				tospawn.rot = MeleeWeaponSpawn.Rot.Facing;
				weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = MyPool.GetObject("Deathweapmeleeexp2");
			}

			if (weapon == MyPool.GetObject("Sonicweap"))
			{
				// Sets every spell animation's rig force to 5000 and every dodge move's force to
				// 1000, after multiplying curveForce by zero to remove the curved swing force.
				foreach(SpellAnimation spell in weapon.GetComponentInChildren<WeaponForceAnimation>().animations)
                {
					spell.rigAnimationForce = 5000f;
                }
				melee.curveForce *= 0f;
				foreach (CombatMoveDataInstance cdi in weapon.GetComponentInChildren<DodgeMove>().moves)
                {
					cdi.force = 1000f;
                }
				melee.maxRange = 25;
				melee.internalCooldown = 0.1f;
				melee.curveForce *= 1f;
				// Damage 2.5 per hit, impact force raised by a quarter, and Sonicboom spawned on
				// hits through a new MeleeWeaponSpawn.
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 2.5f;
				weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.25f;
				weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = MyPool.GetObject("Sonicboom");
				weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
				// Lets the weapon deal damage outside its swing animation.
				melee.canDealDamageOutSideOfSwing = true;
			}

			if (weapon == MyPool.GetObject("Magisweap1"))
            {
				// Zero scale hides the spear. The spawn poof is taken from Move_CopySelf's
				// AddMeleeCopy, and each shot spawns a Possesive Skull, three per magazine, with a
				// reload of 15 and a cooldown of 5.
				weapon.transform.localScale *= 0f;
				range.charge = 0f;
				range.ObjectToSpawn = (GLoader.GDic["moves"]["Move_CopySelf"] as GameObject).GetComponentInChildren<AddMeleeCopy>().poof;
				range.unitToSpawn = GTool.NamedObjects["Possesive Skull"] as UnitBlueprint;
				range.maxRange = 50;
				range.numberOfObjects = 1;
				range.magSize = 3;
				range.reloadTime = 15;
				range.internalCooldown = 5;
				weapon.GetComponentInChildren<WeaponForceAnimation>().upwardsModifier = -5f;
			}

			if (weapon == MyPool.GetObject("UndyingNecroLantern"))
			{
				range.charge = 0f;
				range.ObjectToSpawn = MyPool.GetObject("Necromanyexp");
				// Spawns one Undying Skeleton per shot with the Necromanyexp poof, three per
				// magazine, a reload of 20 and a cooldown of 15, at up to 100 range.
				range.unitToSpawn = GTool.NamedObjects["Undying Skeleton"] as UnitBlueprint;
				range.maxRange = 100;
				range.numberOfObjects = 1;
				range.magSize = 3;
				range.reloadTime = 20;
				range.internalCooldown = 15;
				weapon.GetComponentInChildren<WeaponForceAnimation>().upwardsModifier = -5f;
			}

			if (weapon == MyPool.GetObject("Magisweap1.5"))
			{
				// Points the projectile effect's spawner at Ghost, then fires two projectiles per
				// shot with a cooldown of 10 and a range of 30.
				GameObject projectileEffect = MyPool.GetObject("Magisweap1.5projeffect");
				projectileEffect.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Ghost"] as UnitBlueprint;
				projectileEffect.GetComponentInChildren<UnitSpawner>().useRootWeapon = false;
				range.internalCooldown = 10f;
				range.numberOfObjects = 2;
				range.maxRange = 30f;
				range.ObjectToSpawn = MyPool.GetObject("Magisweap1.5proj");
				// Set after ObjectToSpawn is assigned, so the hit effect goes on the pooled
				// projectile this weapon now fires.
				range.ObjectToSpawn.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = MyPool.GetObject("Magisweap1.5projeffect").GetComponentInChildren<UnitEffectBase>();
			}

			if (weapon == MyPool.GetObject("Ghostweap"))
			{
				// Holds the grab 0.25 units below its default grip.
				weapon.GetComponentInChildren<Holdable>().holdableData.relativePosition = Vector3.down * 0.25f;
				melee.canDealDamageOutSideOfSwing = true;
				melee.internalCooldown = 0.25f;
				// MeleeWeaponStickGhost is added before the stick component further down.
				weapon.AddComponent<MeleeWeaponStickGhost>();
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 1f;
				weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -10f;
				weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
				// Every hit applies PossesiveControl to the target through a new
				// MeleeWeaponAddEffect.
				weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("PossesiveControl").GetComponentInChildren<UnitEffectBase>();
				weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0f;
				weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 5;
				// A new MeleeWeaponStick copies its joint, stick event, rigidbody and force
				// settings from the root component of the stock MinoTaurGrab prefab. It then
				// sticks hard for 10 seconds, only to the other team, and breaks at force 20000.
				MeleeWeaponStick stickings = weapon.AddComponent<MeleeWeaponStick>();
				stickings.breakForce = 20000f;
				stickings.joint = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().joint;
				stickings.stickEvent = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().stickEvent;
				stickings.otherRigidbody = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().otherRigidbody;
				stickings.downwardsForceOnStuckRig = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
				stickings.fixPositionAmount = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().fixPositionAmount;
				stickings.hardStick = true;
				stickings.onlyOtherTeam = true;
				stickings.time = 10f;
				stickings.walkBackwardsWhenStuck = false;
				stickings.enabled = true;
				// StickPosition locks rotation and uses a radius of 20.
				StickPosition centering = weapon.AddComponent<StickPosition>();
				centering.enabled = true;
				centering.lockRotation = true;
				centering.radius = 20;
			}

			if (weapon == MyPool.GetObject("Magisweap2"))
			{
				// Doubles the mace and its curved swing force (x2.5), gives it range 3 and a
				// downward swing.
				weapon.transform.localScale *= 2f;
				melee.curveForce *= 2.5f;
				melee.maxRange = 3f;
				melee.swingDirection = Vector3.down * 1f;
				// Spawns Boombanana through a new MeleeWeaponSpawn. The next line sets the
				// cooldown of the first MeleeWeaponSpawn found on the weapon to 0.5.
				weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = MyPool.GetObject("Boombanana");
				weapon.GetComponentInChildren<MeleeWeaponSpawn>().cd = 0.5f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 100;
				weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -1f;
			}

			if (weapon == MyPool.GetObject("Headlessaxe"))
			{
				// Shrinks the scythe to 0.75, with range 1.25, 200 damage and impact force 500,
				// and an upward swing with 1.5x curve force.
				weapon.transform.localScale *= 0.75f;
				melee.maxRange = 1.25f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 200f;
				weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 500;
				melee.curveForce *= 1.5f;
				melee.swingDirection = Vector3.up * 0.5f;
				// Two MeleeWeaponAddEffect components, one per effect, so each hit applies both
				// the stun carrier and the bleed.
				weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("Headless effect").GetComponentInChildren<UnitEffectBase>();
				weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("bleedingheadless").GetComponentInChildren<UnitEffectBase>();
			}

			if (weapon == MyPool.GetObject("Trail"))
			{
				// Same grab setup as Ghostweap, except that only the meshes are removed, the
				// cooldown is 1 second, and the applied effect is Magistrateeffect (5 second
				// confusion) instead of PossesiveControl.
				foreach (MeshRenderer meshrend in weapon.GetComponentsInChildren<MeshRenderer>())
				{
					UnityEngine.Object.Destroy(meshrend);
				}
				melee.canDealDamageOutSideOfSwing = true;
				melee.internalCooldown = 1f;
				weapon.GetComponentInChildren<CollisionWeapon>().damage = 1f;
				weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -50f;
				weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
				weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("Magistrateeffect").GetComponentInChildren<UnitEffectBase>();
				weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0f;
				weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 5;
				MeleeWeaponStick stickings = weapon.AddComponent<MeleeWeaponStick>();
				stickings.breakForce = 20000f;
				stickings.joint = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().joint;
				stickings.stickEvent = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().stickEvent;
				stickings.otherRigidbody = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().otherRigidbody;
				stickings.downwardsForceOnStuckRig = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
				stickings.fixPositionAmount = (GLoader.GDic["weapons"]["MinoTaurGrab"] as GameObject).GetComponent<MeleeWeaponStick>().fixPositionAmount;
				stickings.hardStick = true;
				stickings.onlyOtherTeam = true;
				stickings.time = 10f;
				stickings.walkBackwardsWhenStuck = false;
				stickings.enabled = true;
				StickPosition centering = weapon.AddComponent<StickPosition>();
				centering.enabled = true;
				centering.lockRotation = true;
				centering.radius = 20;
			}
		}

		// Set projectile behaviors
		public static void SetProjectile(GameObject proj, ProjectileHit projhit, LandfallUnitDatabase db)
        {
			if (proj == MyPool.GetObject("aaaaa"))
			{
				proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = MyPool.GetObject("Magisweap1.5projeffect").GetComponentInChildren<UnitEffectBase>();
			}		
		}

		// Set combat move behaviors and effects
		public static void SetCombatMove(GameObject move, DodgeMove dodge, BlockMove block, SpawnObject spawn, Cost cost, Wings wings, ReaperWings reaper, LandfallUnitDatabase db)
		{

			// Called for each combat move with its optional components, and each block matches one
			// pool entry by identity. For Immortalitymove, the move applies Immortalityeffect to
			// its own unit. That effect loses its own spawner and instead fires
			// Importalityeffectproj, whose spawner brings in Deathteleport2 while keeping the
			// root.
			if (move == MyPool.GetObject("Immortalitymove"))
			{
				GameObject effect = MyPool.GetObject("Immortalityeffect");
				// A very low multiplier (0.015) over a duration of 100 makes this a slow drain on
				// the carrier itself.
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.015f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Importalityeffectproj");
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathteleport2"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				// The effect's own UnitSpawner is destroyed, leaving the projectile's spawner as
				// the one that makes units.
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Importalityeffectproj");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Immortalityeffect").GetComponentInChildren<UnitEffectBase>();
				// Conditions 1 and 2 of the first event both become "number is more than 300". The
				// indexing needs the event to have at least three conditions.
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("1stdeathtransform"))
            {
				// Spawns Deathteleport with a witch poof that follows the unit, after a delay of 3
				// seconds.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathteleport"] as UnitBlueprint;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				move.GetComponentInChildren<SpawnObject>().followMe = true;
				move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 3f;
            }

			if (move == MyPool.GetObject("2nddeathtransform"))
            {
				// Spawns Deathmelee once condition 0 is more than 5. It borrows the dark king
				// transform explosion, and the reaper death explosion's PlayOnAwake and sound for
				// a newly added PlaySoundEffect.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathmelee"] as UnitBlueprint;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 5;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = (GLoader.GDic["moves"]["Move_DarkkingTransform"] as GameObject).GetComponentInChildren<SpawnObject>().objectToSpawn;
				move.AddComponent<PlaySoundEffect>().PlayOnAwake = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().PlayOnAwake;
				move.GetComponentInChildren<PlaySoundEffect>().soundRef = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().soundRef;
			}

			if (move == MyPool.GetObject("3rddeathtransform"))
            {
				// Spawns Deathteleport2 with a witch poof after a delay of 15 seconds, once
				// condition 0 is more than 5.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathteleport2"] as UnitBlueprint;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 5;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 15f;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
			}

			if (move == MyPool.GetObject("4thdeathtransform"))
            {
				// Spawns Deathjudge after only 1.5 seconds, with a following witch poof.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathjudge"] as UnitBlueprint;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				move.GetComponentInChildren<SpawnObject>().followMe = true;
				move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 1.5f;
			}

			if (move == MyPool.GetObject("5thdeathtransform"))
            {
				// Spawns Deathteleport again after 15 seconds, which closes the death cycle.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Deathteleport"] as UnitBlueprint;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				move.GetComponentInChildren<SpawnObject>().followMe = true;
				move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 15f;
			}

			if (move == MyPool.GetObject("Miniturnexp"))
            {
				// Miniturneffect drains at 0.0125 for 100 and keeps its spawner, which makes Soul
				// units with useUnitTeam on, announced by a witch poof.
				GameObject effect = MyPool.GetObject("Miniturneffect");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.0125f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				effect.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				effect.GetComponentInChildren<UnitSpawner>().useRootWeapon = false;
				effect.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = true;
				effect.GetComponentInChildren<UnitSpawner>().useUnitTeam = true;
				effect.GetComponentInChildren<UnitSpawner>().rangedUnitBlueprint = GTool.NamedObjects["Soul"] as UnitBlueprint;
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				// The blast reaches 200 around the Minideath and skips its team and its root. It
				// applies Miniturneffect to each unit caught.
				move.GetComponentInChildren<Explosion>().onlyTeamMates = false;
				move.GetComponentInChildren<Explosion>().onlyRoot = false;
				move.GetComponentInChildren<Explosion>().radius = 200;
				move.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
				move.GetComponentInChildren<Explosion>().ignoreRoot = true;
				move.GetComponentInChildren<ExplosionAddEffect>().EffectPrefab = MyPool.GetObject("Miniturneffect").GetComponentInChildren<UnitEffectBase>();
			}

			// A one-key AnimationCurve returns that key's value at any time, so this flight curve
			// stays at 1.
			if (move == MyPool.GetObject("Soulfly"))
				move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(1000f, 1f));

			// Same single-key pattern, so the flight curve stays at 2.
			if (move == MyPool.GetObject("Deathteleport2fly"))
				move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(30f, 2f));

			if (move == MyPool.GetObject("Deathjudgeteleport2fly"))
				move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(30f, 3f));

			if (move == MyPool.GetObject("Minideathharm"))
			{
				// Minideathharm2 drains at 1.55 for 100 with its spawner removed, and is applied
				// to the Minideath itself under the same "more than 300" conditions.
				GameObject effect = MyPool.GetObject("Minideathharm2");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 1.55f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Minideathharm2").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if(move == MyPool.GetObject("Soulparticles"))
            {
				// Soulparticles2 drains at 0.15 for 100 with its spawner removed, applied under
				// the same pair of rewritten conditions.
				GameObject effect = MyPool.GetObject("Soulparticles2");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.15f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = GLoader.GDic["explosions"]["E_WitchPoof"] as GameObject;
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Soulparticles2").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			// Step 1 of the skeleton links. The self-drain multiplier falls by step (0.5, 0.25,
			// then 0.125 for steps 3 to 5), and each step's projectile spawns the next unit
			// without destroying the root.
			if (move == MyPool.GetObject("Skeletonressurect"))
			{
				GameObject effect = MyPool.GetObject("Undyingeffect");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.5f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Undyingexp");
				// Step 1's projectile spawns Undying Skeleton2.
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undying Skeleton2"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Undyingexp");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Undyingeffect").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("Skeletonressurect2"))
			{
				GameObject effect = MyPool.GetObject("Undyingeffect2");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.25f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Undyingexp2");
				// Step 2's projectile spawns Undying Skeleton3.
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undying Skeleton3"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Undyingexp2");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Undyingeffect2").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("Skeletonressurect3"))
			{
				GameObject effect = MyPool.GetObject("Undyingeffect3");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.125f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Undyingexp3");
				// Step 3's projectile spawns Undying Skeleton4.
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undying Skeleton4"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Undyingexp3");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Undyingeffect3").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("Skeletonressurect4"))
			{
				GameObject effect = MyPool.GetObject("Undyingeffect4");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.125f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Undyingexp4");
				// Step 4's projectile spawns Undying Skeleton5.
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undying Skeleton5"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Undyingexp4");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Undyingeffect4").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("Skeletonressurect5"))
            {
				GameObject effect = MyPool.GetObject("Undyingeffect5");
				effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.125f;
				effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 100f;
				GameObject projectile = MyPool.GetObject("Undyingexp5");
				// Step 5, also used by the necromancer, spawns a Ghost.
				projectile.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Ghost"] as UnitBlueprint;
				projectile.GetComponentInChildren<UnitSpawner>().destroyroot = false;
				UnityEngine.Object.Destroy(effect.GetComponentInChildren<UnitSpawner>());
				effect.GetComponentInChildren<SpawnObject>().objectToSpawn = MyPool.GetObject("Undyingexp5");
				move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = MyPool.GetObject("Undyingeffect5").GetComponentInChildren<UnitEffectBase>();
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 300;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].conditionType = EventCondition.ConditionType.Is_More_Than;
			}

			if (move == MyPool.GetObject("Ghostmove1"))
			{
				// Hover height varies by up to 20 at speed 1.5.
				move.GetComponent<Wings>().heightVariance = 20f;
				move.GetComponent<Wings>().variationSpeed = 1.5f;
			}

			if (move == MyPool.GetObject("Ghostmove2"))
			{
				// Zero flight force and zero scale leave these wings without lift or visuals.
				move.GetComponent<Wings>().flightForce = 0f;
				move.transform.localScale *= 0f;
			}

			if(move == MyPool.GetObject("Ghostmove4"))
            {
				// The bite's collision damage is zeroed. Its VapireBite deals 2 per bite at the
				// hand, at rate 0.1 for up to 1000 bites, in the candle fire push colour and with
				// its sound removed.
				move.GetComponentInChildren<CollisionWeapon>().damage = 0;
				move.GetComponentInChildren<VapireBite>().color = (GLoader.GDic["effects"]["2_E_CandleFirePush"] as GameObject).GetComponentInChildren<DamageOverTimeEffect>().color;
				move.GetComponentInChildren<VapireBite>().targetPoint = VapireBite.TargetPoint.Hand;
				move.GetComponentInChildren<VapireBite>().damage = 2;
				move.GetComponentInChildren<VapireBite>().dist = 0.05f;
				move.GetComponentInChildren<VapireBite>().rate = 0.1f;
				move.GetComponentInChildren<VapireBite>().bites = 1000;
				UnityEngine.Object.Destroy(move.GetComponentInChildren<PlaySoundEffect>());
			}

			// Only a ToggleMagistrateWingsCurve component is added; the hover's own settings stay
			// as they were.
			if (move == MyPool.GetObject("MagisHover"))
				move.AddComponent<ToggleMagistrateWingsCurve>();

			if (move == MyPool.GetObject("MagisSpin"))
			{
				// Doubles the spin force and makes condition 0 "number is more than 2".
				move.GetComponentInChildren<SpinToWinBehaviour>().spinForce *= 2f;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 2;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.Is_More_Than;
			}
			if (move == MyPool.GetObject("MagisTransform"))
			{
				// useHealthOfRootForAmount is turned off, and the spawner makes Undead Magistrate2
				// once condition 0 is more than 5. It borrows the transform explosion and the
				// reaper death sound.
				move.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = false;
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undead Magistrate2"] as UnitBlueprint;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Number;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 5;
				move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.Is_More_Than;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = (GLoader.GDic["moves"]["Move_DarkkingTransform"] as GameObject).GetComponentInChildren<SpawnObject>().objectToSpawn;
				move.AddComponent<PlaySoundEffect>().PlayOnAwake = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().PlayOnAwake;
				move.GetComponentInChildren<PlaySoundEffect>().soundRef = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().soundRef;
			}
			if (move == MyPool.GetObject("MagisTransform2"))
			{
				// Spawns Undead Magistrate after a one second delay, with the same borrowed
				// explosion and sound.
				move.GetComponentInChildren<UnitSpawner>().unitBlueprint = GTool.NamedObjects["Undead Magistrate"] as UnitBlueprint;
				move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 1;
				move.GetComponentInChildren<SpawnObject>().objectToSpawn = (GLoader.GDic["moves"]["Move_DarkkingTransform"] as GameObject).GetComponentInChildren<SpawnObject>().objectToSpawn;
				move.AddComponent<PlaySoundEffect>().PlayOnAwake = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().PlayOnAwake;
				move.GetComponentInChildren<PlaySoundEffect>().soundRef = (GLoader.GDic["explosions"]["E_ReaperDeath"] as GameObject).GetComponentInChildren<PlaySoundEffect>().soundRef;
			}

			if (move == MyPool.GetObject("DeathWings"))
			{
				move.transform.localScale *= 1f;
				// ReaperWings is disabled, and every LineRenderer in the wings is set to 0.2 wide.
				move.GetComponentInChildren<ReaperWings>().enabled = false;
				LineRenderer[] lines = move.GetComponentsInChildren<LineRenderer>();
				for (int i = 0; i < lines.Length; i++)
				{
					lines[i].startWidth = 0.2f;
					lines[i].endWidth = 0.2f;
				}
			}

			if (move == MyPool.GetObject("HeadlessHover"))
			{
				move.transform.localScale *= 0.35f;

				Material wingMaterial = new(Shader.Find("Standard"));
				wingMaterial.SetColor("_Color", new Color(0.996f, 0f, 0f, 0.8f));
				wingMaterial.SetFloat("_Mode", 3.0f);
				wingMaterial.SetInt("_SrcBlend", 5);
				wingMaterial.SetInt("_DstBlend", 10);
				wingMaterial.EnableKeyword("_ALPHABLEND_ON");
				wingMaterial.renderQueue = 3000;

				move.GetComponentInChildren<ReaperWings>().enabled = false;
				LineRenderer[] lines = move.GetComponentsInChildren<LineRenderer>();
				for (int i = 0; i < lines.Length; i++)
				{
					lines[i].startWidth = 0.05f;
					lines[i].endWidth = 0.05f;
					lines[i].material = wingMaterial;
				}
			}

			if (move == MyPool.GetObject("MagisWings"))
			{
				move.transform.localScale *= 0.5f;

				Material wingMaterial = new(Shader.Find("Standard"));
				wingMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f, 0.8f));
				wingMaterial.SetFloat("_Mode", 3.0f);
				wingMaterial.SetInt("_SrcBlend", 5);
				wingMaterial.SetInt("_DstBlend", 10);
				wingMaterial.EnableKeyword("_ALPHABLEND_ON");
				wingMaterial.renderQueue = 3000;

				move.GetComponentInChildren<ReaperWings>().enabled = false;
				LineRenderer[] lines = move.GetComponentsInChildren<LineRenderer>();
				for (int i = 0; i < lines.Length; i++)
				{
					lines[i].startWidth = 0.1f;
					lines[i].endWidth = 0.1f;
					lines[i].material = wingMaterial;
				}
			}
		}

		// Set cloth properties and visual effects
		public static void SetClothes(GameObject cloth, CharacterItem ci, Renderer render, MeshRenderer mesh, SkinnedMeshRenderer skinnedMesh, LandfallUnitDatabase db)
		{

			// Matches garments of three units by identity and gives each set a transparent tint
			// after removing its TeamColor components. Deathjudge's garments get pale cyan at 0.7
			// alpha.
			if (cloth == MyPool.GetObject("deathjudge1") || cloth == MyPool.GetObject("deathjudge2") || cloth == MyPool.GetObject("deathjudge3") || cloth == MyPool.GetObject("deathjudge4"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.15234375f, 0.83203125f, 0.90625f, 0.7f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				foreach (MeshRenderer meshy in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshy.material = alphaTransparentMaterial;
				}
				foreach (SkinnedMeshRenderer meshys in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					meshys.material = alphaTransparentMaterial;
				}
			}

			// Soul garments get the same cyan at 0.6 alpha, matching the SoulUnitbase body.
			if (cloth == MyPool.GetObject("Soul1") || cloth == MyPool.GetObject("Soul2") || cloth == MyPool.GetObject("Soul3") || cloth == MyPool.GetObject("Soul4"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(0.15234375f, 0.83203125f, 0.90625f, 0.6f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				foreach (MeshRenderer meshy in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshy.material = alphaTransparentMaterial;
				}
				foreach (SkinnedMeshRenderer meshys in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					meshys.material = alphaTransparentMaterial;
				}
			}

			// Ghost garments get white at 0.6 alpha, matching the GhostUnitbase body.
			if (cloth == MyPool.GetObject("Ghost1") || cloth == MyPool.GetObject("Ghost2") || cloth == MyPool.GetObject("Ghost3") || cloth == MyPool.GetObject("Ghost4"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material alphaTransparentMaterial = new(Shader.Find("Standard"));
				alphaTransparentMaterial.SetColor("_Color", new Color(1f, 1f, 1f, 0.6f));
				alphaTransparentMaterial.SetFloat("_Mode", 3.0f);
				alphaTransparentMaterial.SetInt("_SrcBlend", 5);
				alphaTransparentMaterial.SetInt("_DstBlend", 10);
				alphaTransparentMaterial.EnableKeyword("_ALPHABLEND_ON");
				alphaTransparentMaterial.renderQueue = 3000;
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.material = alphaTransparentMaterial;
				}
				foreach (MeshRenderer meshy in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshy.material = alphaTransparentMaterial;
				}
				foreach (SkinnedMeshRenderer meshys in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					meshys.material = alphaTransparentMaterial;
				}
			}
		}

		/// <summary>
		/// Receives every game object, but its body only sets the comment string, so it changes
		/// nothing in the game.
		/// </summary>
		public static void SetAllGameObject(GameObject all, LandfallUnitDatabase db)
		{
			comment = "This section is to change all game objects";
		}
		/// <summary>
		/// Written throughout the class as a section divider and never read in this code.
		/// </summary>
		public static string comment;
		public static string mod_name = "More Random Units";

		public static string mod_author = "Example Modder";



		/// <summary>
		/// Only its static method is used. Deriving from MonoBehaviour plays no part in that static
		/// call.
		/// </summary>
		public class CustomSprite : MonoBehaviour
		{
			/// <summary>
			/// Looks the name up among resources embedded in the running assembly, so it must match
			/// the manifest resource name exactly. If nothing matches, the stream is null and
			/// reading its Length throws.
			/// </summary>
			public static Sprite Image2Sprite(string name)
			{
				using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
				{
					// The 4x4 size is a placeholder: LoadImage replaces the texture's size and
					// pixels with those of the decoded PNG or JPG.
					Texture2D texture = new Texture2D(4, 4);
					byte[] bytes = new byte[stream.Length];
					// Length is a long, and the cast to int fits any image under 2 GB.
					stream.Read(bytes, 0, (int)stream.Length);

					texture.LoadImage(bytes);
					// The sprite covers the whole texture with its pivot at the centre (0.5, 0.5).
					// The `using` block disposes the stream once the sprite is built.
					return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				}
			}
		}
	}
}
