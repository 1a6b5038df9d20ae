/*
 * Status effect behind the hare cape's Hunters Instinct ability. It stores a proc chance, read as
 * a percent against a 1 to 99 roll in CharacterDropPatch, and a whole-number loot multiplier.
 * ArmorSetup creates it and pushes config values through SetChance and SetBonus. Each setter
 * rebuilds the tooltip so it shows the current pair.
 */
using LorveTia.OH.Utils;
using UnityEngine;

namespace LorveTia.OH.SE
{
    internal class SE_HuntersInstinct : StatusEffect
    {
        /// <summary>
        /// Percent chance; CharacterDropPatch compares it unfloored against the roll, so 25
        /// succeeds on rolls 1 to 25.
        /// </summary>
        public float m_chance;
        /// <summary>
        /// Multiplier applied to a drop amount on a successful roll; 2 doubles the amount.
        /// </summary>
        public int m_bonus;
        public void Awake()
        {
            // CharacterDropPatch and CharacterPatch look this effect up by the name "Hunters
            // Instinct", so m_name must keep this exact text.
            m_name = "Hunters Instinct";
            name = "Hunters Instinct";
            // ScriptableObject.CreateInstance runs Awake at once, so this first tooltip shows 0%
            // and 0x until the setters run.
            m_tooltip = "An Armor made of hares fur which gives an ability to its wearer.\n " +
            $"\n<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." +
            "\n " +
            "\n<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }
        public void SetChance(float chance)
        {
            m_chance = chance;
            // The chance is floored for display only: 12.7 shows as 12%.
            m_tooltip = "An Armor made of hares fur which gives an ability to its wearer.\n " +
            $"\n<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." +
            "\n " +
            "\n<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }
        public void SetBonus(int bonus)
        {
            m_bonus = bonus;
            m_tooltip = "An Armor made of hares fur which gives an ability to its wearer.\n " +
            $"\n<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." +
            "\n " +
            "\n<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }
        public float GetChance()
        {
            return m_chance;
        }
        public float GetBonus()
        {
            // Returns the whole-number bonus widened to float for the drop formula.
            return m_bonus;
        }
    }
}
