using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SerialComms;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;

namespace Tests
{
    /// <summary>
    /// The Engine Log tab (Stats) against the dashboard stand-in: its buttons' handlers fetch and
    /// reset the dash's engine log over CommsManager while the stand-in's Status replies go by.
    /// </summary>
    [Collection("Config")]
    public class StatsTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Presses the button through its handler, which shows the progress dialog until the
        /// dash's answer closes it; one still open after 15 s is closed and fails the test.
        /// </summary>
        static void Press(Stats stats, string button, string handler)
        {
            bool stuck = false;
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 15000 };
            guard.Tick += delegate
            {
                guard.Stop();
                stuck = true;
                foreach (Progress p in Application.OpenForms.OfType<Progress>().ToList())
                    p.Close();
            };
            guard.Start();
            typeof(Stats).GetMethod(handler, Any).Invoke(stats, new object[] { Field<Button>(stats, button), EventArgs.Empty });
            guard.Dispose();
            Assert.False(stuck, button + ": the dash's answer did not close the progress dialog");
            // The answers to the request's other copies come next; the handler ignores them now,
            // but after the next press they would be taken for its answer.
            Thread.Sleep(200);
            Application.DoEvents();
        }

        /// <summary>
        /// The run times in seconds and the alarm counts as the stand-in logs what it sent.
        /// </summary>
        static string Shown(Stats stats)
        {
            string[] runTimes = new[] { "lblRuntime0", "lblRuntime1", "lblRuntime2", "lblRuntime3" }
                .Select(l => TimeSpan.Parse(Field<Label>(stats, l).Text).TotalSeconds.ToString()).ToArray();
            return string.Format("GetStats: run times {0} s, alarms {1} raised {2} acknowledged", string.Join(" ", runTimes),
                Field<Label>(stats, "lblAlarmsRaised").Text, Field<Label>(stats, "lblAlarmsAcked").Text);
        }

        [Fact]
        public void GetShowsTheDashsMaximaAndRunTimesAndResetClearsThem()
        {
            string state = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(state);
            List<string> coolantSent = new List<string>();
            ChannelDefinition coolant = null;
            EventHandler<SerialMessageEventArgs> watch = (s, e) =>
            {
                StatusMessage status = e.Message as StatusMessage;
                for (int i = 0; status != null && coolant != null && i < 8; i++)
                    if (status.ids[i] == (int)eChannelType.EngineCoolantTemperature)
                        lock (coolantSent)
                            coolantSent.Add(status.cooked[i].ToString("F" + coolant.DecimalPlaces));
            };
            Stopwatch running = Stopwatch.StartNew();
            SerialEncDec.Message += watch;
            try
            {
                using (StandIn dash = new StandIn(state))
                using (Form host = new Form())
                {
                    Stats stats = new Stats();
                    host.Controls.Add(stats);
                    host.Show();
                    // A new project, as frmMain makes one: the tab lists its CAN and ADC channels.
                    Project project = new Project();
                    project.CreateFixedChannels();
                    Assert.Equal(18, Field<ObjectListView>(stats, "lstChannels").Objects.Cast<object>().Count());
                    coolant = project.Channels[eChannelType.EngineCoolantTemperature];
                    AspectGetterDelegate maximum = Field<OLVColumn>(stats, "colChannelRaw").AspectGetter;

                    CommsManager.Open(dash.Port);
                    Thread.Sleep(3500);
                    Press(stats, "btnGetStatsAndRuntimes", "button1_Click");
                    double seconds = running.Elapsed.TotalSeconds;

                    // The run times the dash counted since it started, its alarm counts, and a
                    // coolant maximum that is one of the values it sent.
                    Assert.True(dash.Logged(Shown(stats)), Shown(stats));
                    Assert.InRange(TimeSpan.Parse(Field<Label>(stats, "lblRuntime0").Text).TotalSeconds, 3, seconds);
                    lock (coolantSent)
                        Assert.Contains((string)maximum(coolant), coolantSent);

                    Press(stats, "btnResetStats", "button2_Click");
                    Press(stats, "btnResetRuntimes", "button2_Click");
                    Press(stats, "btnGetStatsAndRuntimes", "button1_Click");

                    Assert.Equal("GetStats: run times 0 0 0 0 s, alarms 0 raised 0 acknowledged", Shown(stats));
                    Assert.Equal("---", maximum(coolant));
                }
            }
            finally
            {
                SerialEncDec.Message -= watch;
                Directory.Delete(state, true);
            }
        }
    }
}
