/*
 * Action config whose duration is the count that InvisibleAction, ResistanceAction and
 * HollywoodBulletsAction run against.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class HasDurationActionConfig : ActionConfig
    {
        public int Duration { get; set; }
    }
}
