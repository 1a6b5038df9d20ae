/*
 * Registers the hare mod's sound, visual, ragdoll and trap effect prefabs with the game's
 * ZNetScene by passing each one to Helper.AddClonedObject. Six effects come from fields that
 * PrefabSetup.Init already filled. The ragdolls and the other effects are loaded here from
 * PrefabSetup._hareBundle by name and kept only in locals. So PrefabSetup.Init must run first, or
 * the bundle and those fields are null. Init does nothing when Helper.ZNetSceneAwake() returns
 * false.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public static class RegisterEffectsToZNetScene
    {
        /// <summary>
        /// Reads ZNetScene.instance on every access instead of caching it, so each call sees the
        /// scene instance that is current at that moment.
        /// </summary>
        private static ZNetScene _zNetScene
        {
            get { return ZNetScene.instance; }
        }

        public static void Init()
        {
            // The guard comes before every load and add, so a call made while the check fails
            // registers nothing at all instead of registering only part of the list.
            if (!Helper.ZNetSceneAwake()) { return; }
            // The birth, love and death effects use the fields PrefabSetup.Init set, so they are
            // not loaded again here.
            Helper.AddClonedObject(_zNetScene, PrefabSetup._sfxBirth);
            Helper.AddClonedObject(_zNetScene, PrefabSetup._vfxBirth);
            Helper.AddClonedObject(_zNetScene, PrefabSetup._sfxLove);
            Helper.AddClonedObject(_zNetScene, PrefabSetup._vfxLove);
            Helper.AddClonedObject(_zNetScene, PrefabSetup._fxDeath);
            Helper.AddClonedObject(_zNetScene, PrefabSetup._sfxDeath);

            // One ragdoll for each adult hare colour: brown, dark grey, exotic, native and white.
            // No field holds them, so they are loaded from the bundle again on each call to Init.
            GameObject brownHareRagdoll = PrefabSetup._hareBundle.LoadAsset<GameObject>("BOH_Hare_BrownRagdoll");
            Helper.AddClonedObject(_zNetScene, brownHareRagdoll);
            GameObject darkGreyHareRagdoll = PrefabSetup._hareBundle.LoadAsset<GameObject>("BOH_Hare_DarkGreyRagdoll");
            Helper.AddClonedObject(_zNetScene, darkGreyHareRagdoll);
            GameObject exoticHareRagdoll = PrefabSetup._hareBundle.LoadAsset<GameObject>("BOH_Hare_ExoticRagdoll");
            Helper.AddClonedObject(_zNetScene, exoticHareRagdoll);
            GameObject nativeHareRagdoll = PrefabSetup._hareBundle.LoadAsset<GameObject>("BOH_Hare_NativeRagdoll");
            Helper.AddClonedObject(_zNetScene, nativeHareRagdoll);
            GameObject whiteHareRagdoll = PrefabSetup._hareBundle.LoadAsset<GameObject>("BOH_Hare_WhiteRagdoll");
            Helper.AddClonedObject(_zNetScene, whiteHareRagdoll);

            // Four hare reaction effects (backstab, crit, pet, tamed), then the arm and trigger
            // effects for the trap.
            GameObject hfxBackstab = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_hare_backstab");
            Helper.AddClonedObject(_zNetScene, hfxBackstab);
            GameObject hfxCrit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_hare_crit");
            Helper.AddClonedObject(_zNetScene, hfxCrit);
            GameObject hfxPet = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_hare_pet");
            Helper.AddClonedObject(_zNetScene, hfxPet);
            GameObject hfxTamed = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_hare_tamed");
            Helper.AddClonedObject(_zNetScene, hfxTamed);
            GameObject ofxArm = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_odintrap_arm");
            Helper.AddClonedObject(_zNetScene, ofxArm);
            GameObject ofxTrigger = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_fx_odintrap_trigger");
            Helper.AddClonedObject(_zNetScene, ofxTrigger);

            // Twelve sound prefabs follow, including building-hammer and material sounds along
            // with the hare's own sounds. Each is loaded by its exact asset name, and LoadAsset
            // returns null for a name the bundle does not contain.
            GameObject sfxBonemassHit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_bonemass_hit");
            Helper.AddClonedObject(_zNetScene, sfxBonemassHit);
            GameObject sfxBuildHammerDefault = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_build_hammer_default");
            Helper.AddClonedObject(_zNetScene, sfxBuildHammerDefault);
            GameObject sfxBuildHammerMetal = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_build_hammer_metal");
            Helper.AddClonedObject(_zNetScene, sfxBuildHammerMetal);
            GameObject sfxBuildHammerWood = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_build_hammer_wood");
            Helper.AddClonedObject(_zNetScene, sfxBuildHammerWood);
            GameObject sfxHareAlerted = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_alerted");
            Helper.AddClonedObject(_zNetScene, sfxHareAlerted);
            GameObject sfxHareConsume = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_consume");
            Helper.AddClonedObject(_zNetScene, sfxHareConsume);
            GameObject sfxFootstep = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_footstep_run");
            Helper.AddClonedObject(_zNetScene, sfxFootstep);
            GameObject sfxHit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_hit");
            Helper.AddClonedObject(_zNetScene, sfxHit);
            GameObject sfxIdle = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_idle");
            Helper.AddClonedObject(_zNetScene, sfxIdle);
            GameObject sfxIdleEating = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_hare_idle_eating");
            Helper.AddClonedObject(_zNetScene, sfxIdleEating);
            GameObject sfxMetalBlocked = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_metal_blocked");
            Helper.AddClonedObject(_zNetScene, sfxMetalBlocked);
            GameObject sfxWoodDestroyed = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_sfx_wood_destroyed");
            Helper.AddClonedObject(_zNetScene, sfxWoodDestroyed);

            // Eleven visual effects follow: hits, corpse destruction, water surface, soothing,
            // sawdust and the placement effects for the bed and wood pieces.
            GameObject vfxBloodHit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_bloodhit");
            Helper.AddClonedObject(_zNetScene, vfxBloodHit);
            GameObject vfxCorpseDestruction = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_corpse_destruction_small");
            Helper.AddClonedObject(_zNetScene, vfxCorpseDestruction);
            GameObject vfxHareHit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_hare_hit");
            Helper.AddClonedObject(_zNetScene, vfxHareHit);
            GameObject vfxHareHit01 = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_hare_hit_01");
            Helper.AddClonedObject(_zNetScene, vfxHareHit01);
            GameObject vfxHareSoothed = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_hare_soothed");
            Helper.AddClonedObject(_zNetScene, vfxHareSoothed);
            GameObject vfxHareWaterSurface = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_hare_water_surface");
            Helper.AddClonedObject(_zNetScene, vfxHareWaterSurface);
            GameObject vfxHit = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_hitsparks");
            Helper.AddClonedObject(_zNetScene, vfxHit);
            GameObject vfxPlaceFurrBed = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_place_furrbed");
            Helper.AddClonedObject(_zNetScene, vfxPlaceFurrBed);
            GameObject vfxPlaceWoodPole = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_place_wood_pole");
            Helper.AddClonedObject(_zNetScene, vfxPlaceWoodPole);
            GameObject vfxPlaceWoodWall = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_place_wood_wall");
            Helper.AddClonedObject(_zNetScene, vfxPlaceWoodWall);
            GameObject vfxSawdust = PrefabSetup._hareBundle.LoadAsset<GameObject>("boh_vfx_sawdust");
            Helper.AddClonedObject(_zNetScene, vfxSawdust);
        }
    }
}
