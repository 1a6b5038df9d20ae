// Game stand-in: a plain replacement for the game classes the plugin uses, in the global namespace
// as the game has them. Only the members the plugin calls are here, each doing the plainest thing
// the game does there. The methods the plugin patches are public and never inlined, so a Harmony
// patch on them always runs. The game's own content lives in GameContent.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;

public static class StringExtensionMethods
{
    /// <summary>A hash that is the same on every run, used to index prefabs and effects by name.</summary>
    public static int GetStableHashCode(this string str)
    {
        unchecked
        {
            // A single loop over every character; the game's version mixes two running hashes over
            // alternating characters, so the numbers here do not match the game's.
            int hash = 5381;
            foreach (char c in str) hash = hash * 33 ^ c;
            return hash;
        }
    }
}

public class Localization
{
    public static Localization instance { get; } = new Localization();
    private readonly Dictionary<string, string> m_translations = new Dictionary<string, string>();

    /// <summary>
    /// Fixed at English in this stub; the game gives the language the player has chosen.
    /// </summary>
    public string GetSelectedLanguage() => "English";

    public void AddWord(string key, string text) => m_translations[key] = text;

    /// <summary>Replaces each $token with its word; a token without one shows as [token].</summary>
    public string Localize(string text) => Regex.Replace(text, @"\$([\w.]+)",
        m => m_translations.TryGetValue(m.Groups[1].Value, out string word) ? word : "[" + m.Groups[1].Value + "]");
}

public class Heightmap : MonoBehaviour
{
    [Flags]
    public enum Biome { None = 0, Meadows = 1, Swamp = 2, Mountain = 4, BlackForest = 8, Plains = 16, AshLands = 32, DeepNorth = 64, Ocean = 256, Mistlands = 512 }

    [Flags]
    public enum BiomeArea { Edge = 1, Median = 2, Everything = 3 }
}

public class Skills : MonoBehaviour
{
    /// <summary>
    /// A short list numbered in order; the game's enum has more skills and gives some of these,
    /// such as Unarmed and Crossbows, other numbers.
    /// </summary>
    public enum SkillType { None, Swords, Knives, Clubs, Polearms, Spears, Blocking, Axes, Bows, Crossbows, Unarmed }
}

public class EffectList
{
    public EffectData[] m_effectPrefabs = new EffectData[0];

    public class EffectData
    {
        public GameObject m_prefab;
        public bool m_enabled;
        public int m_variant = -1;
    }
}

public class StatusEffect : ScriptableObject
{
    public string m_name = "";
    public string m_tooltip = "";
    public Sprite m_icon;

    public StatusEffect Clone() => (StatusEffect)MemberwiseClone();
}

public class SEMan
{
    private readonly List<StatusEffect> m_statusEffects = new List<StatusEffect>();

    public bool HaveStatusEffect(string name) => GetStatusEffect(name.GetStableHashCode());

    public StatusEffect GetStatusEffect(int nameHash) => m_statusEffects.FirstOrDefault(se => se.name.GetStableHashCode() == nameHash);

    /// <summary>Adds a copy of the effect, unless one of that name is active.</summary>
    public StatusEffect AddStatusEffect(StatusEffect statusEffect)
    {
        StatusEffect active = GetStatusEffect(statusEffect.name.GetStableHashCode());
        if (active) return active;
        active = statusEffect.Clone();
        m_statusEffects.Add(active);
        return active;
    }

    public StatusEffect AddStatusEffect(int nameHash) => Internal_AddStatusEffect(nameHash);

    /// <summary>Adds the item database's effect of that name hash.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StatusEffect Internal_AddStatusEffect(int nameHash, bool resetTime = false, int itemLevel = 0, float skillLevel = 0f)
    {
        StatusEffect statusEffect = ObjectDB.instance.GetStatusEffect(nameHash);
        return statusEffect ? AddStatusEffect(statusEffect) : null;
    }

    public bool RemoveStatusEffect(int nameHash) => m_statusEffects.Remove(GetStatusEffect(nameHash));
}

public class HitData
{
    public float m_damage;
    public Character m_attacker;

    public Character GetAttacker() => m_attacker;
}

public interface IDestructible
{
    void Damage(HitData hit);
}

public class Character : MonoBehaviour, IDestructible
{
    public enum Faction { Players, AnimalsVeg, ForestMonsters, Undead, Boss }

    /// <summary>The characters alive in the world.</summary>
    public static readonly List<Character> s_characters = new List<Character>();

