namespace Dranera.PocketTroopers.Common
{
    public enum SoldierStatus
    {
        /// <summary>
        /// Ready is zero, so a default-initialised soldier is ready.
        /// </summary>
        Ready = 0,
        Training = 1,
        Healing = 2
    }
}
