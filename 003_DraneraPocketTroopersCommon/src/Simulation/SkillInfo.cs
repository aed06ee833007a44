/*
 * Mutable description of one soldier skill: name, level, value, slot index and a lost flag.
 * ToString prints everything except IsLost.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public class SkillInfo
    {
        public SkillName Name { get; set; }

        public int Level { get; set; }

        public int Value { get; set; }

        public int SlotIndex { get; set; }

        public bool IsLost { get; set; }

        public override string ToString()
        {
            return string.Format("Name={0}, Level={1}, Value={2}, Slot Index={3}", Name, Level, Value, SlotIndex);
        }
    }
}
