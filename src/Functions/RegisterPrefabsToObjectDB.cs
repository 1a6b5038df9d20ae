/*
 * Adds the armor set, hare meats, stew and hides to the game's ObjectDB, and gives the four armor
 * pieces one shared set-bonus status effect. Init returns at once unless Helper.ObjectDBAwake() is
 * true. It reads its prefabs from PrefabSetup, so PrefabSetup.Init must run first.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public static class RegisterPrefabsToObjectDB
    {
        private static ObjectDB _objectDB
        {
            get { return ObjectDB.instance; }
        }

        public static void Init()
        {
            if (!Helper.ObjectDBAwake()) { return; }
            HunterLapinSet();
            Helper.AddClonedObject(_objectDB, PrefabSetup._cookedHareMeat);
            // Food values are set on the ItemDrop of PrefabSetup's prefab. The raw meat and the
            // hides get no FoodStats call.
            FoodStats.CookedHareMeat(PrefabSetup._cookedHareMeat.GetComponent<ItemDrop>());
            Helper.AddClonedObject(_objectDB, PrefabSetup._rawHareMeat);
            Helper.AddClonedObject(_objectDB, PrefabSetup._hareStew);
            FoodStats.HareStew(PrefabSetup._hareStew.GetComponent<ItemDrop>());
            Helper.AddClonedObject(_objectDB, PrefabSetup._brownHareHide);
            Helper.AddClonedObject(_objectDB, PrefabSetup._greyHareHide);
            Helper.AddClonedObject(_objectDB, PrefabSetup._whiteHareHide);
        }

        private static void HunterLapinSet()
        {
            Helper.AddClonedObject(_objectDB, PrefabSetup._huntersLapinHood);
            ItemDrop.ItemData pieceHat = PrefabSetup._huntersLapinHood.GetComponent<ItemDrop>().m_itemData;

            //Status Effects
            SE_HuntersInstinct statusEffect = ScriptableObject.CreateInstance<SE_HuntersInstinct>();
            // Each call creates one SE_HuntersInstinct, which all four pieces share. It shows the
            // hood's icon.
            statusEffect.m_icon = pieceHat.GetIcon();
            // SettingChanged fires only on later changes, so each handler is paired with an
            // immediate SetChance or SetBonus call that applies the current value now. The lambdas
            // then keep the shared effect updated while the game runs.
            Plugin._dropChance.SettingChanged += (a, c) => { statusEffect.SetChance(Plugin._dropChance.Value); };
            statusEffect.SetChance(Plugin._dropChance.Value);
            Plugin._dropBonus.SettingChanged += (a, c) => { statusEffect.SetBonus(Plugin._dropBonus.Value); };
            statusEffect.SetBonus(Plugin._dropBonus.Value);
            pieceHat.m_shared.m_setStatusEffect = statusEffect;

            RegisterStatusEffects(pieceHat.m_shared.m_setStatusEffect);

            Helper.AddClonedObject(_objectDB, PrefabSetup._huntersLapinTunic);
            ItemDrop.ItemData pieceTunic = PrefabSetup._huntersLapinTunic.GetComponent<ItemDrop>().m_itemData;
            // Assigning the same instance to every piece means all four set-bonus fields point to
            // one object.
            pieceTunic.m_shared.m_setStatusEffect = statusEffect;
            RegisterStatusEffects(pieceTunic.m_shared.m_setStatusEffect);

            Helper.AddClonedObject(_objectDB, PrefabSetup._huntersLapinPants);
            ItemDrop.ItemData piecePants = PrefabSetup._huntersLapinPants.GetComponent<ItemDrop>().m_itemData;
            piecePants.m_shared.m_setStatusEffect = statusEffect;
            RegisterStatusEffects(piecePants.m_shared.m_setStatusEffect);

            Helper.AddClonedObject(_objectDB, PrefabSetup._huntersLapinCape);
            ItemDrop.ItemData pieceCape = PrefabSetup._huntersLapinCape.GetComponent<ItemDrop>().m_itemData;
            pieceCape.m_shared.m_setStatusEffect = statusEffect;
            RegisterStatusEffects(pieceCape.m_shared.m_setStatusEffect);
        }

        private static void RegisterStatusEffects(StatusEffect statusEffect)
        {
            if (statusEffect != null)
            {
                // Looks the effect up by the stable hash of its name and adds it only when it is
                // absent. The hood's call adds the shared effect, and the tunic, pants and cape
                // calls find it and skip it, so it is added once.
                if (!_objectDB.GetStatusEffect(statusEffect.name.GetStableHashCode()))
                {
                    _objectDB.m_StatusEffects.Add(statusEffect);
                }
            }
        }
    }
}
