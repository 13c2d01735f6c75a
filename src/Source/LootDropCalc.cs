using System.Collections.Generic;

namespace RenleDor.AEX
{
    // Splits a loot amount into pieces of the given unit sizes (the fragment power table: small, medium, big ...).
    // Returns one entry per piece: the index of its unit in the list. Bigger units first; a rest smaller than
    // the smallest unit still drops one smallest piece.
    public static class LootDropCalc
    {
        /// <summary>
        /// Worked example: units [1, 5, 10] and total 27 give 10, 10, 5, 1, 1, returned as indices
        /// [0, 0, 1, 2, 2]. With units [5, 10] and total 23, the rest of 3 adds one more piece of
        /// index 0.
        /// </summary>
        public static List<int> CalcCount(int total, List<int> units)
        {
            List<int> pieces = new List<int>();
            if (total <= 0 || units == null || units.Count == 0)
            {
                return pieces;
            }

            List<int> order = new List<int>();
            for (int i = 0; i < units.Count; i++)
            {
                // Zero or negative units are skipped. A zero unit would never lower remain, so the
                // while loop below would not end.
                if (units[i] > 0)
                {
                    order.Add(i);
                }
            }
            if (order.Count == 0)
            {
                return pieces;
            }
            order.Sort((a, b) => units[b].CompareTo(units[a]));

            int remain = total;
            foreach (int idx in order)
            {
                while (remain >= units[idx])
                {
                    pieces.Add(idx);
                    remain -= units[idx];
                }
            }
            if (remain > 0)
            {
                // The last index in order is the smallest positive unit, so an uneven rest rounds
                // up by one piece.
                pieces.Add(order[order.Count - 1]);
            }
            // The result is sorted by unit index, not by unit size, so it follows the order of the
            // units list.
            pieces.Sort();
            return pieces;
        }
    }
}
