/*
 * Scans every loaded GameObject and UnitBlueprint once when this component wakes, passing each one
 * to UManager handlers chosen by the components it carries. All calls share one unit database,
 * which UManager.Init receives before any handler runs.
 */
using Landfall.TABS;
using UnityEngine;
namespace UMT
{
    public class Main : MonoBehaviour
    {
        public LandfallUnitDatabase Database;

        public void Awake()
        {
            Debug.Log("Loading" + UManager.mod_name);
            LandfallUnitDatabase unitDatabase = LandfallUnitDatabase.GetDatabase();
            GLoader.GetInstance();
            UManager.Init(unitDatabase);
            // FindObjectsOfTypeAll also returns inactive objects and loaded assets such as
            // prefabs, not just objects in the scene.
            GameObject[] objs = Resources.FindObjectsOfTypeAll<GameObject>();
            for (int i = 0; i < objs.Length; i++)
            {
                // The checks are independent, so an object with several matching components goes
                // to several handlers; GetComponent yields null for absent components, and those
                // nulls are passed on as they are.
                if (objs[i].GetComponent<Explosion>()) UManager.SetExplosion(objs[i]);
                if (objs[i].GetComponent<WeaponItem>()) UManager.SetWeapon(objs[i], objs[i].GetComponent<HoldingHandler.HandType>(), objs[i].GetComponent<Landfall.TABS.Team>(), objs[i].GetComponent<Landfall.TABS.Unit>(), objs[i].GetComponent<MeleeWeapon>(), objs[i].GetComponent<RangeWeapon>(), unitDatabase);
                if (objs[i].GetComponent<ProjectileHit>()) UManager.SetProjectile(objs[i], objs[i].GetComponent<ProjectileHit>(), unitDatabase);
                if (objs[i].GetComponent<PlaySoundEffect>()) UManager.SetEffects(objs[i]);
                if (objs[i].GetComponent<Unit>()) UManager.SetUnits(objs[i].GetComponent<Unit>(), unitDatabase);
                // SpawnObject is searched on the object and its children, unlike the other
                // lookups.
                if (objs[i].GetComponent<Landfall.TABS.UnitEditor.SpecialAbility>()) UManager.SetCombatMove(objs[i], objs[i].GetComponent<DodgeMove>(), objs[i].GetComponent<BlockMove>(), objs[i].GetComponentInChildren<SpawnObject>(), objs[i].GetComponent<Cost>(), objs[i].GetComponent<Wings>(), objs[i].GetComponent<ReaperWings>(), unitDatabase);
                if (objs[i].GetComponent<PropItem>()) UManager.SetClothes(objs[i], objs[i].GetComponent<CharacterItem>(), objs[i].GetComponent<Renderer>(), objs[i].GetComponent<MeshRenderer>(), objs[i].GetComponent<SkinnedMeshRenderer>(), unitDatabase);
                // Runs for every object, whether or not any check above matched.
                UManager.SetAllGameObject(objs[i], unitDatabase);
                
            }
            // Blueprints are handled only after all GameObjects.
            foreach (UnitBlueprint ub in Resources.FindObjectsOfTypeAll<UnitBlueprint>())
            {
                UManager.SetBlueprint(ub, unitDatabase);   
            }

            Debug.Log("Successfully loaded"+ UManager.mod_name);
        }
    }
}
