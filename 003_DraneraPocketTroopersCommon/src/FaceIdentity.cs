/*
 * Identifies a face by race plus face id, with value equality. ==, !=, Equals(object) and the
 * IEquatable method all route to one null-safe static Equals that compares both fields.
 * GetHashCode mixes the same two fields, so equal instances hash alike. Because both properties
 * are settable, changing one alters the hash of an instance already stored in a hashed collection.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public class FaceIdentity : IEquatable<FaceIdentity>
    {
        public static bool operator ==(FaceIdentity a, FaceIdentity b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(FaceIdentity a, FaceIdentity b)
        {
            return !(a == b);
        }

        public Race Race { get; set; }

        public int FaceId { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as FaceIdentity);
        }

        public override int GetHashCode()
        {
            // Multiplying the race hash by 397 before the XOR spreads it away from the low bits
            // that FaceId occupies.
            return Race.GetHashCode() * 397 ^ FaceId;
        }

        bool IEquatable<FaceIdentity>.Equals(FaceIdentity other)
        {
            return Equals(this, other);
        }

        /// <summary>
        /// Two nulls count as equal and null never equals non-null. Race and FaceId are compared
        /// only when both sides are present.
        /// </summary>
        private static bool Equals(FaceIdentity a, FaceIdentity b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }

            if (ReferenceEquals(b, null))
            {
                return false;
            }

            return a.Race == b.Race && a.FaceId == b.FaceId;
        }
    }
}
