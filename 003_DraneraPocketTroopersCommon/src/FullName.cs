using System;
using System.Text;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents a soldier's full name.
	/// </summary>
	public class FullName : IEquatable<FullName>
	{
		/// <summary>
		/// Returns a full name with empty fields. This instance is equal to an new FullName().
		/// </summary>
		public static FullName Empty
		{
			// Returns a new instance on each call, so changes through Change never affect later
			// Empty values.
			get { return new FullName(); }
		}

		public static bool operator ==(FullName a, FullName b)
		{
			// Calls the private static Equals, so null on either side is handled and nothing
			// recurses into this operator.
			return Equals(a, b);
		}

		public static bool operator !=(FullName a, FullName b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Creates an instance of FullName.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="firstName"/> is a null reference.
		/// <paramref name="firstName"/> is an empty string ("").-or- <paramref name="firstName"/> consists only of white-space characters. 
		/// </exception>
		public FullName(string firstName, string lastName = null, string nickname = null)
		{
			// Only the first name is required; last name and nickname may be null.
			AssertUtils.NotEmpty(firstName, "firstName");

			FirstName = firstName;
			LastName = lastName;
			Nickname = nickname;
		}

		/// <summary>
		/// Leaves every field null; only Empty uses this.
		/// </summary>
		private FullName()
		{
		}
		/// <summary>
		/// Gets an initial first name of one's friend.
		/// </summary>
		public string FirstName
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets an initial last name of one's friend.
		/// </summary>
		public string LastName
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets a nickname.
		/// </summary>
		public string Nickname
		{
			get;
			private set;
		}

		/// <summary>
		/// Changes a first, last names and nickname
		/// </summary>
		/// <param name="newName">New full name.</param>
		public void Change(FullName newName)
		{
			// Copies field by field, so later changes to newName do not affect this instance.
			AssertUtils.NotNull(newName, "newName");
			
			FirstName = newName.FirstName;
			LastName = newName.LastName;
			Nickname = newName.Nickname;
		}

		public override bool Equals(object obj)
		{
			return Equals(this, obj as FullName);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Fields can change through Change, so an instance used as a hash key must not be
				// renamed.
				var result = FirstName != null ? FirstName.GetHashCode() : 0;
				result = (result * 397) ^ (LastName != null ? LastName.GetHashCode() : 0);
				result = (result * 397) ^ (Nickname != null ? Nickname.GetHashCode() : 0);

				return result;
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();

			if (!string.IsNullOrEmpty(FirstName))
			{
				sb.Append(FirstName);
			}

			if (!string.IsNullOrEmpty(Nickname))
			{
				// Result looks like: First "Nick" Last.
				sb.AppendFormat(" \"{0}\"", Nickname);
			}

			if (!string.IsNullOrEmpty(LastName))
			{
				sb.Append(" " + LastName);
			}

			// TrimStart removes the leading space when there is no first name, as in Empty.
			return sb.ToString().TrimStart();
		}

		bool IEquatable<FullName>.Equals(FullName other)
		{
			return Equals(this, other);
		}

		private static bool Equals(FullName a, FullName b)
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

			// Compares strings by ordinal value, so case differences count as different names.
			return a.FirstName == b.FirstName && a.LastName == b.LastName && a.Nickname == b.Nickname;
		}
	}
}
