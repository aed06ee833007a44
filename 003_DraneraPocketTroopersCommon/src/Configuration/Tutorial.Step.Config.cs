/*
 * Pairs a tutorial step's text message with the user action it waits for; the constructor fills
 * both, so neither starts null.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TutorialStepConfig
    {
        public TutorialStepConfig()
        {
            this.Message = new TutorialTextMessage();
            this.WaitUserAction = new TutorialWaitUserAction();
        }

        public TutorialTextMessage Message { get; set; }

        public TutorialWaitUserAction WaitUserAction { get; set; }
    }
}
