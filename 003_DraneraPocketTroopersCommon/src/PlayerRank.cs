/*
 * Player ranks numbered 1 to 11 in military order, so a higher value means a higher rank; 0 is not
 * a rank.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum PlayerRank
    {
        Private = 1,
        LanceCorporal = 2,
        Corporal = 3,
        Sergeant = 4,

        Lieutenant = 5,
        Captain = 6,
        Major = 7,
        Colonel = 8,

        Brigadier = 9,
        General = 10,
        FieldMarshal = 11,
    }
}
