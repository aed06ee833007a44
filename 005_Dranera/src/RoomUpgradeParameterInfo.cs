/*
 * Read-only pair of an improvement parameter name and its numeric value, set once by the
 * constructor.
 */
using Dranera.PocketTroopers.Common.Configuration;


public class RoomUpgradeParameterInfo
{
    public RoomUpgradeParameterInfo(RoomImprovementParameterName name, double value)
    {
        this.Name = name;
        this.Value = value;
    }

    public RoomImprovementParameterName Name { get; private set; }

    public double Value { get; private set; }
}
