using HarmonyLib;
using LorveTia.Functions;
using UnityEngine;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class ProjectilePatch
    {
        [HarmonyPrefix]
        [HarmonyPatch(typeof(Projectile), nameof(Projectile.OnHit))]
        public static void ProjectileOnHit_Prefix(Projectile __instance, Collider collider, Vector3 hitPoint, bool water)
        {
            // if the projectile's owner isn't the local player, return
            if (__instance.m_owner != Player.m_localPlayer)
            {
                return;
            }

            // Only for bows, spears and knives.
            Skills.SkillType skillType = __instance.m_skill;
            // Projectiles from bows, spears and knives are the only ones that can mark a hunt.
            if (skillType != Skills.SkillType.Spears && skillType != Skills.SkillType.Bows && skillType != Skills.SkillType.Knives)
            {
                return;
            }

            // is there a valid selected target for the player.
            GameObject gameObject = collider ? Projectile.FindHitObject(collider) : null;
            IDestructible destructible = gameObject ? gameObject.GetComponent<IDestructible>() : null;

            bool isValidTarget = false;
            if (destructible != null)
            {
                // not a valid target if the projectile can't hit this destructible.
                if (!__instance.IsValidTarget(destructible))
                {
                    return;
                }

                isValidTarget = true;
            }

            Character character = destructible as Character;
            // If the target is prey and is a valid target
            bool isHuntAttack = character && CharacterPatch.IsPrey(character) && isValidTarget && __instance.m_owner != null && __instance.m_owner.IsPlayer();
            // if true, only bows, spears and knives count as a hunting weapon.
            if (isHuntAttack)
            {
                // Repeats the skill test so that a hunt requires a hunting skill even if the check
                // above changes.
                isHuntAttack = skillType switch
                {
                    // true is included in the hunting weapon.
                    Skills.SkillType.Knives => true,
                    Skills.SkillType.Spears => true,
                    Skills.SkillType.Bows => true,
                    _ => false
                };
            }

            if (isHuntAttack)
            {
                // Sets the shared flag that the drop patch reads when the prey dies.
                CharacterPatch.CharRPCDamagePatch.IsHunting = true;
            }
        }
    }
}
