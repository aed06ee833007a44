/*
 * Describes a tutorial message by localization key plus where the message and its speaking actor
 * appear. The parameterless constructor leaves the key null and the enums at their defaults, while
 * the other constructor sets only the key and position.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TutorialTextMessage
    {
        public TutorialTextMessage()
        {
        }

        public TutorialTextMessage(string messageKey, TutorialTextMessagePosition messagePosition)
        {
            this.MessagePosition = messagePosition;
            this.MessageKey = messageKey;
        }

        public string MessageKey { get; set; }

        public TutorialTextMessagePosition MessagePosition { get; set; }

        public TutorialTextMessageActor MessageActor { get; set; }

        public TutorialTextMessageActorPosition MessageActorPosition { get; set; }
    }
}
