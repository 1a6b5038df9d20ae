/*
 * Static helpers for running the callbacks queued on Plugin._onZNetSceneAwake, copying a component
 * between GameObjects by reflection, and registering prefabs, items, recipes and hammer pieces in
 * ZNetScene and ObjectDB. The registration methods share one pattern: look up an existing entry,
 * return if one exists and overWrite is false, otherwise remove it, then add the new one.
 * ObjectDBAwake and ZNetSceneAwake report whether those singletons hold entries and resolve a
 * known prefab by name.
 */
using LorveTia.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace LorveTia.Functions
{
    internal static class Helper
    {
        public static void RunZNetSceneAwakeInvoker()
        {
            // GetInvocationList returns the handlers in subscription order; the ?. leaves null
            // when nothing has subscribed.
            Delegate[] invocationList = Plugin._onZNetSceneAwake?.GetInvocationList();

            if (invocationList == null)
            {
                return;
            }

            var usedTargets = new List<Delegate>();
            // Each delegate runs once in subscription order, a handler subscribed twice only once;
            // the outer loop ends after the first full pass.
            while (usedTargets.Count < invocationList.Distinct().Count())
            {
                foreach (Delegate target in invocationList)
                {
                    if (usedTargets.Contains(target))
                    {
                        continue;
                    }

                    // Invoked by reflection with no arguments, so each handler must take none, as
                    // an Action's do; a handler's exception arrives wrapped in
                    // TargetInvocationException and stops the rest.
                    target.Method.Invoke(target.Target, null);
                    usedTargets.Add(target);
                }
            }
        }

        /// <summary>
        /// Object.Destroy takes effect at the end of the current frame, so GetComponent can still
        /// return the component until then.
        /// </summary>
        public static void RemoveComponent(this GameObject target, Type type)
        {
            Component component = target.GetComponent(type);

            if (component != null)
            {
                UnityEngine.Object.Destroy(component);
            }
        }

        public static T ApplyCopyOf<T>(this GameObject target, GameObject source, bool includeBaseFields = false)
            where T : class
        {
            return target.ApplyCopyOf(source, typeof(T), includeBaseFields) as T;
        }

        /// <summary>
        /// Replaces target's component of the given type with a new one, copying writable
        /// properties and then fields by reflection; the generic overload only casts the result.
        /// </summary>
        public static UnityEngine.Object ApplyCopyOf(this GameObject target, GameObject source, Type type,
            bool includeBaseFields = false)
        {
            Component component = target.GetComponent(type);

            if (component != null)
            {
                UnityEngine.Object.Destroy(component);
            }

            // Source must hold such a component on itself or a child; the new component takes its
            // runtime type, so a subclass stays a subclass.
            Component componentInChildren = source.GetComponentInChildren(type);
            component = target.AddComponent(componentInChildren.GetType());

            // By default only members declared on that concrete type are copied; includeBaseFields
            // adds inherited ones, minus those declared by UnityEngine types.
            BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (includeBaseFields)
            {
                flags &= ~BindingFlags.DeclaredOnly;
            }

            try
            {
                PropertyInfo[] properties = componentInChildren.GetType().GetProperties(flags);

                foreach (PropertyInfo propertyInfo in properties)
                {
                    if (includeBaseFields && propertyInfo.DeclaringType != null && propertyInfo.DeclaringType.ToString().Contains("UnityEngine"))
                    {
                        continue;
                    }

                    if (propertyInfo.CanWrite)
                    {
                        try
                        {
                            // A property whose getter or setter throws is skipped on its own; the
                            // others still copy.
                            propertyInfo.SetValue(component, propertyInfo.GetValue(componentInChildren, null), null);
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }

                FieldInfo[] infos = componentInChildren.GetType().GetFields(flags);

                foreach (FieldInfo fieldInfo in infos)
                {
                    if (includeBaseFields && fieldInfo.DeclaringType != null && fieldInfo.DeclaringType.ToString().Contains("UnityEngine"))
                    {
                        continue;
                    }

                    // Reference-type fields end up pointing at the same objects as the source's,
                    // not at copies.
                    fieldInfo.SetValue(component, fieldInfo.GetValue(componentInChildren));
                }

                return component;
            }
            catch
            {
                // A failure while listing or copying stops the remaining copies but still returns
                // the partly filled component.
                return component;
            }
        }

        /// <summary>
        /// Entries are keyed by the stable hash of the object's name, so an object named like an
        /// existing prefab replaces it only when overWrite is true.
        /// </summary>
        public static void AddClonedObject(ZNetScene zNetScene, GameObject gameObject, bool overWrite = true)
        {
            GameObject prefab = zNetScene.GetPrefab(gameObject.name);

            if (prefab != null)
            {
                if (!overWrite)
                {
                    return;
                }

                // The old hash entry must go first, since Dictionary.Add throws on a key that is
                // still present.
                zNetScene.m_prefabs.Remove(prefab);
                zNetScene.m_namedPrefabs.Remove(gameObject.name.GetStableHashCode());
            }

            zNetScene.m_prefabs.Add(gameObject);
            zNetScene.m_namedPrefabs.Add(gameObject.name.GetStableHashCode(), gameObject);
        }

        public static void AddClonedObject(this ObjectDB objectDB, GameObject gameObject, bool overWrite = true)
        {
            GameObject item;

            if ((item = objectDB.GetItemPrefab(gameObject.name)) != null)
            {
                if (!overWrite)
                {
                    return;
                }

                objectDB.m_items.Remove(item);
                objectDB.m_itemByHash.Remove(gameObject.name.GetStableHashCode());
            }

            objectDB.m_items.Add(gameObject);
            objectDB.m_itemByHash.Add(gameObject.name.GetStableHashCode(), gameObject);
        }

        public static void AddRecipe(this ObjectDB objectDB, Recipe recipe, bool overWrite = true)
        {
            if (objectDB.m_recipes.Contains(recipe))
            {
                if (!overWrite)
                {
                    return;
                }

                // Removing and re-adding moves the recipe to the end of m_recipes.
                objectDB.m_recipes.Remove(recipe);
            }

            objectDB.m_recipes.Add(recipe);
        }

        public static bool ObjectDBAwake()
        {
            return ObjectDB.instance != null && ObjectDB.instance.m_items.Count != 0 &&
                   ObjectDB.instance.GetItemPrefab("Wood") != null;
        }

        public static bool ZNetSceneAwake()
        {
            return ZNetScene.instance != null && ZNetScene.instance.m_prefabs.Count != 0 &&
                   ZNetScene.instance.GetPrefab("piece_workbench") != null;
        }

        /// <summary>Adds a GameObject to the hammer's build pieces</summary>
        public static void AddToHammer(this ObjectDB objectDB, GameObject gameObject, bool overWrite = true)
        {
            // Requires an item named Hammer with an ItemDrop; its build piece table is edited in
            // place, and a re-added piece moves to the end of m_pieces.
            PieceTable PT_hammer = objectDB.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;

            if (PT_hammer.m_pieces.Contains(gameObject))
            {
                if (!overWrite)
                {
                    return;
                }

                PT_hammer.m_pieces.Remove(gameObject);
            }

            PT_hammer.m_pieces.Add(gameObject);
        }
    }
}
