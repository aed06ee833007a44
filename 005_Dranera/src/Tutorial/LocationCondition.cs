using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds while the player is at the tutorial location named by the LocationName parameter.
    /// </summary>
    public class LocationCondition : Condition
    {
        private string locationName;

        public override bool Check()
        {
            return Location.Check(locationName);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            TryGetParameter(actionCondition, TutorialParameterName.LocationName, out locationName);
        }
    }
}
