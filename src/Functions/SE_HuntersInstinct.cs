/*
 * A status effect that holds a loot chance and a bonus multiplier and keeps its tooltip in step
 * with them. The tooltip is a plain string built when it is assigned, so each setter rebuilds it
 * from both current values.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public class SE_HuntersInstinct : StatusEffect
    {
        public float m_chance;
        public int m_bonus;

        /// <summary>
        /// Awake builds the tooltip from whatever m_chance and m_bonus hold at that moment, so
        /// values set later only show once SetChance or SetBonus runs.
        /// </summary>
        public void Awake()
        {
            m_name = "Hunters Instinct";
            name = "Hunters Instinct";
            m_tooltip =
                "An Armor made of hares fur which gives an ability to its wearer.\n " + "\n" +
                $"<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." + "\n" +
                " \n" +
                "<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }

        public void SetChance(float chance)
        {
            m_chance = chance;
            // Mathf.FloorToInt drops the fraction before display, so a chance of 12.7 reads as
            // 12%. The same tooltip text appears in Awake and both setters, and a wording change
            // has to be made in all three.
            m_tooltip =
                "An Armor made of hares fur which gives an ability to its wearer.\n " + "\n" +
                $"<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." + "\n" +
                " \n" +
                "<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }

        public void SetBonus(int bonus)
        {
            m_bonus = bonus;
            m_tooltip =
                "An Armor made of hares fur which gives an ability to its wearer.\n " + "\n" +
                $"<color=orange>{Mathf.FloorToInt(m_chance)}%</color> chance to obtain <color=orange>{m_bonus}x</color> more loot when hunting wild animals using <color=orange>Hunting Weapons</color>." + "\n" +
                " \n" +
                "<color=orange>Resistant</color> VS <color=orange>Cold</color>";
        }

        public float GetChance()
        {
            return m_chance;
        }

        /// <summary>
        /// Returns the int m_bonus widened to float.
        /// </summary>
        public float GetBonus()
        {
            return m_bonus;
        }
    }
}
