/*
 * Loads one Unity asset bundle embedded in this assembly and pulls the hare, kitten, armor, food,
 * hide, piece and effect prefabs out of it into public static fields. Init must run before
 * RegisterEffectsToZNetScene.Init and RegisterPrefabsToObjectDB.Init, because they read these
 * fields and also load more assets from _hareBundle by name. Some prefabs go through
 * ShaderReplacer.Replace right after loading, and the rest are stored just as they come from the
 * bundle.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace LorveTia.Functions
{
    public static class PrefabSetup
    {
        /// <summary>
        /// Stays loaded after Init so other code can load assets that have no field here, such as
        /// the ragdolls and most of the effects.
        /// </summary>
        public static AssetBundle _hareBundle;
        public static GameObject _brownHare;
        public static GameObject _brownHareKitten;
        public static GameObject _darkGreyHare;
        public static GameObject _darkGreyHareKitten;
        public static GameObject _exoticHare;
        public static GameObject _exoticHareKitten;
        public static GameObject _huntersLapinCape;
        public static GameObject _huntersLapinHood;
        public static GameObject _huntersLapinPants;
        public static GameObject _huntersLapinTunic;
        public static GameObject _nativeHare;
        public static GameObject _nativeHareKitten;
        public static GameObject _whiteHare;
        public static GameObject _whiteHareKitten;
        public static GameObject _brownHareHide;
        public static GameObject _cookedHareMeat;
        public static GameObject _furrBed;
        public static GameObject _greyHareHide;
        public static GameObject _hareKitten;
        public static GameObject _brownHareRug;
        public static GameObject _greyHareRug;
        public static GameObject _whiteHareRug;
        public static GameObject _hareStew;
        public static GameObject _fennetiaTrap;
        public static GameObject _rawHareMeat;
        public static GameObject _whiteHareHide;
        public static GameObject _sfxBirth;
        public static GameObject _vfxBirth;
        public static GameObject _sfxLove;
        public static GameObject _vfxLove;
        public static GameObject _fxDeath;
        public static GameObject _sfxDeath;

        public static void Init()
        {
            // Must come first, because every LoadAsset call below reads from this bundle.
            _hareBundle = GetAssetBundleFromResources("harebundle");
            
            // Each name must match an asset in the bundle exactly, since Unity's LoadAsset returns
            // null for an unknown name and the field is then left null.
            _brownHare = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Brown");
            _brownHareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_BrownKitten");
            _darkGreyHare = _hareBundle.LoadAsset<GameObject>("BOH_Hare_DarkGrey");
            _darkGreyHareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_DarkGreyKitten");
            _exoticHare = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Exotic");
            _exoticHareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_ExoticKitten");
            _huntersLapinCape = _hareBundle.LoadAsset<GameObject>("BOH_HuntersLapinCape");
            // Only the four armor pieces, the furr bed, BOH_Hare_Kitten and the three rugs are
            // passed to ShaderReplacer.Replace. The hares, the coloured kittens, food, hides, the
            // trap and the effects are not.
            ShaderReplacer.Replace(_huntersLapinCape);
            _huntersLapinHood = _hareBundle.LoadAsset<GameObject>("BOH_HuntersLapinHood");
            ShaderReplacer.Replace(_huntersLapinHood);
            _huntersLapinPants = _hareBundle.LoadAsset<GameObject>("BOH_HuntersLapinPants");
            ShaderReplacer.Replace(_huntersLapinPants);
            _huntersLapinTunic = _hareBundle.LoadAsset<GameObject>("BOH_HuntersLapinTunic");
            ShaderReplacer.Replace(_huntersLapinTunic);
            _nativeHare = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Native");
            _nativeHareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_NativeKitten");
            _whiteHare = _hareBundle.LoadAsset<GameObject>("BOH_Hare_White");
            _whiteHareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_WhiteKitten");
            _brownHareHide = _hareBundle.LoadAsset<GameObject>("BOH_BrownHare_Hide");
            _cookedHareMeat = _hareBundle.LoadAsset<GameObject>("BOH_CookedHare_Meat");
            _furrBed = _hareBundle.LoadAsset<GameObject>("BOH_FurrBed");
            ShaderReplacer.Replace(_furrBed);
            _greyHareHide = _hareBundle.LoadAsset<GameObject>("BOH_GreyHare_Hide");
            _hareKitten = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Kitten");
            ShaderReplacer.Replace(_hareKitten);
            _brownHareRug = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Rug_Brown");
            ShaderReplacer.Replace(_brownHareRug);
            _greyHareRug = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Rug_Grey");
            ShaderReplacer.Replace(_greyHareRug);
            _whiteHareRug = _hareBundle.LoadAsset<GameObject>("BOH_Hare_Rug_White");
            ShaderReplacer.Replace(_whiteHareRug);
            _hareStew = _hareBundle.LoadAsset<GameObject>("BOH_HareStew");
            _fennetiaTrap = _hareBundle.LoadAsset<GameObject>("BOH_FennetiaTrap");
            _rawHareMeat = _hareBundle.LoadAsset<GameObject>("BOH_RawHare_Meat");
            _whiteHareHide = _hareBundle.LoadAsset<GameObject>("BOH_WhiteHare_Hide");
            // RegisterEffectsToZNetScene.Init registers these six effect prefabs with ZNetScene
            // through the fields set here.
            _sfxBirth = _hareBundle.LoadAsset<GameObject>("boh_sfx_hare_birth");
            _vfxBirth = _hareBundle.LoadAsset<GameObject>("boh_vfx_hare_birth");
            _sfxLove = _hareBundle.LoadAsset<GameObject>("boh_sfx_hare_love");
            _vfxLove = _hareBundle.LoadAsset<GameObject>("boh_vfx_hare_love");
            _fxDeath = _hareBundle.LoadAsset<GameObject>("boh_fx_hare_death");
            _sfxDeath = _hareBundle.LoadAsset<GameObject>("boh_sfx_hare_death_vocal");
        }

        /// <summary>
        /// Finds the embedded resource by the end of its name and reads it as an asset bundle.
        /// </summary>
        private static AssetBundle GetAssetBundleFromResources(string filename)
        {
            var execAssembly = Assembly.GetExecutingAssembly();

            // Enumerable.Single throws InvalidOperationException when no resource name, or more
            // than one, ends with filename, so the text passed in must match exactly one embedded
            // resource.
            var resourceName = execAssembly.GetManifestResourceNames()
                .Single(str => str.EndsWith(filename));

            // The stream comes from the same assembly that listed the name. The using block
            // disposes it when the method returns.
            using (var stream = execAssembly.GetManifestResourceStream(resourceName))
            {
                return AssetBundle.LoadFromStream(stream);
            }
        }
    }
}
