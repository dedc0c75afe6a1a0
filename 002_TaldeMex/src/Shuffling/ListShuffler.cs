using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Shuffling
{
    /// <summary>
    /// Puts list items in a random order.
    /// </summary>
    internal static class ListShuffler
    {
        /// <summary>
        /// Tells whether two items may not meet: the shuffle keeps an item away from a slot whose
        /// original item the predicate pairs it with.
        /// </summary>
        public delegate bool PairPredicate(object first, object second);

        /// <summary>
        /// Returns a new list with the items in random order; the input list is left as it is.
        /// Without a predicate any order may come out. With one, every item that the predicate
        /// pairs with the item that stood in its slot before is swapped with another slot where
        /// neither swapped item meets such a pair, when there is one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> ShuffleAvoidingPairs<T>(List<T> list, PairPredicate predicate)
        {
            List<T> result = new List<T>(list);
            if (result.Count < 2)
            {
                return result;
            }
            Random random = new Random(Guid.NewGuid().GetHashCode());
            for (int i = result.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T item = result[i];
                result[i] = result[j];
                result[j] = item;
            }
            if (predicate != null)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    if (!predicate(list[i], result[i]))
                    {
                        continue;
                    }
                    for (int k = 1; k < result.Count; k++)
                    {
                        int j = (i + k) % result.Count;
                        if (!predicate(list[i], result[j]) && !predicate(list[j], result[i]))
                        {
                            T item = result[i];
                            result[i] = result[j];
                            result[j] = item;
                            break;
                        }
                    }
                }
            }
            return result;
        }
    }
}
