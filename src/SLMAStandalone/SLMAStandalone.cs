/*
 * Provides reflection-based extension helpers and a per-assembly object pool that registers
 * GameObjects in the unit database. The helpers read, write and copy fields and properties by name
 * using BindingFlags -1, which sets every flag bit. Copy failures are logged instead of thrown.
 * UPool keeps one instance per calling assembly, each owning an inactive hidden parent under which
 * added objects are placed. AddObject renames an object, sets its database ID and appends it to
 * one private database list chosen by entity type. RemoveObject takes it out of those lists and
 * destroys it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx;
using Landfall.TABS;
using UnityEngine;

namespace SLMAStandalone
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// The lookup uses typeof(T), the compile-time type, so a field declared only on a derived
        /// class is not found through a base-typed variable. A missing field returns null, which
        /// looks the same as a field holding null.
        /// </summary>
        public static object GetField<T>(this T self, string name) where T : class
        {
            var field = typeof(T).GetField(name, (BindingFlags) (-1));
            if (field != null)
            {
                return field.GetValue(self);
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the field is missing and returns self for chaining. A value of the
        /// wrong type still makes SetValue throw, uncaught.
        /// </summary>
        public static T SetField<T>(this T self, string name, object value) where T : class
        {
            var field = typeof(T).GetField(name, (BindingFlags) (-1));
            if (field != null)
            {
                field.SetValue(self, value);
            }
            return self;
        }

        /// <summary>
        /// Recursively applies the flags to this object and every descendant, depth first.
        /// </summary>
        public static Transform SetHideFlagsChildren(this Transform tf, HideFlags flags = (HideFlags.DontSave))
        {
            if (tf.gameObject != null)
            {
                tf.gameObject.SetHideFlags(flags);
            }
            if (tf.childCount > 0)
            {
                for (var i = 0; i < tf.childCount; i++)
                {
                    tf.GetChild(i).SetHideFlagsChildren(flags);
                }
            }
            return tf;
        }
        
        /// <summary>
        /// Adds a new component of the static type T and copies the source's members into it. It
        /// returns the GameObject, not the component. A base-typed argument therefore adds a
        /// base-typed component.
        /// </summary>
        public static GameObject AddCopiedComponent<T>(this GameObject obj, T componentToCopy) where T: Component
        {
            return obj.AddComponent<T>().DeepCopyOf(componentToCopy).gameObject;
        }

        public static T SetHideFlags<T>(this T obj, HideFlags flags = (HideFlags.DontSave)) where T : UnityEngine.Object
        {
            obj.hideFlags = flags;
            return obj;
        }

        /// <summary>
        /// Values are assigned as-is, so reference-typed fields and properties end up shared by
        /// both objects. Only properties with both a getter and a setter are copied. Each member
        /// that fails is logged and skipped, and the loop continues.
        /// </summary>
        public static T DeepCopyOf<T>(this T self, T from) where T : class
        {
            var fields = typeof(T).GetFields((BindingFlags)(-1));
            foreach (var field in fields)
            {
                try
                {
                    field.SetValue(self, field.GetValue(from));
                }
                catch
                {
                    Debug.Log("[UModLoader] Couldn't DeepCopy a field... :(");
                }
            }
            var properties = typeof(T).GetProperties((BindingFlags)(-1));
            foreach (var property in properties)
            {
                if (property.CanWrite && property.CanRead)
                {
                    try
                    {
                        property.SetValue(self, property.GetValue(from));
                    }
                    catch
                    {
                        Debug.Log("[UModLoader] Couldn't DeepCopy a property... :(");
                    }
                }
            }
            return self;
            
        }

        /// <summary>
        /// Always returns self. A missing field and a failed copy are both only logged.
        /// </summary>
        public static T CopyField<T>(this T self, string name, T from) where T : class
        {
            var field = typeof(T).GetField(name, (BindingFlags) (-1));
            if (field != null)
            {
                try
                {
                    field.SetValue(self, field.GetValue(from));
                    return self;
                }
                catch
                {
                    Debug.Log("[UModLoader] Couldn't CopyField a field... :(");
                    return self;
                }
            }
            Debug.Log("[UModLoader] Couldn't CopyField : a field named '"+name+"' wasn't found");
            return self;
            
        }
        
        /// <summary>
        /// Handles each name independently, so one missing or failing field does not stop the rest.
        /// </summary>
        public static T CopyField<T>(this T self, string[] names, T from) where T : class
        {
        	foreach (var name in names)
        	{
	            var field = typeof(T).GetField(name, (BindingFlags) (-1));
	            if (field != null)
	            {
	                try
	                {
	                    field.SetValue(self, field.GetValue(from));
	                }
	                catch
	                {
	                    Debug.Log("[UModLoader] Couldn't CopyField a field... :(");
	                }
	            }
	            else
	            {
					Debug.Log("[UModLoader] Couldn't CopyField : a field named '"+name+"' wasn't found");
					continue;
				}
			}
            return self;
            
        }

        /// <summary>
        /// An exact key wins. Otherwise every key containing the text is checked, and the last
        /// match in enumeration order is returned. Example with keys "Sword" and "Sword-": "Sword"
        /// returns the exact entry, while "Swo" matches both, logs, and returns whichever came
        /// last. No match returns default(T), which is null for reference types.
        /// </summary>
        public static object GetVal<T>(this Dictionary<string, T> dic, string containsString)
        {
            if (dic.ContainsKey(containsString)) return dic[containsString];
            var num = 0;
            var val = default(T);
            foreach (var pair in dic)
            {
                if (pair.Key.Contains(containsString))
                {
                    val = pair.Value;
                    num++;
                }
            }
            if (num > 1)
            {
                Debug.Log("[UModLoader] Found more than one result in Dictionary.GetVal() : returning the last found.");
            }
            if (num == 0)
            {
                Debug.Log("[UModLoader] Didn't find any key in Dictionary.GetVal() containing : " + containsString);
            }
            return val;
        }
    }
    public class UPool
    {
        /// <summary>
        /// Pools are keyed by assembly and never removed.
        /// </summary>
        private static Dictionary<Assembly, UPool> instances = new Dictionary<Assembly, UPool>();

        /// <summary>
        /// Kept inactive, so every object parented under it is inactive in the hierarchy.
        /// </summary>
        private GameObject daddy;

        /// <summary>
        /// GetCallingAssembly resolves to the assembly of the method reading this property, so code
        /// in different assemblies gets separate pools and name spaces.
        /// </summary>
        public static UPool MyPool
        {
            get
            {
                var assembly = Assembly.GetCallingAssembly();
                if (!instances.ContainsKey(assembly)) instances.Add(assembly, new UPool());
                else if (instances[assembly] == null) instances[assembly] = new UPool();
                return instances[assembly];
            }
        }

        public GameObject Pooler => daddy;

        private Dictionary<string, GameObject> dic = new Dictionary<string, GameObject>();

        /// <summary>
        /// Assigns the new hidden GameObject to daddy and deactivates that same object in one
        /// expression.
        /// </summary>
        private UPool() => (daddy = new GameObject {hideFlags = HideFlags.HideAndDontSave}).SetActive(false);

        /// <summary>
        /// Unknown names are ignored. The object is removed from all five database lists regardless
        /// of its type, and List.Remove is harmless where it is absent. Object.Destroy takes effect
        /// at the end of the frame.
        /// </summary>
        public void RemoveObject(string name)
        {
            if (!dic.ContainsKey(name)) return;
            LandfallUnitDatabase database = LandfallUnitDatabase.GetDatabase();
            foreach (var list in new[] { "CombatMoves", "CharacterProps", "UnitBases", "Weapons", "Projectiles" })
                (database.GetField(list) as List<GameObject>).Remove(dic[name]);
            UnityEngine.Object.Destroy(dic[name]);
            dic.Remove(name);
        }

        /// <summary>
        /// Returns null for a name not in the pool.
        /// </summary>
        public GameObject GetObject(string name)
        {
            GameObject result = null;
            if (dic.ContainsKey(name)) result = dic[name];
            return result;
        }

        public GameObject AddObject(string name, GameObject obj, bool makeCopy = true, HideFlags hideFlags = (HideFlags.DontSave), Sprite icon = null, int id = 0, bool showInEditor = false)
        {
            // The calling assembly will be your mod.
            LandfallUnitDatabase database = LandfallUnitDatabase.GetDatabase();
            // A null or destroyed source returns null before the pool is touched.
            if (!obj) return null;
            // Duplicate names are rejected before any copy is made, so a failed add leaves no
            // orphan instance.
            if (dic.ContainsKey(name)) throw new ArgumentException("An object named '" + name + "' is already in the pool");
            var copy = obj;
            if (obj)
            {
                // With makeCopy false the original object is moved under the inactive parent, and
                // the pool then owns it; RemoveObject will destroy it.
                if (makeCopy)
                    copy = UnityEngine.Object.Instantiate<GameObject>(obj, daddy.transform);
                else
                    copy.transform.SetParent(daddy.transform);
                var dBEntity = copy.GetComponentInChildren<IDatabaseEntity>();
                copy.transform.SetHideFlagsChildren(hideFlags);
                // The GameObject gets an "AssemblyName:name" label. The pool and the entity keep
                // the bare name, which GetObject and RemoveObject also expect.
                copy.name = Assembly.GetCallingAssembly().GetName().Name + ":" + name;
                if (dBEntity != null)
                {
                    var component = dBEntity as CharacterItem;
                    // An id of 0 requests a fresh DatabaseID.NewID(). Any other value, such as
                    // 12345, becomes new DatabaseID(12345).
                    dBEntity.Entity.GUID = id != 0 ? new DatabaseID(id) : DatabaseID.NewID();
                    dBEntity.Entity.Name = name;
                    if (icon) dBEntity.Entity.SpriteIcon = icon;
                    // The Unity bool check is false when the entity is not a CharacterItem, so
                    // only character items get m_showInEditor set.
                    if (component) component.SetField("m_showInEditor", showInEditor);
                    // Only the first matching type, checked in this order, picks a list. The
                    // Contains checks keep each list free of duplicate entries.
                    if (dBEntity is Landfall.TABS.UnitEditor.SpecialAbility)
                    {
                        var combatMoves = database.GetField("CombatMoves") as List<GameObject>;
                        if (!combatMoves.Contains(copy)) combatMoves.Add(copy);
                    }
                    else if (dBEntity is PropItem)
                    {
                        var charaProps = database.GetField("CharacterProps") as List<GameObject>;
                        if (!charaProps.Contains(copy)) charaProps.Add(copy);
                    }
                    else if (dBEntity is Unit)
                    {
                        var unitBases = database.GetField("UnitBases") as List<GameObject>;
                        if (!unitBases.Contains(copy)) unitBases.Add(copy);
                    }
                    else if (dBEntity is WeaponItem)
                    {
                        var weps = database.GetField("Weapons") as List<GameObject>;
                        if (!weps.Contains(copy)) weps.Add(copy);
                    }
                    else if (dBEntity is ProjectileEntity)
                    {
                        var projs = database.GetField("Projectiles") as List<GameObject>;
                        if (!projs.Contains(copy)) projs.Add(copy);
                    }
                }
                dic.Add(name, copy);
            }
            return copy;
        }
    }
}
