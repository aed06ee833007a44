/*
 * String constants naming localization groups; each value equals its constant's name.
 */
namespace Dranera.PocketTroopers.Common
{
    public static class LocalizationGroups
    {
        public const string OpponentSelectionScreen = "OpponentSelectionScreen";
        public const string Notifications = "Notifications";
        public const string Ladder = "Ladder";
    }
}
