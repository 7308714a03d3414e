/*
 * Runs a single Windows Forms window that drives a native clock library through NativeMethods. It
 * polls the processor frequency on a timer, changes the performance level through a slider, fixed
 * buttons or overclock buttons, and toggles automatic scaling. Load initializes the library and
 * sizes the slider from its min and max levels, and every successful change then calls
 * timerCpuFreq_Tick directly so the display and slider catch up at once. Stress tests start and
 * stop on worker threads and report back through Invoke. Start-up application counts as configured
 * only when both an HKLM registry value and a Startup-folder shortcut exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.Reflection;

namespace LeoClockGui
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Label lblCpuSpeed;
        private System.Windows.Forms.Label lblMhz;
        private System.Windows.Forms.Label lblCurrentSpeed;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.Button btnStartStress;
        /// <summary>
        /// May be replaced at run time by BtnStartStress and BtnStopStress, so Closing and other
        /// code must go through this field rather than a cached reference.
        /// </summary>
        private System.Windows.Forms.Timer timerCpuFreq;

        /// <summary>
        /// One instance shared by the start and stop worker threads and by MainForm_Closing.
        /// </summary>
        private StressThreads _stressThreads = new StressThreads();
        private Button btnStopStress;
        private Label lblStressCpu;
        private MenuItem menuMenu;
        private Label lblCredits;
        private Button btnEnableScaling;
        private Button btnDisableScaling;
        private TrackBar tbScale;
        private Button btn768;
        private Button btn998;
        private Label lblAutoscaling;
        private Label lblManual;
        private Label lblOverclock;
        private Button btn1036;
        private Button btn1075;
        private Button btn1113;
        private Button btn1190;
        private Button btn1228;
        private Button btn1267;
        private Button btn1152;
        private Label lblSliderHint;
        private MenuItem menuAbout;
        private Label lblBootStatus;
        private MenuItem menuBoot;
        private MenuItem menuSeparator;
        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE holding the AutoPerformanceLevel DWORD that the boot
        /// methods read and write.
        /// </summary>
        private const string AppRegKey = @"Software\LeoCpuSpeed";

        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // The UI thread also runs the timer ticks, so raising it above normal lets them be
            // scheduled ahead of normal-priority threads.
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

            try
            {
                // Initialization must succeed before any other NativeMethods call; on failure the
                // form closes once Load has returned, and Load returns so nothing below runs.
                if (!NativeMethods.Initialize())
                {
                    MessageBox.Show("Could not initialize the LeoClockLib.dll library. Exiting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is DllNotFoundException)
            {
                // A MissingMethodException (Compact Framework) or DllNotFoundException from the call
                // is reported as the library file not being found.
                MessageBox.Show("Could not find LeoClockLib.dll. Exiting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                BeginInvoke(new MethodInvoker(Close));
                return;
            }

            var minPerfLevel = NativeMethods.GetMinPerformanceLevel();
            var maxPerfLevel = NativeMethods.GetMaxPerformanceLevel();
            // A zero from either query is treated as a failed read, so no valid level range ever
            // has a zero bound.
            if (minPerfLevel == 0 || maxPerfLevel == 0)
            {
                MessageBox.Show("Error retrieving min/max performance level. Exiting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                BeginInvoke(new MethodInvoker(Close));
                return;
            }

            // Levels are uint and cast to int for the TrackBar, so slider positions map one to one
            // onto performance levels.
            this.tbScale.Minimum = (int)minPerfLevel;
            this.tbScale.Maximum = (int)maxPerfLevel;

            // One tick runs immediately so the label shows a value before the first interval
            // elapses, then polling starts and the scaling buttons and boot text are set from the
            // current state.
            timerCpuFreq_Tick(this, EventArgs.Empty);
            timerCpuFreq.Enabled = true;
            UpdateAutoScalingStatus();
            UpdateApplyAtBootLabels();
        }

        /// <summary>
        /// Reads the frequency, shows it, and pulls the slider to the current level; also called
        /// directly after every successful change to refresh at once.
        /// </summary>
        private void timerCpuFreq_Tick(object sender, EventArgs e)
        {
            var frequency = NativeMethods.GetQsd8x50Frequency();
            // Polling stops before the message box appears, because the modal dialog keeps pumping
            // messages and further ticks would otherwise fire behind it.
            if (frequency == 0)
            {
                timerCpuFreq.Enabled = false;
                MessageBox.Show("Error calculating the cpu frequency. Exiting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                BeginInvoke(new MethodInvoker(Close));
                return;
            }

            // The reading is divided by 1000 and rounded to two decimals for display beside the
            // MHz label.
            this.lblCpuSpeed.Text = Math.Round((double)(frequency / 1000), 2).ToString();
            if (this.tbScale.Enabled)
            {
                // If the read level differs from the slider, this assignment raises ValueChanged,
                // which sets that same level and calls this method again; the second pass assigns
                // an equal value, so no further event fires. A level outside Minimum..Maximum
                // would make the TrackBar throw ArgumentOutOfRangeException.
                this.tbScale.Value = (int)NativeMethods.GetCurrentPerformanceLevel();
            }
        }

        private void HandleMenuExitClick(object sender, System.EventArgs e)
        {
            Close();
        }

        private void HandleMenuAboutClick(object sender, System.EventArgs e)
        {
            MessageBox.Show("This little app reads the CPU speed every second and shows it on screen. It does this on the lowest level possible. It bypasses any dlls and calculates this from the CLK registers of the main QSD8x50 processor directly. Additionally this tool can stress the CPU, manually set the performance level and overclock. Note that overclock is AT YOUR OWN RISK.\n\n - ZalvaLix", "About");
        }

        private void btnStartStress_Click(object sender, System.EventArgs e)
        {
            // Disabling the button at once blocks a second start while the worker runs; the test
            // runs off the UI thread so the form keeps responding.
            btnStartStress.Enabled = false;
            new Thread(StartStress).Start();
        }

        private void btnStopStress_Click(object sender, System.EventArgs e)
        {
            btnStopStress.Enabled = false;
            new Thread(StopStress).Start();
        }

        /// <summary>
        /// Runs on a worker thread: starts the stress threads, waits half a second, then enables
        /// Stop through the UI-thread marshalling in BtnStopStress.
        /// </summary>
        private void StartStress()
        {
            _stressThreads.Start();
            Thread.Sleep(500);
            BtnStopStress(true);
        }

        /// <summary>
        /// Mirror of StartStress: stops the threads, waits half a second and re-enables Start.
        /// </summary>
        private void StopStress()
        {
            _stressThreads.Stop();
            Thread.Sleep(500);
            BtnStartStress(true);
        }

        /// <summary>
        /// Signature used to marshal BtnStartStress and BtnStopStress onto the UI thread with
        /// Control.Invoke.
        /// </summary>
        private delegate void BoolArgDelegate(bool enable);
        
        private void BtnStartStress(bool enable)
        {
            // When called from a worker thread, this re-invokes itself on the UI thread with the
            // same argument and returns, since controls and the forms timer may only be touched
            // there.
            if (InvokeRequired)
            {
                Invoke(new BoolArgDelegate(BtnStartStress), enable);
                return;
            }

            btnStartStress.Enabled = enable;
            if (enable)
            {
                timerCpuFreq.Enabled = false;
                // Swaps in a new timer ticking every 100 ms; the old one is disabled first so only
                // one instance keeps calling timerCpuFreq_Tick.
                timerCpuFreq = new System.Windows.Forms.Timer();
                timerCpuFreq.Tick += new EventHandler(this.timerCpuFreq_Tick);
                timerCpuFreq.Interval = 100;
                timerCpuFreq.Enabled = true;
            }
        }

        private void BtnStopStress(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new BoolArgDelegate(BtnStopStress), enable);
                return;
            }

            btnStopStress.Enabled = enable;
            if (enable)
            {
                timerCpuFreq.Enabled = false;
                // After a stress test starts, polling moves to a fresh timer ticking every 1000
                // ms; disabling the old instance first keeps a single timer active.
                timerCpuFreq = new System.Windows.Forms.Timer();
                timerCpuFreq.Tick += new EventHandler(this.timerCpuFreq_Tick);
                timerCpuFreq.Interval = 1000;
                timerCpuFreq.Enabled = true;
            }
        }

        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            // Stress threads and polling stop before Deinitialize, so no tick reads the frequency
            // after the library is released.
            _stressThreads.Stop();
            timerCpuFreq.Enabled = false;
            try
            {
                NativeMethods.Deinitialize();
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is DllNotFoundException)
            {
                // Load has already reported the missing library.
            }
        }

        private void btnEnableScaling_Click(object sender, EventArgs e)
        {
            // On success the display refreshes at once; the button states are refreshed either way
            // so they follow what the library reports, not what was requested.
            if (!NativeMethods.EnableFrequencyScaling())
            {
                MessageBox.Show("Error enabling frequency scaling!");
            }
            else
            {
                timerCpuFreq_Tick(this, EventArgs.Empty);
            }

            UpdateAutoScalingStatus();
        }

        private void btnDisableScaling_Click(object sender, EventArgs e)
        {
            if (!NativeMethods.DisableFrequencyScaling())
            {
                MessageBox.Show("Error disabling frequency scaling!");
            }
            else
            {
                timerCpuFreq_Tick(this, EventArgs.Empty);
            }

            UpdateAutoScalingStatus();
        }

        /// <summary>
        /// Exactly one of the two scaling buttons is enabled, chosen by asking the library rather
        /// than by tracking state locally.
        /// </summary>
        private void UpdateAutoScalingStatus()
        {
            if (NativeMethods.IsFrequencyScalingEnabled())
            {
                btnEnableScaling.Enabled = false;
                btnDisableScaling.Enabled = true;
            }
            else
            {
                btnEnableScaling.Enabled = true;
                btnDisableScaling.Enabled = false;
            }
        }

        /// <summary>
        /// Sets fixed performance level 12; the display refreshes only when the library accepts it.
        /// </summary>
        private void btn768_Click(object sender, EventArgs e)
        {
            if (!NativeMethods.SetPerformanceLevel(12))
            {
                MessageBox.Show("Error setting performance level 12");
                return;
            }

            timerCpuFreq_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same as btn768_Click but with fixed level 18.
        /// </summary>
        private void btn998_Click(object sender, EventArgs e)
        {
            if (!NativeMethods.SetPerformanceLevel(18))
            {
                MessageBox.Show("Error setting performance level 18");
                return;
            }

            timerCpuFreq_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires both for user drags and when timerCpuFreq_Tick writes the current level back; each
        /// change is sent to the library and followed by a refresh. A failed set leaves the slider
        /// where it is until the next tick moves it to the level in force.
        /// </summary>
        private void tbScale_ValueChanged(object sender, EventArgs e)
        {
            if (!NativeMethods.SetPerformanceLevel((uint)this.tbScale.Value))
            {
                MessageBox.Show("Error setting performance level " + this.tbScale.Value);
                return;
            }

            timerCpuFreq_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Overclocking takes two steps in this order: first the maximum performance level, which
        /// the message ties to raising voltage, then the raw lval passed to SetQsd8x50Frequency. A
        /// failure in the first step skips the second. For example, btn1075 passes 28, giving
        /// SetPerformanceLevel(GetMaxPerformanceLevel()) followed by SetQsd8x50Frequency(28).
        /// </summary>
        private void OverclockTo(uint lval)
        {
            if (!NativeMethods.SetPerformanceLevel(NativeMethods.GetMaxPerformanceLevel()))
            {
                MessageBox.Show("Cannot set maximum performance level (required to increase voltage). Cannot overclock.");
                return;
            }

            if (!NativeMethods.SetQsd8x50Frequency(lval))
            {
                MessageBox.Show("Error setting new QSD8X50 frequency by lval "+lval);
                return;
            }

            timerCpuFreq_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// The overclock handlers pass consecutive lval values from 27 to 33; the button captions
        /// are set separately in InitializeComponent and are not computed from these numbers.
        /// </summary>
        private void btn1036_Click(object sender, EventArgs e)
        {
            OverclockTo(27);
        }

        private void btn1075_Click(object sender, EventArgs e)
        {
            OverclockTo(28);
        }

        private void btn1113_Click(object sender, EventArgs e)
        {
            OverclockTo(29);
        }

        private void btn1152_Click(object sender, EventArgs e)
        {
            OverclockTo(30);
        }

        private void btn1190_Click(object sender, EventArgs e)
        {
            OverclockTo(31);
        }

        private void btn1228_Click(object sender, EventArgs e)
        {
            OverclockTo(32);
        }

        private void btn1267_Click(object sender, EventArgs e)
        {
            OverclockTo(33);
        }

        /// <summary>
        /// Toggles the setting: a configured level is removed, otherwise the slider's current value
        /// is stored. The labels are refreshed afterwards from the registry and file state,
        /// whatever the outcome.
        /// </summary>
        private void HandleMenuBootClick(object sender, EventArgs e)
        {
            if (IsConfiguredForBoot())
            {
                if (!DeconfigureForBoot())
                {
                    MessageBox.Show("Failed removing auto-apply at boot. Couldn't update registry or create shortcut.", "Error");
                }
            }
            else
            {
                if (!ConfigureForBoot(this.tbScale.Value))
                {
                    MessageBox.Show("Failed configuring auto-apply at boot. Couldn't write to registry or create shortcut.", "Error");
                }
            }

            UpdateApplyAtBootLabels();
        }

        private string GetStartupShortcutPath()
        {
            // The shortcut lives in the Startup special folder under a fixed name; every boot
            // method builds the path here so they all agree on one file.
            return Path.Combine(NativeMethods.GetSpecialFolderPath(NativeMethods.SpecialFolders.Startup, true), "LeoAutoCpuSpeed.lnk");
        }

        private string GetStartupAppPath()
        {
            // The launcher is expected next to the running assembly, in the directory taken from
            // its Location.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LeoAutoCpuSpeed.exe");
        }

        private bool IsConfiguredForBoot()
        {
            // A stored level of zero or below counts as not configured, as does every case where
            // GetConfiguredForBootLevel falls back to 0.
            return GetConfiguredForBootLevel() > 0;
        }

        /// <summary>
        /// Returns the stored level only when the key exists, AutoPerformanceLevel holds a boxed
        /// int, and the Startup shortcut file exists; any missing piece yields 0.
        /// </summary>
        private int GetConfiguredForBootLevel()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(AppRegKey);
            if (key == null)
            {
                return 0;
            }
            try
            {
                object value = key.GetValue("AutoPerformanceLevel");
                if (File.Exists(GetStartupShortcutPath()) && value != null && value is int)
                {
                    return (int)value;
                }
                return 0;
            }
            finally
            {
                // Closing in finally releases the key on both return paths.
                key.Close();
            }
        }

        private bool ConfigureForBoot(int performanceLevel)
        {
            // CreateSubKey opens the key or creates it if absent, and the value is written as a
            // DWORD so GetConfiguredForBootLevel reads it back as an int.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(AppRegKey);
            key.SetValue("AutoPerformanceLevel", performanceLevel, RegistryValueKind.DWord);
            key.Close();

            // Any old shortcut is deleted first so the new one pointing at GetStartupAppPath
            // replaces it.
            if (File.Exists(GetStartupShortcutPath()))
            {
                File.Delete(GetStartupShortcutPath());
            }
            NativeMethods.CreateShortcut(GetStartupShortcutPath(), GetStartupAppPath());

            return true;
        }

        private bool DeconfigureForBoot()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(AppRegKey);
            // Passing false lets the delete succeed quietly when no value is stored.
            key.DeleteValue("AutoPerformanceLevel", false);
            key.Close();

            // Removing the shortcut alone is enough to make IsConfiguredForBoot false, even if the
            // registry value remained.
            if (File.Exists(GetStartupShortcutPath()))
            {
                File.Delete(GetStartupShortcutPath());
            }

            return true;
        }

        /// <summary>
        /// Sets the menu caption to the action the next click will take; the stored level is read
        /// again from the registry and file for the status message.
        /// </summary>
        private void UpdateApplyAtBootLabels()
        {
            if (IsConfiguredForBoot())
            {
                this.menuBoot.Text = "Disable apply at boot";
                this.lblBootStatus.Text = "Currently configured to disable autoscaling and apply performance level " + GetConfiguredForBootLevel() + " at startup.";
            }
            else
            {
                this.menuBoot.Text = "Apply speed at boot";
                this.lblBootStatus.Text = "Currently not automatically applying cpu frequency at startup.";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuMenu = new System.Windows.Forms.MenuItem();
            this.menuBoot = new System.Windows.Forms.MenuItem();
            this.menuSeparator = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.lblCpuSpeed = new System.Windows.Forms.Label();
            this.lblMhz = new System.Windows.Forms.Label();
            this.lblCurrentSpeed = new System.Windows.Forms.Label();
            this.btnStartStress = new System.Windows.Forms.Button();
            this.timerCpuFreq = new System.Windows.Forms.Timer();
            this.btnStopStress = new System.Windows.Forms.Button();
            this.lblStressCpu = new System.Windows.Forms.Label();
            this.lblCredits = new System.Windows.Forms.Label();
            this.btnEnableScaling = new System.Windows.Forms.Button();
            this.btnDisableScaling = new System.Windows.Forms.Button();
            this.tbScale = new System.Windows.Forms.TrackBar();
            this.btn768 = new System.Windows.Forms.Button();
            this.btn998 = new System.Windows.Forms.Button();
            this.lblAutoscaling = new System.Windows.Forms.Label();
            this.lblManual = new System.Windows.Forms.Label();
            this.lblOverclock = new System.Windows.Forms.Label();
            this.btn1036 = new System.Windows.Forms.Button();
            this.btn1075 = new System.Windows.Forms.Button();
            this.btn1113 = new System.Windows.Forms.Button();
            this.btn1190 = new System.Windows.Forms.Button();
            this.btn1228 = new System.Windows.Forms.Button();
            this.btn1267 = new System.Windows.Forms.Button();
            this.btn1152 = new System.Windows.Forms.Button();
            this.lblSliderHint = new System.Windows.Forms.Label();
            this.lblBootStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuExit);
            this.mainMenu.MenuItems.Add(this.menuMenu);
            // 
            // menuExit
            // 
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.HandleMenuExitClick);
            // 
            // menuMenu
            // 
            this.menuMenu.MenuItems.Add(this.menuBoot);
            this.menuMenu.MenuItems.Add(this.menuSeparator);
            this.menuMenu.MenuItems.Add(this.menuAbout);
            this.menuMenu.Text = "Menu";
            // 
            // menuBoot
            // 
            this.menuBoot.Text = "Apply speed at boot";
            this.menuBoot.Click += new System.EventHandler(this.HandleMenuBootClick);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Text = "-";
            // 
            // menuAbout
            // 
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.HandleMenuAboutClick);
            // 
            // lblCpuSpeed
            // 
            this.lblCpuSpeed.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.lblCpuSpeed.ForeColor = System.Drawing.Color.White;
            this.lblCpuSpeed.Location = new System.Drawing.Point(3, 18);
            this.lblCpuSpeed.Name = "lblCpuSpeed";
            this.lblCpuSpeed.Size = new System.Drawing.Size(151, 38);
            this.lblCpuSpeed.Text = "XXX";
            this.lblCpuSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMhz
            // 
            this.lblMhz.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.lblMhz.ForeColor = System.Drawing.Color.White;
            this.lblMhz.Location = new System.Drawing.Point(160, 18);
            this.lblMhz.Name = "lblMhz";
            this.lblMhz.Size = new System.Drawing.Size(74, 38);
            this.lblMhz.Text = "MHz";
            // 
            // lblCurrentSpeed
            // 
            this.lblCurrentSpeed.ForeColor = System.Drawing.Color.White;
            this.lblCurrentSpeed.Location = new System.Drawing.Point(3, 3);
            this.lblCurrentSpeed.Name = "lblCurrentSpeed";
            this.lblCurrentSpeed.Size = new System.Drawing.Size(234, 15);
            this.lblCurrentSpeed.Text = "Current CPU speed:";
            this.lblCurrentSpeed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnStartStress
            // 
            this.btnStartStress.BackColor = System.Drawing.Color.Gray;
            this.btnStartStress.ForeColor = System.Drawing.Color.White;
            this.btnStartStress.Location = new System.Drawing.Point(77, 56);
            this.btnStartStress.Name = "btnStartStress";
            this.btnStartStress.Size = new System.Drawing.Size(77, 26);
            this.btnStartStress.TabIndex = 4;
            this.btnStartStress.Text = "Start test";
            this.btnStartStress.Click += new System.EventHandler(this.btnStartStress_Click);
            // 
            // timerCpuFreq
            // 
            this.timerCpuFreq.Interval = 1000;
            this.timerCpuFreq.Tick += new System.EventHandler(this.timerCpuFreq_Tick);
            // 
            // btnStopStress
            // 
            this.btnStopStress.BackColor = System.Drawing.Color.Gray;
            this.btnStopStress.Enabled = false;
            this.btnStopStress.ForeColor = System.Drawing.Color.White;
            this.btnStopStress.Location = new System.Drawing.Point(157, 56);
            this.btnStopStress.Name = "btnStopStress";
            this.btnStopStress.Size = new System.Drawing.Size(77, 26);
            this.btnStopStress.TabIndex = 8;
            this.btnStopStress.Text = "Stop test";
            this.btnStopStress.Click += new System.EventHandler(this.btnStopStress_Click);
            // 
            // lblStressCpu
            // 
            this.lblStressCpu.ForeColor = System.Drawing.Color.White;
            this.lblStressCpu.Location = new System.Drawing.Point(3, 62);
            this.lblStressCpu.Name = "lblStressCpu";
            this.lblStressCpu.Size = new System.Drawing.Size(68, 20);
            this.lblStressCpu.Text = "Stress CPU:";
            // 
            // lblCredits
            // 
            this.lblCredits.ForeColor = System.Drawing.Color.White;
            this.lblCredits.Location = new System.Drawing.Point(3, 328);
            this.lblCredits.Name = "lblCredits";
            this.lblCredits.Size = new System.Drawing.Size(234, 20);
            this.lblCredits.Text = "LeoCpuSpeed by ZalvaLix";
            this.lblCredits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnEnableScaling
            // 
            this.btnEnableScaling.BackColor = System.Drawing.Color.Gray;
            this.btnEnableScaling.ForeColor = System.Drawing.Color.White;
            this.btnEnableScaling.Location = new System.Drawing.Point(157, 87);
            this.btnEnableScaling.Name = "btnEnableScaling";
            this.btnEnableScaling.Size = new System.Drawing.Size(77, 27);
            this.btnEnableScaling.TabIndex = 12;
            this.btnEnableScaling.Text = "(Re)enable";
            this.btnEnableScaling.Click += new System.EventHandler(this.btnEnableScaling_Click);
            // 
            // btnDisableScaling
            // 
            this.btnDisableScaling.BackColor = System.Drawing.Color.Gray;
            this.btnDisableScaling.ForeColor = System.Drawing.Color.White;
            this.btnDisableScaling.Location = new System.Drawing.Point(77, 88);
            this.btnDisableScaling.Name = "btnDisableScaling";
            this.btnDisableScaling.Size = new System.Drawing.Size(77, 26);
            this.btnDisableScaling.TabIndex = 25;
            this.btnDisableScaling.Text = "Disable";
            this.btnDisableScaling.Click += new System.EventHandler(this.btnDisableScaling_Click);
            // 
            // tbScale
            // 
            this.tbScale.LargeChange = 1;
            this.tbScale.Location = new System.Drawing.Point(3, 171);
            this.tbScale.Name = "tbScale";
            this.tbScale.Size = new System.Drawing.Size(234, 28);
            this.tbScale.TabIndex = 26;
            this.tbScale.ValueChanged += new System.EventHandler(this.tbScale_ValueChanged);
            // 
            // btn768
            // 
            this.btn768.BackColor = System.Drawing.Color.Gray;
            this.btn768.ForeColor = System.Drawing.Color.White;
            this.btn768.Location = new System.Drawing.Point(77, 120);
            this.btn768.Name = "btn768";
            this.btn768.Size = new System.Drawing.Size(77, 26);
            this.btn768.TabIndex = 32;
            this.btn768.Text = "768";
            this.btn768.Click += new System.EventHandler(this.btn768_Click);
            // 
            // btn998
            // 
            this.btn998.BackColor = System.Drawing.Color.Gray;
            this.btn998.ForeColor = System.Drawing.Color.White;
            this.btn998.Location = new System.Drawing.Point(157, 120);
            this.btn998.Name = "btn998";
            this.btn998.Size = new System.Drawing.Size(77, 26);
            this.btn998.TabIndex = 33;
            this.btn998.Text = "998";
            this.btn998.Click += new System.EventHandler(this.btn998_Click);
            // 
            // lblAutoscaling
            // 
            this.lblAutoscaling.ForeColor = System.Drawing.Color.White;
            this.lblAutoscaling.Location = new System.Drawing.Point(3, 93);
            this.lblAutoscaling.Name = "lblAutoscaling";
            this.lblAutoscaling.Size = new System.Drawing.Size(77, 20);
            this.lblAutoscaling.Text = "Autoscaling:";
            // 
            // lblManual
            // 
            this.lblManual.ForeColor = System.Drawing.Color.White;
            this.lblManual.Location = new System.Drawing.Point(3, 124);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(69, 20);
            this.lblManual.Text = "Manual:";
            // 
            // lblOverclock
            // 
            this.lblOverclock.ForeColor = System.Drawing.Color.White;
            this.lblOverclock.Location = new System.Drawing.Point(3, 273);
            this.lblOverclock.Name = "lblOverclock";
            this.lblOverclock.Size = new System.Drawing.Size(68, 20);
            this.lblOverclock.Text = "Overclock:";
            // 
            // btn1036
            // 
            this.btn1036.BackColor = System.Drawing.Color.DarkGreen;
            this.btn1036.ForeColor = System.Drawing.Color.White;
            this.btn1036.Location = new System.Drawing.Point(76, 267);
            this.btn1036.Name = "btn1036";
            this.btn1036.Size = new System.Drawing.Size(48, 26);
            this.btn1036.TabIndex = 42;
            this.btn1036.Text = "1036";
            this.btn1036.Click += new System.EventHandler(this.btn1036_Click);
            // 
            // btn1075
            // 
            this.btn1075.BackColor = System.Drawing.Color.DarkGreen;
            this.btn1075.ForeColor = System.Drawing.Color.White;
            this.btn1075.Location = new System.Drawing.Point(130, 267);
            this.btn1075.Name = "btn1075";
            this.btn1075.Size = new System.Drawing.Size(48, 26);
            this.btn1075.TabIndex = 51;
            this.btn1075.Text = "1075";
            this.btn1075.Click += new System.EventHandler(this.btn1075_Click);
            // 
            // btn1113
            // 
            this.btn1113.BackColor = System.Drawing.Color.DarkGreen;
            this.btn1113.ForeColor = System.Drawing.Color.White;
            this.btn1113.Location = new System.Drawing.Point(184, 267);
            this.btn1113.Name = "btn1113";
            this.btn1113.Size = new System.Drawing.Size(48, 26);
            this.btn1113.TabIndex = 54;
            this.btn1113.Text = "1113";
            this.btn1113.Click += new System.EventHandler(this.btn1113_Click);
            // 
            // btn1190
            // 
            this.btn1190.BackColor = System.Drawing.Color.OrangeRed;
            this.btn1190.ForeColor = System.Drawing.Color.White;
            this.btn1190.Location = new System.Drawing.Point(76, 299);
            this.btn1190.Name = "btn1190";
            this.btn1190.Size = new System.Drawing.Size(48, 26);
            this.btn1190.TabIndex = 55;
            this.btn1190.Text = "1190";
            this.btn1190.Click += new System.EventHandler(this.btn1190_Click);
            // 
            // btn1228
            // 
            this.btn1228.BackColor = System.Drawing.Color.DarkRed;
            this.btn1228.ForeColor = System.Drawing.Color.White;
            this.btn1228.Location = new System.Drawing.Point(130, 299);
            this.btn1228.Name = "btn1228";
            this.btn1228.Size = new System.Drawing.Size(48, 26);
            this.btn1228.TabIndex = 56;
            this.btn1228.Text = "1228";
            this.btn1228.Click += new System.EventHandler(this.btn1228_Click);
            // 
            // btn1267
            // 
            this.btn1267.BackColor = System.Drawing.Color.DarkRed;
            this.btn1267.ForeColor = System.Drawing.Color.White;
            this.btn1267.Location = new System.Drawing.Point(184, 299);
            this.btn1267.Name = "btn1267";
            this.btn1267.Size = new System.Drawing.Size(48, 26);
            this.btn1267.TabIndex = 57;
            this.btn1267.Text = "1267";
            this.btn1267.Click += new System.EventHandler(this.btn1267_Click);
            // 
            // btn1152
            // 
            this.btn1152.BackColor = System.Drawing.Color.OrangeRed;
            this.btn1152.ForeColor = System.Drawing.Color.White;
            this.btn1152.Location = new System.Drawing.Point(22, 299);
            this.btn1152.Name = "btn1152";
            this.btn1152.Size = new System.Drawing.Size(48, 26);
            this.btn1152.TabIndex = 58;
            this.btn1152.Text = "1152";
            this.btn1152.Click += new System.EventHandler(this.btn1152_Click);
            // 
            // lblSliderHint
            // 
            this.lblSliderHint.ForeColor = System.Drawing.Color.White;
            this.lblSliderHint.Location = new System.Drawing.Point(3, 148);
            this.lblSliderHint.Name = "lblSliderHint";
            this.lblSliderHint.Size = new System.Drawing.Size(229, 20);
            this.lblSliderHint.Text = "Or move the slider to pick your freq:";
            // 
            // lblBootStatus
            // 
            this.lblBootStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            this.lblBootStatus.ForeColor = System.Drawing.Color.White;
            this.lblBootStatus.Location = new System.Drawing.Point(4, 206);
            this.lblBootStatus.Name = "lblBootStatus";
            this.lblBootStatus.Size = new System.Drawing.Size(228, 58);
            this.lblBootStatus.Text = "Configured to disable autoscaling and apply 998MHz frequency at startup.";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 348);
            this.Controls.Add(this.lblBootStatus);
            this.Controls.Add(this.lblSliderHint);
            this.Controls.Add(this.btn1152);
            this.Controls.Add(this.btn1267);
            this.Controls.Add(this.btn1228);
            this.Controls.Add(this.btn1190);
            this.Controls.Add(this.btn1113);
            this.Controls.Add(this.btn1075);
            this.Controls.Add(this.btn1036);
            this.Controls.Add(this.lblOverclock);
            this.Controls.Add(this.lblManual);
            this.Controls.Add(this.tbScale);
            this.Controls.Add(this.btn998);
            this.Controls.Add(this.btn768);
            this.Controls.Add(this.btnDisableScaling);
            this.Controls.Add(this.btnEnableScaling);
            this.Controls.Add(this.lblCredits);
            this.Controls.Add(this.btnStopStress);
            this.Controls.Add(this.btnStartStress);
            this.Controls.Add(this.lblCurrentSpeed);
            this.Controls.Add(this.lblMhz);
            this.Controls.Add(this.lblCpuSpeed);
            this.Controls.Add(this.lblAutoscaling);
            this.Controls.Add(this.lblStressCpu);
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "LeoCpuSpeed";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
