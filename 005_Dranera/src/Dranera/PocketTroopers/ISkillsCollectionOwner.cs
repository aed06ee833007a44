/*
 * Declares a contract around one ISkillsCollection. It has five events for callers to subscribe to
 * and five methods that each take a slot index, of which only the buy request returns a bool
 * result.
 */
using System;

namespace Dranera.PocketTroopers
{
    public interface ISkillsCollectionOwner
    {
        ISkillsCollection SkillsCollection { get; }

        event Action<SkillSlot> SkillPurchased;

        event Action SkillSold;

        event Action SkillsCollectionChanged;

        event Action<SkillOperationEventArgs> LevelUpSkillSucceded;

        event Action<SkillOperationEventArgs> SkillEvolutionSucceeded;

        bool TrySendBuySkillRequest(int slotIndex);

        void SendSellSkillRequest(int slotIndex);

        void LevelUpSkillRequest(int slotIndex);

        void InstantSkillEvolutionRequest(int slotIndex);

        void StartSkillEvolution(int slotIndex);
    }
}
