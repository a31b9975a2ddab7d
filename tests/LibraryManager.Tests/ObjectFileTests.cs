/*
 * Checks the files written when the component imports a model and when edited properties are saved
 * back. Each test connects a component and creates a Cars folder under the customer library as the
 * import target. Attribute returns the text of the first element named Attribute, in any
 * namespace, whose name matches. The assertions use it to read name, file path, keywords and
 * position straight from the written model.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.MotionDesk.LibraryManager;
using torneTec.MotionDesk.LibraryManager.ClassLibrary;
using torneTec.Visualization.PropertyGrid;
using Xunit;
using LibraryManagerClass = torneTec.MotionDesk.LibraryManager.ClassLibrary.LibraryManager;

namespace LibraryManager.Tests
{
    /// <summary>Importing objects and saving their properties, as the component does it.</summary>
    public class ObjectFileTests : IDisposable
    {
        private readonly TestLibrary library = new TestLibrary();
        private readonly MotionDeskLibraryManager component = new MotionDeskLibraryManager();
        private readonly string cars;

        public ObjectFileTests()
        {
            component.Connect(new TestApplication());
            cars = Path.Combine(library.Customer, "Cars");
            Directory.CreateDirectory(cars);
        }

        public void Dispose() => library.Dispose();

        private static string Attribute(string daeFile, string name)
        {
            foreach (XElement element in XDocument.Load(daeFile).Descendants())
            {
                // LocalName ignores the document's XML namespace, and the method returns null when
                // no element matches.
                if (element.Name.LocalName == "Attribute" && (string)element.Attribute("name") == name)
                {
                    return ((XElement)element.FirstNode).Value;
                }
            }
            return null;
        }

        [Fact]
        public void ImportElement_WritesObjectFolder_AndHonoursOverwrite()
        {
            // Keywords go in separated by semicolons and are stored separated by commas, so
            // red;fast becomes red,fast.
            Assert.True(component.ImportElement(TestLibrary.Data("Cube.dae"), cars, "red;fast", false));

            string folder = Path.Combine(cars, "$Cube");
            string dae = Path.Combine(folder, "Cube.dae");
            Assert.Equal("Cube", Attribute(dae, "name"));
            // The stored file path swaps the customer root for the %Customer_Objects% placeholder
            // and keeps the rest of the path.
            Assert.Equal("%Customer_Objects%" + dae.Substring(library.Customer.Length), Attribute(dae, "file_path"));
            Assert.Equal("red,fast", Attribute(dae, "keywords"));
            Assert.Contains("cube-mesh", File.ReadAllText(dae));
            using (var preview = new System.Drawing.Bitmap(Path.Combine(folder, "Preview.png")))
            using (var toolTip = new System.Drawing.Bitmap(Path.Combine(folder, "ToolTip.png")))
            {
                // The images are checked by size: Preview.png is 32 pixels wide and ToolTip.png is
                // 256 pixels high.
                Assert.Equal(32, preview.Width);
                Assert.Equal(256, toolTip.Height);
            }
            Assert.Contains("<Keyword>fast</Keyword>", File.ReadAllText(Path.Combine(folder, "Imported.xml")));

            // Importing the same file again fails while overwrite is false, and with true it
            // succeeds and replaces the keywords.
            Assert.False(component.ImportElement(TestLibrary.Data("Cube.dae"), cars, "red", false));
            Assert.True(component.ImportElement(TestLibrary.Data("Cube.dae"), cars, "blue", true));
            Assert.Equal("blue", Attribute(dae, "keywords"));
        }

        [Fact]
        public void ImportElement_TakesVrmlAsDae_AndRefusesABrokenFile()
        {
            // A VRML file is stored as a .DAE model in the object folder, named after the source
            // file's base name.
            Assert.True(component.ImportElement(TestLibrary.Data("Tree.wrl"), cars, "tree", false));
            Assert.True(File.Exists(Path.Combine(cars, "$Tree", "Tree.DAE")));
            Assert.Equal("Tree", Attribute(Path.Combine(cars, "$Tree", "Tree.DAE"), "name"));

            // A broken file returns false and leaves no object folder behind.
            Assert.False(component.ImportElement(TestLibrary.Data("Broken.dae"), cars, "x", false));
            Assert.False(Directory.Exists(Path.Combine(cars, "$Broken")));
        }

        [Fact]
        public void ChangedProperties_AreWrittenToTheObjectFileAndKeywordFiles()
        {
            component.ImportElement(TestLibrary.Data("Cube.dae"), cars, "red", false);
            string folder = Path.Combine(cars, "$Cube");
            string dae = Path.Combine(folder, "Cube.dae");
            LibraryManagerClass manager = new LibraryManagerClass();
            XGrid grid = new XGrid();

            // The node's Tag is the object folder and its Name the model file; the grid then shows
            // a single attribute set for that object.
            manager.PopulatePropertyGrid(grid, new TreeNode("Cube") { Tag = folder, Name = "Cube.dae" }, false, BrowserMode.Hierarchical, false, 0);
            PgLibraryManagerObjectAttributeSet properties = Assert.IsType<PgLibraryManagerObjectAttributeSet>(Assert.Single(grid.SelectedObjects));
            Assert.Equal("Cube", properties.Name);
            properties.YPosition = 2.5;
            properties.Keywords = "red,shiny";
            // Saving takes two steps: the edited values are first recorded for the model file and
            // then written to it, after which IsPropertyChanged is false.
            Assert.True(manager.UpdateMultiKeyDictionary(dae, properties.Parent));
            Assert.True(manager.WriteUpdateAttrValuesInColladaFile(new GroupManager()));

            // Only the Y component changed, so the position reads 0 2.5 0.
            Assert.Equal("0 2.5 0", Attribute(dae, "position"));
            Assert.Equal("red,shiny", Attribute(dae, "keywords"));
            Assert.Contains("<Keyword>shiny</Keyword>", File.ReadAllText(Path.Combine(folder, "Imported.xml")));
            Assert.Contains("<Keyword>shiny</Keyword>", File.ReadAllText(Path.Combine(library.Customer, "CustomerKeywords.xml")));
            Assert.False(manager.IsPropertyChanged);
        }
    }
}
