/*
 * Collects messages in insertion order and filters them by severity. Every Add overload funnels
 * into Add(Message), which appends and returns the same instance so callers can keep adjusting it.
 * Errors and Warnings are lazy iterators over the live list.
 */
namespace Framework
{
    using System.Collections;
    using System.Collections.Generic;

    public class MessageList : IEnumerable<Message>
    {
        private readonly List<Message> messageList;

        public MessageList()
        {
            this.messageList = new List<Message>();
        }

        public MessageList(int capacity)
        {
            this.messageList = new List<Message>(capacity);
        }

        /// <summary>
        /// Accepts only Message instances; anything else, null included, throws
        /// NotSupportedException.
        /// </summary>
        public Message Add(object item)
        {
            if (item is Message)
            {
                return Add((Message)item);
            }

            throw new System.NotSupportedException();
        }

        public Message Add(Message message)
        {
            this.messageList.Add(message);
            return message;
        }
        
        /// <summary>
        /// Creates a message without a code and appends it.
        /// </summary>
        public Message Add(Message.MessageSeverity severity, string text)
        {
            Message newMessage = new Message { Severity = severity, Text = text };

            Add(newMessage);

            return newMessage;
        }

        public Message Add(Message.MessageSeverity severity, string code, string text)
        {
            Message newMessage = new Message { Severity = severity, Code = code, Text = text };

            Add(newMessage);

            return newMessage;
        }

        /// <summary>
        /// Yields Error and Fatal messages as enumeration reaches them. Adding a message while
        /// enumerating throws InvalidOperationException from the list enumerator.
        /// </summary>
        public IEnumerable<Message> Errors()
        {
            foreach (Message message in this.messageList)
            {
                if (message.Severity == Message.MessageSeverity.Error || message.Severity == Message.MessageSeverity.Fatal)
                {
                    yield return message;
                }
            }
        }

        /// <summary>
        /// Yields only Warning messages; Info messages appear in neither filter and show up only in
        /// full enumeration.
        /// </summary>
        public IEnumerable<Message> Warnings()
        {
            foreach (Message message in this.messageList)
            {
                if (message.Severity == Message.MessageSeverity.Warning)
                {
                    yield return message;
                }
            }
        }

        #region IEnumerable<Message> Members

        /// <summary>
        /// Enumerates every message in the order it was added.
        /// </summary>
        public IEnumerator<Message> GetEnumerator()
        {
            return this.messageList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.messageList.GetEnumerator();
        }
        #endregion
    }
}
