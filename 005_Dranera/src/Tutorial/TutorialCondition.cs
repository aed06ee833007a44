using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds when the tutorial is on and the part named by TutorialPartName is completed or not,
    /// as IsTutorialPartCompleted says (completed when that parameter is absent).
    /// </summary>
    public class TutorialCondition : Condition
    {
        private string partName;

        private bool? isPartCompleted;

        public override bool Check()
        {
            TutorialManager manager = PersistentGenericSingleton<TutorialManager>.Instance;
            if (!manager.IsEnabled)
            {
                return false;
            }

            return partName == null || manager.IsPartCompleted(partName) == isPartCompleted.GetValueOrDefault(true);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            TryGetParameter(actionCondition, TutorialParameterName.TutorialPartName, out partName);
            TryGetParameter(actionCondition, TutorialParameterName.IsTutorialPartCompleted, out isPartCompleted);
        }
    }
}
