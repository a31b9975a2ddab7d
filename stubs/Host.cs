// Stand-ins for host interfaces the component calls: the automation interface it implements,
// the host's user data (IMotionDeskSettings) and the host's component collection.
namespace torneTec.MotionDesk.Automation
{
    using System.Runtime.InteropServices;

    /// <summary>The automation interface; its GUID is the service id.</summary>
    [Guid("0C4B2A1D-7E3F-4A5B-8C6D-1E2F3A4B5C6D")]
    public interface IMoLibraryManager
    {
        bool ImportElement(string sourceFilePath, string relativeDestinationFolder, string keywords, bool isOverWrite);

        string[] GetKeywords();
    }
}

namespace torneTec.MotionDeskUserData
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>The host's user data service; its GUID is the service id.</summary>
    [Guid("5B1E7C4A-2F0D-4C8E-9B6A-3D2E1F0A9C71")]
    public interface IMotionDeskSettings
    {
        bool LibraryMigrationCompleted { get; set; }
    }

    /// <summary>
    /// User data kept in a small settings file (MOTIONDESK_USERDATA, default
    /// ~/.config/torneTec/MotionDeskUserData.txt), so an answer lasts to the next start.
    /// </summary>
    public class MotionDeskUserDataObject : IMotionDeskSettings
    {
        public static string SettingsFile
        {
            get { return UserFile("MOTIONDESK_USERDATA", "MotionDeskUserData.txt"); }
        }

        /// <summary>A host settings file: the environment variable's path, else ~/.config/torneTec/fileName.</summary>
        internal static string UserFile(string variable, string fileName)
        {
            string file = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(file)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "torneTec", fileName)
                : Path.GetFullPath(file);
        }

        public bool LibraryMigrationCompleted
        {
            get
            {
                return File.Exists(SettingsFile) && File.ReadAllText(SettingsFile).Contains("LibraryMigrationCompleted=True");
            }
            set
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
                File.WriteAllText(SettingsFile, "LibraryMigrationCompleted=" + value + Environment.NewLine);
            }
        }
    }
}

namespace torneTec.XDeskFrameLib2
{
    using System.Collections.Generic;

    /// <summary>The host's components, by name.</summary>
    public class Components
    {
        private readonly Dictionary<string, object> components = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object component;
                return components.TryGetValue(name, out component) ? component : null;
            }
            set
            {
                components[name] = value;
            }
        }
    }
}
