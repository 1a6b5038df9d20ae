/*
 * Registers the hare ragdolls, the effect, sound and visual prefabs, and the kitten prefab from
 * the asset bundle so the game can spawn them by name. A few return values are kept in Plugin
 * static fields: _fxDeath, _sfxBirth, _sfxDeath, _sfxLove, _vfxBirth and _vfxLove. The others are
 * only registered. The kitten is also queued for the CustomCreature shader swap. Init must run
 * after the bundle is loaded, and before anything reads those Plugin fields.
 */
using ItemManager;
using PieceManager;

namespace LorveTia.Functions
{
    public static class RegisterPrefabs
    {
        public static void Init()
        {
            // One ragdoll per hare variant, matching the five variants that CreatureSetup
            // initialises.
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_BrownRagdoll");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_DarkGreyRagdoll");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_ExoticRagdoll");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_NativeRagdoll");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_WhiteRagdoll");
            
            // Effect prefabs. Of these, only the death effect is kept in a Plugin field.
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_hare_backstab");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_hare_crit");
            Plugin._fxDeath = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_hare_death");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_hare_pet");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_hare_tamed");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_odintrap_arm");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_fx_odintrap_trigger");

            // Sound prefabs. The birth, death vocal and love sounds are kept in Plugin fields.
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_bonemass_hit");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_build_hammer_default");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_build_hammer_metal");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_build_hammer_wood");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_alerted");
            Plugin._sfxBirth = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_birth");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_consume");
            Plugin._sfxDeath = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_death_vocal");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_footstep_run");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_hit");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_idle");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_idle_eating");
            Plugin._sfxLove = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_hare_love");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_metal_blocked");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_sfx_wood_destroyed");

            // Visual prefabs. The birth and love visuals are kept in Plugin fields.
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_bloodhit");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_corpse_destruction_small");
            Plugin._vfxBirth = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_birth");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_hit");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_hit_01");
            Plugin._vfxLove = PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_love");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_soothed");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hare_water_surface");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_hitsparks");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_place_furrbed");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_place_wood_pole");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_place_wood_wall");
            PrefabManager.RegisterPrefab(Plugin._haresBundle, "boh_vfx_sawdust");

            // The kitten prefab's registration result goes straight into the shader swap, so no
            // reference to it is stored.
            MaterialReplacer.RegisterGameObjectForShaderSwap(PrefabManager.RegisterPrefab(Plugin._haresBundle, "BOH_Hare_Kitten"), MaterialReplacer.ShaderType.CustomCreature);
        }
    }
}
