// Game stand-in: the game's own content that the plugin looks up, made once for the whole run:
// the scene prefabs, the item database's items and status effects, and the world's spawn list.
// Every object is a bare placeholder with the components the plugin uses on it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameContent
{
    public static readonly List<GameObject> ScenePrefabs = new List<GameObject>();
    public static readonly List<GameObject> Items = new List<GameObject>();
    public static readonly List<StatusEffect> StatusEffects = new List<StatusEffect>();
    public static readonly List<SpawnSystemList> SpawnLists = new List<SpawnSystemList>();

    static GameContent()
    {
        GameObject hare = Prefab("Hare", typeof(Character), typeof(AnimalAI));
        hare.GetComponent<Character>().m_name = "$enemy_hare";
        new GameObject("EyePos").transform.parent = hare.transform;
        ScenePrefabs.Add(hare);
        ScenePrefabs.Add(Prefab("Hare_ragdoll"));
        foreach (string name in new[] { "Carrot", "Turnip", "TrophyHare" }) ScenePrefabs.Add(Prefab(name, typeof(ItemDrop)));
        ScenePrefabs.Add(Prefab("piece_cookingstation", typeof(CookingStation)));
        ScenePrefabs.Add(Prefab("piece_workbench", typeof(CraftingStation)));
        ScenePrefabs.Add(Prefab("piece_cauldron", typeof(CraftingStation)));

        GameObject hammer = Prefab("Hammer", typeof(ItemDrop));
        hammer.GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces = Prefab("_HammerPieceTable", typeof(PieceTable)).GetComponent<PieceTable>();
        Items.Add(hammer);
        foreach (string name in new[] { "Wood", "FineWood", "Copper", "Tin", "Stone", "Dandelion", "Mushroom", "Raspberry" }) Items.Add(Prefab(name, typeof(ItemDrop)));

        StatusEffect cold = ScriptableObject.CreateInstance<StatusEffect>();
        cold.name = "Cold";
        cold.m_name = "$se_cold_name";
        StatusEffects.Add(cold);

        SpawnSystemList world = Prefab("_ZoneCtrl", typeof(SpawnSystemList)).GetComponent<SpawnSystemList>();
        world.m_spawners.Add(new SpawnSystem.SpawnData { m_name = "Hare", m_prefab = hare, m_biome = Heightmap.Biome.Meadows });
        SpawnLists.Add(world);
    }

    // A prefab is not in the scene, so its components are added without their Awake.
    private static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        foreach (Type type in components) prefab.AddComponent(type);
        prefab.SetActive(true);
        return prefab;
    }
}
