/*
 * Lists three account kinds: device, VKontakte and Facebook.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public enum AccountType
    {
        Device,

        Vkontakte,

        Facebook
    }
}
