/*
 * Runs the viewer's login window: it loads and migrates saved settings, checks the licence, lets
 * the user pick a connection profile, and opens an authenticated connection to a streaming server.
 * Connecting is a chain of asynchronous callbacks (DNS lookup, TCP connect with a timeout,
 * optional TLS handshake, a framed authentication write, then framed reads). Each callback is
 * first moved onto the UI thread and then compares the context it was started with against
 * _connectionContext, so only the latest attempt can go on and older ones are ended and released.
 * When the server sends a player report, the login window hides and keeps pumping messages until
 * the main form closes, then either shows itself again or closes. A registered window message lets
 * another instance bring this one to the front.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using Melledor.StreamingServer.Comms.Client;
using Melledor.Win32;
using Branding;
using System.Threading;
using Melledor.StreamingServer.Comms.Common;

namespace V264Player
{
    /// <summary>
    /// Keeps one connection attempt at a time in _connectionContext; Login, Cancel and the async
    /// callbacks all read and replace it on the UI thread.
    /// </summary>
    public class FormLogin : Form
    {
        /// <summary>
        /// A Forms timer raises Tick on the UI thread, so the timeout handler can touch
        /// _connectionContext without marshalling; it is started once for each socket connect
        /// attempt.
        /// </summary>
        private System.Windows.Forms.Timer _connectionTimer = new System.Windows.Forms.Timer();
        private const int CONNECTION_TIMEOUT_MS = 5000;

        /// <summary>
        /// Holds the main form only while a session is open; WndProc and the Move handler rely on
        /// it being null the rest of the time.
        /// </summary>
        private FormMain _formMain;
        /// <summary>
        /// Stays false until FormLogin_Load ends, so OnMove ignores the moves made while the form
        /// is being placed.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// When set, auto-login is skipped at load even if the profile and settings ask for it.
        /// </summary>
        private bool _instanceAlreadyRunning;

        /// <summary>
        /// RegisterWindowMessage returns the same id in every process that registers the same name,
        /// and the name includes the assembly GUID, so instances of this assembly can signal each
        /// other.
        /// </summary>
        private static int WM_SHOWFIRSTINSTANCE = Interop.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", Globals.AssemblyGuid);

        private HtmlStartArgs _htmlStartArgs;
        /// <summary>
        /// The saved profile whose host and port match the launch arguments, or null when there are
        /// none or no profile matches.
        /// </summary>
        private ConnectionProfile _htmlStartConnection;
        /// <summary>
        /// Set by the timer tick before it closes the socket, so EndConnect can tell a timeout
        /// apart from an ordinary connect failure.
        /// </summary>
        private bool _connectionTimedOut;
        private ConnectionContext _connectionContext;
        /// <summary>
        /// Polled by the loop in EndRead while the main form is open; only _formMain_FormClosed
        /// sets it.
        /// </summary>
        private bool _mainFormClosed;

        private IContainer components;
        private Button buttonLogin;
        private Button buttonCancel;
        private TextBox textBoxPass;
        private Label labelPass;
        private TextBox textBoxUser;
        private Label labelUser;
        private ComboBox comboBoxServers;
        private Label labelServer;
        private Button buttonLicence;
        private BindingSource bindingSourceConnectionProfiles;
        private CheckBox checkBoxRememberMe;
        private PictureBox pictureBoxLogo;
        private Panel panel1;
        private Panel panel2;
        private Button buttonConfigure;
        private ToolTip toolTip;
        private Label labelBeta;

        #region Constructor, Destructor

        /// <summary>
        /// instanceAlreadyRunning turns off auto-login; htmlStartArgs, when not null, makes Load
        /// look for a matching saved profile and log in with it straight away.
        /// </summary>
        public FormLogin(bool instanceAlreadyRunning, HtmlStartArgs htmlStartArgs)
        {
            InitializeComponent();
            labelBeta.Visible = false;
            _instanceAlreadyRunning = instanceAlreadyRunning;
            _htmlStartArgs = htmlStartArgs;

            // Setting the interval does not start the timer; StartConnect turns it on for each
            // attempt.
            _connectionTimer.Interval = CONNECTION_TIMEOUT_MS;
            _connectionTimer.Tick += _connectionTimer_Tick;
        }

        /// <summary>
        /// Disposes the components container, which owns the tool tip and the binding source; the
        /// connection context and the timer are not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Form1_Load

        /// <summary>
        /// Load order matters: UpgradeSettings must run first, because the screen lookup and the
        /// profile list below read Program.LocalSettings values that the migration may fill in.
        /// </summary>
        private void FormLogin_Load(object sender, EventArgs e)
        {
            UpgradeSettings();

            // Saved location and size only pick the screen; the form is always centred on it, and
            // a rectangle that touches no working area falls back to the primary screen. Example:
            // a 1920x1080 screen at (0,0) and a 400x300 form give (760, 390).
            Screen screen = GetScreenForRect(new Rectangle(Program.LocalSettings.FormLocation, Program.LocalSettings.FormSize));
            this.Location = new Point(screen.Bounds.X + ((screen.Bounds.Width - this.Width) / 2), screen.Bounds.Y + ((screen.Bounds.Height - this.Height) / 2));

            this.Text = Resources.CompanyName + " " + Globals.AssemblyProduct;
            
            // scale the picture down
            float panelWidth = (float)pictureBoxLogo.Width;
            float panelHeight = (float)pictureBoxLogo.Height;
            // Uses the smaller of the two ratios so the logo fits the box without distortion.
            // Example: a 200x60 box and a 400x100 image give 0.5 and 0.6, so 0.5 is used and the
            // logo becomes 200x50.
            float widthFactor = panelWidth / (float)Resources.CompanyImage.Width;
            float heightFactor = panelHeight / (float)Resources.CompanyImage.Height;
            int newWidth = (int)(Resources.CompanyImage.Width * Math.Min(widthFactor, heightFactor));
            int newHeight = (int)(Resources.CompanyImage.Height * Math.Min(widthFactor, heightFactor));

            // put the panel
            pictureBoxLogo.SetBounds(pictureBoxLogo.Right - newWidth, pictureBoxLogo.Bounds.Y, newWidth, pictureBoxLogo.Bounds.Height);
            pictureBoxLogo.Image = Resources.CompanyImage;

            //icon 
            this.Icon = Resources.app;

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Puts the four-part assembly version in front of the company and product title, for
            // example "vMajor.Minor.Build.Revision - ".
            string header = string.Format("v{0}.{1}.{2}.{3} - ", version.Major, version.Minor, version.Build, version.Revision);
            this.Text = header + this.Text;

            string licenceKey;
            // When the check fails, LicenceCheck has already closed the form, so none of the
            // profile set-up runs and only _loaded is set.
            if (LicenceCheck(true, out licenceKey))
            {
                Globals.LicenceKey = licenceKey;

                if (Program.LocalSettings.ConnectionProfiles == null)
                {
                    Program.LocalSettings.ConnectionProfiles = new ConnectionProfiles();
                }

                bindingSourceConnectionProfiles.DataSource = Program.LocalSettings.ConnectionProfiles;
                // Clamps a saved index that is past the end of the list. Example: 3 profiles and a
                // saved index of 5 select position 2.
                bindingSourceConnectionProfiles.Position = Math.Min(bindingSourceConnectionProfiles.Count - 1, Program.LocalSettings.SelectedConnectionProfile);

                comboBoxServers.DisplayMember = "Name";
                comboBoxServers.DataSource = bindingSourceConnectionProfiles;

                _htmlStartConnection = null;


                // Looks for the first profile whose host equals the launch host and whose stream
                // port equals either the plain or the SSL port given at launch; the plain-port
                // test runs first on each profile.
                if (_htmlStartArgs != null)
                {
                    foreach (object entry in bindingSourceConnectionProfiles)
                    {
                        ConnectionProfile item = entry as ConnectionProfile;
                        if (item != null)
                        {
                            if ((item.Host == _htmlStartArgs.ExternalHost)
                                &&
                                (item.StreamPort == _htmlStartArgs.NormalPort)
                                )
                            {
                                _htmlStartConnection = item;
                                break;
                            }

                            if ((item.Host == _htmlStartArgs.ExternalHost)
                                &&
                                (item.StreamPort == _htmlStartArgs.SSLPort)
                                )
                            {
                                _htmlStartConnection = item;
                                break;
                            }
                        }
                    }
                }

                if (_htmlStartConnection != null)
                {
                    // A URL launch skips the form's own login and auto-login; the matched
                    // profile's stored username and password are used, not the text boxes.
                    PerformURLLogin();
                    _loaded = true;
                    return;
                }
                else if (_htmlStartArgs != null && _htmlStartConnection == null)
                {
                    MyMessageBoxForm.Show(this, "No Available Log in details for server: " + _htmlStartArgs.ExternalHost, "Viewer URL launch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _loaded = true;
                    this.Close();
                }

                ConnectionProfile connectionProfile = bindingSourceConnectionProfiles.Current as ConnectionProfile;
                // Auto-login needs a profile with RememberMe set, AutoLogin turned on in settings,
                // and no other running instance; it goes through the Login button's handler, so
                // the same checks and profile save take place.
                if ((connectionProfile != null) && connectionProfile.RememberMe && Program.LocalSettings.AutoLogin && !_instanceAlreadyRunning)
                {
                    buttonLogin.PerformClick();
                }
            }
            _loaded = true;
        }

        /// <summary>
        /// Works like BeginConnect, but copies the credentials from _htmlStartConnection instead of
        /// the text boxes, and runs its own licence check first.
        /// </summary>
        private void PerformURLLogin()
        {
            string licenceKey;
            if (LicenceCheck(true, out licenceKey))
            {
                Globals.LicenceKey = licenceKey;

                // Any earlier attempt is released before the new context is created, so callbacks
                // that still hold the old context take the stale path.
                ConnectionContext.Release(ref _connectionContext);
                try
                {
                    OnConnecting();
                    _connectionContext = new ConnectionContext(new ConnectionProfile(_htmlStartConnection, _htmlStartConnection.Username, _htmlStartConnection.Password), Globals.LicenceKey);
                    Dns.BeginGetHostAddresses(_connectionContext.ConnectionProfile.Host, EndGetHostAddresses, _connectionContext);
                }
                catch (Exception exception)
                {
                    OnConnectFailed(exception);
                }
            }
        }
        #endregion

        #region Prevent self from moving to another screen

        /// <summary>
        /// If the user drags the form onto a different screen from the one the saved location
        /// points to, the saved location and size are cleared, so they no longer point at the old
        /// screen.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            if (_loaded && this.Visible)
            {
                Screen oldScreen = Screen.FromControl(this);
                Screen newScreen = GetScreenForRect(new Rectangle(Program.LocalSettings.FormLocation, Program.LocalSettings.FormSize));
                if (oldScreen != newScreen)
                {
                    Program.LocalSettings.FormLocation = Point.Empty;
                    Program.LocalSettings.FormSize = Size.Empty;
                }
            }

            base.OnMove(e);
        }

        #endregion

        #region When to keep this centered

        /// <summary>
        /// While a session is open, keeps the hidden login form centred on the screen the main form
        /// is on, so it comes back there when it is shown again; moves while the main form is
        /// minimised are ignored.
        /// </summary>
        private void _formMain_Move(object sender, EventArgs e)
        {
            if (_formMain.WindowState != FormWindowState.Minimized)
            {
                Screen screen = Screen.FromControl(_formMain);
                this.Location = new Point(screen.Bounds.X + ((screen.Bounds.Width - this.Width) / 2), screen.Bounds.Y + ((screen.Bounds.Height - this.Height) / 2));
            }
        }
        #endregion

        #region Capture and importing of License Keys

        private void buttonLicence_Click(object sender, EventArgs e)
        {
            // A failed licence capture or a cancel leaves Globals.LicenceKey as it was.
            using (FormLicence form = new FormLicence(Globals.LicenceAppNames, false, true, Resources.CompanyName)) //Branding Change
            {
                form.TopMost = true;
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    Globals.LicenceKey = form.LicenceKey;
                }
            }
        }
        #endregion

        #region Login button

        /// <summary>
        /// Writes the text boxes and Remember Me back to the selected profile before checking the
        /// licence, so edits are saved even if the check fails. It is also called with null
        /// arguments after a session to log on again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ConnectionProfile connectionProfile = bindingSourceConnectionProfiles.Current as ConnectionProfile;
            if (connectionProfile == null)
            {
                MyMessageBoxForm.Show(this, Properties.Resources.You_must_select_a_server_connection_profile, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            UpdateCurrentProfileInformation(connectionProfile);

            string licenceKey;
            if (LicenceCheck(true, out licenceKey))
            {
                Globals.LicenceKey = licenceKey;
                BeginConnect(connectionProfile);
            }
        }

        #endregion

        #region Cancel / Quit button

        /// <summary>
        /// The Login button is enabled only while the form is idle, so during a connection attempt
        /// this button abandons the attempt and restores the controls instead of closing.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (buttonLogin.Enabled)
            {
                Close();
            }
            else
            {
                OnDisconnected();
            }
        }
        #endregion

        #region Licence

        /// <summary>
        /// Any status other than Ok, Registered or Unlimited closes this form and returns false;
        /// with showDialogs set, a message is shown first. Ok returns the key from the licence
        /// form, and Registered or Unlimited return an empty key.
        /// </summary>
        private bool LicenceCheck(bool showDialogs, out string licenceKey)
        {
            licenceKey = String.Empty;

            LicenceStatus licenceStatus;
            using (FormLicence form = new FormLicence(Globals.LicenceAppNames, showDialogs, true, Resources.CompanyName)) //Branding Change
            {
                licenceStatus = form.LicenceStatus;

                Debug.WriteLine(licenceStatus.ToString());

                switch (licenceStatus)
                {
                    default:
                        if (showDialogs)
                        {
                            MyMessageBoxForm.Show(this, String.Format(Properties.Resources.You_cannot_run_without_licence_FormatString, Resources.CompanyName), Properties.Resources.Licence_Required, MessageBoxButtons.OK, MessageBoxIcon.Information); //Branding Change
                        }
                        Close();
                        return false;
                    case LicenceStatus.Ok:
                        licenceKey = form.LicenceKey;
                        break;
                    case LicenceStatus.Registered:
                    case LicenceStatus.Unlimited:
                        licenceKey = String.Empty;
                        Debug.WriteLine(licenceStatus.ToString());
                        break;
                }
            }

            return true;
        }
        #endregion

        #region Settings Migration

        /// <summary>
        /// Runs once per LocalSettings store. The older upgrade step runs only while the
        /// application settings still carry their UpgradeSettings flag, and any exception it throws
        /// is swallowed so the transfer below still runs.
        /// </summary>
        private void UpgradeSettings()
        {
            if (Program.LocalSettings.HasUpgradedSettings == false)
            {
                if (Properties.Settings.Default.UpgradeSettings)
                {
                    try
                    {
                        SettingsUpgradeHelper.Upgrade();

                        // The flag is cleared before the import and the save, so a later failure
                        // inside this try still leaves it false in memory.
                        Properties.Settings.Default.UpgradeSettings = false;

                        ImportApplicationToLocalSettings();

                        if (Properties.Settings.Default.ConnectionProfiles == null)
                        {
                            Properties.Settings.Default.ConnectionProfiles = new ConnectionProfiles();
                            Properties.Settings.Default.ConnectionProfiles.Add(new ConnectionProfile(Properties.Resources.Melledor_Demo_Server, "demo.viewer.example", 4444, "demo", "demo", false, false, true));
                        }

                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                    
                }

                // Runs on every first-time migration, whether or not the older upgrade step ran,
                // and HasUpgradedSettings is saved right after so none of this runs again.
                TransferSettingsFromOldSettingsFileToOwnSettingsFile();
                Program.LocalSettings.HasUpgradedSettings = true;
                Program.LocalSettings.Save();
            }
        }

        // V263 used the settings to store some settings that aren't in Program.LocalSettings
        // This is a once off transfer of any missed off settings from V263
        private void ImportApplicationToLocalSettings()
        {
            try
            {
                // Reads the executable's own .config file as raw XML, because the value wanted
                // here is read from the file rather than from the loaded settings object.
                string xml = System.IO.File.ReadAllText(Assembly.GetEntryAssembly().Location + ".config");
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xml);
                XmlElement system = xdoc.DocumentElement;
                if (system.Name != "configuration")
                {
                    return;
                }

                // Only the applicationSettings section for this settings class is searched; a
                // missing root element or section ends the import quietly.
                XmlNode section = system.SelectSingleNode("applicationSettings/V264Player.Properties.Settings");
                if (section == null)
                {
                    return;
                }

                foreach (XmlElement xmlElementNode in section.ChildNodes)
                {
                    if (xmlElementNode != null)
                    {
                        try
                        {
                            string name = xmlElementNode.Attributes["name"].Value;
                            string value = xmlElementNode.InnerText.Trim();
                            // The name is matched exactly as spelled in the settings property, and
                            // the loop stops at the first match. A missing attribute or a value
                            // that is not a boolean only skips that element.
                            if (name == "SocketTunnnelSSHMode")
                            {
                                Properties.Settings.Default.SocketTunnnelSSHMode = bool.Parse(value);
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies each application setting into Program.LocalSettings one by one; a new setting in
        /// either store has to be added here by hand to be migrated.
        /// </summary>
        private void TransferSettingsFromOldSettingsFileToOwnSettingsFile()
        {
            Program.LocalSettings.ConnectionProfiles = Properties.Settings.Default.ConnectionProfiles;
            // When the application settings hold no profiles, a single demo profile is seeded so
            // the combo box has an entry.
            if (Program.LocalSettings.ConnectionProfiles == null)
            {
                Program.LocalSettings.ConnectionProfiles = new ConnectionProfiles();
                Program.LocalSettings.ConnectionProfiles.Add(new ConnectionProfile(Properties.Resources.Melledor_Demo_Server, "demo.viewer.example", 4444, "demo", "demo", false, false, true));
            }

            Program.LocalSettings.Alarms_HighlightVideoOnAlert = Properties.Settings.Default.Alarms_HighlightVideoOnAlert;
            Program.LocalSettings.AutoLogin = Properties.Settings.Default.AutoLogin;
            Program.LocalSettings.AverageFileSizeLowerPercentage = Properties.Settings.Default.AverageFileSizeLowerPercentage;
            Program.LocalSettings.AverageFileSizeUpperPercentage = Properties.Settings.Default.AverageFileSizeUpperPercentage;
            Program.LocalSettings.BasicPTZControl = Properties.Settings.Default.BasicPTZControl;
            Program.LocalSettings.ConnectionProfiles = Properties.Settings.Default.ConnectionProfiles;
            Program.LocalSettings.DarkTheme = Properties.Settings.Default.DarkTheme;
            Program.LocalSettings.DebugShowLocalTime = Properties.Settings.Default.DebugShowLocalTime;
            Program.LocalSettings.DecryptDownloadedFiles = Properties.Settings.Default.DecryptDownloadedFiles;
            Program.LocalSettings.DeleteEncryptedOnDecrypt = Properties.Settings.Default.DeleteEncryptedOnDecrypt;
            Program.LocalSettings.DeleteStitchedFiles = Properties.Settings.Default.DeleteStitchedFiles;
            Program.LocalSettings.DisplayMode = Properties.Settings.Default.DisplayMode;
            Program.LocalSettings.FileSizeLargeColor = Properties.Settings.Default.FileSizeLargeColor;
            Program.LocalSettings.FileSizeMediumColor = Properties.Settings.Default.FileSizeMediumColor;
            Program.LocalSettings.FileSizeSmallColor = Properties.Settings.Default.FileSizeSmallColor;
            Program.LocalSettings.FormLocation = Properties.Settings.Default.FormLocation;
            Program.LocalSettings.FormPlaybackLocation = Properties.Settings.Default.FormPlaybackLocation;
            Program.LocalSettings.FormPlaybackSize = Properties.Settings.Default.FormPlaybackSize;
            Program.LocalSettings.FormPlaybackWindowState = Properties.Settings.Default.FormPlaybackWindowState;
            Program.LocalSettings.FormSize = Properties.Settings.Default.FormSize;
            Program.LocalSettings.FormWindowState = Properties.Settings.Default.FormWindowState;
            Program.LocalSettings.HighlightFileSizes = Properties.Settings.Default.HighlightFileSizes;
            Program.LocalSettings.HorizontalSplitterPos = Properties.Settings.Default.HorizontalSplitterPos;
            Program.LocalSettings.InitialLatencyWarning = Properties.Settings.Default.InitialLatencyWarning;
            Program.LocalSettings.JoystickDeadZonePercent = Properties.Settings.Default.JoystickDeadZonePercent;
            Program.LocalSettings.JoystickInterval = Properties.Settings.Default.JoystickInterval;
            Program.LocalSettings.JoystickReverseZoom = Properties.Settings.Default.JoystickReverseZoom;
            Program.LocalSettings.JoystickSpeedPercent = Properties.Settings.Default.JoystickSpeedPercent;
            Program.LocalSettings.JoystickUse = Properties.Settings.Default.JoystickUse;
            Program.LocalSettings.MajorLatencyWarning = Properties.Settings.Default.MajorLatencyWarning;
            Program.LocalSettings.MapServer = Properties.Settings.Default.MapServer;
            Program.LocalSettings.MapSystem = Properties.Settings.Default.MapSystem;
            Program.LocalSettings.MaxSocketTunnelKilobitsPerSecond = Properties.Settings.Default.MaxSocketTunnelKilobitsPerSecond;
            Program.LocalSettings.PlaybackJumpBackPeriodSeconds = Properties.Settings.Default.PlaybackJumpBackPeriodSeconds;
            Program.LocalSettings.PlaybackJumpForwardPeriodSeconds = Properties.Settings.Default.PlaybackJumpForwardPeriodSeconds;
            Program.LocalSettings.PlaybackMuted = Properties.Settings.Default.PlaybackMuted;
            Program.LocalSettings.PlaybackVolume = Properties.Settings.Default.PlaybackVolume;
            Program.LocalSettings.RememberOpenedStreams = Properties.Settings.Default.RememberOpenedStreams;
            Program.LocalSettings.SaveLocation = Properties.Settings.Default.SaveLocation;
            Program.LocalSettings.SelectedConnectionProfile = Properties.Settings.Default.SelectedConnectionProfile;
            Program.LocalSettings.SnapshotOverwrite = Properties.Settings.Default.SnapshotOverwrite;
            Program.LocalSettings.SocketTunnelConnectionProfiles = Properties.Settings.Default.SocketTunnelConnectionProfiles;
            Program.LocalSettings.SocketTunnelGenericCommand = Properties.Settings.Default.SocketTunnelGenericCommand;
            Program.LocalSettings.SocketTunnelSaveUserPassordForSSH = Properties.Settings.Default.SocketTunnelSaveUserPassordForSSH;
            Program.LocalSettings.SocketTunnelSSHCommand = Properties.Settings.Default.SocketTunnelSSHCommand;
            Program.LocalSettings.SocketTunnnelSSHMode = Properties.Settings.Default.SocketTunnnelSSHMode;
            Program.LocalSettings.VerticalSplitterPos = Properties.Settings.Default.VerticalSplitterPos;
        }
        #endregion

        #region ShowFirstInstance

        /// <summary>
        /// 0xffff is the Win32 broadcast window handle, so the message is posted to every top-level
        /// window; only windows whose WndProc checks this registered id act on it.
        /// </summary>
        public static void ShowFirstInstance()
        {
            Interop.PostMessage((IntPtr)0xffff, WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            // Brings the main form forward while a session is open, otherwise this login form;
            // errors are swallowed so a failed activation never stops message handling, and the
            // message still goes on to the base WndProc.
            if (m.Msg == WM_SHOWFIRSTINSTANCE)
            {
                try
                {
                    Form form;
                    if (_formMain != null)
                    {
                        form = _formMain;
                    }
                    else
                    {
                        form = this;
                    }

                    form.BringToFront();
                    form.Activate();
                }
                catch
                {
                }
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Combo Box Selection has been changed

        /// <summary>
        /// Fills the credentials from the newly selected profile, or clears them and disables Login
        /// when nothing is selected.
        /// </summary>
        private void bindingSourceConnectionProfiles_CurrentChanged(object sender, EventArgs e)
        {
            ConnectionProfile connectionProfile = bindingSourceConnectionProfiles.Current as ConnectionProfile;
            if (connectionProfile == null)
            {
                buttonLogin.Enabled = false;
                textBoxUser.Text = string.Empty;
                textBoxPass.Text = string.Empty;
                // The CheckedChanged handler is detached while Checked is set from code, so a
                // change of selection does not run UpdateCurrentProfileInformation and save
                // settings.
                checkBoxRememberMe.CheckedChanged -= CheckBoxRememberMe_CheckedChanged;
                checkBoxRememberMe.Checked = false;
                checkBoxRememberMe.CheckedChanged += CheckBoxRememberMe_CheckedChanged;
            }
            else
            {
                buttonLogin.Enabled = true;
                textBoxUser.Text = connectionProfile.Username;
                textBoxPass.Text = connectionProfile.Password;
                checkBoxRememberMe.CheckedChanged -= CheckBoxRememberMe_CheckedChanged;
                checkBoxRememberMe.Checked = connectionProfile.RememberMe;
                checkBoxRememberMe.CheckedChanged += CheckBoxRememberMe_CheckedChanged;
            }
        }

        /// <summary>
        /// Ticking or clearing Remember Me saves the current text box values to the selected
        /// profile straight away, including clearing the stored password when it is unticked.
        /// </summary>
        private void CheckBoxRememberMe_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCurrentProfileInformation(bindingSourceConnectionProfiles.Current as ConnectionProfile);
        }
        #endregion

        #region Configure Button / Form

        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            // Saves pending edits first, so the profile dialog starts from what the user typed.
            UpdateCurrentProfileInformation(bindingSourceConnectionProfiles.Current as ConnectionProfile);

            using (FormConnectionProfiles form = new FormConnectionProfiles(bindingSourceConnectionProfiles.DataSource as ConnectionProfiles, bindingSourceConnectionProfiles.Position))
            {
                form.TopMost = true;
                if (form.ShowDialog(this).Equals(DialogResult.OK))
                {
                    // Only on OK are the edited list and selection taken and saved; the binding
                    // source is then rebound, which raises CurrentChanged and refreshes the text
                    // boxes.
                    Program.LocalSettings.ConnectionProfiles = form.ConnectionProfiles;
                    Program.LocalSettings.SelectedConnectionProfile = form.SelectedConnectionProfile;

                    Program.LocalSettings.Save();
                    bindingSourceConnectionProfiles.DataSource = Program.LocalSettings.ConnectionProfiles;
                    bindingSourceConnectionProfiles.Position = Program.LocalSettings.SelectedConnectionProfile;
                }
            }
        }

        /// <summary>
        /// Saves only when something changed. The password is stored only while Remember Me is
        /// ticked; otherwise an empty string is kept. Example: user "a", Remember Me unticked and a
        /// stored password "x" give Password "" and one save.
        /// </summary>
        private void UpdateCurrentProfileInformation(ConnectionProfile connectionProfile)
        {
            if (connectionProfile != null)
            {
                bool isDirty = false;
                if (connectionProfile.Username != textBoxUser.Text)
                {
                    connectionProfile.Username = textBoxUser.Text;
                    isDirty = true;
                }

                string pass = checkBoxRememberMe.Checked ? textBoxPass.Text : string.Empty;
                if (connectionProfile.Password != pass)
                {
                    connectionProfile.Password = pass;
                    isDirty = true;
                }

                if (connectionProfile.RememberMe != checkBoxRememberMe.Checked)
                {
                    connectionProfile.RememberMe = checkBoxRememberMe.Checked;
                    isDirty = true;
                }

                // The selected index counts as a change too, so picking a different profile and
                // logging in saves the new selection.
                if (Program.LocalSettings.SelectedConnectionProfile != bindingSourceConnectionProfiles.Position)
                {
                    Program.LocalSettings.SelectedConnectionProfile = bindingSourceConnectionProfiles.Position;
                    isDirty = true;
                }

                if (isDirty)
                {
                    Program.LocalSettings.Save();
                }
            }
        }
        #endregion

        #region Utilities

        private Screen GetScreenForControl(Control control)
        {
            return GetScreenForRect(control.Bounds);
        }

        /// <summary>
        /// Returns the screen containing the rectangle if it touches any screen's working area,
        /// otherwise the primary screen; this keeps windows off a monitor that is no longer
        /// attached.
        /// </summary>
        private Screen GetScreenForRect(Rectangle rectangle)
        {
            Screen screen = Screen.PrimaryScreen;

            if (IsVisibleOnAnyScreen(rectangle))
            {
                screen = Screen.FromRectangle(rectangle);
            }
            return screen;
        }

        private bool IsVisibleOnAnyScreen(Rectangle rect)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Disables every input, including Login, while connecting; buttonCancel_Click reads
        /// Login's enabled state to tell this state apart from idle.
        /// </summary>
        private void OnConnecting()
        {
            buttonLicence.Enabled = labelServer.Enabled = comboBoxServers.Enabled = buttonConfigure.Enabled = labelUser.Enabled = textBoxUser.Enabled = labelPass.Enabled = textBoxPass.Enabled = checkBoxRememberMe.Enabled = buttonLogin.Enabled = false;
            buttonCancel.Text = Properties.Resources.Amp_Cancel;
        }

        private void OnConnectFailed()
        {
            OnConnectFailed(null);
        }

        private void OnConnectFailed(Exception ex)
        {
            OnConnectError(Properties.Resources.Cannot_connect_to_server, ex);
        }

        private void OnConnectError()
        {
            OnConnectError(Properties.Resources.Unexpected_error);
        }

        private void OnConnectError(string message)
        {
            OnConnectError(message, null);
        }

        /// <summary>
        /// A new top-most form is used as the owner so the error box shows above other windows even
        /// when this form is hidden. Every error path ends here, which releases the context and
        /// turns the inputs back on.
        /// </summary>
        private void OnConnectError(string message, Exception ex)
        {
            MessageBoxPlus.ShowDialog(new Form() { TopMost = true }, message, Properties.Resources.Error, ex == null ? null : ex.Message, MessageBoxIcon.Error);
            OnDisconnected();
        }

        /// <summary>
        /// Releases the current context and restores the idle state; the Cancel button's text goes
        /// back to Quit.
        /// </summary>
        private void OnDisconnected()
        {
            ConnectionContext.Release(ref _connectionContext);
            buttonLicence.Enabled = labelServer.Enabled = comboBoxServers.Enabled = buttonConfigure.Enabled = labelUser.Enabled = textBoxUser.Enabled = labelPass.Enabled = textBoxPass.Enabled = checkBoxRememberMe.Enabled = buttonLogin.Enabled = true;
            buttonCancel.Text = Properties.Resources.Quit;
        }

        /// <summary>
        /// Starts the async chain: release the old attempt, build a new context from a copy of the
        /// profile with the typed credentials, then resolve the host. The context is passed as the
        /// async state so each callback can tell whether it is still current.
        /// </summary>
        public void BeginConnect(ConnectionProfile connectionProfile)
        {
            ConnectionContext.Release(ref _connectionContext);
            try
            {
                OnConnecting();
                _connectionContext = new ConnectionContext(new ConnectionProfile(connectionProfile, textBoxUser.Text, textBoxPass.Text), Globals.LicenceKey);
                Dns.BeginGetHostAddresses(_connectionContext.ConnectionProfile.Host, EndGetHostAddresses, _connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }
        }

        /// <summary>
        /// Ends the DNS lookup on the UI thread. A lookup with no addresses is turned into an
        /// exception so it takes the same failure path as a DNS error.
        /// </summary>
        private void EndGetHostAddresses(IAsyncResult result)
        {
            // Re-posts itself onto the UI thread with the same result, so all context checks and
            // UI changes below run there.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(EndGetHostAddresses), result);
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext == null)
            {
                return;
            }

            // An attempt that was replaced or cancelled still has its async operation ended, with
            // errors ignored, and its own context released.
            if (connectionContext != _connectionContext)
            {
                try
                {
                    Dns.EndGetHostAddresses(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            try
            {
                _connectionContext.IPAddresses = Dns.EndGetHostAddresses(result);
                if (_connectionContext.IPAddresses.Length.Equals(0))
                {
                    throw new ApplicationException(Properties.Resources.Failed_to_resolve_host);
                }

                StartConnect(_connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }
        }

        /// <summary>
        /// Tries addresses in order from IPAddressIndex. Any stream or socket left from the
        /// previous address is closed first. The index moves on before each try, so a later retry
        /// starts at the next address.
        /// </summary>
        private void StartConnect(ConnectionContext connectionContext)
        {
            while (connectionContext.IPAddressIndex < connectionContext.IPAddresses.Length)
            {
                try
                {
                    if (connectionContext.Stream != null)
                    {
                        try
                        {
                            connectionContext.Stream.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            connectionContext.Stream.Dispose();
                        }
                        catch
                        {
                        }
                        connectionContext.Stream = null;
                    }

                    if (connectionContext.Socket != null)
                    {
                        try
                        {
                            connectionContext.Socket.Shutdown(SocketShutdown.Both);
                        }
                        catch
                        {
                        }
                        try
                        {
                            connectionContext.Socket.Close();
                        }
                        catch
                        {
                        }
                        connectionContext.Socket = null;
                    }

                    IPAddress ipAddress = connectionContext.IPAddresses[connectionContext.IPAddressIndex++];
                    // Only IPv6 and IPv4 addresses supported by the OS are tried; other families,
                    // or a failure while creating the socket, fall through to the next address.
                    // When the list runs out, the attempt fails.
                    if (ipAddress.AddressFamily.Equals(AddressFamily.InterNetworkV6) && Socket.OSSupportsIPv6)
                    {
                        _connectionContext.Socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                        _connectionContext.Socket.BeginConnect(new IPEndPoint(ipAddress, (int)_connectionContext.ConnectionProfile.StreamPort), EndConnect, _connectionContext);
                        // The timeout flag is reset and the 5000 ms timer started only after
                        // BeginConnect has been issued for this address.
                        _connectionTimedOut = false;
                        _connectionTimer.Enabled = true;
                        return;
                    }
                    else if (ipAddress.AddressFamily.Equals(AddressFamily.InterNetwork) && Socket.OSSupportsIPv4)
                    {
                        _connectionContext.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        _connectionContext.Socket.BeginConnect(new IPEndPoint(ipAddress, (int)_connectionContext.ConnectionProfile.StreamPort), EndConnect, _connectionContext);
                        _connectionTimedOut = false;
                        _connectionTimer.Enabled = true;
                        return;
                    }
                }
                catch
                {
                }
            }
            OnConnectFailed();
        }

        /// <summary>
        /// The timer is one-shot per attempt. Closing the socket makes the pending connect
        /// complete, and EndConnect then sees _connectionTimedOut set.
        /// </summary>
        private void _connectionTimer_Tick(object sender, EventArgs e)
        {
            _connectionTimer.Enabled = false;
            try
            {
                _connectionTimedOut = true;
                _connectionContext.Socket?.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the timeout timer first, so a connect that finishes in time cannot be treated as a
        /// timeout later.
        /// </summary>
        private void EndConnect(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(EndConnect), result);
                return;
            }

            _connectionTimer.Enabled = false;

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext == null)
            {
                return;
            }

            // A timed-out connect fails the whole attempt straight away; the remaining addresses
            // are not tried.
            if (_connectionTimedOut)
            {
                try
                {
                    connectionContext.Socket.EndConnect(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                OnConnectFailed();
                return;
            }

            if (connectionContext != _connectionContext)
            {
                try
                {
                    connectionContext.Socket.EndConnect(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            try
            {
                _connectionContext.Socket.EndConnect(result);

                // The NetworkStream takes ownership of the socket, so closing the stream also
                // closes the socket.
                NetworkStream networkStream = new NetworkStream(_connectionContext.Socket, true);
                if (_connectionContext.ConnectionProfile.SSL)
                {
                    // With SSL, the handshake uses the profile host as the expected server name,
                    // and OnEndAuthenticateAsClient carries on from there; without SSL,
                    // authentication starts at once.
                    _connectionContext.Stream = new SslStream(networkStream, false, ValidateServerCertificate);
                    ((SslStream)_connectionContext.Stream).BeginAuthenticateAsClient(_connectionContext.ConnectionProfile.Host, OnEndAuthenticateAsClient, _connectionContext);
                }
                else
                {
                    _connectionContext.Stream = networkStream;
                    OnConnectionComplete(_connectionContext);
                }
            }
            catch (Exception exception)
            {
                // A connect error moves on to the next resolved address while any remain; only the
                // last failure is reported.
                if (connectionContext.IPAddressIndex < connectionContext.IPAddresses.Length)
                {
                    StartConnect(_connectionContext);
                }
                else
                {
                    OnConnectFailed(exception);
                }
            }
        }

        /// <summary>
        /// Runs during the TLS handshake on a worker thread, so it blocks on Invoke to get its
        /// answer from the UI thread, where it may show dialogs.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new RemoteCertificateValidationCallback(ValidateServerCertificate), sender, certificate, chain, sslPolicyErrors);
            }

            // A handshake on a stream that is not the current attempt's is accepted only when
            // there are no policy errors.
            if ((_connectionContext == null) || (_connectionContext.Stream != sender))
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }

            // With no errors, or when the profile does not ask for server authentication, the
            // certificate is accepted and a copy is kept on the context.
            if (sslPolicyErrors == SslPolicyErrors.None || !_connectionContext.ConnectionProfile.SSLAuthenticate)
            {
                _connectionContext.X509Certificate2 = new X509Certificate2(certificate);
                return true;
            }
            
            // Otherwise the user is shown why it failed (missing certificate, chain error or name
            // mismatch) and the handshake is always rejected; the certificate window is only for
            // viewing, and what is picked there is ignored.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
            {
                MyMessageBoxForm.Show(this, Properties.Resources.Remote_certificate_not_available, Properties.Resources.Certificate_Validation_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                X509Certificate2 x509Certificate2 = certificate as X509Certificate2;
                if (x509Certificate2 == null)
                {
                    MyMessageBoxForm.Show(this, Properties.Resources.The_remote_certificate_validation_failed, Properties.Resources.Certificate_Validation_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    X509Certificate2UI.SelectFromCollection(new X509Certificate2Collection(x509Certificate2), Properties.Resources.Certificate_Validation_Failed, Properties.Resources.The_remote_certificate_validation_failed_cert_chain_error, X509SelectionFlag.SingleSelection, Handle);
                }
                else if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
                {
                    X509Certificate2UI.SelectFromCollection(new X509Certificate2Collection(x509Certificate2), Properties.Resources.Certificate_Validation_Failed, Properties.Resources.The_remote_certificate_validation_failed_server_name_mismatch, X509SelectionFlag.SingleSelection, Handle);
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the TLS handshake; a handshake failure is reported as a connect failure and no
        /// other address is tried.
        /// </summary>
        private void OnEndAuthenticateAsClient(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnEndAuthenticateAsClient), result);
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext == null)
            {
                return;
            }

            if (connectionContext != _connectionContext)
            {
                try
                {
                    ((SslStream)connectionContext.Stream).EndAuthenticateAsClient(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            try
            {
                ((SslStream)_connectionContext.Stream).EndAuthenticateAsClient(result);
                OnConnectionComplete(_connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }
        }

        /// <summary>
        /// Marks the context connected and sends two length-prefixed messages in one write:
        /// authentication, then the monitor-client connection type. Each prefix is a 4-byte
        /// big-endian length. Example: 20 and 6 byte bodies make 34 bytes with the prefixes at
        /// offsets 0 and 24.
        /// </summary>
        private void OnConnectionComplete(ConnectionContext connectionContext)
        {
            try
            {
                connectionContext.IsConnected = true;
                byte[] authenticateMsgBytes = new AuthenticateMsg(connectionContext.ConnectionProfile.Username, connectionContext.ConnectionProfile.Password, connectionContext.Licence).GetAsBytes();
                byte[] connectionTypeMsgBytes = new ConnectionTypeMsg(ConnectionType.MonitorClient).GetAsBytes();
                byte[] bytes = new byte[authenticateMsgBytes.Length + connectionTypeMsgBytes.Length + 8];
                Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(authenticateMsgBytes.Length)), 0, bytes, 0, 4);
                Buffer.BlockCopy(authenticateMsgBytes, 0, bytes, 4, authenticateMsgBytes.Length);
                Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(connectionTypeMsgBytes.Length)), 0, bytes, 4 + authenticateMsgBytes.Length, 4);
                Buffer.BlockCopy(connectionTypeMsgBytes, 0, bytes, 8 + authenticateMsgBytes.Length, connectionTypeMsgBytes.Length);
                connectionContext.Stream.BeginWrite(bytes, 0, bytes.Length, EndWrite, connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }
        }

        /// <summary>
        /// After the login write completes, starts the first read, into the header buffer or the
        /// message buffer depending on the context's Header flag, beginning at Offset.
        /// </summary>
        private void EndWrite(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(EndWrite), result);
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext == null)
            {
                return;
            }

            if (connectionContext != _connectionContext)
            {
                try
                {
                    connectionContext.Stream.EndWrite(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            try
            {
                _connectionContext.Stream.EndWrite(result);
                _connectionContext.Stream.BeginRead(_connectionContext.Header ? _connectionContext.HeaderBytes : _connectionContext.MessageBytes, _connectionContext.Offset, _connectionContext.Header ? _connectionContext.HeaderBytes.Length - _connectionContext.Offset: _connectionContext.MessageBytes.Length - _connectionContext.Offset, EndRead, _connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }
            
        }

        /// <summary>
        /// Reads frames with a two-stage state machine: fill the header buffer, decode a big-endian
        /// length, then fill a message buffer of that size; Offset tracks partial reads in either
        /// stage.
        /// </summary>
        private void EndRead(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(EndRead), result);
                return;
            }

            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext == null)
            {
                return;
            }

            if (connectionContext != _connectionContext)
            {
                try
                {
                    connectionContext.Stream.EndRead(result);
                }
                catch
                {
                }
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            try
            {
                int bytesRead = connectionContext.Stream.EndRead(result);
                // Zero bytes means the server closed the connection before sending a player
                // report, so the attempt fails.
                if (bytesRead == 0)
                {
                    ConnectionContext.Release(ref connectionContext);
                    OnConnectFailed();
                    return;
                }
                connectionContext.Offset += bytesRead;

                if (connectionContext.Header)
                {
                    if (connectionContext.Offset == connectionContext.HeaderBytes.Length)
                    {
                        connectionContext.Offset = 0;
                        // Example: header bytes 00 00 01 00 give a 256-byte message buffer. A zero
                        // length keeps the reader in header mode, so empty frames are skipped.
                        connectionContext.MessageBytes = new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(connectionContext.HeaderBytes, 0))];
                        if (connectionContext.MessageBytes.Length > 0)
                        {
                            connectionContext.Header = false;
                        }
                    }
                }
                else
                {
                    if (connectionContext.Offset == connectionContext.MessageBytes.Length)
                    {
                        connectionContext.Offset = 0;
                        connectionContext.Header = true;
                        // Header is set back to true before parsing, so the next read waits for a
                        // new length prefix; a message that cannot be parsed is dropped.
                        ICommsMsg commsMsg = ClientMsg.Create(connectionContext.MessageBytes);
                        if (commsMsg != null)
                        {
                            switch (commsMsg.MsgType)
                            {
                                case CommsMsgType.Error:
                                    {
                                        string message = Properties.Resources.Authentication_Failed;
                                        
                                        ErrorMsg errorMsg = commsMsg as ErrorMsg;
                                        if (errorMsg != null)
                                        {
                                            // Known error codes map to specific texts, others show
                                            // the raw code, and an Error message that is not an
                                            // ErrorMsg keeps the generic authentication text. No
                                            // further read is started after an error.
                                            switch (errorMsg.ErrorCode)
                                            {
                                                case ErrorMsgCodes.AuthFailed:
                                                    message = Properties.Resources.Invalid_username_or_password;
                                                    break;
                                                case ErrorMsgCodes.InvalidLicence:
                                                    message = string.Format(Properties.Resources.YourLicenceIsNotRegistered_FormatString, Branding.Resources.CompanyName, Environment.NewLine);
                                                    break;
                                                case ErrorMsgCodes.NoFreeLicences:
                                                    message = Properties.Resources.TheStreamingServerHasNoUnlicencedConnectionsAvailable;
                                                    break;
                                                default:
                                                    message = string.Format(Properties.Resources.TheServerReturnedErrorCode_FormatString, errorMsg.ErrorCode);
                                                    break;
                                            } 
                                        }
                                        OnConnectError(message);
                                    }
                                    return;
                                // A player report means login succeeded. The report is stored with
                                // the context, which is handed to the main form, and this form
                                // hides until the main form closes.
                                case CommsMsgType.PlayerReport:
                                    {
                                        connectionContext.ReceivedMessages.Add(commsMsg);
                                        Visible = false;
                                        bool autoRelogon = false;
                                        FormMain formMain = _formMain = new FormMain(connectionContext, _htmlStartArgs);
                                        try
                                        { 
                                            _mainFormClosed = false;
                                            _formMain.Move += _formMain_Move;
                                            _formMain.FormClosed += _formMain_FormClosed;
                                            _formMain.Show();
                                            // Keeps the UI responsive by pumping messages until
                                            // FormClosed sets _mainFormClosed; Sleep(1) stops the
                                            // loop from using a whole core.
                                            while (!_mainFormClosed)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(1);
                                            }
                                            DialogResult dialogResult = _formMain.DialogResult;
                                            _formMain.FormClosed -= _formMain_FormClosed;
                                            _formMain.Move -= _formMain_Move;
                                            // OK or Abort brings the login form back, and the main
                                            // form's AutoRelogon decides whether to log in again.
                                            // Any other result closes the login form.
                                            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Abort) //Abort is used when we want to do a autorelogon from server switcher
                                            {
                                                Visible = true;
                                                autoRelogon = _formMain.AutoRelogon;
                                            }
                                            else
                                            {
                                                Close();
                                            }
                                        }
                                        finally
                                        {
                                            formMain?.Dispose();
                                        }
                                        // Both references are cleared before OnDisconnected runs.
                                        _formMain = null;
                                        _connectionContext = null;

                                        // A password typed without Remember Me is cleared once the
                                        // session ends.
                                        if (checkBoxRememberMe.Checked == false)
                                        {
                                            textBoxPass.Clear();
                                        }

                                        OnDisconnected();
                                        if (autoRelogon)
                                        {
                                            // Logs on again through the Login handler, with the
                                            // selected profile and the text boxes as they are now.
                                            buttonOK_Click(null, null);
                                        }
                                        return;
                                    }
                                default:
                                    // Other messages received before the player report are kept.
                                    // Once there are more than 10, it is treated as an unexpected
                                    // error.
                                    connectionContext.ReceivedMessages.Add(commsMsg);
                                    if (connectionContext.ReceivedMessages.Count > 10)
                                    {
                                        OnConnectError();
                                    }
                                    break;
                            }
                        }
                    }
                }
                // Carries on reading into whichever buffer the state machine now expects, starting
                // at its current offset.
                connectionContext.Stream.BeginRead(connectionContext.Header ? connectionContext.HeaderBytes : connectionContext.MessageBytes, connectionContext.Offset, connectionContext.Header ? connectionContext.HeaderBytes.Length - connectionContext.Offset : connectionContext.MessageBytes.Length - connectionContext.Offset, EndRead, connectionContext);
            }
            catch (Exception exception)
            {
                OnConnectFailed(exception);
            }

            
        }

        /// <summary>
        /// The only place that ends the message-pumping loop in EndRead.
        /// </summary>
        private void _formMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            _mainFormClosed = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and takes their text and layout from the form's resources.
        /// AcceptButton makes Enter press Login and CancelButton makes Escape press Cancel. The
        /// CheckedChanged and CurrentChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLogin));
            this.buttonLogin = new Button();
            this.buttonCancel = new Button();
            this.textBoxPass = new TextBox();
            this.labelPass = new Label();
            this.textBoxUser = new TextBox();
            this.labelUser = new Label();
            this.comboBoxServers = new ComboBox();
            this.labelServer = new Label();
            this.buttonLicence = new Button();
            this.checkBoxRememberMe = new CheckBox();
            this.pictureBoxLogo = new PictureBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.buttonConfigure = new Button();
            this.toolTip = new ToolTip(this.components);
            this.bindingSourceConnectionProfiles = new BindingSource(this.components);
            this.labelBeta = new Label();
            ((ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.bindingSourceConnectionProfiles)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonLogin
            // 
            resources.ApplyResources(this.buttonLogin, "buttonLogin");
            this.buttonLogin.Name = "buttonLogin";
            this.toolTip.SetToolTip(this.buttonLogin, resources.GetString("buttonLogin.ToolTip"));
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // textBoxPass
            // 
            resources.ApplyResources(this.textBoxPass, "textBoxPass");
            this.textBoxPass.Name = "textBoxPass";
            this.toolTip.SetToolTip(this.textBoxPass, resources.GetString("textBoxPass.ToolTip"));
            this.textBoxPass.UseSystemPasswordChar = true;
            // 
            // labelPass
            // 
            resources.ApplyResources(this.labelPass, "labelPass");
            this.labelPass.FlatStyle = FlatStyle.System;
            this.labelPass.Name = "labelPass";
            // 
            // textBoxUser
            // 
            resources.ApplyResources(this.textBoxUser, "textBoxUser");
            this.textBoxUser.Name = "textBoxUser";
            this.toolTip.SetToolTip(this.textBoxUser, resources.GetString("textBoxUser.ToolTip"));
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.FlatStyle = FlatStyle.System;
            this.labelUser.Name = "labelUser";
            // 
            // comboBoxServers
            // 
            this.comboBoxServers.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxServers, "comboBoxServers");
            this.comboBoxServers.FormattingEnabled = true;
            this.comboBoxServers.Name = "comboBoxServers";
            this.toolTip.SetToolTip(this.comboBoxServers, resources.GetString("comboBoxServers.ToolTip"));
            // 
            // labelServer
            // 
            resources.ApplyResources(this.labelServer, "labelServer");
            this.labelServer.FlatStyle = FlatStyle.System;
            this.labelServer.Name = "labelServer";
            // 
            // buttonLicence
            // 
            resources.ApplyResources(this.buttonLicence, "buttonLicence");
            this.buttonLicence.Name = "buttonLicence";
            this.toolTip.SetToolTip(this.buttonLicence, resources.GetString("buttonLicence.ToolTip"));
            this.buttonLicence.UseVisualStyleBackColor = true;
            this.buttonLicence.Click += new EventHandler(this.buttonLicence_Click);
            // 
            // checkBoxRememberMe
            // 
            resources.ApplyResources(this.checkBoxRememberMe, "checkBoxRememberMe");
            this.checkBoxRememberMe.Name = "checkBoxRememberMe";
            this.toolTip.SetToolTip(this.checkBoxRememberMe, resources.GetString("checkBoxRememberMe.ToolTip"));
            this.checkBoxRememberMe.UseVisualStyleBackColor = true;
            this.checkBoxRememberMe.CheckedChanged += new EventHandler(this.CheckBoxRememberMe_CheckedChanged);
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.BackColor = Color.White;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.labelBeta);
            this.panel1.Controls.Add(this.pictureBoxLogo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.LightGray;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // buttonConfigure
            // 
            this.buttonConfigure.BackgroundImage = Properties.Resources.cog;
            resources.ApplyResources(this.buttonConfigure, "buttonConfigure");
            this.buttonConfigure.Name = "buttonConfigure";
            this.toolTip.SetToolTip(this.buttonConfigure, resources.GetString("buttonConfigure.ToolTip"));
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new EventHandler(this.buttonConfigure_Click);
            // 
            // bindingSourceConnectionProfiles
            // 
            this.bindingSourceConnectionProfiles.CurrentChanged += new EventHandler(this.bindingSourceConnectionProfiles_CurrentChanged);
            // 
            // labelBeta
            // 
            resources.ApplyResources(this.labelBeta, "labelBeta");
            this.labelBeta.Name = "labelBeta";
            // 
            // FormLogin
            // 
            this.AcceptButton = this.buttonLogin;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkBoxRememberMe);
            this.Controls.Add(this.buttonLicence);
            this.Controls.Add(this.buttonConfigure);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.textBoxPass);
            this.Controls.Add(this.labelPass);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.comboBoxServers);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonLogin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.Load += new EventHandler(this.FormLogin_Load);
            ((ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.bindingSourceConnectionProfiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
