/*
 * Shared helpers for the UI tests. Start resets the program's static lists and, unless told
 * otherwise, its saved data, settings and temperature file, then shows a new main form; Stop halts
 * polling and disposes the forms. Everything runs on the test thread, so every wait goes through
 * Pump or Until, which keep the message loop turning. A single timer, created on the first Start,
 * closes each message box it finds, recording its text and answering with Answer. Field, Call and
 * Child reach into the windows by reflection so tests can fill them as a user would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _1W485;
using _1W485.Models;
using _RF4432.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RF4432.Tests
{
    /// <summary>
    /// Runs the program's own windows on the test thread against the device stand-in: the link
    /// directory (RF4432_LINK) holds COM1 and probes.txt; message boxes are answered and recorded.
    /// </summary>
    public static class Harness
    {
        /// <summary>
        /// Directory holding the COM1 port link and the temperature file the simulated receivers
        /// read.
        /// </summary>
        public static readonly string Link = Environment.GetEnvironmentVariable("RF4432_LINK");
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.No;
        /// <summary>
        /// Snapshot of the temperature file, taken when the class is first used and written back on
        /// each clean start, so SetTemperature changes do not carry into later tests.
        /// </summary>
        static readonly string probes = File.ReadAllText(Path.Combine(Link, "probes.txt"));
        static System.Windows.Forms.Timer watcher;

        public static string DataDir
        {
            // Where the program keeps Address.xml; a clean start deletes the whole folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PCsensor", "RF4432 V1.1"); }
        }

        /// <summary>A fresh start: no saved devices or settings, default temperatures.</summary>
        public static MianForm Start(bool clean = true)
        {
            // Relative port names such as COM1 are then found as links in this directory.
            Directory.SetCurrentDirectory(Link);
            if (clean)
            {
                if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
                Settings.Default.Reset();
                File.WriteAllText(Path.Combine(Link, "probes.txt"), probes);
            }
            // These statics outlive a disposed main form, so they are cleared even when clean is
            // false; the restart tests rely on the program reloading devices from the saved files
            // instead.
            DeviceCollection.devicelist.Clear();
            DeviceCollection.ComName = null;
            Forms.shilist.Clear();
            Forms.loglist.Clear();
            Forms.currtlist.Clear();
            Messages.Clear();
            Answer = DialogResult.No;
            if (watcher == null)
            {
                // A Windows Forms timer ticks only while this thread pumps messages, which a modal
                // message box does itself. Boxes opened by MessageBox.Show are therefore closed
                // while the call that opened them still waits.
                watcher = new System.Windows.Forms.Timer { Interval = 50 };
                watcher.Tick += delegate { CloseMessageBoxes(); };
                watcher.Start();
            }
            MianForm main = new MianForm();
            main.Show();
            Pump(100);
            return main;
        }

        static void CloseMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    // Reads the message box window's private msgbox_text field by reflection;
                    // setting DialogResult on a modal form closes it with that result.
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = Answer;
                }
        }

        public static void Stop(MianForm main)
        {
            main.TimerReadData.Enabled = false;
            // Waits up to 5 s for a read in progress, so it can finish before the forms are
            // disposed.
            if (main.threadReadData != null) main.threadReadData.Join(5000);
            Pump(100);
            foreach (Form f in main.MdiChildren) f.Dispose();
            main.Dispose();
        }

        /// <summary>One poll of the next device, as a timer tick starts it, on this thread.</summary>
        public static void Poll(MianForm main)
        {
            main.ReadData();
            Pump(100);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Always runs DoEvents at least once, even for 0 ms.
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
        }

        public static void Until(Func<bool> done, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                // Fails the test with "timed out" once the limit passes; pumping between checks
                // lets the program's events and the message-box timer run.
                Assert.True(DateTime.Now < end, "timed out");
                Pump(50);
            }
        }

        /// <summary>Sets a probe's temperature in the stand-in's file.</summary>
        public static void SetTemperature(string address, string probe, double celsius)
        {
            string file = Path.Combine(Link, "probes.txt");
            // Only lines written as address, one space, probe, one space are replaced. The
            // invariant culture writes the decimal point that the receiver program parses with.
            string[] lines = File.ReadAllLines(file).Select(l => l.StartsWith(address + " " + probe + " ") ? address + " " + probe + " " + celsius.ToString(System.Globalization.CultureInfo.InvariantCulture) : l).ToArray();
            File.WriteAllLines(file, lines);
        }

        public static T Field<T>(object owner, string name)
        {
            // Looks up instance fields, public or not, on the owner's runtime type; for an unknown
            // name GetField returns null, so the GetValue call throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        public static T Child<T>(Form form) where T : Form
        {
            return form.MdiChildren.OfType<T>().First();
        }

        /// <summary>Adds a device as the Add dialog does (port COM1 and address chosen, Add pressed).</summary>
        public static void AddDevice(MianForm main, string address)
        {
            AddDevice add = new AddDevice { MdiParent = main, mianForm = main };
            add.Show();
            Field<ComboBox>(add, "comboBox1").SelectedIndex = 0;
            Field<ComboBox>(add, "comboBox2").SelectedItem = address;
            Field<Button>(add, "button2").PerformClick();
            add.Close();
        }
    }
}
