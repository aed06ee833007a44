namespace Dranera.PocketTroopers.Common
{
    public enum SoldierStatus
    {
        /// <summary>
        /// Ready is zero, so a default-initialised soldier is ready.
        /// </summary>
        Ready = 0,
        Training = 1,
        Healing = 2,

        /// <summary>
        /// Away from the base on an expedition, and busy producing in the base; the client shows a
        /// hint when either ends.
        /// </summary>
        OnExpedition = 3,
        Production = 4
    }
}
