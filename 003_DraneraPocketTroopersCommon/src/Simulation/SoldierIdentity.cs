/*
 * Identifies a soldier by its numeric id together with its camp, so the same id in two camps names
 * two soldiers. The == and != operators, Equals and IEquatable all go through one private static
 * Equals. It compares Id and Camp and treats two nulls as equal. GetHashCode combines the same two
 * fields, so equal identities hash alike.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;

    public class SoldierIdentity : IEquatable<SoldierIdentity>
    {
        public SoldierIdentity(int id, Camp camp)
        {
            Id = id;
            Camp = camp;
        }

        private SoldierIdentity()
        {
        }
        
        public int Id { get; private set; }

        public Camp Camp { get; private set; }

        public static bool operator ==(SoldierIdentity si1, SoldierIdentity si2)
        {
            return Equals(si1, si2);
        }

        public static bool operator !=(SoldierIdentity si1, SoldierIdentity si2)
        {
            return !(si1 == si2);
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as SoldierIdentity);
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes; any two identities that Equals calls equal get the same
            // hash.
            return Id.GetHashCode() ^ Camp.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}{1})", Camp, Id);
        }

        bool IEquatable<SoldierIdentity>.Equals(SoldierIdentity other)
        {
            return Equals(this, other);
        }

        private static bool Equals(SoldierIdentity si1, SoldierIdentity si2)
        {
            // Casting to object forces reference comparison. Using == on SoldierIdentity here
            // would call the overloaded operator and recurse.
            if ((object)si1 == (object)si2)
            {
                return true;
            }

            if ((object)si1 == null)
            {
                return (object)si2 == null;
            }

            if ((object)si2 == null)
            {
                return false;
            }

            return si1.Id == si2.Id && si1.Camp == si2.Camp;
        }
    }
}
