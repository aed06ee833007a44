/*
 * Stack with a fixed capacity, backed by a list whose end is the top. Push appends, and once Count
 * equals Limit it first drops the oldest item at index 0, so only the newest Limit items survive.
 * Peek and Pop work on the last item, and the private Items setter replaces the contents through
 * SetItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class LimitedStack<T>
    {
        private IList<T> internalList = new List<T>();

        public LimitedStack(int limit) : this(limit, new T[0])
        {
        }

        /// <summary>
        /// Copies the given items, so later changes to the source do not reach the stack. More
        /// items than limit fail the argument check.
        /// </summary>
        public LimitedStack(int limit, IEnumerable<T> items)
        {
            AssertUtils.NotNull(items, "items");
            AssertUtils.IsValidArg(limit >= items.Count(), "limit >= items.Count()");

            Limit = limit;
            internalList = new List<T>(items);
        }

        private LimitedStack()
        {
        }

        public IEnumerable<T> Items
        {
            get
            {
                return internalList;
            }

            private set
            {
                SetItems(value);
            }
        }

        public int Limit { get; private set; }
     
        public int Count
        {
            get
            {
                return internalList.Count;
            }
        }

        public T Peek()
        {
            return internalList.Last();
        }

        public void Pop()
        {
            // On an empty stack, Peek throws InvalidOperationException from Last() and Pop throws
            // ArgumentOutOfRangeException from RemoveAt(-1).
            internalList.RemoveAt(Count - 1);
        }

        public void Push(T item)
        {
            AssertUtils.NotNull(item, "item");

            // Example with Limit 2 holding [a, b]: Push(c) removes a and leaves [b, c].
            if (Count == Limit)
            {
                internalList.RemoveAt(0);
            }

            internalList.Add(item);
        }

        public void Clear()
        {
            internalList.Clear();
        }

        /// <summary>
        /// Adopts any IList as the backing list itself without copying. Any other sequence is
        /// copied into the current list.
        /// </summary>
        private void SetItems(IEnumerable<T> newItems)
        {
            var newList = newItems as IList<T>;
            if (newList != null)
            {
                internalList = newList;
                return;
            }

            internalList.Clear();
            ((List<T>)internalList).AddRange(newItems);
        }
    }
}
