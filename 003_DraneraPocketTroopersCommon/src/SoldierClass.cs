namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents possible classes in the World of Pocket Troopers.
    /// Found in the table @ SoldierClass
    /// </summary>
    public enum SoldierClass
    {
        Player = 0,
        Doctor = 1,
        Rocketeer = 2,
        Commando = 3,
        Sniper = 4,
        Spy = 5,
        Trooper = 6,
        Scout = 7,
        /// <summary>
        /// ScoutGirl shares the daily mob class with Scout even though its number sits outside the
        /// player class range.
        /// </summary>
        AssaultSoldier = 8,
        Cultist = 9,
        Destructor = 10,
        Detective = 11,
        Machinegunner = 12,
        Mage = 13,
        Priest = 14,
        Robot = 15,
        StuntmanBrad = 16,
        Universal = 17,
        Vines = 18,
        GirlPlayer = 50,
        ScoutGirl = 57, // The same daily mob class as Scout,
        //From Enemy SoldierClasses 
        EnemiesRangeStart = 100,
        EnemyTrooper = 101,
        EnemyCommando = 102,
        EnemyManiac = 103,
        EnemyNinja = 104,
        EnemyFlameman = 105,

        EnemyTrooperJungle = 106,
        EnemyCommandoJungle = 107,
        EnemyManiacJungle = 108,
        EnemyNinjaJungle = 109,
        EnemyFlamemanJungle = 110,

        /// <summary>
        /// Enemy classes start at 101, bosses at 201, shop soldiers at 301 and special soldiers at
        /// 351.
        /// </summary>
        EnemyDailyMob = 111, // Scout, the same daily mob class as ScoutGirl
        //Bosses
        BossesRangeStart = 200,
        BossMain = 201,
        BossTinhead = 202,
        BossTinheadJungle = 203,

        BossDailyGoody = 204,
        BossDailyBogeyman = 205,
        BossDailySmiley = 206,
        BossDailyStitch = 207,
        BossDailyEight = 208,
        BossDailyPeppa = 209,

        //Shop soldiers
        LegendaryRangeStart = 300,
        CheGuevara = 301,
        Stallone = 302,
        Chan = 303,
        Smith = 304,
        Statham = 305,
        Norris = 306,
        Schwarzenegger = 307,
        Rock = 308,
        Max = 309,
        Pubg = 310,
        Neo = 311,
        Willis = 312,
        Junkrat = 313,
        UncleSam = 314,

        //Special
        LastLegendaryGody = 350,
        Sonya = 351,
        Bride = 352
    }
}
