/*
 * Runs MainForm as Program.Main does, on the device stand-in from stubs/ in a folder of this test
 * run's own, with Mono's registry kept there too. A timer records and closes every message box the
 * form opens, so no test waits on one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LeoClockGui.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// One folder per test process, so separate runs don't share files; every test in a run
        /// uses the same folder, which is why the constructor resets it.
        /// </summary>
        static readonly string Device = Path.Combine(Path.GetTempPath(), "leoclock-tests-" + Process.GetCurrentProcess().Id);
        const string AppRegKey = @"Software\LeoCpuSpeed";

        readonly List<string> _messages = new List<string>();
        readonly List<Exception> _errors = new List<Exception>();
        readonly System.Windows.Forms.Timer _messageCloser = new System.Windows.Forms.Timer { Interval = 50 };
        Form _form;

        /// <summary>
        /// Runs before the first instance constructor touches Registry or creates a form, so the
        /// Mono registry and LEOCLOCK_DEVICE already point into the per-run folder.
        /// </summary>
        static MainFormTests()
        {
            Environment.SetEnvironmentVariable("LEOCLOCK_DEVICE", Device);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Device, "registry"));
        }

        public MainFormTests()
        {
            // Resets what earlier tests may have left behind: the clock.state file, the Windows
            // folder that holds the StartUp shortcut, and the stored boot level. Deleting a
            // missing file or value does not throw here.
            Directory.CreateDirectory(Device);
            File.Delete(Path.Combine(Device, "clock.state"));
            if (Directory.Exists(Path.Combine(Device, "Windows")))
            {
                Directory.Delete(Path.Combine(Device, "Windows"), true);
            }
            using (var key = Registry.LocalMachine.CreateSubKey(AppRegKey))
            {
                key.DeleteValue("AutoPerformanceLevel", false);
                // Flushed so that the value's removal is written out before a separate launcher
                // process reads this registry.
                key.Flush();
            }

            // Exceptions raised inside Windows Forms event handlers land here instead of ending
            // the run; Dispose then fails the test if any were collected.
            Application.ThreadException += RecordError;
            // The timer also ticks inside the modal loop of MessageBox.Show, so a box opened by a
            // PerformClick is recorded and closed while that click is still waiting. The private
            // msgbox_text field is read by reflection because the box exposes no public text;
            // ToList copies OpenForms first because closing a box changes that collection.
            _messageCloser.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    _messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            _messageCloser.Start();
        }

        /// <summary>
        /// Closing the form runs its shutdown, which is what sets the initialized field back to 0
        /// (see ExitClosesAndDeinitializes). The assertion comes last, so cleanup happens even when
        /// it fails.
        /// </summary>
        public void Dispose()
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Close();
            }
            _messageCloser.Dispose();
            Application.ThreadException -= RecordError;
            Assert.Empty(_errors);
        }

        void RecordError(object sender, ThreadExceptionEventArgs e)
        {
            _errors.Add(e.Exception);
        }

        /// <summary>
        /// The optional form lets a test supply a MainForm built from another copy of the assembly.
        /// </summary>
        Form Start(Form form = null)
        {
            _form = form ?? new MainForm();
            _form.Show();
            return _form;
        }

        /// <summary>
        /// Searches nested controls too; Single throws when the name is missing or appears twice.
        /// </summary>
        T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true).Single();
        }

        string Speed
        {
            get { return Find<Label>("lblCpuSpeed").Text; }
        }

        void ClickMenu(string text)
        {
            // Flattens only top-level items and their direct children, so deeper submenus are not
            // reachable, and the text must be unique.
            _form.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>().Concat(new[] { m })).Single(m => m.Text == text).PerformClick();
        }

        /// <summary>level lval scaling min max initok initialized, as the stand-in keeps them.</summary>
        static string[] State()
        {
            // A null separator splits on whitespace; RemoveEmptyEntries drops the empty piece a
            // trailing newline would leave.
            return File.ReadAllText(Path.Combine(Device, "clock.state")).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        static void SetState(string state)
        {
            File.WriteAllText(Path.Combine(Device, "clock.state"), state);
        }

        /// <summary>
        /// DoEvents lets both the form's polling timer and the message closer run between checks;
        /// after 15 seconds the assertion fails the test with "timed out".
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            var waited = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(waited.Elapsed < TimeSpan.FromSeconds(15), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void StartShowsTheDeviceSpeedAndPolls()
        {
            // Level 15, lval 23, scaling 0, range 2 to 17, initok 1, not yet initialized. The form
            // must show 883, set the slider to 2..17 at 15, and offer only the enable button.
            // Field 6 turning "1" shows that loading initialized the device.
            SetState("15 23 0 2 17 1 0");
            Start();
            var slider = Find<TrackBar>("tbScale");

            Assert.Equal("883", Speed);
            Assert.Equal(new[] { 2, 17, 15 }, new[] { slider.Minimum, slider.Maximum, slider.Value });
            Assert.True(Find<Button>("btnEnableScaling").Enabled);
            Assert.False(Find<Button>("btnDisableScaling").Enabled);
            Assert.Equal("Currently not automatically applying cpu frequency at startup.", Find<Label>("lblBootStatus").Text);
            Assert.Equal("1", State()[6]);

            // The file changes under the running form, so only polling can move the label to 768
            // and the slider to 12.
            SetState("12 20 0 2 17 1 1");
            PumpUntil(() => Speed == "768");
            Assert.Equal(12, slider.Value);
            Assert.Empty(_messages);
        }

        [Fact]
        public void LoadReportsDeviceErrorsAndCloses()
        {
            // Each key breaks one field: initok 0, then min 0, then max 0, then lval 0. After its
            // single message the form closes itself and leaves the device uninitialized.
            var cases = new Dictionary<string, string>
            {
                { "18 26 1 1 18 0 0", "Could not initialize the LeoClockLib.dll library. Exiting." },
                { "18 26 1 0 18 1 0", "Error retrieving min/max performance level. Exiting." },
                { "18 26 1 1 0 1 0", "Error retrieving min/max performance level. Exiting." },
                { "18 0 1 1 18 1 0", "Error calculating the cpu frequency. Exiting." },
            };
            foreach (var c in cases)
            {
                SetState(c.Key);
                _messages.Clear();
                var form = Start();
                PumpUntil(() => form.IsDisposed);
                Assert.Equal(new[] { c.Value }, _messages);
                Assert.Equal("0", State()[6]);
            }
        }

        [Fact]
        public void LoadReportsAMissingLibraryAndCloses()
        {
            // The copy sits alone in nolib, with no LeoClockLib.dll beside it. LoadFile loads it
            // from that exact path as a separate assembly, and the form created from it reports
            // the library missing.
            string copy = Path.Combine(Device, "nolib", "LeoClockGui.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(typeof(MainForm).Assembly.Location, copy, true);

            var form = Start((Form)Activator.CreateInstance(Assembly.LoadFile(copy).GetType("LeoClockGui.MainForm")));
            PumpUntil(() => form.IsDisposed);
            Assert.Equal(new[] { "Could not find LeoClockLib.dll. Exiting." }, _messages);
        }

        [Fact]
        public void StressStartsAndStopsWhilePolling()
        {
            Start();
            var start = Find<Button>("btnStartStress");
            var stop = Find<Button>("btnStopStress");

            // Start disables itself at once, while Stop is enabled only later, so the test pumps
            // for it; the speed change shows that polling keeps running during the stress run.
            start.PerformClick();
            Assert.False(start.Enabled);
            PumpUntil(() => stop.Enabled);
            SetState("12 20 1 1 18 1 1");
            PumpUntil(() => Speed == "768");

            stop.PerformClick();
            Assert.False(stop.Enabled);
            PumpUntil(() => start.Enabled);
        }

        [Fact]
        public void ScalingButtonsSwitchTheDevice()
        {
            Start();
            var enable = Find<Button>("btnEnableScaling");
            var disable = Find<Button>("btnDisableScaling");

            disable.PerformClick();
            // Field 2 is scaling: disabling writes 0 and flips which button is enabled.
            Assert.Equal("0", State()[2]);
            Assert.Equal(new[] { true, false }, new[] { enable.Enabled, disable.Enabled });

            enable.PerformClick();
            Assert.Equal("1", State()[2]);
            Assert.Equal(new[] { false, true }, new[] { enable.Enabled, disable.Enabled });
        }

        [Fact]
        public void ManualButtonsSetTheirLevel()
        {
            Start();
            // The 768 button writes level 12 and the 998 button writes level 18.
            Find<Button>("btn768").PerformClick();
            Assert.Equal("768", Speed);
            Assert.Equal("12", State()[0]);

            Find<Button>("btn998").PerformClick();
            Assert.Equal("998", Speed);
            Assert.Equal("18", State()[0]);
        }

        [Fact]
        public void SliderSetsItsLevel()
        {
            Start();
            Find<TrackBar>("tbScale").Value = 15;
            Assert.Equal("883", Speed);
            Assert.Equal(new[] { "15", "23" }, State().Take(2));
        }

        [Fact]
        public void OverclockButtonsSetMaxLevelThenLval()
        {
            Start();
            Find<Button>("btn768").PerformClick();
            // Each overclock button first sets the maximum level 18 and then its own lval, 27 for
            // btn1036 up to 33 for btn1267. The label shows the button's text, and the slider
            // stays at 18.
            var buttons = new[] { "btn1036", "btn1075", "btn1113", "btn1152", "btn1190", "btn1228", "btn1267" };
            for (int i = 0; i < buttons.Length; i++)
            {
                var button = Find<Button>(buttons[i]);
                button.PerformClick();
                Assert.Equal(button.Text, Speed);
                Assert.Equal(new[] { "18", (27 + i).ToString() }, State().Take(2));
            }
            Assert.Equal(18, Find<TrackBar>("tbScale").Value);
        }

        [Fact]
        public void RefusedChangesAreReported()
        {
            Start();
            // Each state is written just before the request it should refuse. Max 14 refuses level
            // 15, and max 0 refuses the maximum level that overclocking needs. The state with
            // initialized 0 refuses both level 12 and disabling scaling.
            SetState("18 26 1 1 14 1 1");
            Find<TrackBar>("tbScale").Value = 15;
            SetState("18 26 1 1 0 1 1");
            Find<Button>("btn1036").PerformClick();
            SetState("18 26 1 1 18 1 0");
            Find<Button>("btn768").PerformClick();
            Find<Button>("btnDisableScaling").PerformClick();

            Assert.Equal(new[]
            {
                "Error setting performance level 15",
                "Cannot set maximum performance level (required to increase voltage). Cannot overclock.",
                "Error setting performance level 12",
                "Error disabling frequency scaling!",
            }, _messages);
            // Refused requests leave level 18, lval 26 and scaling on, so the enable button stays
            // disabled.
            Assert.Equal(new[] { "18", "26", "1" }, State().Take(3));
            Assert.False(Find<Button>("btnEnableScaling").Enabled);
        }

        [Fact]
        public void AboutShowsTheAboutText()
        {
            Start();
            ClickMenu("About");
            Assert.StartsWith("This little app reads the CPU speed every second", _messages.Single());
        }

        [Fact]
        public void ExitClosesAndDeinitializes()
        {
            var form = Start();
            ClickMenu("Exit");
            Assert.True(form.IsDisposed);
            Assert.Equal("0", State()[6]);
        }

        [Fact]
        public void ApplyAtBootStoresTheLevelAndShortcutThenRemovesThem()
        {
            Start();
            Find<TrackBar>("tbScale").Value = 15;
            ClickMenu("Apply speed at boot");

            string target = "\"" + Launcher + "\"";
            // The shortcut written here holds the quoted launcher path prefixed by its length and
            // "#": a 30-character quoted path gives "30#" followed by the path.
            Assert.Equal(target.Length + "#" + target, File.ReadAllText(Shortcut));
            Assert.Equal(15, BootLevel());
            Assert.Equal("Currently configured to disable autoscaling and apply performance level 15 at startup.", Find<Label>("lblBootStatus").Text);

            ClickMenu("Disable apply at boot");
            Assert.False(File.Exists(Shortcut));
            Assert.Null(BootLevel());
            Assert.Equal("Currently not automatically applying cpu frequency at startup.", Find<Label>("lblBootStatus").Text);
            // Applying again after a removal must also work; any exception it raises reaches
            // _errors and fails the test in Dispose.
            ClickMenu("Apply speed at boot");
        }

        [Fact]
        public void BootIsNotConfiguredWithoutTheShortcut()
        {
            Start();
            // With no state file the slider starts at 18, so 18 is stored. The level stays in the
            // registry after the shortcut is deleted, but the status label follows the shortcut,
            // and applying again recreates it.
            ClickMenu("Apply speed at boot");
            _form.Close();
            File.Delete(Shortcut);

            Start();
            Assert.Equal(18, BootLevel());
            Assert.Equal("Currently not automatically applying cpu frequency at startup.", Find<Label>("lblBootStatus").Text);
            ClickMenu("Apply speed at boot");
            Assert.True(File.Exists(Shortcut));
        }

        [Fact]
        public void LauncherAppliesTheStoredLevel()
        {
            // Runs before any level is stored, so the launcher exits with 1 and explains why on
            // standard error.
            var unset = RunLauncher();
            Assert.Equal(1, unset.Item1);
            Assert.Contains("No AutoPerformanceLevel", unset.Item2);

            Start();
            Find<TrackBar>("tbScale").Value = 15;
            ClickMenu("Apply speed at boot");
            // Moving to level 12 and closing afterwards makes the final state show what the
            // launcher alone did. The flush lets the launcher process see the stored 15.
            Find<Button>("btn768").PerformClick();
            _form.Close();
            using (var key = Registry.LocalMachine.OpenSubKey(AppRegKey))
            {
                key.Flush();
            }

            Assert.Equal(0, RunLauncher().Item1);
            // The launcher turned scaling off and applied level 15 (lval 23), then deinitialized,
            // leaving field 6 at 0.
            Assert.Equal(new[] { "15", "23", "0", "1", "18", "1", "0" }, State());
        }

        static string Shortcut
        {
            get { return Path.Combine(Device, "Windows", "StartUp", "LeoAutoCpuSpeed.lnk"); }
        }

        static string Launcher
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "LeoAutoCpuSpeed.exe"); }
        }

        /// <summary>
        /// Returns null once the value has been removed.
        /// </summary>
        static object BootLevel()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(AppRegKey))
            {
                return key.GetValue("AutoPerformanceLevel");
            }
        }

        static Tuple<int, string> RunLauncher()
        {
            // Standard error is read to its end before WaitForExit, so a full pipe cannot leave
            // both processes waiting on each other.
            using (var run = Process.Start(new ProcessStartInfo("mono", "\"" + Launcher + "\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                string error = run.StandardError.ReadToEnd();
                run.WaitForExit();
                return Tuple.Create(run.ExitCode, error);
            }
        }
    }
}
