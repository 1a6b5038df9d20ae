/*
 * Collects the creatures that drop an item. Each Add appends one DropTarget.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace ItemManager
{
    [PublicAPI]
    public class DropTargets
    {
        public readonly List<DropTarget> Drops = new List<DropTarget>();
        /// <summary>
        /// When max is omitted it falls back to min. So Add("X", 0.5f) drops exactly one, and
        /// Add("X", 0.5f, 2) drops exactly two.
        /// </summary>
        public void Add(string creatureName, float chance, int min = 1, int? max = null, bool levelMultiplier = true) => Drops.Add(new DropTarget { creature = creatureName, chance = chance, min = min, max = max ?? min, levelMultiplier = levelMultiplier });
    }
}
