/*
 * Names one effect applied by a hit and carries a parameter bag, which is an empty LogParameters
 * when none is given. ToString prints the parameters only when the bag has entries; otherwise it
 * prints just the effect name.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public class DamageEffectLog
    {
        public DamageEffectLog(DamageEffectName effectName, LogParameters parameters = null)
        {
            this.Parameters = parameters ?? new LogParameters();
            this.Name = effectName;
        }

        private DamageEffectLog()
        {
        }

        public DamageEffectName Name { get; private set; }

        public LogParameters Parameters { get; private set; }

        public override string ToString()
        {
            if (this.Parameters.Parameters.Count > 0)
            {
                return string.Format("{0}, parameters: {1}", this.Name, this.Parameters);
            }

            return this.Name.ToString();
        }
    }
}
