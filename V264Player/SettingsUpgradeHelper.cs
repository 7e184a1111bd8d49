/*
 * Migrates user settings from an earlier installation into Settings.Default. It first asks the
 * settings provider for a previous FormSize value and, if one exists, runs the built-in Upgrade.
 * Otherwise it rebuilds the per-user config folder path for another exe location: company folder,
 * then exe name plus a suffix hashed from the exe URL, then version subfolders. It opens the first
 * version folder that holds a user.config and copies each matching value into the writable
 * Settings properties through reflection. After a successful import it also copies the application
 * data folder from a sibling "V264Player" folder. Failures are swallowed throughout, so an absent
 * or unreadable old config leaves the current settings as they are.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using V264Player.Properties;
using V264Player.Utility;

namespace V264Player
{
    class SettingsUpgradeHelper
    {
        /// <summary>
        /// The reflection-based import runs only when the built-in upgrade found nothing to pick
        /// up.
        /// </summary>
        public static void Upgrade()
        {
            if (!TryUpgradeFromViewer32Exe())
            {
                TryUpgradeFromV264Player();
            }
        }

        static bool TryUpgradeFromViewer32Exe()
        {
            // A null result is the signal that no earlier config holds FormSize, so the built-in
            // Upgrade would have nothing to carry over.
            var obj = Settings.Default.GetPreviousVersion("FormSize");

            if (obj != null)
            {
                Settings.Default.Upgrade();
                return true;
            }

            return false;
        }

        static bool TryUpgradeFromV264Player()
        {
            // Replaces the running exe's file name with V264Player.exe, keeping the same
            // directory.
            var v264ExeFullPath = Globals.EntryAssemblyLocation.Replace(Path.GetFileName(Globals.EntryAssemblyLocation), "V264Player.exe");
            // A second candidate made by renaming "Viewer32", then "Viewer", inside the full path,
            // e.g. ...\Viewer32.exe becomes ...\V264Player.exe.
            var viewer32ExeFullPath = Globals.EntryAssemblyLocation.Replace("Viewer32", "V264Player").Replace("Viewer", "V264Player");

            // Four attempts, stopping at the first success: each candidate path is hashed once the
            // default way and once with net35 slash handling.
            if (
                UpgradeFromV264Player(Globals.AssemblyCompany, v264ExeFullPath, false) ||
                UpgradeFromV264Player(Globals.AssemblyCompany, v264ExeFullPath, true)  ||
                UpgradeFromV264Player(Globals.AssemblyCompany, viewer32ExeFullPath, false) ||
                UpgradeFromV264Player(Globals.AssemblyCompany, viewer32ExeFullPath, true)
                )
            {   
                try
                {
                    // The source is the app data folder with its last segment replaced by
                    // V264Player; CopyAll returns without copying when both resolve to the same
                    // folder.
                    CopyAll(new DirectoryInfo(Globals.ApplicationDataFolder.Replace(Path.GetFileName(Globals.ApplicationDataFolder), "V264Player")), new DirectoryInfo(Globals.ApplicationDataFolder), true);   
                }
                catch
                {
                    // ignore
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Recursively copies files, overwriting existing ones. Only the top-level call honours
        /// ignoreVersionFolder, because recursive calls pass false, so nested folders with
        /// version-like names are still copied.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target, bool ignoreVersionFolder)
        {
            if (source == null) return;
            if (target == null) return;
            // A case-insensitive match stops a folder from being copied onto itself.
            if (string.Compare(source.FullName, target.FullName, true) == 0) return;
            Directory.CreateDirectory(target.FullName);

            foreach (var fileInfo in source.GetFiles())
            {
                fileInfo.CopyTo(Path.Combine(target.FullName, fileInfo.Name), true);
            }

            foreach (var directoryInfo in source.GetDirectories())
            {
                // Ignore version directory if we have been commanded to do so
                Version directoryVersion;
                if (ignoreVersionFolder && Version.TryParse(Path.GetFileName(directoryInfo.FullName), out directoryVersion))
                {
                    // ignore this directory
                    continue;
                }

                CopyAll(directoryInfo, target.CreateSubdirectory(directoryInfo.Name), false);
            }
        }

        /// <summary>
        /// Returns true as soon as one version folder's user.config can be opened, even if no value
        /// was applied. It returns false when the folder is absent or no readable user.config
        /// exists.
        /// </summary>
        public static bool UpgradeFromV264Player(string assemblyCompany, string fullExePath, bool net35)
        {
            try
            {
                // From WinForms use the Company name of the calling assembly (else ok)
                var dir1 = Validate(assemblyCompany, true);
                // The exe file name is sanitised and cut to 25 characters in the same way as the
                // company name.
                var dir2 = Validate(Path.GetFileName(fullExePath), true);

                string typeAndHashSuffix = GetTypeAndHashSuffix(fullExePath, net35);

                // Gives e.g. LocalAppData\Company\V264Player.exe_Url_<hash>. When CombineIfValid
                // returns null, GetDirectories throws and the outer catch returns false.
                var configFolder = CombineIfValid(CombineIfValid(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), dir1), dir2 + typeAndHashSuffix);

                var dirs = new List<string>(Directory.GetDirectories(configFolder));

                if (dirs.Count > 0)
                {
                    // Sorted with NaturalStringComparer and then reversed, so the loop tries
                    // folders from the end of that order first.
                    dirs.Sort(new NaturalStringComparer());
                    dirs.Reverse();

                    // The app's own exe config is paired with the old user.config in the map
                    // below, so the section declarations come from the current application.
                    var execonfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                    Version dummy;

                    int count = dirs.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var versionFolder = dirs[i];
                        var version = Path.GetFileName(versionFolder);
                        // Folders whose names are not versions are skipped.
                        if (Version.TryParse(version, out dummy))
                        {
                            var fileName = Path.Combine(versionFolder, "user.config");
                            if (File.Exists(fileName))
                            {
                                try
                                {
                                    var propertyInfos = Settings.Default.GetType().GetProperties();
                                    // The same file serves as both the local and the roaming user
                                    // config, so either level resolves to the old file.
                                    var map = new ExeConfigurationFileMap
                                    {
                                        ExeConfigFilename = execonfiguration.FilePath,
                                        LocalUserConfigFilename = fileName,
                                        RoamingUserConfigFilename = fileName
                                    };
                                    var settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoamingAndLocal);

                                    try
                                    {
                                        ClientSettingsSection settingsGroup;
                                        // Looks for the section named after Settings' full type
                                        // name inside userSettings. A null at any step skips the
                                        // import but still returns true.
                                        if ((settingsGroup = settings.GetSectionGroup("userSettings")?.Sections?.Get(typeof(Settings).FullName) as ClientSettingsSection) != null)
                                        {
                                            var settingElements = settingsGroup.Settings.OfType<SettingElement>();

                                            // Read-only properties are skipped, and elements are
                                            // matched by exact name; a property with no element
                                            // gets null, which UpgradePropertyValue ignores.
                                            var settingsPropertiesWrite = propertyInfos.Where(x => x.CanWrite);

                                            foreach (var propertyInfo in settingsPropertiesWrite)
                                            {
                                                // the property is writable and we'll try to restore the value
                                                var settingElement = settingElements.FirstOrDefault(x => x.Name == propertyInfo.Name);
                                                UpgradePropertyValue(settingElement, propertyInfo);
                                            }

                                            // For the net35 path only, the old applicationSettings
                                            // value "MapDemo" is carried into the MapSystem
                                            // property; errors there land in the catch below.
                                            if (net35)
                                            {
                                                if ((settingsGroup = settings.GetSectionGroup("applicationSettings")?.Sections?.Get(typeof(Settings).FullName) as ClientSettingsSection) != null)
                                                {
                                                    UpgradePropertyValue(GetOldSettingElementByName(settingsGroup.Settings.OfType<SettingElement>(), "MapDemo"), GetPropertyInfoByName(propertyInfos, "MapSystem"));
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // no luck, just ignore...
                                    }

                                    // The first opened file ends the search, so older version
                                    // folders are never consulted.
                                    return true;
                                }
                                catch (Exception)
                                {
                                    // no luck, try another version
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        private static SettingElement GetOldSettingElementByName(IEnumerable<SettingElement> settingElements, string name)
        {
            return settingElements.FirstOrDefault(x => x.Name == name);
        }

        private static PropertyInfo GetPropertyInfoByName(PropertyInfo[] propertyInfos, string name)
        {
            return propertyInfos.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Restore the value of a property from a setting element
        /// </summary>
        private static void UpgradePropertyValue(SettingElement settingElement, PropertyInfo propertyInfo)
        {
            if (settingElement != null)
            {
                object newValue = null;
                try
                {
                    // Decodes according to SerializeAs: String goes through the property type's
                    // TypeConverter using the invariant culture, Xml deserializes the inner XML,
                    // and Binary base64-decodes the text and then deserializes it. Any other mode
                    // leaves newValue null.
                    switch (settingElement.SerializeAs)
                    {
                        case SettingsSerializeAs.String:
                            newValue = TypeDescriptor.GetConverter(propertyInfo.PropertyType).ConvertFromInvariantString(settingElement.Value.ValueXml.InnerText);
                            break;

                        case SettingsSerializeAs.Xml:
                            using (var stringReader = new StringReader(settingElement.Value.ValueXml.InnerXml))
                            {
                                var serializer = new XmlSerializer(propertyInfo.PropertyType);
                                newValue = serializer.Deserialize(stringReader);
                            }
                            break;

                        case SettingsSerializeAs.Binary:
                            var buff = System.Convert.FromBase64String(settingElement.Value.ValueXml.InnerText);
                            using (var memoryStream = new MemoryStream(buff))
                            {
                                var formatter = new BinaryFormatter();
                                newValue = formatter.Deserialize(memoryStream);
                            }
                            break;
                    }

                    // A null result leaves the current value untouched.
                    if (newValue != null)
                    {
                        propertyInfo.SetValue(Settings.Default, newValue);
                    }
                }
                catch (Exception)
                {
                    // ignore errors
                }
            }
        }

        /// <summary>
        /// Replaces every invalid file-name character and every space with '_', and can truncate to
        /// 25 characters, e.g. "My Company" becomes "My_Company". Null or empty input is returned
        /// as is.
        /// </summary>
        private static string Validate(string str, bool limitSize)
        {
            var retVal = str;
            if (!string.IsNullOrEmpty(retVal))
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    retVal = retVal.Replace(c, '_');
                }

                retVal = retVal.Replace(' ', '_');

                    if (limitSize)
                {
                    retVal = retVal.Length > 25 ? retVal.Substring(0, 25) : retVal;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns null when either part is null, when Path.Combine throws, or when the combined
        /// length reaches 260.
        /// </summary>
        private static string CombineIfValid(string path1, string path2)
        {
            string retval = null;
            if (path1 != null && path2 != null)
            {
                try
                {
                    string combined = Path.Combine(path1, path2);
                    if (combined.Length < 260)
                    {
                        retval = combined;
                    }
                }
                catch
                {
                }
            }

            return retval;
        }

        private static string GetTypeAndHashSuffix(string exePath, bool net35)
        {
            string suffix = null;

            exePath = exePath.ToUpper();

            if (net35)
            {
                exePath = exePath.Replace('\\', '/');
            }

            exePath = "FILE:///" + exePath;

            using (var str = new MemoryStream())
            {
                var bin = new BinaryFormatter();
                bin.Serialize(str, exePath);
                // Rewinds the stream after serializing; otherwise ComputeHash would start reading
                // at the end.
                str.Position = 0;
                string hash = GetHash(str);
                if (!string.IsNullOrEmpty(hash))
                {
                    suffix = "_Url_"+hash;
                }
            }

            return suffix;
        }

        private static string GetHash(Stream s)
        {
            byte[] buff;
            using (var sha1 = new SHA1CryptoServiceProvider())
            {   
                // SHA-1 yields 20 bytes, which encode to 32 characters.
                buff = sha1.ComputeHash(s);
            }
            return ToBase32StringSuitableForDirName(buff);
        }

        /// <summary>
        /// Each group of 5 bytes becomes 8 characters: the low 5 bits of each byte give the first
        /// five, and the top 3 bits of all five bytes are packed into the last three. A short final
        /// group is padded with zero bytes, and an empty buffer still yields one group of 8
        /// characters.
        /// </summary>
        private static string ToBase32StringSuitableForDirName(byte[] buff)
        {
            char[] valueOfAF = new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z', '0', '1', '2', '3', '4', '5' };
            var sb = new StringBuilder();
            int iter = 0;
            int len = buff.Length;
            do
            {
                byte b0 = iter < len ? buff[iter++] : (byte)0;
                byte b1 = iter < len ? buff[iter++] : (byte)0;
                byte b2 = iter < len ? buff[iter++] : (byte)0;
                byte b3 = iter < len ? buff[iter++] : (byte)0;
                byte b4 = iter < len ? buff[iter++] : (byte)0;

                sb.Append(valueOfAF[(b0 & 0x1f)]);
                sb.Append(valueOfAF[(b1 & 0x1f)]);
                sb.Append(valueOfAF[(b2 & 0x1f)]);
                sb.Append(valueOfAF[(b3 & 0x1f)]);
                sb.Append(valueOfAF[(b4 & 0x1f)]);
                // The top 3 bits of b0 go to the low bits, and bits 5–6 of b3 move to bits 3–4;
                // the next line does the same with b1 and b4.
                sb.Append(valueOfAF[((b0 >> 5) & 0x7) | ((b3 >> 2) & 0x18)]);
                sb.Append(valueOfAF[((b1 >> 5) & 0x7) | ((b4 >> 2) & 0x18)]);

                // The top 3 bits of b2, plus bit 7 of b3 as 0x08 and bit 7 of b4 as 0x10.
                int tmp = b2 >> 5 & 0x7;
                if ((b3 & 0x80) != 0)
                    tmp |= 0x08;
                if ((b4 & 0x80) != 0)
                    tmp |= 0x10;

                sb.Append(valueOfAF[tmp]);
            }
            while (iter < len);

            return sb.ToString();
        }
    }
}
