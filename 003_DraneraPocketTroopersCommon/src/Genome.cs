/*
 * Describes a soldier's look: a face identity, a hat id and a body colour offset. Instances come
 * from the constructor, CreateRandom or Clone, and compare by value. The colour offset is compared
 * and hashed only to four decimal places through BodyColorOffsetInt, which keeps Equals and
 * GetHashCode consistent.
 */
using System;
using System.Linq;

namespace Dranera.PocketTroopers.Common
{
    [Serializable]
    public class Genome : IEquatable<Genome>, ICloneable
    {
        /// <summary>
        /// Sets the comparison precision of BodyColorOffset; 10000 keeps four decimal digits.
        /// </summary>
        private const int BodyColorOffsetPrecision = 10000;

        public Genome()
        {
            FaceIdentity = new FaceIdentity();
        }

        /// <summary>
        /// The private setter keeps the instance built in the constructor. The object initializers
        /// below fill its properties through nested initializer syntax instead of replacing it.
        /// </summary>
        public FaceIdentity FaceIdentity { get; private set; }

        public int HatId { get; set; }

        public double BodyColorOffset { get; set; }

        private int BodyColorOffsetInt
        {
            get
            {
                // Truncates toward zero: 0.12349 gives 1234 and -0.12349 gives -1234. Offsets that
                // differ only past the fourth decimal therefore compare equal.
                return (int)Math.Truncate(BodyColorOffset * BodyColorOffsetPrecision);
            }
        }

        public static Genome CreateDefault()
        {
            return new Genome();
        }

        /// <summary>
        /// Picks the race from every defined Race value through SelectRandom, then delegates to the
        /// overload below.
        /// </summary>
        public static Genome CreateRandom(GenomeConfig parameters, IRandomService random)
        {
            var race = Enum.GetValues(typeof(Race)).Cast<Race>().SelectRandom(random);
            return CreateRandom(parameters, race, random);
        }

        /// <summary>
        /// Draws the face id and hat id from Range(0, count); with DefaultRandomService the upper
        /// bound is exclusive. BodyColorOffset stays 0.
        /// </summary>
        public static Genome CreateRandom(GenomeConfig parameters, Race race, IRandomService random)
        {
            var faceId = random.Range(0, parameters.FacesCount);
            var hatId = random.Range(0, parameters.HatsCount);
            return new Genome
            {
                FaceIdentity =
                {
                    FaceId = faceId,
                    Race = race
                },
                HatId = hatId
            };
        }

        /// <summary>
        /// Builds a new Genome with its own FaceIdentity and copies the values, so the copy shares
        /// no mutable object with the source.
        /// </summary>
        public Genome Clone()
        {
            return new Genome
            {
                HatId = HatId,
                BodyColorOffset = BodyColorOffset,
                FaceIdentity =
                {
                    FaceId = FaceIdentity.FaceId,
                    Race = FaceIdentity.Race
                }
            };
        }
        
        public override bool Equals(object obj)
        {
            return Equals(this, obj as Genome);
        }

        public override int GetHashCode()
        {
            // Hashes the same three values Equals compares, including the truncated colour offset.
            return ((FaceIdentity != null ? FaceIdentity.GetHashCode() : 0) * 397 ^ HatId) * 397 ^ BodyColorOffsetInt;
        }

        bool IEquatable<Genome>.Equals(Genome other)
        {
            return Equals(this, other);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public static bool operator ==(Genome a, Genome b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(Genome a, Genome b)
        {
            return !(a == b);
        }

        private static bool Equals(Genome a, Genome b)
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

            // FaceIdentity is compared with its overloaded ==, which is value equality, not
            // reference identity.
            return a.FaceIdentity == b.FaceIdentity && a.BodyColorOffsetInt == b.BodyColorOffsetInt && a.HatId == b.HatId;
        }
    }
}
