using Dranera.PocketTroopers.Common;
using System.Collections.Generic;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if some location is active.
    /// Location is a some area in game where conditional steps of tutorial
    /// can be performed.
    /// </summary>
    public abstract class Location
    {
        /// <summary>
        /// Location constants, that are used as tutorial locations names.
        /// </summary>
        public const string REGISTRATION = "Registration";
        public const string RECRUITMENT_FIELD = "RecruitmentField";
        public const string MAP = "Map";
        public const string BATTLE = "Battle";
        public const string MILITARY_BASE = "MilitaryBase";
        public const string BATTLE_PREPARATION = "BattlePreparation";
        public const string SOLDIER_INFO = "SoldierInfo";
        public const string BRIEFING = "Briefing";
        public const string SKILL_INFO = "SkillInfo";
        public const string HQ_ROOM = "HQRoom";
        public const string GYM = "Gym";
        public const string HOSPITAL_ROOM = "HospitalRoom";
        public const string HQ_OVERVIEW = "HQOverview";
        public const string TRAINING_POPUP = "TrainingPopup";
        public const string CUT_SCENE_OPENING = "CutsceneOpening";
        public const string CUT_SCENE_FINAL = "CutsceneFinal";
        public const string CUT_SCENE_SPY_RESQUE = "CutsceneSpyResque";
        public const string CUT_SCENE_COMMANDO_RETURN = "CutsceneCommandoReturn";
        public const string CUT_SCENE_2 = "CutScene2";
        public const string CUT_SCENE_HYPNOSYS_PT1 = "CutsceneHypnosysPt1";
        public const string CUT_SCENE_HYPNOSYS_PT2 = "CutsceneHypnosysPt2";
        public const string END_BATTLE = "EndBattle";
        public const string MAIN_BATTLE_MENU = "MainBattleMenu";
        public const string MULTIWAVE_BATTLE = "MultiwaveBattle";
        public const string SHOP_UPGRADES_NO_POPUPS = "ShopUpgradesNoPopups";
        public const string SHOP_UPGRADES = "ShopUpgrades";
        public const string BATTLE_SOLDIERS_ARRANGEMENT = "BattleSoldiersArrangement";

        /// <summary>
        /// Map of locations that exist in tutorial with its names as keys.
        /// </summary>
        private static readonly Dictionary<string, Location> LocationsDictionary;

        /// <summary>
        /// Initializes static members of the <see cref="Location"/> class.
        /// Initializes tutorial <see cref="Location"/> with its names as keys.
        /// </summary>
        static Location()
        {
            // Built once per app domain; the instances are shared, so cached state in a location
            // such as a component or popup reference is also shared by every name that uses it.
            LocationsDictionary = new Dictionary<string, Location>();
            // Reused as the first condition of most composite locations below, so a scene check
            // fails first and the screen or popup checks behind it are skipped.
            var militaryBaseLocation = new SceneLocation(Scene.MilitaryBase);
            var commandCenter = new RoomLocation(RoomName.Headquarters);
            var commandCenterCamera = new MilitaryBaseCameraAnchorLocation(MilitaryBaseCameraAnchorId.CommandCenter);
            var hospital = new RoomLocation(RoomName.Hospital);
            var gym = new RoomLocation(RoomName.Gym);
            var mainHQRoom = new ScreenLocation(typeof(RoomScreen).Name);
            var battleLocation = new BattleLocation();
            var multiWaveScene = new SceneLocation(Scene.Multiwave);
            var HQOverviewLocation = new MilitaryBaseCameraAnchorLocation(MilitaryBaseCameraAnchorId.HeadquartersOverview);
            var battleSoldiersArrangementLocation = new BattleSoldiersArrangementLocation();
            var popupShopNoPopupsLocation = new PopupLocation(typeof(PopupShop), false);
            var popupShopLocation = new PopupLocation(typeof(PopupShop));

            // Entries set by indexer silently replace an earlier entry with the same key, while
            // RegisterLocation uses Add and throws on a duplicate key.
            LocationsDictionary[REGISTRATION] = new SceneLocation(Scene.Start);
            LocationsDictionary[BATTLE_PREPARATION] = new ScreenLocation(typeof(SetupBattleMenuScreen).Name);
            LocationsDictionary[RECRUITMENT_FIELD] = new MultiLocation(
                militaryBaseLocation,
                new ScreenLocation(typeof(Dranera.PocketTroopers.RecruitmentFieldMenuScreen).Name));
            LocationsDictionary[MAP] = new MultiLocation(
                militaryBaseLocation,
                new ScreenLocation(typeof(OpponentSelectionScreen).Name),
                new MapLocation());
            LocationsDictionary[SOLDIER_INFO] = new MultiLocation(
                militaryBaseLocation,
                new ScreenLocation(typeof(SoldierParametersScreen).Name),
                new SoldierInventoryLocation());
            LocationsDictionary[BRIEFING] = new MultiLocation(
                militaryBaseLocation,
                new ScreenLocation(typeof(MissionBriefingScreen).Name));

            // RegisterLocation always wraps its arguments in a MultiLocation, even when only one
            // location is passed, so all must hold for a match.
            RegisterLocation(MILITARY_BASE, militaryBaseLocation);
            RegisterLocation(BATTLE, battleLocation);
            RegisterLocation(
                SKILL_INFO,
                new List<Location>
                {
                    militaryBaseLocation,
                    new PopupLocation(typeof(PopupSkillInfo)),
                    new ScreenLocation(typeof(SoldierParametersScreen).Name, true)
                }.ToArray());
            RegisterLocation(HQ_ROOM, militaryBaseLocation, mainHQRoom, commandCenter, commandCenterCamera);
            RegisterLocation(HOSPITAL_ROOM, militaryBaseLocation, mainHQRoom, hospital);
            RegisterLocation(GYM, militaryBaseLocation, gym);
            RegisterLocation(HQ_OVERVIEW, militaryBaseLocation, HQOverviewLocation);
            RegisterLocation(TRAINING_POPUP, militaryBaseLocation, new PopupLocation(typeof(PopupTraining)));
            // True only when the battle location matches and the Multiwave scene is also the
            // loaded scene.
            RegisterLocation(MULTIWAVE_BATTLE, battleLocation, multiWaveScene);
            RegisterLocation(BATTLE_SOLDIERS_ARRANGEMENT, battleSoldiersArrangementLocation);
            RegisterLocation(SHOP_UPGRADES_NO_POPUPS, new List<Location>
                {
                    militaryBaseLocation,
                    popupShopNoPopupsLocation,
                    new ShopUpgradesLocation()
                }.ToArray());
            RegisterLocation(SHOP_UPGRADES, new List<Location>
                {
                    militaryBaseLocation,
                    popupShopLocation,
                    new ShopUpgradesLocation()
                }.ToArray());

            LocationsDictionary[CUT_SCENE_OPENING] = new SceneLocation(Scene.CutsceneOpening);
            LocationsDictionary[CUT_SCENE_2] = new SceneLocation(Scene.Cutscene2);
            LocationsDictionary[CUT_SCENE_FINAL] = new SceneLocation(Scene.CutsceneFinal);
            LocationsDictionary[CUT_SCENE_HYPNOSYS_PT1] = new SceneLocation(Scene.CutsceneHypnosysPt1);
            LocationsDictionary[CUT_SCENE_HYPNOSYS_PT2] = new SceneLocation(Scene.CutsceneHypnosysPt2);
            LocationsDictionary[CUT_SCENE_SPY_RESQUE] = new SceneLocation(Scene.CutsceneSpyResque); 
            LocationsDictionary[CUT_SCENE_COMMANDO_RETURN] = new SceneLocation(Scene.CutsceneCommandoReturn);

            // These screens match even while popups are open.
            LocationsDictionary[END_BATTLE] = new ScreenLocation(typeof(EndBattleMenuScreen).Name, true);
            LocationsDictionary[MAIN_BATTLE_MENU] = new ScreenLocation(typeof(MainBattleMenuScreen).Name, true);
        }

        private static bool IsCurrentLocationBlocked
        {
            get
            {
                // A null ProgressHUD counts as not blocked, so locations can still match before
                // the HUD exists.
                return ProgressHUD.Instance != null && ProgressHUD.Instance.IsInputBlocked;
            }
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when location conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public abstract bool Check();

        /// <summary>
        /// Method used for checking if some location is active
        /// by location identifier in <see cref="Location"/> constant.
        /// </summary>
        /// <param name="locationName">Location identifier in <see cref="Location"/> constant.</param>
        /// <returns><c>true</c> if location with given id is active, <c>false</c> otherwise.</returns>
        public static bool Check(string locationName)
        {
            // Names are case sensitive, because the dictionary uses the default string comparer.
            bool valueExists = LocationsDictionary.ContainsKey(locationName);
            if (valueExists)
            {
                // Blocked input makes every known location fail, even when its own conditions
                // hold.
                return !IsCurrentLocationBlocked && LocationsDictionary[locationName].Check();
            }

            // An unknown name only logs a warning and counts as active, so a misspelled name lets
            // the step run anywhere instead of stopping it.
            Logger.LogWarning(string.Format("There is no tutorial location {0} in locations' dictionary.", locationName));
            return true;
        }

        /// <summary>
        /// Wraps inner locations of tutorial in its own
        /// <see cref="Location"/> and adds location in locations'
        /// dictionary.
        /// </summary>
        /// <param name="key">Key to add location.</param>
        /// <param name="locationConditions">Location conditions
        /// which will be wrapped by another location.</param>
        private static void RegisterLocation(string key, params Location[] locationConditions)
        {
            // The array is stored as passed, so the caller must not change it after registering.
            MultiLocation value = new MultiLocation(locationConditions);
            LocationsDictionary.Add(key, value);
        }
    }
}
