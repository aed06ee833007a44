// Stand-in for the game's server: Newtonsoft's default contract, plus type names on the ad reward configs, inventory items and the army's evolution.
using System.Reflection;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Server
{
    /// <summary>
    /// AdConfig.AdRewardsConfig holds subclasses of AdRewardConfig that AdConfigurationBase casts to, and
    /// InventoryDTO.SlotItems subclasses of the abstract InventorySlotItemDTO, so their items carry a "$type". A
    /// reader with default settings skips it; a reader with TypeNameHandling.Auto gets the subclass.
    /// ArmyDTO.Evolution carries one when it is a soldier's (SoldierEvolutionDTO, with the soldier's id).
    /// </summary>
    internal sealed class ResponseContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if ((property.DeclaringType == typeof(AdConfig) && property.PropertyName == "AdRewardsConfig")
                || (property.DeclaringType == typeof(InventoryDTO) && property.PropertyName == "SlotItems"))
            {
                property.ItemTypeNameHandling = TypeNameHandling.Auto;
            }

            if (property.DeclaringType == typeof(ArmyDTO) && property.PropertyName == "Evolution")
            {
                property.TypeNameHandling = TypeNameHandling.Auto;
            }

            return property;
        }
    }
}
