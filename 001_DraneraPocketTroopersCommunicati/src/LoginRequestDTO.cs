/*
 * Describes a login request: account type, device and hardware ids, bundle and client versions,
 * and the version number of each mission set. It inherits Signature and Data from SignableDTO, and
 * since Data returns ToString(), the override below decides the string Data exposes.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class LoginRequestDTO : SignableDTO
    {
        public AccountType AccountType { get; set; }
        public string DeviceId { get; set; }
        public string ClientConfigVersion { get; set; }
        public int CampaignMissionsVersion { get; set; }
        public long FarmMissionsVersion { get; set; }
        public long BossMissionsVersion { get; set; }
        public long LadderMissionVersion { get; set; }
        public long VipCampaignMissionVersion { get; set; }
        public long DailyBossMissionsVersion { get; set; }
        public string PushWooshHardwareId { get; set; }
        public string BundleId { get; set; }
        public string ClientVersion { get; set; }

        public override string ToString()
        {
            // Joins seven fields with semicolons and leaves out AccountType, the VIP campaign and
            // daily boss versions, BundleId and ClientVersion. Null strings print empty, so a null
            // hardware id gives "dev;1.2;3;4;5;6;".
            return string.Format
                (
                    "{0};{1};{2};{3};{4};{5};{6}", 
                    DeviceId,
                    ClientConfigVersion,
                    CampaignMissionsVersion,
                    FarmMissionsVersion,
                    BossMissionsVersion,
                    LadderMissionVersion,
                    PushWooshHardwareId
            );
        }
    }
}
