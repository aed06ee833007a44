/*
 * Top is 0 and Bottom is 1, so Top is the default value.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public enum TutorialTextMessagePosition
    {
        Top,
        Bottom
    }
}
