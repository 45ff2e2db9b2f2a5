/*
 * Tests the MSN window against a loopback listener on port 1863 that plays the contact. Contact
 * accepts the program's connection, whose first line names the user, then exchanges newline-ended
 * UTF-8 lines of a contact address followed by text. Each wait goes through Harness.Until, so the
 * program's windows keep processing messages on the shared test thread. The tests cover login,
 * replies to a contact's commands, alarm messages, logout, auto-login at the next start and
 * refused logins.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using _1W485;
using _1W485.Models;
using _RF4432.Properties;
using Xunit;

namespace RF4432.Tests
{
    /// <summary>A contact on the local endpoint of the MSN stand-in, speaking its line protocol.</summary>
    sealed class Contact : IDisposable
    {
        /// <summary>
        /// Listening starts in the constructor, so a contact created before the login is clicked is
        /// ready when the program connects.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 1863);
        StreamReader reader;
        StreamWriter writer;

        public Contact() { listener.Start(); }

        public string Accept()
        {
            // Accepting asynchronously and polling with Until keeps the program's windows pumping
            // while it connects and logs in.
            var accept = listener.AcceptTcpClientAsync();
            Harness.Until(() => accept.IsCompleted);
            NetworkStream stream = accept.Result.GetStream();
            reader = new StreamReader(stream, Encoding.UTF8);
            // UTF8Encoding(false) writes no byte-order mark before the first line, and AutoFlush
            // sends each line as soon as it is written.
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            return Read();
        }

        public void Say(string line) { writer.WriteLine(line); }

        public string Read()
        {
            var line = reader.ReadLineAsync();
            Harness.Until(() => line.IsCompleted);
            return line.Result;
        }

        public void Dispose() { listener.Stop(); }
    }

    public class MsnTests
    {
        static NewMSN Login(MianForm main, string name, string password)
        {
            NewMSN msn = Harness.Child<NewMSN>(main);
            Harness.Field<TextBox>(msn, "MSNname").Text = name;
            Harness.Field<TextBox>(msn, "MSNpassword").Text = password;
            Harness.Field<Button>(msn, "btnMSNLoad").PerformClick();
            return msn;
        }

        [Fact]
        public void LoginAnswersOneWithTheReadingsAndLogoutReturnsToLogin()
        {
            MianForm main = Harness.Start();
            using (Contact friend = new Contact())
                try
                {
                    Harness.AddDevice(main, "05");
                    Harness.Poll(main);
                    NewMSN msn = Login(main, "user@example.com", "secret1");
                    // The program's first line is USR followed by the user name.
                    Assert.Equal("USR user@example.com", friend.Accept());
                    Harness.Until(() => msn.messenger.Connected && Harness.Field<Label>(msn, "lb_hellomsnloading").Visible);
                    friend.Say("friend@example.com 1");
                    // Command 1 is first acknowledged, then answered with the readings, whose
                    // lines are joined by a literal backslash and n.
                    Assert.Equal("friend@example.com 实时数据发送： 1", friend.Read());
                    // After a single poll, max, average and min all equal the reading. DS18B20 IDs
                    // are the receiver's eight ROM bytes joined in decimal: 0x28 is 40, then
                    // address 5, index 0, 0x5A is 90, 0x31 is 49, 0x0B is 11, then 0, and 0xA0
                    // plus the index is 160.
                    Assert.Equal("friend@example.com Device:05\\nID:0\tTem:25.50\tMaxTem:25.50\tAvgTem:25.50\tMinTem:25.50\\nID:2\tTem:26.00\tMaxTem:26.00\tAvgTem:26.00\tMinTem:26.00\\n"
                        + "ID:40-5-0-90-49-11-0-160\tTem:22.25\tMaxTem:22.25\tAvgTem:22.25\tMinTem:22.25\\nID:40-5-1-90-49-11-0-161\tTem:23.00\tMaxTem:23.00\tAvgTem:23.00\tMinTem:23.00\\n", friend.Read());
                    friend.Say("friend@example.com hello");
                    // Any other text gets the help line.
                    Assert.Equal("friend@example.com view realtime temperature please send  1 ", friend.Read());
                    TreeView contacts = Harness.Field<TreeView>(msn, "tVContactor");
                    Harness.Until(() => contacts.Nodes[0].Nodes.Count == 1 && contacts.Nodes[0].Nodes[0].Text == "friend@example.com");

                    Settings.Default.MSNFunction = true;
                    Settings.Default.IsAllAlerting = true;
                    // With a global limit of 25, F0 at 25.5 and F2 at 26 are over it while B0 at
                    // 22.25 and B1 at 23 are not, so only the two FM75 probes are listed.
                    Settings.Default.TemAlerting = "25";
                    main.Alarm(DeviceCollection.devicelist[0]);
                    Assert.Equal("friend@example.com Send alarm\\nDevice:05\\nID:0\tProbeName:F0\tTemp:25.50C\tMaxTemp:25.50C\tMinTemp:25.50C\t25.50C\t\\nID:2\tProbeName:F2\tTemp:26.00C\tMaxTemp:26.00C\tMinTemp:26.00C\t26.00C\t\\n", friend.Read());

                    // The button named s logs out.
                    Harness.Field<Button>(msn, "s").PerformClick();
                    Assert.False(msn.messenger.Connected);
                    Assert.True(Harness.Field<Panel>(msn, "panel_login").Visible);
                }
                finally { Harness.Stop(main); }
        }

        [Fact]
        public void AutoLoginIsSavedAndUsedAtTheNextStart()
        {
            MianForm first = Harness.Start();
            NewMSN msn = Harness.Child<NewMSN>(first);
            Harness.Field<TextBox>(msn, "MSNname").Text = "user@example.com";
            Harness.Field<TextBox>(msn, "MSNpassword").Text = "secret1";
            Harness.Field<CheckBox>(msn, "checkBox_msnAutoLogin").Checked = true;
            Harness.Call(msn, "checkBox_msnAutoLogin_CheckedChanged", null, null);
            Harness.Stop(first);
            // The listener must be up before the second start, which logs in as it opens.
            using (Contact friend = new Contact())
            {
                MianForm main = Harness.Start(clean: false);
                try { Assert.Equal("USR user@example.com", friend.Accept()); }
                finally { Harness.Stop(main); }
            }
        }

        [Fact]
        public void BadNameShortPasswordOrNoListenerAreRefused()
        {
            MianForm main = Harness.Start();
            try
            {
                // A name without @ and a five-character password get the same refusal message,
                // before any connection is tried.
                Login(main, "user.example.com", "secret1");
                Login(main, "user@example.com", "short");
                Assert.Equal(new[] { "用户名或者密码无效，请重新输入", "用户名或者密码无效，请重新输入" }, Harness.Messages);
                // The input is valid, but nothing listens on 1863 in this test, so the login
                // attempt fails.
                Login(main, "user@example.com", "secret1");
                Harness.Until(() => Harness.Messages.Count == 3);
                Assert.Equal("登录失败，请重新登录。", Harness.Messages[2]);
            }
            finally { Harness.Stop(main); }
        }
    }
}
