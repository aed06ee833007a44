/*
 * Pair of integer amounts, Real and Virtual, with value equality and arithmetic. The +, - and *
 * operators build new instances and set a component to int.MaxValue when its checked result
 * overflows. IsEnough compares each component on its own. Zero returns a new instance on every
 * call, so changing one returned value cannot change another.
 */
using System;

using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class Money : IEquatable<Money>, ICloneable
    {
        public Money(int real, int @virtual)
        {
            Real = real;
            Virtual = @virtual;
        }

        private Money()
        {
        }

        public static Money Zero
        {
            get
            {
                return new Money(0, 0);
            }
        }

        public int Real { get; set; }

        public int Virtual { get; set; }

        public static bool operator ==(Money m1, Money m2)
        {
            return Equals(m1, m2);
        }

        public static bool operator !=(Money m1, Money m2)
        {
            return !(m1 == m2);
        }

        public static Money operator +(Money m1, Money m2)
        {
            // Adds each component separately: (5, 10) + (2, 3) = (7, 13).
            return new Money(SafeAdd(m1.Real, m2.Real), SafeAdd(m1.Virtual, m2.Virtual));
        }

        public static Money operator -(Money m1, Money m2)
        {
            // Subtracts by adding the negated components: (5, 10) - (2, 3) = (3, 7).
            return new Money(SafeAdd(m1.Real, -m2.Real), SafeAdd(m1.Virtual, -m2.Virtual));
        }

        /// <summary>
        /// Multiplies each component and rounds with Math.Round, which rounds halves to even: (5,
        /// 3) * 0.5 gives (2, 2), since 2.5 → 2 and 1.5 → 2.
        /// </summary>
        public static Money operator *(Money m1, double value)
        {
            return new Money(SafeMul(m1.Real, value), SafeMul(m1.Virtual, value));
        }

        /// <summary>
        /// Each component must cover its cost on its own, so (10, 0) is not enough for (5, 1).
        /// </summary>
        public bool IsEnough(Money cost)
        {
            AssertUtils.NotNull(cost, "cost");
            return Real >= cost.Real && Virtual >= cost.Virtual;
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as Money);
        }

        public override int GetHashCode()
        {
            // Combines the same two fields that Equals compares.
            return Real * 397 ^ Virtual;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", Real, Virtual);
        }

        bool IEquatable<Money>.Equals(Money other)
        {
            return Equals(this, other);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// MemberwiseClone copies both int properties into an independent instance. The method is
        /// virtual so a subclass can supply its own copy.
        /// </summary>
        public virtual Money Clone()
        {
            return (Money)this.MemberwiseClone();
        }

        private static int SafeAdd(int value1, int value2)
        {
            try
            {
                return checked(value1 + value2);
            }
            catch (OverflowException)
            {
                // An overflow in either direction returns int.MaxValue.
                return int.MaxValue;
            }
        }

        private static int SafeMul(int value, double mul)
        {
            try
            {
                // The checked context also covers the double-to-int cast, so a rounded product
                // outside the int range throws OverflowException and is caught below.
                return checked((int)Math.Round(value * mul));
            }
            catch (OverflowException)
            {
                return int.MaxValue;
            }            
        }

        private static bool Equals(Money m1, Money m2)
        {
            if (ReferenceEquals(m1, m2))
            {
                return true;
            }

            if (ReferenceEquals(m1, null))
            {
                return ReferenceEquals(m2, null);
            }

            if (ReferenceEquals(m2, null))
            {
                return false;
            }

            return m1.Real == m2.Real && m1.Virtual == m2.Virtual;
        }
    }
}
