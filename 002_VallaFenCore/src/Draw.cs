/*
 * Picks count distinct positions at random from a list and returns their values, sharing one
 * static Random across all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VallaFen.Core
{
    public class Draw
    {
        public static Random Random { get; } = new Random();
        public static List<int> DrawLots(List<int> elements, int count)
        {
            List<int> list = new List<int>();

            if (elements.Count == 0)
                return list;
            // A count at or above the list size returns every element in its original order, with
            // no randomness.
            if (count >= elements.Count)
            {
                list.AddRange(elements);
            }
            else if (count <= elements.Count / 2)
            {
                // When at most half is requested, distinct indices are drawn until count are held,
                // so the output follows draw order.
                List<int> lst = new List<int>();
                while (lst.Count < count)
                {
                    int r = Draw.Random.Next(0, elements.Count);
                    if (!lst.Contains(r))
                    {
                        lst.Add(r);
                    }
                }
                foreach (int r in lst)
                {
                    list.Add(elements[r]);
                }
            }
            else
            {
                // When over half is requested, the indices to drop are drawn instead (8 of 10
                // needs only 2), and kept values stay in list order.
                List<int> lst = new List<int>();
                while (lst.Count < (elements.Count - count))
                {
                    int r = Draw.Random.Next(0, elements.Count);
                    if (!lst.Contains(r))
                    {
                        lst.Add(r);
                    }
                }
                foreach (int e in elements)
                {
                    list.Add(e);
                }
                foreach (int r in lst)
                {
                    // Remove drops the first equal value, which with duplicate values may not be
                    // the one at index r.
                    list.Remove(elements[r]);
                }
            }
            return list;
        }
    }
}
