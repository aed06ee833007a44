/*
 * Extension methods that pick random elements from lists and reorder lists in place.
 * RandomSampleWithoutRepetitions draws one index at a time through GetRandomIndexExclusive, which
 * rebuilds the pool of unused indexes on each draw. RandomExclusive filters out the excluded
 * values and then calls Random. The sampling methods use UnityEngine.Random, while Shuffle creates
 * its own System.Random and swaps through Swap.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public static class ArraysCombinatorics
{
    /// <summary>
    /// Picks distinct positions, not distinct values, so a value repeated in the list can appear
    /// twice in the result. A sampleSize of zero or less, or one above Count, throws.
    /// </summary>
    public static T[] RandomSampleWithoutRepetitions<T>(this IList<T> list, int sampleSize)
    {
        int collectionSize = list.Count;
        if (sampleSize > collectionSize)
        {
            throw new ArgumentException(string.Format("Cannot return sample without repetitions from the collection of size {0}, when the desired sample size is {1}", collectionSize, sampleSize));
        }

        if (sampleSize <= 0)
        {
            throw new ArgumentException(string.Format("Sample size cannot be {0}", sampleSize));
        }

        // A sample as large as the list copies the elements in their original order with no random
        // draw.
        bool needsRandomSelection = list.Count != sampleSize;
        T[] result = new T[sampleSize];
     
        if (needsRandomSelection)
        {
            var indexes = new List<int>();
            while (indexes.Count < sampleSize)
            {
                // Indexes already taken are excluded from each draw, and indexes.Count is also the
                // write slot in result. Example: with a list of 5 where the first draw is 3, the
                // second draw picks from {0,1,2,4}.
                int randomIndex = GetRandomIndexExclusive(list.Count, indexes);
                result[indexes.Count] = list[randomIndex];
                indexes.Add(randomIndex);
            }
        }
        else
        {
            for (int i = 0; i < sampleSize; i++)
            {
                result[i] = list[i];
            }
        }

        return result;
    }

    public static T RandomExclusive<T>(this IList<T> list, params T[] exclusions)
    {
        List<T> areaList = new List<T>(list.Count);
        List<T> exclusionList = new List<T>(exclusions);

        foreach (T area in list)
        {
            if (!exclusionList.Contains(area))
            {
                areaList.Add(area);
            }
        }

        // If every element is excluded, the filtered list is empty and the result is default(T).
        // Exclusion compares values with T's Equals.
        return areaList.Random();
    }

    public static T Random<T>(this List<T> list)
    {
        var count = list.Count;
        if (count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, count);
            return list[randomIndex];
        }

        return default(T);
    }

    public static void Shuffle<T>(this IList<T> list)
    {
        System.Random random = new System.Random();
        for (int index = 0; index < list.Count; index++)
        {
            // Each slot swaps with a random slot from itself to the end, because Next's upper
            // bound is exclusive.
            Swap(list, index, random.Next(index, list.Count));
        }
    }

    public static void Swap<T>(this IList<T> list, int i, int j)
    {
        var value = list[i];
        list[i] = list[j];
        list[j] = value;
    }

    static int GetRandomIndexExclusive(int indexesMaxCount, ICollection<int> exclusiveIntArray)
    {
        var boardPositions = new List<int>();
        for (int index = 0; index < indexesMaxCount; index++)
        {
            if (!exclusiveIntArray.Contains(index))
            {
                boardPositions.Add(index);
            }
        }

        int randomIndex = UnityEngine.Random.Range(0, boardPositions.Count);
        return boardPositions[randomIndex];
    }
}
