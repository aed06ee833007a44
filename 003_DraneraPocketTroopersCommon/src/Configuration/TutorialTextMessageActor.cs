/*
 * Actors for tutorial text messages, numbered 0 to 4 in declaration order.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public enum TutorialTextMessageActor
    {
        AgentL,
        Dog,
        Commando,
        Sniper,
        Rocketeer
    }
}
