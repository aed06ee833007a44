/*
 * Left is 0 and Right is 1, so Left is the default value.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public enum TutorialTextMessageActorPosition
    {
        Left,
        Right,
    }
}
