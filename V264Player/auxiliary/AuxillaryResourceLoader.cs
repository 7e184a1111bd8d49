using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Reflection;

namespace V264Player.auxiliary
{

    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and public read-write properties
    /// below; removing either stops the settings file from loading.
    /// </summary>
    [Serializable]
    public class KeyValue
    {

        /// <summary>
        /// Default constructor needed for seserialization
        /// </summary>
        public KeyValue()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">
        /// Key used to find the item
        /// </param>
        /// <param name="value">
        /// Any data attached to the key. 
        /// </param>
        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// The key used to find the item
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// The value attached to the key. Ususally the address of the auxiliary device
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Serialiszation capable class that stores the basic info about a single auxiliary device
    /// </summary>
    [Serializable]
    public class AuxillaryInfo
    {

        /// <summary>
        /// Default construector required for xml serialisation
        /// </summary>
        public AuxillaryInfo()
        {

        }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="name">
        /// Name of auxiliary
        /// </param>
        /// <param name="descriptions">
        /// List of key value pairs describing the auxillary
        /// </param>
        /// <param name="offImageName">
        /// Name of image. Used when indicating off state
        /// </param>
        /// <param name="onImageName">
        /// Name of image. Used when indicating on state
        /// </param>
        /// <param name="hasRightPadding">
        /// Whether padding should be placed to the right of the image. Works with border style of PaddedImageButton.
        /// </param>
        public AuxillaryInfo(string name, List<KeyValue> descriptions, string offImageName, string onImageName, bool hasRightPadding)
        {
            Name = name;
            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up here.
            Descriptions = descriptions;
            OffImageName = offImageName;
            OnImageName = onImageName;
            HasRightPadding = hasRightPadding;
        }

        /// <summary>
        /// Auxiliary name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// List of key value pairs describing the auxillary
        /// </summary>
        public List<KeyValue> Descriptions { get; set; }
        /// <summary>
        /// Off image file name
        /// </summary>
        public string OffImageName { get; set; }
        /// <summary>
        /// On image file name
        /// </summary>
        public string OnImageName { get; set; }
        /// <summary>
        /// Whether control should pad to the right
        /// </summary>
        public bool HasRightPadding { get; set; }
    }

    /// <summary>
    /// Adds resource images for the AuxillaryInfo class
    /// </summary>
    public class AuxillaryInfoImageResource : AuxillaryInfo
    {
        /// <summary>
        /// Constructor. Copies the details from the base class that is passed in
        /// </summary>
        /// <param name="info">
        /// Base class. Provides Name, Descriptions, OffImageName, OnImageName and HasRightPadding property values.
        /// </param>
        public AuxillaryInfoImageResource(AuxillaryInfo info)
        {
            // A null source yields an instance with every property left at its default, not an
            // exception.
            if (info == null)
            {
                return;
            }

            Name = info.Name;
            // Descriptions shares the same list object as the source, so both instances see
            // changes to it.
            Descriptions = info.Descriptions;
            OffImageName = info.OffImageName;
            OnImageName = info.OnImageName;
            HasRightPadding = info.HasRightPadding;
        }

        /// <summary>
        /// OffImage
        /// </summary>
        public Image OffImageResource { get; set; }
        /// <summary>
        /// OnImage
        /// </summary>
        public Image OnImageResource { get; set; }
    }

    /// <summary>
    /// AyxuillaryResourceLoader
    /// </summary>
    public class AuxillaryResourceLoader
    {
        /// <summary>
        /// Value of the Name property that indicates a line separator
        /// </summary>
        public const string AUXILIARY_LINE_MARKER = "-";
        /// <summary>
        /// List of resource auxillaries
        /// </summary>
        public List<AuxillaryInfoImageResource> Auxiliaries { get; set; }

        /// <summary>
        /// Both paths stay empty if the location lookup below throws, so Load and Save then point
        /// at relative or invalid paths and end in their own catch blocks.
        /// </summary>
        private string _pathToSettings = ""; //Path
        private string _auxResLocation = "";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AuxillaryResourceLoader()
        {
            Auxiliaries = new List<AuxillaryInfoImageResource>();

            try
            {
                var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                _auxResLocation = Path.Combine(assemblyPath, "auxiliary");
                // The settings file lives in an "auxiliary" folder beside the executing assembly,
                // with the button images in that same folder.
                _pathToSettings = Path.Combine(_auxResLocation, "Auxiliaries.aux");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the auxiliary definitions
        /// </summary>
        public void Load()
        {
            // Any failure, such as a missing file or malformed XML, is swallowed, so Auxiliaries
            // keeps whatever was added before the failing entry.
            try
            {
                string xmlText = File.ReadAllText(_pathToSettings);
                XmlSerializer deserializer = new XmlSerializer(typeof(List<AuxillaryInfo>));
                TextReader txtreader = new StringReader(xmlText);

                // The file is read as the base AuxillaryInfo type; the image properties are filled
                // in afterwards by LoadResources.
                foreach (AuxillaryInfo act in (List<AuxillaryInfo>)deserializer.Deserialize(txtreader))
                {
                    AuxillaryInfoImageResource info = LoadResources(act);

                    // Entries whose images fail to load are dropped, so they disappear from the
                    // file on the next Save.
                    if (info != null)
                    {
                        // Load appends rather than replaces, so calling it twice duplicates every
                        // entry.
                        Auxiliaries.Add(info);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the list of resource auxiliaries
        /// </summary>
        public void Save()
        {
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    List<AuxillaryInfo> infos = new List<AuxillaryInfo>();

                    // Each item is copied into a plain AuxillaryInfo, so the serializer writes
                    // only the five file fields and never the Image properties.
                    foreach (AuxillaryInfoImageResource act in Auxiliaries)
                    {
                        AuxillaryInfo info = new AuxillaryInfo(act.Name, act.Descriptions,
                                                               act.OffImageName, act.OnImageName, act.HasRightPadding);

                        infos.Add(info);
                    }

                    // The folder may not exist on first save; WriteAllText would throw without it.
                    if (!Directory.Exists(_auxResLocation))
                    {
                        Directory.CreateDirectory(_auxResLocation);
                    }

                    XmlSerializer serializer = new XmlSerializer(typeof(List<AuxillaryInfo>));
                    serializer.Serialize(sw, infos);
                    string serializedData = sw.ToString();
                    // The whole file is overwritten; any failure is silently ignored and leaves
                    // the old file or none.
                    File.WriteAllText(_pathToSettings, serializedData);
                }
            }
            catch (Exception)
            {
            }
        }

        private AuxillaryInfoImageResource LoadResources(AuxillaryInfo info)
        {
            try
            {
                if (info == null) 
                {
                    return null;
                }

                AuxillaryInfoImageResource p = new AuxillaryInfoImageResource(info);

                // A separator entry has no images, so it is returned before any file access.
                if (info.Name == AUXILIARY_LINE_MARKER)
                {
                    return p;
                }

                // Path.Combine throws on a null image name, and the catch turns that into a
                // dropped entry.
                string filePath = Path.Combine(_auxResLocation, info.OffImageName);
                // Image.FromFile keeps the file locked while the Image is alive, so these files
                // cannot be replaced while the list holds them.
                p.OffImageResource = Image.FromFile(filePath);
                filePath = Path.Combine(_auxResLocation, info.OnImageName);
                p.OnImageResource = Image.FromFile(filePath);

                if (p.OffImageResource == null || p.OnImageResource == null)
                {
                    return null;
                }

                return p;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
