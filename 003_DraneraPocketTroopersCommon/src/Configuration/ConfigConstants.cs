/*
 * Maps each BaseParameter to the string key used for soldier parameter modifiers, and to a second
 * set of keys prefixed with Ally for ally modifiers. Both lookups cover exactly Accuracy, Attack,
 * Defense and HealthPoints; any other value throws InvalidOperationException.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    /// <summary>
    /// The suppression covers the underscores in the upper-case constant names, which StyleCop rule
    /// SA1310 would otherwise flag.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Reviewed.")]
    public static class ConfigConstants
    {
        #region Soldier parameters

        public const string ACCURACY_KEY = "Accuracy";

        public const string ATTACK_KEY = "Attack";

        public const string DEFENSE_KEY = "Defense";

        public const string HEALTH_POINTS_KEY = "HealthPoints";

        /// <summary>
        /// Example: BaseParameter.Defense returns "Defense". An integer cast to BaseParameter that
        /// matches none of the four cases reaches the default branch.
        /// </summary>
        public static string GetParameterModifierKey(BaseParameter parameter)
        {
            switch (parameter)
            {
                case BaseParameter.Accuracy:
                    return ACCURACY_KEY;
                case BaseParameter.Attack:
                    return ATTACK_KEY;
                case BaseParameter.Defense:
                    return DEFENSE_KEY;
                case BaseParameter.HealthPoints:
                    return HEALTH_POINTS_KEY;
                default:
                    // The enum value is formatted into the message; a value with no named member
                    // prints as its number.
                    throw new InvalidOperationException(string.Format("Invalid base parameter: {0}.", parameter));
            }
        }

        public const string ALLY_ACCURACY_KEY = "AllyAccuracy";

        public const string ALLY_ATTACK_KEY = "AllyAttack";

        public const string ALLY_DEFENSE_KEY = "AllyDefense";

        public const string ALLY_HEALTH_POINTS_KEY = "AllyHealthPoints";

        /// <summary>
        /// Uses the same switch as GetParameterModifierKey but returns the Ally-prefixed key, so
        /// Attack gives "AllyAttack". The two switches must gain cases together when BaseParameter
        /// gains members.
        /// </summary>
        public static string GetAllyParameterModifierKey(BaseParameter parameter)
        {
            switch (parameter)
            {
                case BaseParameter.Accuracy:
                    return ALLY_ACCURACY_KEY;
                case BaseParameter.Attack:
                    return ALLY_ATTACK_KEY;
                case BaseParameter.Defense:
                    return ALLY_DEFENSE_KEY;
                case BaseParameter.HealthPoints:
                    return ALLY_HEALTH_POINTS_KEY;
                default:
                    throw new InvalidOperationException(string.Format("Invalid base parameter: {0}.", parameter));
            }
        }

        #endregion Soldier parameters
    }
}
