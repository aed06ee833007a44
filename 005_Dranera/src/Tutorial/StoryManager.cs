using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Shows the story cutscenes. A campaign cutscene is the scene named by its id; the soldiers
    /// of the battle before it play in it.
    /// </summary>
    public class StoryManager : PersistentGenericSingleton<StoryManager>
    {
        private List<BattleSoldier> cutsceneSquad;

        public void ShowCampaignCutscene(string cutsceneId, List<BattleSoldier> battleSquad)
        {
            Logger.Log(string.Format("Show campaign cutscene {0}", cutsceneId), LogTag.TUTORIAL);
            cutsceneSquad = battleSquad;
            Application.LoadLevel(cutsceneId);
        }

        /// <summary>
        /// The cutscene scene builds the avatars of the squad once it is loaded.
        /// </summary>
        private void OnLevelWasLoaded(int level)
        {
            CutsceneSoldiers cutsceneSoldiers = Singleton<CutsceneSoldiers>.Instance;
            if (cutsceneSquad != null && cutsceneSoldiers != null)
            {
                cutsceneSoldiers.BuildAvatars(cutsceneSquad);
                cutsceneSquad = null;
            }
        }
    }
}