    public string m_name = "";
    public Faction m_faction = Faction.AnimalsVeg;
    public bool m_boss;
    public float m_health = 10f;
    public float m_runSpeed = 7f;
    public int m_level = 1;
    public Transform m_eye;
    public EffectList m_deathEffects = new EffectList();
    private float m_damageTaken;
    private bool m_tamed;
    private SEMan m_seman;

    protected virtual void Awake() => s_characters.Add(this);
    protected virtual void OnDestroy() => s_characters.Remove(this);
    private void FixedUpdate() => CustomFixedUpdate(0.02f);

    /// <summary>One physics step of the character: its health regenerates a little.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CustomFixedUpdate(float fixedDeltaTime) => m_damageTaken = Math.Max(0f, m_damageTaken - fixedDeltaTime);

    public void Damage(HitData hit) => RPC_Damage(0L, hit);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RPC_Damage(long sender, HitData hit) => m_damageTaken += hit.m_damage;

    public virtual bool IsPlayer() => false;
    public bool IsBoss() => m_boss;
    public bool IsTamed() => m_tamed;
    public void SetTamed(bool tamed) => m_tamed = tamed;
    public int GetLevel() => m_level;
    public SEMan GetSEMan() => m_seman ??= new SEMan();
}

public class Humanoid : Character
{
    public ItemDrop.ItemData m_rightItem;
    public ItemDrop.ItemData m_leftItem;
    public ItemDrop.ItemData m_helmetItem;
    public ItemDrop.ItemData m_chestItem;
    public ItemDrop.ItemData m_legItem;
    public ItemDrop.ItemData m_shoulderItem;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CustomFixedUpdate(float fixedDeltaTime) => base.CustomFixedUpdate(fixedDeltaTime);

    public ItemDrop.ItemData GetCurrentWeapon() => m_rightItem ?? m_leftItem;

    /// <summary>Puts the item in its slot; a complete set then puts the set's effect on.</summary>
    public bool EquipItem(ItemDrop.ItemData item)
    {
        switch (item.m_shared.m_itemType)
        {
            case ItemDrop.ItemData.ItemType.Helmet: m_helmetItem = item; break;
            case ItemDrop.ItemData.ItemType.Chest: m_chestItem = item; break;
            case ItemDrop.ItemData.ItemType.Legs: m_legItem = item; break;
            case ItemDrop.ItemData.ItemType.Shoulder: m_shoulderItem = item; break;
            case ItemDrop.ItemData.ItemType.Bow: m_leftItem = item; break;
            // Shields fall to this default and go to the right hand here; the game puts shields in
            // the left hand.
            default: m_rightItem = item; break;
        }

        ItemDrop.ItemData[] worn = new[] { m_rightItem, m_leftItem, m_helmetItem, m_chestItem, m_legItem, m_shoulderItem }.Where(i => i != null).ToArray();
        foreach (ItemDrop.ItemData.SharedData shared in worn.Select(i => i.m_shared))
        {
            if (shared.m_setStatusEffect && worn.Count(i => i.m_shared.m_setName == shared.m_setName) >= shared.m_setSize)
            {
                GetSEMan().AddStatusEffect(shared.m_setStatusEffect);
            }
        }
        return true;
    }
}

public class Player : Humanoid
{
    public static Player m_localPlayer;
    public static readonly List<Player> s_players = new List<Player>();

    public Player() => m_faction = Faction.Players;

    protected override void Awake()
    {
        base.Awake();
        s_players.Add(this);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        s_players.Remove(this);
    }

    public override bool IsPlayer() => true;

    /// <summary>Puts Cold on the player while the environment is cold, and takes it off after.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateEnvStatusEffects(float dt)
    {
        // Only Cold is handled in this stub; the game's method also sets effects such as Freezing,
        // Wet, Shelter and Resting.
        if (EnvMan.instance.IsCold()) GetSEMan().AddStatusEffect("Cold".GetStableHashCode());
        else GetSEMan().RemoveStatusEffect("Cold".GetStableHashCode());
    }
}

public class EnvMan : MonoBehaviour
{
    public static EnvMan instance { get; private set; }
    public bool m_isCold;

    private void Awake() => instance = this;
    public bool IsCold() => m_isCold;
}

public class ZNet : MonoBehaviour
{
    public static ZNet instance { get; private set; }

    private void Awake() => instance = this;
    public int GetNrOfPlayers() => Player.s_players.Count;
}

public class BaseAI : MonoBehaviour
{
    public float m_viewRange = 50f;
    private bool m_alerted;

    /// <summary>The nearest living character of another faction, wherever it is.</summary>
    public Character FindEnemy()
    {
        Character self = GetComponent<Character>();
        // Any character of another faction counts, however far away; the game's search keeps to
        // enemies the AI can sense.
        return Character.s_characters.Where(c => c != self && c.m_faction != self.m_faction)
            .OrderBy(c => Vector3.Distance(transform.position, c.transform.position)).FirstOrDefault();
    }

