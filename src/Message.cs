/*
 * Describes one user-facing message with a severity, an optional code and a text. It is shaped for
 * XML serialization, with severity and code as attributes and the text as element content.
 */
namespace Framework
{
    using System.Xml.Serialization;

    public class Message
    {
        public enum MessageSeverity
        {
            /// <summary>
            /// MessageList.Errors treats both Error and Fatal as errors, while Warnings returns
            /// only Warning.
            /// </summary>
            Info,
            Warning,
            Error,
            Fatal
        }

        private MessageSeverity severity;

        private string code;

        private string text;

        [XmlAttribute(AttributeName = "Severity")]
        public MessageSeverity Severity
        {
            get { return severity; }
            set { severity = value; }
        }

        [XmlAttribute(AttributeName = "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlText]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Message()
        {
            // The parameterless constructor, also the one XmlSerializer needs, starts at Info.
            severity = MessageSeverity.Info;
        }

        public Message(MessageSeverity severity)
        {
            this.severity = severity;
        }

        public Message(MessageSeverity severity, string code)
        {
            this.severity = severity;
            this.code = code;
        }
    }
}
