/*
 * Holds process-wide state for the player as static members. On first use of Globals, the static
 * constructor moves a key file from an older shared location, then loads the PGP key bundle and
 * the cache from files in the per-user Keys folder. Folder and file paths are built lazily from
 * the per-user application data folder and cached, and most folder getters create their directory
 * on every read. Download, image and recording folders sit under
 * Program.LocalSettings.SaveLocation, with server and encoder names made filename-safe. The theme
 * lives in colour fields that SetColours_BlackTheme or SetColours_WhiteTheme overwrite, and
 * MyColors and MyRenderer read them at render time so menus follow the current theme.
 */
using Org.BouncyCastle.Bcpg.OpenPgp;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    static class Globals
    {

        #region Add colour support for other themes

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Returns true only when the foreground window belongs to this process. The window handle
        /// is mapped to its owning process id, which is compared with the current process id. A
        /// zero handle returns false without the process lookup.
        /// </summary>
        public static bool ApplicationIsActivated() 
        {
            var activatedHandle = GetForegroundWindow();
            if (activatedHandle == IntPtr.Zero)
            {
                return false;       // No window is currently activated
            }

            var procId = Process.GetCurrentProcess().Id;
            int activeProcId;
            // The returned thread id is discarded; only the out process id is compared.
            GetWindowThreadProcessId(activatedHandle, out activeProcId);

            return activeProcId == procId;
        }

        public static bool IsApplicationTopMost { get; set; }

        public static Form InitialFormBeingActivated { get; set; }

        public static object InitialFormBeingActivatedLock { get; } = new object();
        #endregion

        /// <summary>
        /// Order matters here. MoveKeys runs first so that a key file found at the old location is
        /// already at KeyFilePath when PgpHelper.Load reads it. Resolving KeyFilePath and
        /// CacheFilePath also creates the application data and Keys folders as a side effect.
        /// </summary>
        static Globals()
        {
            MoveKeys();

            Keys = PgpHelper.Load(KeyFilePath);
            Cache = Cache.Load(CacheFilePath);
            IsApplicationTopMost = false;
        }

        public static PgpSecretKeyRingBundle Keys { set; get; }

        public static Cache Cache { get; set; }

        public static CommandLineArgs CommandLineArgs { get; set; }

        public static string LicenceKey { get; set; }

        public static int Renderer { set;  get; }

        #region Licence

        #region LicenceAppNames

        // V264Player = legacy
        // V264Player (Single) = Stream Manager (1 user only)
        // Stream Admin = Deprecated

        public static string[] LicenceAppNames => new string[] 
        { 
            "V264Player", 
            "V264Player (Single)", 
            "Stream Manager", 
            "Stream Admin"
        };

        #endregion



        static string _mapDemo = null;
        public static string MapDemo
        {
            get => _mapDemo;
            set => _mapDemo = value;
        }

        static string _assemblyGuid;
        /// <summary>
        /// Read once from the entry assembly's GuidAttribute and cached. When the attribute is
        /// absent, the cached value is an empty string, which is not null, so the lookup is not
        /// repeated.
        /// </summary>
        public static string AssemblyGuid
        {
            get
            {
                if (_assemblyGuid == null)
                {
                    object[] attributes = EntryAssembly.GetCustomAttributes(typeof(GuidAttribute), false);
                    _assemblyGuid = attributes.Length == 0
                                   ? String.Empty
                                   : ((GuidAttribute)attributes[0]).Value;
                }
                return _assemblyGuid;
            }
        }

        static string _assemblyCompany;
        /// <summary>
        /// Cached the same way as AssemblyGuid, but from AssemblyCompanyAttribute; it is empty when
        /// the attribute is missing.
        /// </summary>
        public static string AssemblyCompany
        {
            get
            {
                if (_assemblyCompany == null)
                {
                    object[] attributes = EntryAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                    _assemblyCompany = attributes.Length == 0 ? String.Empty : ((AssemblyCompanyAttribute)attributes[0]).Company;
                    _assemblyCompany.Trim();
                }
                return _assemblyCompany;
            }
        }

        static string _assemblyProduct;
        /// <summary>
        /// Cached the same way as AssemblyGuid, but from AssemblyProductAttribute.
        /// </summary>
        public static string AssemblyProduct
        {
            get
            {
                if (_assemblyProduct == null)
                {
                    object[] attributes = EntryAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    _assemblyProduct = attributes.Length == 0 ? String.Empty : ((AssemblyProductAttribute)attributes[0]).Product;
                    _assemblyProduct.Trim();
                }
                return _assemblyProduct;
            }
        }

        static Assembly _entryAssembly = null;
        /// <summary>
        /// Cached result of Assembly.GetEntryAssembly. The three attribute properties above and
        /// EntryAssemblyLocation all read through it.
        /// </summary>
        private static  Assembly EntryAssembly 
        {
            get
            {
                if(_entryAssembly == null)
                {
                   _entryAssembly = Assembly.GetEntryAssembly();
                }
                return _entryAssembly;
            }
        }



        static string _entryAssemblyLocation = null;
        internal static string EntryAssemblyLocation
        {
            get
            {
                if (_entryAssemblyLocation == null)
                {
                    _entryAssemblyLocation = EntryAssembly.Location;
                }
                return _entryAssemblyLocation;
            }
        }


        static string _keyFilePath;
        /// <summary>
        /// A file inside KeyFolder, so resolving it runs KeyFolder's getter, which creates the Keys
        /// folder if it is absent. Once a non-empty value is built, it is reused.
        /// </summary>
        public static string KeyFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_keyFilePath))
                {
                    _keyFilePath = Path.Combine(KeyFolder, @"zf.repos");
                }
                return _keyFilePath;
            }
        }

        static string _cacheFilePath;
        /// <summary>
        /// Sits beside the key file in the same Keys folder and is resolved the same way.
        /// </summary>
        public static string CacheFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_cacheFilePath))
                {
                    _cacheFilePath = Path.Combine(KeyFolder, @"ca.repos");
                }
                return _cacheFilePath;
            }
        }

        static string _applicationDataFolder;
        /// <summary>
        /// Application.LocalUserAppDataPath ends in a product-version folder, so taking its Parent
        /// gives the per-product folder, which every installed version shares. The path is cached,
        /// but SafeCreateDirectory runs on each read, so a folder removed while the program runs is
        /// recreated. The path is returned even if creation failed.
        /// </summary>
        public static string ApplicationDataFolder
        {
            get
            {
                if (_applicationDataFolder == null)
                {
                    _applicationDataFolder = new DirectoryInfo(Application.LocalUserAppDataPath).Parent.FullName;
                }
                SafeCreateDirectory(_applicationDataFolder);

                return _applicationDataFolder;
            }
        }

        static string _tempFolder;
        /// <summary>
        /// The temp subfolder of ApplicationDataFolder, created on each read like its parent.
        /// </summary>
        public static string TempFolder
        {
            get
            {
                if (_tempFolder == null)
                {
                    _tempFolder = Path.Combine(ApplicationDataFolder, @"temp");
                }
                SafeCreateDirectory(_tempFolder);

                return _tempFolder;
            }
        }

        public static readonly Version STREAMING_SERVER_ENCODER_CONNECT_DISCONNECT_EVENTS = new Version(3, 12, 20);

        static string _keyFolder;
        /// <summary>
        /// The Keys subfolder of ApplicationDataFolder. KeyFilePath, CacheFilePath and the
        /// destination used by MoveKeys all resolve through it.
        /// </summary>
        private static string KeyFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_keyFolder))
                {
                    _keyFolder = Path.Combine(ApplicationDataFolder, @"Keys");
                }
                SafeCreateDirectory(_keyFolder);

                return _keyFolder;
            }
        }

        static string _alertsConfigurationFolder;
        /// <summary>
        /// The Alerts subfolder of ApplicationDataFolder, created on each read.
        /// </summary>
        public static string AlertsConfigurationFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_alertsConfigurationFolder))
                {
                    _alertsConfigurationFolder = Path.Combine(ApplicationDataFolder, @"Alerts");
                }
                SafeCreateDirectory(_alertsConfigurationFolder);

                return _alertsConfigurationFolder;
            }
        }

        static Version _serverVersion = new Version(0, 0, 0, 0);
        public static Version ServerVersion
        {
            get => _serverVersion;
            set => _serverVersion = value;
        }


        static bool _licenceExpired = false;
        public static bool LicenceExpired
        {
            get => _licenceExpired;
            set => _licenceExpired = value;
        }

        static DateTime _licenceExpireDate = DateTime.MaxValue;        // Default is DateTime.MaxValue to mean no restrictions in the first instance.
        public static DateTime LicenceExpireDate
        {
            get => _licenceExpireDate;
            set => _licenceExpireDate = value;
        }

        #endregion

        #region Folders/Filename data and conversion functions

        /// <summary>
        /// Returns the full folder path used for downloading any files
        /// </summary>
        /// <param name="server"></param>
        /// <param name="encoder"></param>
        /// <returns></returns>
        public static string GetDownloadsFolder(string server, string encoder)
        {
            // Builds SaveLocation\downloads\<server>\<encoder> by nesting the encoder folder
            // inside the per-server folder; both levels are created if missing. For example,
            // server "srv:1" and encoder "cam/2" give downloads\srv_1\cam_2.
            string downloadsFolder = Path.Combine(GetDownloadsFolder(server), SafeFileName(encoder));
            SafeCreateDirectory(downloadsFolder);
            return (downloadsFolder);
        }

        /// <summary>
        /// Returns the full folder path used for all stream downloads (ie: all encoders).
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public static string GetDownloadsFolder(string server)
        {
            // The server name passes through SafeFileName, so a separator in it cannot add an
            // extra path level.
            string downloadsFolder = Path.Combine(Path.Combine(Program.LocalSettings.SaveLocation, @"downloads"), SafeFileName(server));
            SafeCreateDirectory(downloadsFolder);
            return (downloadsFolder);
        }

        public static string GetImagesFolder(string server)
        {
            // Same layout as the per-server downloads folder, but under images.
            string imagesFolder = Path.Combine(Path.Combine(Program.LocalSettings.SaveLocation, @"images"), SafeFileName(server));
            SafeCreateDirectory(imagesFolder);
            return (imagesFolder);
        }

        /// <summary>
        /// Returns the full folder path used for recordings, eg:
        /// LocalSettings.SaveLocation\recordings\server
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public static string GetRecordingsFolder(string server)
        {
            string recordingsFolder;

            recordingsFolder = Path.Combine(Path.Combine(Program.LocalSettings.SaveLocation, @"recordings"), SafeFileName(server));

            SafeCreateDirectory(recordingsFolder);
            return (recordingsFolder);
        }

        /// <summary>
        /// removes any invalid characters (for a filename) and converts all "\" and "/" to "_"
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string SafeFileName(string filename)
        {
            // Splitting on every invalid filename character and joining with "_" replaces each
            // such character with one underscore, so runs of them become runs of underscores. For
            // example, "a/b:c" becomes "a_b_c", and a name with no invalid characters is returned
            // unchanged.
            string safe = string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));

            return (safe);
        }

        /// <summary>
        /// Returns false only when creation throws; an existing directory returns true untouched.
        /// The folder getters do not check the result, so they return the path even when creation
        /// failed.
        /// </summary>
        private static bool SafeCreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Swallows every exception, so one file that cannot be deleted does not stop ClearFolder.
        /// </summary>
        private static void SafeDeleteFile(string filepath)
        {
            try
            {
                File.Delete(filepath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every file under folder, including subfolders, but leaves the directory tree in
        /// place. If the folder is missing or cannot be listed, the exception is swallowed and
        /// nothing is deleted; single delete failures are skipped.
        /// </summary>
        public static void ClearFolder(string folder)
        {
            try
            {
                string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);

                foreach (string filePath in files)
                {
                    SafeDeleteFile(filePath);
                }
            }
            catch
            {
            }
        }

        #endregion

        private static void MoveKeys()
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                // The old location is CommonApplicationData\<company>\<assembly name>\Keys, with
                // the company and name taken from the executing assembly. A missing company
                // attribute throws here and is swallowed by the catch below.
                string oldFolderData = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company), assembly.GetName().Name), "Keys");
                string oldKeysFile = Path.Combine(oldFolderData, @"zf.repos");
                if (File.Exists(oldKeysFile))
                {
                    // File.Move throws if a file already exists at KeyFilePath; the catch then
                    // leaves the old file where it is.
                    File.Move(oldKeysFile, KeyFilePath);
                    // The old folder is removed only when it is completely empty, so any other
                    // files there are kept.
                    if (Directory.GetFiles(oldFolderData).Length == 0 && Directory.GetDirectories(oldFolderData).Length == 0)
                    {
                        Directory.Delete(oldFolderData);
                    }
                }

            }
            catch
            {
            }
        }

        #region Access to Prefs colours


        /// <summary>
        /// These defaults give a dark look and apply until a theme setter runs. They differ from
        /// SetColours_BlackTheme in the data-grid gray, the active link colour and the disabled
        /// text colour.
        /// </summary>
        static bool _isDarkTheme = true;
        public static bool IsDarkTheme => _isDarkTheme;

        static Color _colours_Gray_Level_1 = Color.FromArgb(30, 30, 30);
        static Color _colours_Gray_Level_1_5 = Color.FromArgb(35, 35, 35);
        static Color _colours_Gray_Level_2 = Color.FromArgb(50, 50, 50);
        static Color _colours_Gray_Level_3 = Color.FromArgb(105, 105, 105);
        static Color _colours_Gray_Level_3_dataGrid = Color.FromArgb(105, 105, 105);
        static Color _colours_Gray_Level_5 = Color.FromArgb(128, 128, 128);
        static Color _colours_Gray_Level_6 = Color.FromArgb(160, 160, 160);
        static Color _colours_Gray_Level_8 = Color.FromArgb(211, 211, 211);

        static Color _colours_OffsetWhite_Darker = Color.FromArgb(110, 110, 110);
        static Color _colours_OffsetWhite = Color.FromArgb(180, 180, 180);
        static Color _colours_NearWhite = Color.FromArgb(250, 250, 250);

        static Color _colours_LinkActive = Color.FromArgb(196, 9, 20);
        static Color _colours_Link = Color.Red;

        static Color _colours_Disabled_Text = Color.FromArgb(20, 20, 20);

        /// <summary>
        /// Restores the dark palette and sets IsDarkTheme. It only assigns fields, so controls pick
        /// up the new values when they next read the properties.
        /// </summary>
        public static void SetColours_BlackTheme()
        {
            _isDarkTheme = true;
            _colours_Gray_Level_1 = Color.FromArgb(30, 30, 30);
            _colours_Gray_Level_1_5 = Color.FromArgb(35, 35, 35);
            _colours_Gray_Level_2 = Color.FromArgb(50, 50, 50);
            _colours_Gray_Level_3 = Color.FromArgb(105, 105, 105);
            _colours_Gray_Level_3_dataGrid = Color.FromArgb(70, 70, 70);
            _colours_Gray_Level_5 = Color.FromArgb(128, 128, 128);
            _colours_Gray_Level_6 = Color.FromArgb(160, 160, 160);
            _colours_Gray_Level_8 = Color.FromArgb(211, 211, 211);

            _colours_OffsetWhite_Darker = Color.FromArgb(110, 110, 110);
            _colours_OffsetWhite = Color.FromArgb(180, 180, 180);
            _colours_NearWhite = Color.FromArgb(250, 250, 250);

            _colours_LinkActive = Color.FromArgb(245, 31, 31);
            _colours_Link = Color.FromArgb(255, 0, 0);

            _colours_Disabled_Text = Color.FromArgb(112, 112, 112);
        }

        /// <summary>
        /// Light palette. The OffsetWhite and NearWhite fields, which serve as foreground colours
        /// such as MyRenderer's selected text, become black or near black against the light grays.
        /// The data-grid gray is copied from Gray_Level_3 rather than set separately.
        /// </summary>
        public static void SetColours_WhiteTheme()
        {
            _isDarkTheme = false;
            _colours_Gray_Level_1 = Color.FromArgb(240, 240, 240);
            _colours_Gray_Level_1_5 = Color.FromArgb(250, 250, 250);
            _colours_Gray_Level_2 = Color.FromArgb(255, 255, 255);
            _colours_Gray_Level_3 = Color.FromArgb(169, 169, 169);
            _colours_Gray_Level_3_dataGrid = _colours_Gray_Level_3;
            _colours_Gray_Level_5 = Color.FromArgb(128, 128, 128);
            _colours_Gray_Level_6 = Color.FromArgb(227, 227, 227);
            _colours_Gray_Level_8 = Color.FromArgb(216, 234, 249);

            _colours_OffsetWhite_Darker = Color.FromArgb(30, 30, 30);
            _colours_OffsetWhite = Color.FromArgb(0, 0, 0); 
            _colours_NearWhite = Color.FromArgb(0, 0, 0);

            _colours_LinkActive = Color.FromArgb(0, 0, 255); // Blue
            _colours_Link = Color.FromArgb(0, 0, 235);

            _colours_Disabled_Text = Color.FromArgb(155, 155, 155);
        }

        /// <summary>
        /// Read-only views of the theme fields; their values change only through the two theme
        /// setters.
        /// </summary>
        public static Color Colours_Gray_Level_1 => _colours_Gray_Level_1;
        public static Color Colours_Gray_Level_1_5 => _colours_Gray_Level_1_5;
        public static Color Colours_Gray_Level_2 => _colours_Gray_Level_2;
        public static Color Colours_Gray_Level_3 => _colours_Gray_Level_3;
        public static Color Colours_Gray_Level_3_DataGrid => _colours_Gray_Level_3_dataGrid;
        public static Color Colours_Gray_Level_5 => _colours_Gray_Level_5;
        public static Color Colours_Gray_Level_6 => _colours_Gray_Level_6;
        public static Color Colours_Gray_Level_8 => _colours_Gray_Level_8;

        /// <summary>
        /// Mainly used for Tab/X stream tree colour when selected.
        /// </summary>
        public static Color Colours_Selected_Blue => Color.FromArgb(75, 137, 188);

        /// <summary>
        /// Mainly used for stream status inactive.
        /// </summary>
        public static Color Colours_Selected_Green => Color.FromArgb(0, 183, 0);

        public static Color Colours_OffsetWhite_Darker => _colours_OffsetWhite_Darker;

        public static Color Colours_OffsetWhite => _colours_OffsetWhite;

        public static Color Colours_NearWhite => _colours_NearWhite;

        public static Color Colours_LinkActive => _colours_LinkActive;

        public static Color Colours_Link => _colours_Link;

        public static Color Colours_Disabled_Text => _colours_Disabled_Text;



        /// <summary>
        /// Writes alpha, red, green and blue as decimals joined by colons, so opaque red gives
        /// "255:255:0:0". DeserializeColor reads the fields in the same order.
        /// </summary>
        public static string SerializeColor(Color color)
        {
            // Saving a strings allows us to preserver the orgriginal colour detail without colour translation
            return $"{color.A}:{color.R}:{color.G}:{color.B}";
        }

        /// <summary>
        /// Returns defaultColour on any parse failure: a null string, fewer than four fields, a
        /// non-number, or a value above 255. Fields after the fourth are ignored. For example,
        /// "128:0:0:255" gives half-transparent blue.
        /// </summary>
        public static Color DeserializeColor(string color, Color defaultColour)
        {
            try
            {
                string[] delimited = color.Split(':');
                byte A = byte.Parse(delimited[0]);
                byte R = byte.Parse(delimited[1]);
                byte G = byte.Parse(delimited[2]);
                byte B = byte.Parse(delimited[3]);

                return Color.FromArgb(A, R, G, B);
            }
            catch { }

            return defaultColour;
        }

        #endregion

        #region Stream Simplification

        /// <summary>
        /// After trimming, strips a trailing "-&lt;integer&gt;" suffix, using only the last hyphen.
        /// "Gate 4-12" gives "Gate 4". "Front-Door" stays as it is because "Door" is not an
        /// integer, and "Cam-" stays because the empty suffix fails to parse. A name without a
        /// hyphen comes back trimmed.
        /// </summary>
        public static void GetSimplifiedName(string name, out string simplifiedName)
        {
            name = name.Trim();
            simplifiedName = name;

            // Extract positions of separator
            int sep = name.LastIndexOf('-');

            if (sep != -1)
            {

                string nData = name.Substring(sep + 1, name.Length - sep - 1);

                int n = 0;
                if (int.TryParse(nData, out n))
                {
                    // We have found a parameter.
                    simplifiedName = name.Substring(0, sep);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// This is for the context menu to replace the delect background colour when an item is selected.
    /// </summary>
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Passes MyColors so that the professional renderer draws backgrounds and highlights from
        /// the Globals colours.
        /// </summary>
        public MyRenderer() : base(new MyColors()) { }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Only selected items get Colours_NearWhite text, which is near white in the dark
            // theme and black in the light one.
            if (e.Item.Selected) e.TextColor = Globals.Colours_NearWhite;
            base.OnRenderItemText(e);
        }
    }

    /// <summary>
    /// Every getter reads Globals at call time, so a theme switch changes menu colours on the next
    /// paint. Selection colours use the fixed Colours_Selected_Blue in both themes. Backgrounds and
    /// margins follow Colours_Gray_Level_1, and the menu border follows Colours_Gray_Level_3.
    /// </summary>
    public class MyColors : ProfessionalColorTable
    {
        public override Color MenuItemSelectedGradientBegin
        {
            get { return  Globals.Colours_Selected_Blue; }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get { return  Globals.Colours_Selected_Blue; }
        }

        public override Color MenuItemSelected
        {
            get { return Globals.Colours_Selected_Blue; }
        }

        public override Color MenuItemBorder
        {
            get { return Globals.Colours_Selected_Blue; }
        }

        public override Color MenuBorder
        {
            get { return Globals.Colours_Gray_Level_3; }
        }

        public override Color ImageMarginGradientBegin
        {
            get { return Globals.Colours_Gray_Level_1; }
        }

        public override Color ImageMarginGradientEnd
        {
            get { return Globals.Colours_Gray_Level_1; }
        }

        public override Color ImageMarginGradientMiddle
        {
            get { return Globals.Colours_Gray_Level_1; }
        }

        public override Color MenuItemPressedGradientBegin  // Despite the tooltip, the selected item with focus uses this colour
        {
            get { return Globals.Colours_Gray_Level_1; } // Back colour of different right-click menu items
        }

        public override Color MenuItemPressedGradientEnd   {  get { return Globals.Colours_Gray_Level_1; } }
        public override Color MenuItemPressedGradientMiddle{  get { return Globals.Colours_Gray_Level_1; } }
        public override Color ToolStripDropDownBackground  {  get { return Globals.Colours_Gray_Level_1; } }
        public override Color ToolStripGradientBegin       {  get { return Globals.Colours_Gray_Level_1; } }
        public override Color ToolStripGradientEnd         {  get { return Globals.Colours_Gray_Level_1; } }
        public override Color ToolStripGradientMiddle      {  get { return Globals.Colours_Gray_Level_1; } }
    }
}
