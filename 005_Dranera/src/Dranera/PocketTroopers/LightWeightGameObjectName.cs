/*
 * Names scene objects by explicit integer values from 1 to 70, and 0 is undefined, so
 * default(LightWeightGameObjectName) matches no member. Levelled families are not contiguous,
 * because later levels sit in separate number ranges. Since every value is explicit, a new member
 * needs a number not yet taken and never shifts the others.
 */
namespace Dranera.PocketTroopers
{
    public enum LightWeightGameObjectName
    {
        TrainingSpaceBarbell = 1,
        TrainingSpaceRacetrack = 2,
        TrainingSpacePowerStation = 3,
        TrainingSpacePunchball = 4,
        /// <summary>
        /// AirstrikeRadar levels 1 to 5 map to 5 through 9, so level n is n + 4; level 6 is 59,
        /// which that formula does not cover.
        /// </summary>
        AirstrikeRadarLevel1 = 5,
        AirstrikeRadarLevel2 = 6,
        AirstrikeRadarLevel3 = 7,
        AirstrikeRadarLevel4 = 8,
        AirstrikeRadarLevel5 = 9,
        /// <summary>
        /// Arsenal levels 0 to 10 map to 10 through 20, so level n is n + 10, and
        /// ArsenalLevelExtraSlots follows at 21.
        /// </summary>
        ArsenalLevel0 = 10,
        ArsenalLevel1 = 11,
        ArsenalLevel2 = 12,
        ArsenalLevel3 = 13,
        ArsenalLevel4 = 14,
        ArsenalLevel5 = 15,
        ArsenalLevel6 = 16,
        ArsenalLevel7 = 17,
        ArsenalLevel8 = 18,
        ArsenalLevel9 = 19,
        ArsenalLevel10 = 20,
        ArsenalLevelExtraSlots = 21,
        /// <summary>
        /// StrongBox levels 1 to 5 are 22 to 26 (n + 21), while levels 6 to 10 are 54 to 58 (n +
        /// 48).
        /// </summary>
        StrongBoxLevel1 = 22,
        StrongBoxLevel2 = 23,
        StrongBoxLevel3 = 24,
        StrongBoxLevel4 = 25,
        StrongBoxLevel5 = 26,
        HospitalAidKit = 27,
        HospitalWheelchair = 28,
        HospitalSkeleton = 29,
        HospitalDentistChair01 = 30,
        HospitalAquarium02 = 31,
        HospitalReanimationUnit1 = 32,
        HospitalReanimationUnit2 = 33,
        HospitalReanimationUnit3 = 34,
        LivingSpaceDocuments = 35,
        LivingSpaceSofa = 36,
        LivingSpaceTv01 = 37,
        LivingSpaceCooker01 = 38,
        LivingSpaceDdr = 39,
        VipTrainer = 40,
        TrainingSpaceMats = 41,
        VipRecruitFieldFlag = 42,
        /// <summary>
        /// Numbering jumps from 42 to 45 here; 43 and 44 are unused, so Enum.IsDefined returns
        /// false for them.
        /// </summary>
        HospitalQuartz = 45,
        LivingSpacePopCorn = 46,
        HospitalCat = 47,
        LivngSpaceMajunji = 48,
        HospitalJengaTable = 49,
        LivingSpaceHamster = 50,
        HospitalDefaultFurniture = 51,
        HospitalJengaCabinet = 52,
        HospitalJengaChair = 53,
        StrongBoxLevel6 = 54,
        StrongBoxLevel7 = 55,
        StrongBoxLevel8 = 56,
        StrongBoxLevel9 = 57,
        StrongBoxLevel10 = 58,
        AirstrikeRadarLevel6 = 59,
        LivingSpaceCooker02 = 60,
        LivingSpaceTv02 = 61,
        HospitalDentistChair02 = 62,
        LivingSpaceFridge01 = 63,
        LivingSpaceFridge02 = 64,
        LivingSpaceCoffeeMachine = 65,
        HospitalTableJunk = 66,
        HospitalLab = 67,
        HospitalAquarium01 = 68,
        CommandCenterDesk01 = 69,
        Workbench = 70
    }
}
