// Stand-in for torneTec.LibraryConfigurationProvider: the library folders come from the settings
// LIBRARY_CUSTOMER_OBJECTS and LIBRARY_TORNETEC_OBJECTS (environment variables), by default
// ~/torneTec/Library/Customer Objects and ~/torneTec/Library/torneTec Objects. Running this
// assembly with -check is the configuration tool: it creates the configured folders that are missing.
namespace torneTec.LibraryConfigurationProvider
{
    using System;
    using System.IO;

    public class LibraryConfigurationProvider
    {
        public string CustomerObjectsLocation
        {
            get { return Setting("LIBRARY_CUSTOMER_OBJECTS", "Customer Objects"); }
        }

        public string torneTecObjectsLocation
        {
            get { return Setting("LIBRARY_TORNETEC_OBJECTS", "torneTec Objects"); }
        }

        public string LibraryConfigurationToolLocation
        {
            get { return typeof(LibraryConfigurationProvider).Assembly.Location; }
        }

        private static string Setting(string name, string defaultFolder)
        {
            string folder = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "torneTec", "Library", defaultFolder);
            }
            return Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, '\\');
        }
    }

    /// <summary>The configuration tool stand-in.</summary>
    public static class LibraryConfigurationTool
    {
        public static int Main(string[] args)
        {
            if (Array.IndexOf(args, "-check") < 0)
            {
                Console.Error.WriteLine("usage: torneTec.Stubs.exe -check");
                return 1;
            }
            LibraryConfigurationProvider config = new LibraryConfigurationProvider();
            foreach (string folder in new[] { config.CustomerObjectsLocation, config.torneTecObjectsLocation })
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                    Console.WriteLine("created " + folder);
                }
            }
            return 0;
        }
    }
}
