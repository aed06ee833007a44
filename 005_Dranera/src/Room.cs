/*
 * Keeps a military base room's improvements, which are filled in through AddImprovement, and sums
 * their Capacity parameters at each improvement's current level. Upgrade requests go on to the
 * owning MilitaryBase, and OnUpgraded passes the outcome to Upgraded subscribers.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

/// <summary>
/// A room of the military base with its improvements. Upgraded is raised once the server has
/// accepted an improvement's upgrade.
/// </summary>
public class Room
{
    private readonly List<RoomImprovement> improvements = new List<RoomImprovement>();

    public Room(MilitaryBase militaryBase, RoomName id)
    {
        MilitaryBase = militaryBase;
        Id = id;
    }

    public event Action<RoomUpgradedEventArgs> Upgraded;

    public RoomName Id { get; private set; }

    /// <summary>
    /// The sum of the Capacity parameters of the room's improvements at their levels.
    /// </summary>
    public int Capacity
    {
        get
        {
            double capacity = 0;
            foreach (var improvement in improvements)
            {
                foreach (var parameter in improvement.Config.Parameters)
                {
                    if (parameter.Name == RoomImprovementParameterName.Capacity)
                    {
                        capacity += parameter.GetValue(improvement.Level);
                    }
                }
            }

            // Truncation happens once, after summing, so parameter values of 2.5 and 3.7 give 6,
            // where truncating each value first would give 5.
            return (int)capacity;
        }
    }

    internal MilitaryBase MilitaryBase { get; private set; }

    internal IEnumerable<RoomImprovement> Improvements
    {
        get { return improvements; }
    }

    public RoomImprovement GetImprovement(RoomImprovementName improvementName)
    {
        // The first improvement with the name is returned, or null when the room has none.
        return improvements.Find(improvement => improvement.Name == improvementName);
    }

    public void UpgradeImprovement(RoomImprovementName improvementName)
    {
        // A name that is not in the room passes null on to the military base.
        MilitaryBase.UpgradeImprovement(GetImprovement(improvementName));
    }

    internal void AddImprovement(RoomImprovement improvement)
    {
        improvements.Add(improvement);
    }

    internal void OnUpgraded(RoomUpgradedEventArgs args)
    {
        // Copying the delegate keeps the null check valid if a subscriber leaves before the call.
        var handler = Upgraded;
        if (handler != null)
        {
            handler(args);
        }
    }
}
