/*
 * A named numeric room-improvement value that varies by level, with one entry per level in Values.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.ObjectModel;

    public class RoomImprovementParameter
    {
        public RoomImprovementParameter()
        {
            this.Values = new Collection<double>();
        }

        public RoomImprovementParameterName Name { get; set; }

        public string DisplayName { get; set; }

        public Collection<double> Values { get; private set; }

        /// <summary>
        /// The level is a zero-based index into Values. With three values, levels 0 to 2 are valid,
        /// and 3 or -1 throws InvalidOperationException.
        /// </summary>
        public double GetValue(int level)
        {
            if (level < 0 || level >= this.Values.Count)
            {
                throw new InvalidOperationException(string.Format(
                    "Can't find parameter value for the level {0}.", level));
            }

            return this.Values[level];
        }
    }
}