    public bool CanSenseTarget(Character target) => Vector3.Distance(transform.position, target.transform.position) <= m_viewRange;
    public void Alert() => SetAlerted(true);
    public void SetAlerted(bool alert) => m_alerted = alert;
    public bool IsAlerted() => m_alerted;
}

public class AnimalAI : BaseAI { }

public class MonsterAI : BaseAI
{
    public List<ItemDrop> m_consumeItems = new List<ItemDrop>();
    public bool m_attackPlayerObjects = true;
}

public class Tameable : MonoBehaviour
{
    public bool m_commandable;
}

public class Procreation : MonoBehaviour
{
    public GameObject m_offspring;
    public EffectList m_birthEffects = new EffectList();
    public EffectList m_loveEffects = new EffectList();
}

public class Growup : MonoBehaviour
{
    public GameObject m_grownPrefab;
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();

        public Sprite GetIcon() => m_shared.m_icons.FirstOrDefault();

        public enum ItemType { None, Material, Consumable, OneHandedWeapon, Bow, Shield, Helmet, Chest, Legs, Shoulder, TwoHandedWeapon, Tool }

        public class SharedData
        {
            public string m_name = "";
            public ItemType m_itemType;
            public Sprite[] m_icons = new Sprite[0];
            public float m_food;
            public float m_foodStamina;
            public float m_foodEitr;
            public float m_foodBurnTime;
            public float m_foodRegen;
            public string m_setName = "";
            public int m_setSize;
            public StatusEffect m_setStatusEffect;
            public PieceTable m_buildPieces;
        }
    }
}

public class PieceTable : MonoBehaviour
{
    public List<GameObject> m_pieces = new List<GameObject>();
}

public class CraftingStation : MonoBehaviour { }

public class Piece : MonoBehaviour
{
    public CraftingStation m_craftingStation;
    public Requirement[] m_resources = new Requirement[0];

    public class Requirement
    {
        public ItemDrop m_resItem;
        public int m_amount = 1;
        public int m_extraAmountOnlyOneIngredient;
        public int m_amountPerLevel = 1;
        public bool m_recover = true;
    }
}

public class Recipe : ScriptableObject
{
    public ItemDrop m_item;
    public int m_amount = 1;
    public bool m_enabled = true;
    public float m_qualityResultAmountMultiplier = 1f;
    public CraftingStation m_craftingStation;
    public CraftingStation m_repairStation;
    public int m_minStationLevel = 1;
    public bool m_requireOnlyOneIngredient;
    public Piece.Requirement[] m_resources = new Piece.Requirement[0];
}

public class CookingStation : MonoBehaviour
{
    public List<ItemConversion> m_conversion = new List<ItemConversion>();

    public class ItemConversion
    {
        public ItemDrop m_from;
        public ItemDrop m_to;
        public float m_cookTime = 10f;
    }
}

public class CharacterDrop : MonoBehaviour
{
    public List<Drop> m_drops = new List<Drop>();
    public Character m_character;

    private void Awake() => m_character = GetComponent<Character>();

    /// <summary>Rolls each drop: its chance, an amount from min up to max (max left out), both
    /// doubled per level above 1 where the drop scales with level; one-per-player drops give the
    /// number of players.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<KeyValuePair<GameObject, int>> GenerateDropList()
    {
        List<KeyValuePair<GameObject, int>> drops = new List<KeyValuePair<GameObject, int>>();
        int levelMultiplier = m_character ? Mathf.Max(1, (int)Mathf.Pow(2f, m_character.GetLevel() - 1)) : 1;
        foreach (Drop drop in m_drops.Where(d => d.m_prefab))
        {
            int scale = drop.m_levelMultiplier ? levelMultiplier : 1;
            if (UnityEngine.Random.value > drop.m_chance * scale) continue;
            int amount = drop.m_onePerPlayer ? ZNet.instance.GetNrOfPlayers() : UnityEngine.Random.Range(drop.m_amountMin, drop.m_amountMax) * scale;
            if (amount > 0) drops.Add(new KeyValuePair<GameObject, int>(drop.m_prefab, amount));
        }
        return drops;
    }

    public class Drop
    {
        public GameObject m_prefab;
        public int m_amountMin = 1;
        public int m_amountMax = 1;
        public float m_chance = 1f;
        public bool m_onePerPlayer;
        public bool m_levelMultiplier = true;
        public bool m_dontScale;
    }
}

