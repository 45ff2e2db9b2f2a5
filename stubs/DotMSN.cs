// Stand-in for the DotMSN library; the MSN service it spoke to no longer exists. A small client
// over a plain line protocol to a local TCP endpoint, set by appSettings "MSNServer" in the
// program's config (default localhost:1863). The client sends "USR <name>" after connecting.
// A line "<contact> <text>" from the endpoint is a message from that contact; SendMessage writes
// "<contact> <text>" back, with each newline of the text written as the two characters \n.
// Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DotMSN
{
    public enum MSNStatus { Online, Offline }

    public class Contact
    {
        public string Name;
        public MSNStatus Status = MSNStatus.Offline;
    }

    public class ContactEventArgs : EventArgs
    {
        public Contact Contact;
    }

    public class Message
    {
        public string Text;
    }

    public class MessageEventArgs : EventArgs
    {
        public Contact Sender;
        public Message Message;
    }

    public class ConversationEventArgs : EventArgs
    {
        public Conversation Conversation;
    }

    public class Conversation
    {
        public delegate void ContactJoinHandler(Conversation sender, ContactEventArgs e);
        public delegate void MessageReceivedHandler(Conversation sender, MessageEventArgs e);
        public event ContactJoinHandler ContactJoin;
        public event MessageReceivedHandler MessageReceived;

        private readonly Messenger messenger;
        internal readonly Contact Contact;

        internal Conversation(Messenger messenger, Contact contact)
        {
            this.messenger = messenger;
            Contact = contact;
        }

        public bool Connected { get { return messenger.Connected; } }

        public void SendMessage(string text)
        {
            messenger.WriteLine(Contact.Name + " " + text.Replace("\n", "\\n"));
        }

        internal void Join()
        {
            if (ContactJoin != null) ContactJoin(this, new ContactEventArgs { Contact = Contact });
        }

        internal void Receive(string text)
        {
            if (MessageReceived != null)
                MessageReceived(this, new MessageEventArgs { Sender = Contact, Message = new Message { Text = text } });
        }
    }

    public class Messenger
    {
        public delegate void SynchronizationCompletedHandler(Messenger sender, EventArgs e);
        public delegate void ConversationCreatedHandler(Messenger sender, ConversationEventArgs e);
        public event SynchronizationCompletedHandler SynchronizationCompleted;
        public event ConversationCreatedHandler ConversationCreated;

        public readonly Contact Owner = new Contact();
        public readonly List<Contact> AllList = new List<Contact>();
        public readonly List<Conversation> Conversations = new List<Conversation>();
        private TcpClient client;
        private StreamWriter writer;

        public bool Connected
        {
            get { return client != null && client.Connected; }
        }

        /// <summary>
        /// password is not used in this stub, which only sends the name. DotMSN signs in to the MSN
        /// service with the name and password.
        /// </summary>
        public void Connect(string name, string password)
        {
            string[] server = (ConfigurationManager.AppSettings["MSNServer"] ?? "localhost:1863").Split(':');
            client = new TcpClient(server[0], Convert.ToInt32(server[1]));
            Owner.Name = name;
            NetworkStream stream = client.GetStream();
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            WriteLine("USR " + name);
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            Thread thread = new Thread(() => Read(reader));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Raises SynchronizationCompleted at once, whereas DotMSN first fetches the contact lists
        /// from the server and raises it when they arrive.
        /// </summary>
        public void SynchronizeList()
        {
            if (SynchronizationCompleted != null) SynchronizationCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the local Owner.Status changes here, whereas DotMSN also sends the new status to
        /// the server.
        /// </summary>
        public void SetStatus(MSNStatus status)
        {
            Owner.Status = status;
        }

        /// <summary>Every contact that writes is allowed here, so there is no list to ask for.</summary>
        public void SendAllowedListRequest()
        {
        }

        public void CloseConnection()
        {
            if (client != null) client.Close();
            client = null;
        }

        internal void WriteLine(string line)
        {
            lock (this) writer.WriteLine(line);
        }

        private void Read(StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int space = line.IndexOf(' ');
                    if (space <= 0) continue;
                    string name = line.Substring(0, space);
                    Conversation conversation = Conversations.Find(c => c.Contact.Name == name);
                    if (conversation == null)
                    {
                        Contact contact = new Contact { Name = name, Status = MSNStatus.Online };
                        AllList.Add(contact);
                        conversation = new Conversation(this, contact);
                        Conversations.Add(conversation);
                        if (ConversationCreated != null) ConversationCreated(this, new ConversationEventArgs { Conversation = conversation });
                        conversation.Join();
                        SynchronizeList();
                    }
                    conversation.Receive(line.Substring(space + 1));
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }
    }
}
