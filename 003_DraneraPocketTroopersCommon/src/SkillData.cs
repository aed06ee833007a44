using System;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents data related for soldier skill.
	/// </summary>
	public class SkillData : IEquatable<SkillData>
	{
		/// <summary>
		/// Gets or sets the name of skill.
		/// </summary>
		public SkillName Name { get; set; }

		/// <summary>
		/// Gets or sets the grade of skill.
		/// </summary>
		public SkillGrade Grade { get; set; }

		/// <summary>
		/// Gets or sets the value of skill.
		/// </summary>
		public int Value { get; set; }

		/// <summary>
		/// Gets or sets a value whether skill is in evolution.
		/// </summary>
		public bool IsInEvolution { get; set; }

		public override bool Equals(object obj)
		{
			// Fields are mutable, so changing a SkillData held in a hash set or dictionary key
			// breaks lookups.
			return Equals(this, obj as SkillData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var result = (int)Name;
				result = (result * 397) ^ Value;
				// 397 is an odd multiplier that spreads the fields; unchecked lets overflow wrap
				// instead of throwing.
				result = (result * 397) ^ Grade.GetHashCode();
				result = (result * 397) ^ IsInEvolution.GetHashCode();

				return result;
			}
		}

		public override string ToString()
		{
			return String.Format(
				"Name={0}, Grade={1}, Value={2}, IsInEvolution={3}; ",
				Name,
				Grade,
				Value,
				IsInEvolution);
		}

		bool IEquatable<SkillData>.Equals(SkillData other)
		{
			return Equals(this, other);
		}

		private static bool Equals(SkillData a, SkillData b)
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

			return a.Name == b.Name
				   && a.Grade == b.Grade
				   && a.Value == b.Value
				   && a.IsInEvolution == b.IsInEvolution;
		}
	}
}
