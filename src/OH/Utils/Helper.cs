/*
 * Static helpers for setup: running the collected ZNetScene-awake callbacks, removing or replacing
 * components on prefabs, and reading a creature's localized name. ApplyCopyOf is how HareSetup
 * clones AI, taming, breeding and humanoid components from a source prefab onto the hare. It
 * destroys any existing component of the type, adds one of the source's runtime type and copies
 * members across by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorveTia.OH.Managers;
using UnityEngine;

namespace LorveTia.OH.Utils
{
    internal static class Helper
    {
        #region gameobjects

        /// <summary>
        /// Runs each handler subscribed to onZNetSceneAwake once, by reflection, in subscription
        /// order, a handler subscribed twice only once. The list is captured first, so handlers
        /// added during the run are not called.
        /// </summary>
        public static void RunZNetSceneAwakeInvoker()
        {
            // The null-conditional leaves tmp null when nothing is subscribed, and the method then
            // returns.
            Delegate[] tmp = Plugin.onZNetSceneAwake?.GetInvocationList();

            if (tmp is null)
            {
                return;
            }

            List<Delegate> finishedInvokes = new List<Delegate>();

            // Each pass invokes every delegate not yet finished, so the loop ends after the first
            // pass. Distinct and Contains use delegate equality, so a repeated subscription counts
            // once.
            while (finishedInvokes.Count < tmp.Distinct().Count())
            {
                foreach (Delegate action in tmp)
                {
                    if (!finishedInvokes.Contains(action))
                    {
                        // MethodInfo.Invoke passes no arguments, so handlers must take none. An
                        // exception from one surfaces as TargetInvocationException, and the rest
                        // are not run.
                        action.Method.Invoke(action.Target, null);
                        finishedInvokes.Add(action);
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first component of the given type. Unity's Destroy takes effect at the
        /// end of the frame, so GetComponent can still return the component right after.
        /// </summary>
        public static void RemoveComponent(this GameObject target, Type type)
        {
            var component = target.GetComponent(type);

            if (component != null)
            {
                UnityEngine.Object.Destroy(component);
            }
        }
        public static T ApplyCopyOf<T>(this GameObject target, GameObject source, bool includeBaseFields = false) where T : class
        {
            return target.ApplyCopyOf(source, typeof(T), includeBaseFields) as T;
        }

        public static UnityEngine.Object ApplyCopyOf(this GameObject target, GameObject source, Type type, bool includeBaseFields = false)
        {
            var oldComponent = target.GetComponent(type);

            if (oldComponent != null)
            {
                UnityEngine.Object.Destroy(oldComponent);
            }

            // GetComponentInChildren searches the source object and its children. The new
            // component takes the found component's runtime type, which may be a subclass of type.
            Component sourceComponent = source.GetComponentInChildren(type);
            Component newComponent = target.AddComponent(sourceComponent.GetType());

            // By default only members declared on that exact runtime type are copied, and
            // inherited ones keep the values AddComponent gave them. includeBaseFields widens this
            // to base classes but skips members declared on UnityEngine types.
            BindingFlags fieldBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

            if (includeBaseFields)
            {
                fieldBindingFlags &= ~BindingFlags.DeclaredOnly;
            }

            try
            {
                #region Properties
                foreach (var property in sourceComponent.GetType().GetProperties(fieldBindingFlags))
                {
                    if (includeBaseFields && property.DeclaringType != null)
                    {
                        // Filter out unity base fields
                        if (property.DeclaringType.ToString().Contains("UnityEngine"))
                        {
                            continue;
                        }
                    }

                    if (!property.CanWrite)
                    {
                        continue;
                    }

                    try
                    {
                        // A property whose getter or setter throws is skipped, and copying goes
                        // on.
                        property.SetValue(newComponent, property.GetValue(sourceComponent, null), null);
                    }
                    catch
                    {
                        // ignored
                    }
                }
                #endregion

                #region Fields
                foreach (var field in sourceComponent.GetType().GetFields(fieldBindingFlags))
                {
                    if (includeBaseFields && field.DeclaringType != null)
                    {
                        // Filter out unity base fields
                        if (field.DeclaringType.ToString().Contains("UnityEngine"))
                        {
                            continue;
                        }
                    }

                    // Reference-type fields are assigned, not cloned, so lists and objects end up
                    // shared with the source component. A throwing field falls to the outer catch,
                    // which returns the component with the remaining fields not copied.
                    field.SetValue(newComponent, field.GetValue(sourceComponent));
                }
                #endregion

                return newComponent;
            }
            catch
            {
                return newComponent;
            }
        }

        public static string GetLocalName(CreatureManager.Creature creature)
        {
            // Localizes the prefab's Character name token and trims surrounding whitespace.
            var name = creature.Prefab.GetComponent<Character>().m_name;
            return Localization.instance.Localize(name).Trim();
        }

        #endregion
    }
}
