/*
 * Base for an attack's secondary effect, holding a chance and an interaction condition. Clone is
 * shallow, and AttackConfig calls it when cloning itself.
 */
using Dranera.PocketTroopers.Common.Simulation;

using System;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class SecondEffectConfig : ICloneable
    {
        public int Chance { get; set; }
        public InteractionCondition InteractionCondition { get; set; }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
