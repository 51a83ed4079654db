using LorvoRix.Common.Enumerations;

namespace LorvoRix.Common
{
    /// <summary>
    /// A message for the status bar: the text, its title (the kind of message) and its urgency.
    /// </summary>
    public class StatusbarMessage
    {
        public StatusbarMessage(string message, string typeOfMessage, UrgencyLevel urgencyLevel)
        {
            Message = message;
            TypeOfMessage = typeOfMessage;
            UrgencyLevel = urgencyLevel;
        }

        public string Message { get; set; }

        public string TypeOfMessage { get; set; }

        public UrgencyLevel UrgencyLevel { get; set; }
    }
}
