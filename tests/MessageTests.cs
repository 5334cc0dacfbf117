/*
 * Checks that MessageList keeps messages in insertion order and that Errors and Warnings filter
 * them by severity. Also checks that XmlSerializer writes a Message's severity and code as
 * attributes and its text as content.
 */
namespace Framework.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    using Xunit;

    public class MessageTests
    {
        [Fact]
        public void MessageListFiltersBySeverityInOrder()
        {
            MessageList messages = new MessageList();
            messages.Add(Message.MessageSeverity.Fatal, "f");
            messages.Add(Message.MessageSeverity.Warning, "w1");
            messages.Add(Message.MessageSeverity.Info, "i");
            // The object overload accepts a Message, while a plain string makes it throw
            // NotSupportedException.
            messages.Add((object)new Message(Message.MessageSeverity.Error) { Text = "e" });
            // With three arguments, W2 is the code and w2 the text.
            messages.Add(Message.MessageSeverity.Warning, "W2", "w2");

            // Errors takes Fatal and Error. Info is in neither list, yet it is still counted.
            Assert.Equal(new[] { "f", "e" }, messages.Errors().Select(m => m.Text));
            Assert.Equal(new[] { "w1", "w2" }, messages.Warnings().Select(m => m.Text));
            Assert.Equal(5, messages.Count());
            Assert.Throws<NotSupportedException>(() => messages.Add("text"));
        }

        [Fact]
        public void MessageSerializesToXml()
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(Message)).Serialize(writer, new Message(Message.MessageSeverity.Error, "E1") { Text = "Failed" });

            XElement element = XElement.Parse(writer.ToString());
            Assert.Equal("Error", (string)element.Attribute("Severity"));
            Assert.Equal("E1", (string)element.Attribute("Code"));
            Assert.Equal("Failed", element.Value);
        }
    }
}
