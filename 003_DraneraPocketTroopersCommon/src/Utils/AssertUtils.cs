/*
 * Guard methods that check arguments and throw when a check fails, and return nothing on success.
 * Helpers that take objects or types null-check them first, so a null input gives
 * ArgumentNullException before any comparison or lookup is tried. Argument and type checks throw
 * ArgumentException, range checks throw ArgumentOutOfRangeException, and the pairwise ordering
 * checks throw InvalidOperationException. InRange and InRangeExclusive reuse the ordering checks
 * to validate their own bounds, and SequencesEqual turns a delegate into an equality comparer
 * through a private nested class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Utils
{
    /// <summary>
    /// Contains helper methods for checking parameter validity and consistency.
    /// </summary>
    public static class AssertUtils
    {
        /// <summary>
        /// The name is checked before the argument, so a null name throws for "argumentName" even
        /// when the argument is set. Value types arrive boxed, so they never fail here.
        /// </summary>
        public static void NotNull(object argument, string argumentName)
        {
            if (argumentName == null)
            {
                throw new ArgumentNullException("argumentName");
            }

            if (argument == null)
            {
                throw new ArgumentNullException(argumentName, "Argument '" + argumentName + "' can't be null.");
            }
        }

        public static void NotEmpty(string argument, string argumentName)
        {
            // Checking null first keeps a null string from reaching Length. Whitespace-only
            // strings such as " " pass, because only zero length is rejected.
            NotNull(argument, argumentName);
            if (argument.Length == 0)
            {
                throw new ArgumentException("Argument '" + argumentName + "' can't be empty.", argumentName);
            }
        }

        public static void IsValidArg(bool condition, string argumentName)
        {
            IsValidArg(condition, argumentName, "Invalid value of argument");
        }

        public static void IsValidArg(bool condition, string argumentName, string errorMessage)
        {
            if (!condition)
            {
                throw new ArgumentException(errorMessage, argumentName);
            }
        }

        public static void Contains<T>(T element, IList<T> list)
        {
            NotNull(element, "element");
            NotNull(list, "list");
            // The lookup uses the elements' own equality, and the exception thrown here carries no
            // parameter name.
            if (!list.Contains(element))
            {
                throw new ArgumentException("The item doesn't exist in the list.");
            }
        }

        public static void DoesNotContain<T>(T element, IList<T> list)
        {
            NotNull(element, "element");
            NotNull(list, "list");
            if (list.Contains(element))
            {
                throw new ArgumentException("The item already exists in the list.");
            }
        }

        public static void InheritedFrom(Type typeToCheck, Type parentType)
        {
            NotNull(typeToCheck, "typeToCheck");
            NotNull(parentType, "parentType");
            // IsSubclassOf is strict: passing the same type twice fails, and so does an interface
            // that typeToCheck only implements.
            if (!typeToCheck.IsSubclassOf(parentType))
            {
                throw new ArgumentException("Type " + typeToCheck.Name + " should be inherited from " + parentType.Name + " type.");
            }
        }

        public static void IsInstanceOfType(object value, Type expectedType, string name)
        {
            NotNull(value, name);
            NotNull(expectedType, "expectedType");
            // Unlike EqualTypes, this accepts any subclass or implementer of expectedType.
            if (!expectedType.IsInstanceOfType(value))
            {
                throw new ArgumentException("The argument must be of type " + expectedType.Name + ".", name);
            }
        }

        [SuppressMessage(
            "Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Reviewed.")]
        public static void EqualTypes(Type typeA, Type typeB)
        {
            NotNull(typeA, "typeA");
            NotNull(typeB, "typeB");
            // Only an exact match passes: a derived type and its base compare unequal and throw.
            if (typeA != typeB)
            {
                throw new ArgumentException("The Types should be the same. " + typeA.Name + " != " + typeB.Name);
            }
        }

        public static void InRange<T>(T value, string name, T min, T max) where T : IComparable<T>
        {
            NotNull(value, name);
            NotNull(min, "min");
            NotNull(max, "max");
            // Bad bounds throw InvalidOperationException from LessOrEqual, not
            // ArgumentOutOfRangeException. Equal bounds are allowed, and then only that one value
            // passes. With min 1 and max 5, the values 1 and 5 pass and 6 throws.
            LessOrEqual(min, "min", max, "max");

            if (value.CompareTo(min) < 0 || value.CompareTo(max) > 0)
            {
                throw new ArgumentOutOfRangeException(name, string.Format("The argument value must be in range [{0}, {1}].", min, max));
            }
        }

        public static void InRangeExclusive<T>(T value, string name, T min, T max) where T : IComparable<T>
        {
            NotNull(value, name);
            NotNull(min, "min");
            NotNull(max, "max");
            // The bounds must differ, and both ends are rejected: with min 1 and max 5 only 2 to 4
            // pass among integers, and min 1 with max 2 admits no integer.
            Less(min, "min", max, "max");

            if (value.CompareTo(min) <= 0 || value.CompareTo(max) >= 0)
            {
                throw new ArgumentOutOfRangeException(name, string.Format("The argument value must be in range ({0}, {1}).", min, max));
            }
        }

        public static void Less<T>(T value1, string name1, T value2, string name2) where T : IComparable<T>
        {
            NotNull(value1, name1);
            NotNull(value2, name2);

            // Equal values fail here, while LessOrEqual lets them pass.
            if (value1.CompareTo(value2) >= 0)
            {
                throw new InvalidOperationException("The " + name1 + " value must be less than the " + name2 + " value.");
            }
        }

        public static void LessOrEqual<T>(T value1, string name1, T value2, string name2) where T : IComparable<T>
        {
            NotNull(value1, name1);
            NotNull(value2, name2);

            if (value1.CompareTo(value2) > 0)
            {
                throw new InvalidOperationException("The " + name1 + " value must be less than or equal to the " + name2 + " value.");
            }
        }

        public static void GreaterOrEqual<T>(T value1, string name1, T value2, string name2) where T : IComparable<T>
        {
            NotNull(value1, name1);
            NotNull(value2, name2);

            // Equal values pass; only value1 below value2 throws.
            if (value1.CompareTo(value2) < 0)
            {
                throw new InvalidOperationException("The " + name1 + " value must be greater than or equal to the " + name2 + " value.");
            }
        }

        public static void SequencesEqual<T>(IEnumerable<T> first, IEnumerable<T> second, Func<T, T, bool> comparer)
        {
            NotNull(first, "first");
            NotNull(second, "second");
            NotNull(comparer, "comparer");

            // SequenceEqual walks both sequences in step and fails on a length difference or on
            // the first pair the delegate rejects. It calls only Equals, so the throwing
            // GetHashCode below is not reached.
            if (!first.SequenceEqual(second, new DelegateComparer<T>(comparer)))
            {
                throw new ArgumentException("The sequences are not equal.");
            }
        }

        private class DelegateComparer<T> : IEqualityComparer<T>
        {
            private readonly Func<T, T, bool> comparer;

            public DelegateComparer(Func<T, T, bool> comparer)
            {
                AssertUtils.NotNull(comparer, "comparer");

                this.comparer = comparer;
            }

            public bool Equals(T x, T y)
            {
                return this.comparer(x, y);
            }

            public int GetHashCode(T obj)
            {
                // Hashing is unsupported, so this comparer cannot key a Dictionary or a HashSet.
                throw new NotSupportedException();
            }
        }
    }
}
