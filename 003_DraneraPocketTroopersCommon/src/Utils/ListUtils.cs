/*
 * Finds the first element that is not smaller than a target, in a list sorted by the same
 * comparer, and throws when every element is smaller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class ListUtils
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Reviewed")]
        public static T SearchExactOrLarger<T>(this List<T> source, T searchElement, IComparer<T> comparer)
        {
            // BinarySearch needs the list sorted by this same comparer. When there are duplicates,
            // an exact hit may return any of the equal elements.
            int index = source.BinarySearch(searchElement, comparer);
            if (index < 0)
            {
                // A miss returns the complement of the next larger element's index. Searching 25
                // in [10, 20, 30] gives ~2, so 30 is returned. Searching 35 gives ~3, which equals
                // Count, and an empty list gives ~0 with Count 0; both throw.
                index = ~index;
                if (index == source.Count)
                {
                    throw new InvalidOperationException(
                        "Could not find exact or larger element in the list of " + typeof(T).Name + " instances");
                }
            }

            return source[index];
        }
    }
}
