/*
 * The underlying values follow declaration order from zero, so reordering renumbers them.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public enum SocialConnectionName
    {
        Facebook,
        Vk,
        GameCenter,
        Google,
        Amazon
    }
}
