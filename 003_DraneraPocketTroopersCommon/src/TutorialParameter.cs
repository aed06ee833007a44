/*
 * Named tutorial setting with separate slots for a boolean, an integer and a string value.
 */
using Dranera.PocketTroopers.Common.Configuration;

namespace Dranera.PocketTroopers.Common
{
    public class TutorialParameter
    {
        public TutorialParameterName Name { get; set; }

        public bool ValueBoolean { get; set; }

        public int ValueInteger { get; set; }

        public string ValueString { get; set; }
    }
}
