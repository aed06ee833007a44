namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Base of the registration requests: like a login request, it is signed over its Data.
    /// </summary>
    public class RegisterRequestDTO : SignableDTO
    {
        public AccountType AccountType { get; set; }
        public string DeviceId { get; set; }
        public string ArmyName { get; set; }
        public string Country { get; set; }
        public string PushWooshHardwareId { get; set; }
        public string BundleId { get; set; }
        public string ClientVersion { get; set; }
    }
}
