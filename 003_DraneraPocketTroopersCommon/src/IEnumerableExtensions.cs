/*
 * LINQ-style helpers over sequences: summing Money, finding an index, random picks and a shuffle,
 * all drawing from an IRandomService. The single-item random picks return default instead of
 * throwing when nothing qualifies. Several helpers enumerate the source more than once (Count then
 * Aggregate, or Count then ElementAt), so the source must yield the same items on every pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Aggregate without a seed throws on an empty sequence, so empty input returns a fresh
        /// Money.Zero instead. Otherwise items are added with Money's + operator, which yields
        /// int.MaxValue for any component whose checked sum overflows.
        /// </summary>
        public static Money Sum(this IEnumerable<Money> source)
        {
            if (source.Count() > 0)
            {
                return source.Aggregate((x, y) => x + y);
            }

            return Money.Zero;
        }

        /// <summary>
        /// Projects each item to Money, then sums exactly as the overload above, including the
        /// Money.Zero result for empty input.
        /// </summary>
        public static Money Sum<T>(this IEnumerable<T> source, Func<T, Money> selector)
        {
            if (source.Count() > 0)
            {
                return source.Select(selector).Aggregate((x, y) => x + y);
            }

            return Money.Zero;
        }

        /// <summary>
        /// Returns the zero-based position of the first item that matches, or -1 when none does or
        /// the sequence is empty.
        /// </summary>
        public static int FindIndex<T>(this IEnumerable<T> items, Predicate<T> predicate)
        {
            AssertUtils.NotNull(items, "items");
            AssertUtils.NotNull(predicate, "predicate");

            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item))
                {
                    return index;
                }

                ++index;
            }

            return -1;
        }

        /// <summary>
        /// Draws one index from Range(0, count) and returns that element. An empty sequence gives
        /// default(TSource), which is null for reference types.
        /// </summary>
        public static TSource SelectRandom<TSource>(this IEnumerable<TSource> collection, IRandomService randomService)
        {
            AssertUtils.NotNull(collection, "collection");
            AssertUtils.NotNull(randomService, "randomService");

            var collCount = collection.Count();
            if (collCount > 0)
            {
                var select = randomService.Range(0, collCount);
                return collection.ElementAt(select);
            }

            return default(TSource);
        }

        /// <summary>
        /// Copies the matches into a list first, so the selector runs once per item and the draw is
        /// made among matches only. No match gives default(TSource).
        /// </summary>
        public static TSource SelectRandom<TSource>(this IEnumerable<TSource> collection, Func<TSource, bool> selector, IRandomService randomService)
        {
            AssertUtils.NotNull(collection, "collection");
            AssertUtils.NotNull(selector, "selector");
            AssertUtils.NotNull(randomService, "randomService");

            var filteredCollection = new List<TSource>();

            foreach (var item in collection)
            {
                if (selector(item))
                {
                    filteredCollection.Add(item);
                }
            }

            if (filteredCollection.Count > 0)
            {
                return filteredCollection[randomService.Range(0, filteredCollection.Count)];
            }

            return default(TSource);
        }

        /// <summary>
        /// Collects count distinct elements by drawing indices and redrawing any already taken, so
        /// Range may be called more than count times. Items come back in draw order. When count is
        /// at least the source size, the source itself is returned in its own order.
        /// </summary>
        public static IEnumerable<TSource> SelectRandom<TSource>(this IEnumerable<TSource> collection, IRandomService randomService, int count)
        {
            AssertUtils.NotNull(collection, "collection");
            AssertUtils.NotNull(randomService, "randomService");
            AssertUtils.IsValidArg(count >= 0, "count");

            var collCount = collection.Count();
            if (count >= collCount)
            {
                return collection;
            }

            var selectedIds = new List<int>();
            var selectedItems = new List<TSource>();
            while (count > 0)
            {
                var curIndex = randomService.Range(0, collCount);
                if (selectedIds.Contains(curIndex) == false)
                {
                    var randomCard = collection.ElementAt(curIndex);
                    selectedItems.Add(randomCard);
                    selectedIds.Add(curIndex);
                    count--;
                }
            }

            return selectedItems;
        }

        /// <summary>
        /// Picks an item in proportion to its weight. It draws r from Range(0, total) and walks the
        /// items, subtracting each weight until r falls below one. Example with weights 1, 3, 6
        /// (total 10) and r = 5: 5 ≥ 1 leaves 4, 4 ≥ 3 leaves 1, and 1 &lt; 6 selects the third
        /// item.
        /// </summary>
        public static TSource SelectWeightedRandom<TSource>(this IEnumerable<TSource> collection, Func<TSource, int> weightSelector, IRandomService randomService)
        {
            AssertUtils.NotNull(collection, "collection");
            AssertUtils.NotNull(weightSelector, "weightSelector");
            AssertUtils.NotNull(randomService, "randomService");

            var totalWeight = collection.Sum(item => weightSelector(item));

            var randomWeight = randomService.Range(0, totalWeight);
            var randomResult = default(TSource);

            foreach (var item in collection)
            {
                if (randomWeight < weightSelector(item))
                {
                    randomResult = item;
                    break;
                }
                else
                {
                    randomWeight = randomWeight - weightSelector(item);
                }
            }

            return randomResult;
        }

        /// <summary>
        /// Fisher–Yates shuffle on a copied array; the source sequence itself is left unchanged. It
        /// walks from the last slot down to the second, swapping each with a randomly chosen slot
        /// at or below it.
        /// </summary>
        public static IEnumerable<TSource> Shuffle<TSource>(this IEnumerable<TSource> collection, IRandomService randomService)
        {
            AssertUtils.NotNull(collection, "collection");
            AssertUtils.NotNull(randomService, "randomService");

            TSource[] elements = collection.ToArray();
            int n = elements.Length;
            while (n > 1)
            {
                // The post-decrement passes the old n as the exclusive upper bound, then n names
                // the current slot. Because rnd can equal n, an element may stay where it is.
                int rnd = randomService.Range(0, n--);
                TSource tmp = elements[n];
                elements[n] = elements[rnd];
                elements[rnd] = tmp;
            }

            return elements;
        }
    }
}
