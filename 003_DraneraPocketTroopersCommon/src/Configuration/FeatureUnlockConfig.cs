/*
 * Holds a string naming the tutorial step tied to unlocking random skill generation; its setter is
 * private.
 */
#region

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class FeatureUnlockConfig
    {
        #region Instance members

        public string UnlockRandomSkillGenerationTutorialStep { get; private set; }

        #endregion Instance members
    }
}
