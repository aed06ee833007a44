using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// A tutorial text shown while its step runs. The text is the translation of the message key in
    /// the "Tutorial" group; it is shown as a hint when the hint controller is on the scene.
    /// </summary>
    public class Message
    {
        private readonly TutorialTextMessage config;

        public Message(TutorialTextMessage config)
        {
            this.config = config;
        }

        public void Show()
        {
            Logger.Log(string.Format("Show tutorial message {0} at {1}", config.MessageKey, config.MessagePosition), LogTag.TUTORIAL);

            UIHintController hintController = Singleton<UIHintController>.Instance;
            if (hintController != null)
            {
                hintController.ShowHint(Loc.GetTranslation("Tutorial", config.MessageKey), Color.white);
            }
        }

        public void Hide()
        {
            Logger.Log(string.Format("Hide tutorial message {0}", config.MessageKey), LogTag.TUTORIAL);
        }
    }
}
