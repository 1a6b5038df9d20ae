// The host's part: loads the plugin as the loader does, wakes the game's scene and item
// database, updates one spawn system, and prints what the plugin put there.
using System;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using UnityEngine;

// Sets where config files go, loads the plugins of the assembly holding LorveTia.Plugin as the
// loader would, then wakes the scene, the item database and one spawn system and prints what each
// of them holds. The config path must be set before LoadPlugins, because each plugin's base
// constructor opens its config file there. The three game components are added only after the
// plugins exist, so the plugin is already loaded when their Awake runs on AddComponent;
// UpdateSpawnList is likewise called after. Everything from there on only reads the objects and
// writes to the console.
Paths.ConfigPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine("BepInEx", "config"));
Chainloader.LoadPlugins(typeof(LorveTia.Plugin).Assembly);

ZNetScene scene = new GameObject("_NetScene").AddComponent<ZNetScene>();
ObjectDB objectDB = new GameObject("_GameMain").AddComponent<ObjectDB>();
SpawnSystem spawnSystem = new GameObject("_SpawnSystem").AddComponent<SpawnSystem>();
spawnSystem.UpdateSpawnList();

// Unity's bool test on a component treats a null or destroyed one as false, so any missing
// reference prints as a dash instead of throwing.
string Name(Component component) => component ? component.name : "-";
// Each requirement becomes one comma-separated entry: an item named X with amount 2, per-level 1
// and no recovery prints "X x2 (+1/level) (not recovered)", while a per-level amount of 0 leaves
// out the bracket.
string Costs(Piece.Requirement[] resources) => string.Join(", ", resources.Select(r => $"{Name(r.m_resItem)} x{r.m_amount}"
    + (r.m_amountPerLevel > 0 ? $" (+{r.m_amountPerLevel}/level)" : "") + (r.m_recover ? "" : " (not recovered)")));

Console.WriteLine($"\nConfig file: {Path.Combine(Paths.ConfigPath, "seltetor.LorveTia.cfg")}");
Console.WriteLine("\nScene prefabs added by the plugin:");
// ZNetScene starts from GameContent.ScenePrefabs, so only prefabs missing from that list are
// counted as the plugin's.
foreach (GameObject prefab in scene.m_prefabs.Where(p => !GameContent.ScenePrefabs.Contains(p)))
{
    Humanoid hare = prefab.GetComponent<Humanoid>();
    // A prefab with a Humanoid must also carry MonsterAI and CharacterDrop here, since their lists
    // are read without a null check.
    Console.WriteLine("  " + prefab.name + (hare ? $"  {Localization.instance.Localize(hare.m_name)}, health {hare.m_health}, run speed {hare.m_runSpeed}, eats "
        + string.Join("/", prefab.GetComponent<MonsterAI>().m_consumeItems.Select(Name)) + ", drops "
        + string.Join(", ", prefab.GetComponent<CharacterDrop>().m_drops.Select(d => $"{d.m_prefab.name} {d.m_amountMin}-{d.m_amountMax} at {d.m_chance}")) : ""));
}

Console.WriteLine("\nItems:");
foreach (GameObject item in objectDB.m_items)
{
    ItemDrop.ItemData.SharedData shared = item.GetComponent<ItemDrop>().m_itemData.m_shared;
    Console.WriteLine($"  {item.name}" + (shared.m_food > 0 ? $"  food {shared.m_food}, stamina {shared.m_foodStamina}, eitr {shared.m_foodEitr}, duration {shared.m_foodBurnTime}, regen {shared.m_foodRegen}" : "")
        + (shared.m_setStatusEffect ? $"  set effect {shared.m_setStatusEffect.name} ({shared.m_setSize} pieces)" : ""));
}
Console.WriteLine("\nStatus effects: " + string.Join(", ", objectDB.m_StatusEffects.Select(se => se.name)));
// Effects with an empty tooltip are named in the line above but get no line of their own; newlines
// are flattened so each tooltip stays on one line.
foreach (StatusEffect se in objectDB.m_StatusEffects.Where(se => se.m_tooltip.Length > 0)) Console.WriteLine($"  {se.name}: {se.m_tooltip.Replace("\n", " ")}");

Console.WriteLine("\nRecipes:");
foreach (Recipe recipe in objectDB.m_recipes)
{
    Console.WriteLine($"  {recipe.name} -> {Name(recipe.m_item)} at {Name(recipe.m_craftingStation)}{(recipe.m_enabled ? "" : " (disabled)")}: {Costs(recipe.m_resources)}");
}

Console.WriteLine("\nHammer pieces:");
// Needs an item named Hammer whose shared data has a build piece table, since GetItemPrefab gives
// null for an unknown name.
foreach (GameObject piece in objectDB.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces.m_pieces)
{
    Piece p = piece.GetComponent<Piece>();
    Console.WriteLine($"  {piece.name} at {(p.m_craftingStation ? p.m_craftingStation.name : "no station")}: {Costs(p.m_resources)}");
}

Console.WriteLine("\nSpawn entries of the first spawn list:");
// Only the first list is printed, so UpdateSpawnList must have gathered at least one.
foreach (SpawnSystem.SpawnData spawn in spawnSystem.m_spawnLists[0].m_spawners)
{
    Console.WriteLine($"  {spawn.m_name}: {spawn.m_prefab.name}{(spawn.m_enabled ? "" : " (disabled)")}, biome {spawn.m_biome} ({spawn.m_biomeArea}), max {spawn.m_maxSpawned}, "
        + $"every {spawn.m_spawnInterval}s at {spawn.m_spawnChance}%, group {spawn.m_groupSizeMin}-{spawn.m_groupSizeMax}, levels {spawn.m_minLevel}-{spawn.m_maxLevel}, "
        + $"forest {spawn.m_inForest}/{spawn.m_outsideForest}, altitude {spawn.m_minAltitude}-{spawn.m_maxAltitude}");
}

Console.WriteLine("\nCooking conversions:");
foreach (CookingStation.ItemConversion conversion in scene.GetPrefab("piece_cookingstation").GetComponent<CookingStation>().m_conversion)
{
    Console.WriteLine($"  {Name(conversion.m_from)} -> {Name(conversion.m_to)} in {conversion.m_cookTime}s");
}

GameObject gameHare = scene.GetPrefab("Hare");
Console.WriteLine("\nThe game's hare: " + string.Join(", ", gameHare.GetComponentsInChildren<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name)));
// The ?. chains print an empty name or a dash when the hare lacks Humanoid, Procreation or an
// offspring, but MonsterAI and a BOH_Hare_Kitten prefab with Growup must exist.
Console.WriteLine($"  named {gameHare.GetComponent<Humanoid>()?.m_name}, eats {string.Join("/", gameHare.GetComponent<MonsterAI>().m_consumeItems.Select(Name))}, "
    + $"offspring {Name(gameHare.GetComponent<Procreation>()?.m_offspring?.transform)}, kitten grows into {Name(scene.GetPrefab("BOH_Hare_Kitten").GetComponent<Growup>().m_grownPrefab?.transform)}");