public class Projectile : MonoBehaviour
{
    public Character m_owner;
    public Skills.SkillType m_skill;
    public float m_damage = 10f;

    /// <summary>Damages what the projectile hit, where that is a valid target.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHit(Collider collider, Vector3 hitPoint, bool water, Vector3 normal)
    {
        GameObject hitObject = collider ? FindHitObject(collider) : null;
        IDestructible destructible = hitObject ? hitObject.GetComponent<IDestructible>() : null;
        if (destructible != null && IsValidTarget(destructible))
        {
            destructible.Damage(new HitData { m_damage = m_damage, m_attacker = m_owner });
        }
    }

    /// <summary>
    /// Takes the collider's own object; the game searches the collider's parents for the object
    /// that was hit, so a hit on a child collider reaches its owner.
    /// </summary>
    public static GameObject FindHitObject(Collider collider) => collider.gameObject;

    /// <summary>Anything but the one who shot it.</summary>
    public bool IsValidTarget(IDestructible destructible) => !(destructible is Character character) || character != m_owner;
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance { get; private set; }
    public List<GameObject> m_prefabs = new List<GameObject>(GameContent.ScenePrefabs);
    public Dictionary<int, GameObject> m_namedPrefabs = new Dictionary<int, GameObject>();

    /// <summary>Indexes the scene's prefabs by the hash of their names.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        instance = this;
        foreach (GameObject prefab in m_prefabs) m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
    }

    public GameObject GetPrefab(string name) => GetPrefab(name.GetStableHashCode());
    public GameObject GetPrefab(int hash) => m_namedPrefabs.TryGetValue(hash, out GameObject prefab) ? prefab : null;
}

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance { get; private set; }
    public List<GameObject> m_items = new List<GameObject>(GameContent.Items);
    public List<Recipe> m_recipes = new List<Recipe>();
    public List<StatusEffect> m_StatusEffects = new List<StatusEffect>(GameContent.StatusEffects);
    public Dictionary<int, GameObject> m_itemByHash = new Dictionary<int, GameObject>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        instance = this;
        UpdateItemHashes();
    }

    /// <summary>Takes the other database's items, recipes and effects.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyOtherDB(ObjectDB other)
    {
        m_items = new List<GameObject>(other.m_items);
        m_recipes = new List<Recipe>(other.m_recipes);
        m_StatusEffects = new List<StatusEffect>(other.m_StatusEffects);
        UpdateItemHashes();
    }

    public void UpdateItemHashes()
    {
        m_itemByHash.Clear();
        foreach (GameObject item in m_items) m_itemByHash[item.name.GetStableHashCode()] = item;
    }

    public GameObject GetItemPrefab(string name) => m_itemByHash.TryGetValue(name.GetStableHashCode(), out GameObject item) ? item : null;
    public StatusEffect GetStatusEffect(int nameHash) => m_StatusEffects.FirstOrDefault(se => se.name.GetStableHashCode() == nameHash);
}

public class SpawnSystemList : MonoBehaviour
{
    public List<SpawnSystem.SpawnData> m_spawners = new List<SpawnSystem.SpawnData>();
}

public class SpawnSystem : MonoBehaviour
{
    public List<SpawnSystemList> m_spawnLists = new List<SpawnSystemList>();

    /// <summary>Gathers the world's spawn lists.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateSpawnList()
    {
        m_spawnLists.Clear();
        m_spawnLists.AddRange(GameContent.SpawnLists);
    }

    public class SpawnData
    {
        public string m_name = "";
        public bool m_enabled = true;
        public GameObject m_prefab;
        public Heightmap.Biome m_biome;
        public Heightmap.BiomeArea m_biomeArea = Heightmap.BiomeArea.Everything;
        public int m_maxSpawned = 1;
        public float m_spawnInterval = 4f;
        public float m_spawnChance = 100f;
        public float m_spawnDistance = 10f;
        public string m_requiredGlobalKey = "";
        public int m_groupSizeMin = 1;
        public int m_groupSizeMax = 1;
        public float m_groupRadius = 3f;
        public bool m_spawnAtDay = true;
        public bool m_spawnAtNight = true;
        public float m_minAltitude = -1000f;
        public float m_maxAltitude = 1000f;
        public float m_minTilt;
        public float m_maxTilt = 35f;
        public bool m_inForest = true;
        public bool m_outsideForest = true;
        public bool m_huntPlayer;
        public float m_groundOffset = 0.5f;
        public int m_maxLevel = 1;
        public int m_minLevel = 1;
        public float m_overrideLevelupChance = -1f;
        public float m_levelUpMinCenterDistance;
    }
}
