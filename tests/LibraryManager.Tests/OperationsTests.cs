/*
 * Exercises the editing operations of the Library Manager dialog as a user triggers them through
 * buttons, keys and menu items. Covered are property saving, preview update, rename, delete, copy
 * and cut, export, grouping and help. The constructor imports Cube and Tree into Cars and groups
 * them as Pair, so every test starts with two objects and one group referencing both. Tests act
 * inside InDialog, answer message boxes in advance, then check the files on disk, the tree nodes
 * and the group file's references. The TestApplication is kept in a field so the help test can
 * read the topics requested from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using torneTec.AttributeManagement;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.MotionDesk.LibraryManager;
using Xunit;

namespace LibraryManager.Tests
{
    /// <summary>The Library Manager dialog's operations, run from its buttons, keys and menus.</summary>
    public class OperationsTests : IDisposable
    {
        private readonly TestLibrary library = new TestLibrary();
        private readonly MotionDeskLibraryManager component = new MotionDeskLibraryManager();
        private readonly TestApplication application = new TestApplication();
        private readonly string cube;
        private readonly string tree;
        private readonly string group;

        /// <summary>
        /// cube and tree hold the object folders that Import returns, and group holds the Pair
        /// group folder.
        /// </summary>
        public OperationsTests()
        {
            component.Connect(application);
            cube = library.Import(component, "Cube.dae", "Cars", "red");
            tree = library.Import(component, "Tree.wrl", "Cars", "green");
            group = library.Group("Pair", cube, tree);
        }

        public void Dispose() => library.Dispose();

        private static string Attribute(string daeFile, string name)
        {
            // Returns null when the model has no attribute of that name.
            XElement element = XDocument.Load(daeFile).Descendants().FirstOrDefault(e => e.Name.LocalName == "Attribute" && (string)e.Attribute("name") == name);
            return element == null ? null : ((XElement)element.FirstNode).Value;
        }

        private static string[] References(string groupFolder)
        {
            // A group folder holds exactly one .DAE file; its instance_node url attributes are the
            // referenced model paths, with %20 turned back into spaces.
            string file = Directory.GetFiles(groupFolder, "*.DAE").Single();
            return XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "instance_node").Select(e => ((string)e.Attribute("url")).Replace("%20", " ")).ToArray();
        }

        /// <summary>
        /// Nodes[1] is the customer root, and Cars is found beneath it by its text.
        /// </summary>
        private static TreeNode Cars(frmLibraryManager form) => TestLibrary.Child(form.browserControl.LibBrowserHirarchicalView.Nodes[1], "Cars");

        [Fact]
        public void Properties_AreSavedBySave_AndByTheQuestionOnClose_AndANewNameRenames()
        {
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                view.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                Assert.IsType<PgLibraryManagerObjectAttributeSet>(form.xGrid.SelectedObjects.Single());
                // Applying ZPosition 4 and a new keyword gives the position 0 0 4 and adds shiny
                // to both the object's keyword file and the customer's keyword file.
                TestLibrary.EditProperty(form.xGrid, "ZPosition", 4.0);
                TestLibrary.EditProperty(form.xGrid, "Keywords", "red,shiny");
                TestLibrary.Field<Button>(form, "btnApply").PerformClick();
                Assert.Equal("0 0 4", Attribute(Path.Combine(cube, "Cube.dae"), "position"));
                Assert.Contains("<Keyword>shiny</Keyword>", File.ReadAllText(Path.Combine(cube, "Imported.xml")));
                Assert.Contains("<Keyword>shiny</Keyword>", File.ReadAllText(Path.Combine(library.Customer, "CustomerKeywords.xml")));

                // Changing Name and applying renames the folder and the model, so $Cube becomes
                // $Box holding Box.DAE, and the old folder is removed.
                TestLibrary.EditProperty(form.xGrid, "Name", "Box");
                TestLibrary.Field<Button>(form, "btnApply").PerformClick();
                Assert.True(File.Exists(Path.Combine(library.Customer, "Cars", "$Box", "Box.DAE")));
                Assert.False(Directory.Exists(cube));
                Assert.NotNull(TestLibrary.Child(Cars(form), "Box"));

                // A group node shows a group attribute set, and a reference inside the group still
                // gives the grid something to show.
                view.SelectedNode = TestLibrary.Child(form.browserControl.GroupedNode, "Pair");
                Assert.IsType<PgLibraryGroupedObjectAttributeSet>(form.xGrid.SelectedObjects.Single());
                view.SelectedNode = TestLibrary.Child(TestLibrary.Child(form.browserControl.GroupedNode, "Pair"), "Tree");
                Assert.NotNull(form.xGrid.SelectedObjects);

                view.SelectedNode = TestLibrary.Child(Cars(form), "Tree");
                TestLibrary.EditProperty(form.xGrid, "XScale", 2.0);
                // The model is held open without sharing while the dialog closes, and the first
                // Yes answers the save question during that lock; the second Yes, queued after the
                // lock ends, is also taken, and the scale ends up saved as 2 1 1.
                using (new FileStream(Path.Combine(tree, "Tree.DAE"), FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    MessageWrapper.QueueAnswers("Yes");
                    form.Close();
                }
                MessageWrapper.QueueAnswers("Yes");
            });
            Assert.Equal(0, MessageWrapper.PendingAnswers);
            Assert.Equal("2 1 1", Attribute(Path.Combine(tree, "Tree.DAE"), "scale"));
        }

        [Fact]
        public void UpdatePreview_RewritesBothImages()
        {
            // Emptying Preview.png and deleting ToolTip.png shows that Update rewrites both
            // images, at 32 and 256 pixels wide.
            File.WriteAllBytes(Path.Combine(cube, "Preview.png"), new byte[0]);
            File.Delete(Path.Combine(cube, "ToolTip.png"));
            TestLibrary.InDialog(component, form =>
            {
                form.browserControl.LibBrowserHirarchicalView.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                TestLibrary.Field<Button>(form, "btnUpdate").PerformClick();
                Assert.NotNull(form.pBxPreviewImage.BackgroundImage);
            });
            using (var preview = new System.Drawing.Bitmap(Path.Combine(cube, "Preview.png")))
            using (var toolTip = new System.Drawing.Bitmap(Path.Combine(cube, "ToolTip.png")))
            {
                Assert.Equal(32, preview.Width);
                Assert.Equal(256, toolTip.Width);
            }
        }

        [Fact]
        public void Rename_ByF2_RenamesTheObjectAndItsGroupReference_RefusesSpecialCharacters()
        {
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                TreeNode cubeNode = TestLibrary.Child(Cars(form), "Cube");
                view.SelectedNode = cubeNode;
                view.Focus();
                // F2 turns on label editing, and a name containing % is refused, so the object
                // folder stays where it was.
                TestLibrary.Press(view, Keys.F2);
                Assert.True(view.LabelEdit);
                TestLibrary.EndLabelEdit(view, cubeNode, "Bad%Name");
                Assert.True(Directory.Exists(cube));

                // Label editing is switched on directly here, and the queued Yes answers the
                // question raised by the rename.
                view.LabelEdit = true;
                MessageWrapper.QueueAnswers("Yes");
                TestLibrary.EndLabelEdit(view, cubeNode, "Sedan");
                Assert.Equal("Sedan", cubeNode.Text);

                // Renaming a reference inside the group changes only the name stored in the group
                // file, and the Tree model keeps the name Tree.
                TreeNode reference = TestLibrary.Child(TestLibrary.Child(form.browserControl.GroupedNode, "Pair"), "Tree");
                view.SelectedNode = reference;
                view.LabelEdit = true;
                TestLibrary.EndLabelEdit(view, reference, "Pine");
            });
            string sedan = Path.Combine(library.Customer, "Cars", "$Sedan");
            Assert.True(File.Exists(Path.Combine(sedan, "Sedan.DAE")));
            Assert.Equal("Sedan", Attribute(Path.Combine(sedan, "Sedan.DAE"), "name"));
            Assert.False(Directory.Exists(cube));
            // The group's reference follows the renamed model path.
            Assert.Contains(Path.Combine(sedan, "Sedan.DAE"), References(group));
            string groupFile = Directory.GetFiles(group, "*.DAE").Single();
            // Child names are stored in the group file in attributes whose names end in _name.
            Assert.Contains("Pine", XDocument.Load(groupFile).Descendants().Where(e => e.Name.LocalName == "Attribute" && ((string)e.Attribute("name")).EndsWith("_name")).Select(e => ((XElement)e.FirstNode).Value));
            Assert.Equal("Tree", Attribute(Path.Combine(tree, "Tree.DAE"), "name"));
        }
    
        [Fact]
        public void Delete_ByDelKey_ObjectsReferencesGroupsAndFolders_InBothViews()
        {
            string truck = library.Import(component, "Cube.dae", "Trucks", "blue");
            string bike = library.Import(component, "Tree.wrl", "Bikes", "blue");
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                view.Focus();
                TreeNode pair = TestLibrary.Child(form.browserControl.GroupedNode, "Pair");
                view.SelectedNode = TestLibrary.Child(pair, "Tree");
                // Deleting a reference under Pair removes it from the group but keeps the Tree
                // object.
                MessageWrapper.QueueAnswers("Yes");
                TestLibrary.Press(view, Keys.Delete);
                Assert.Equal(new[] { Path.Combine(cube, "Cube.dae") }, References(group));
                Assert.True(Directory.Exists(tree));

                view.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                MessageWrapper.QueueAnswers("Yes");
                // Deleting the Cube object also removes its reference from the group, which then
                // has none left.
                TestLibrary.Press(view, Keys.Delete);
                Assert.False(Directory.Exists(cube), "object");
                Assert.Empty(References(group));

                view.SelectedNode = TestLibrary.Child(form.browserControl.GroupedNode, "Pair");
                MessageWrapper.QueueAnswers("Yes");
                TestLibrary.Press(view, Keys.Delete);
                Assert.False(Directory.Exists(group), "group");

                view.SelectedNode = Cars(form);
                view.SelectedNode = TestLibrary.Child(view.Nodes[1], "Trucks");
                MessageWrapper.QueueAnswers("Yes");
                // Deleting a folder removes it together with the object inside it.
                TestLibrary.Press(view, Keys.Delete);
                Assert.False(Directory.Exists(Path.GetDirectoryName(truck)), "folder");

                // F7 switches to the flat view, where each node's Tag is the object folder path.
                TestLibrary.Press(view, Keys.F7);
                var flat = form.browserControl.LibBrowserFlatView;
                flat.Focus();
                flat.SelectedNode = flat.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == bike);
                MessageWrapper.QueueAnswers("Yes");
                TestLibrary.Press(flat, Keys.Delete);
                Assert.False(Directory.Exists(bike), "flat");
            });
            Assert.Equal(0, MessageWrapper.PendingAnswers);
            // Tree survives because only its reference was deleted.
            Assert.True(Directory.Exists(tree));
        }
    
        [Fact]
        public void CutCopyPaste_IntoAnotherFolder_AsksBeforeOverwriting()
        {
            string trucks = Path.Combine(library.Customer, "Trucks");
            Directory.CreateDirectory(trucks);
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                view.Focus();
                view.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                // Copying and pasting into Trucks rewrites file_path for the new location and
                // keeps the original object.
                TestLibrary.Press(view, Keys.Control | Keys.C);
                view.SelectedNode = TestLibrary.Child(view.Nodes[1], "Trucks");
                TestLibrary.Press(view, Keys.Control | Keys.V);
                Assert.Equal("%Customer_Objects%" + Path.Combine(trucks, "$Cube", "Cube.dae").Substring(library.Customer.Length), Attribute(Path.Combine(trucks, "$Cube", "Cube.dae"), "file_path"));
                Assert.True(Directory.Exists(cube));
                // Marks the copied Imported.xml so that the declined overwrite below can be seen
                // to keep it.
                File.WriteAllText(Path.Combine(trucks, "$Cube", "Imported.xml"), "<Info><DateTime>kept</DateTime></Info>");

                view.SelectedNode = TestLibrary.Child(Cars(form), "Tree");
                // Tree and Cube are both cut, and answering No to the overwrite for Cube moves
                // only Tree, so Cars keeps Cube.
                view.SelectNode(TestLibrary.Child(Cars(form), "Cube"), true);
                TestLibrary.Press(view, Keys.Control | Keys.X);
                view.SelectedNode = TestLibrary.Child(view.Nodes[1], "Trucks");
                MessageWrapper.QueueAnswers("No");
                TestLibrary.Press(view, Keys.Control | Keys.V);
                Assert.True(File.Exists(Path.Combine(trucks, "$Tree", "Tree.DAE")));
                Assert.False(Directory.Exists(tree));
                Assert.Equal(new[] { "Cube" }, Cars(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("kept", File.ReadAllText(Path.Combine(trucks, "$Cube", "Imported.xml")));

                // A subfolder inside the object folder is copied along with it once Yes allows the
                // overwrite.
                Directory.CreateDirectory(Path.Combine(cube, "Textures"));
                File.WriteAllText(Path.Combine(cube, "Textures", "wood.png"), string.Empty);
                view.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                TestLibrary.Press(view, Keys.Control | Keys.C);
                view.SelectedNode = TestLibrary.Child(view.Nodes[1], "Trucks");
                MessageWrapper.QueueAnswers("Yes");
                TestLibrary.Press(view, Keys.Control | Keys.V);
                Assert.True(File.Exists(Path.Combine(trucks, "$Cube", "Textures", "wood.png")));
            });
            Assert.Equal(0, MessageWrapper.PendingAnswers);
            Assert.True(Directory.Exists(cube));
        }
    
        [Fact]
        public void ExportObjects_WritesTheSelectedGroupAndItsReferencedObjects()
        {
            string package = Path.Combine(library.Root, "export.mtx");
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                TreeNode pair = TestLibrary.Child(form.browserControl.GroupedNode, "Pair");
                pair.Expand();
                view.SelectedNode = pair;
                // The export path is queued for the save dialog; the package holds the group model
                // and the models it references under their library-relative paths, together with
                // their Imported.xml files.
                TestLibrary.AnswerFileDialog(package);
                TestLibrary.Field<Button>(form, "btnExportObject").PerformClick();
            });
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(package))
            {
                string[] entries = zip.Entries.Select(e => e.FileName).ToArray();
                Assert.Contains("Grouped Objects/$Pair/Pair.DAE", entries);
                Assert.Contains("Cars/$Cube/Cube.dae", entries);
                Assert.Contains("Cars/$Tree/Tree.DAE", entries);
                Assert.Contains("Cars/$Tree/Imported.xml", entries);
            }
        }
    
        [Fact]
        public void AddToGroup_CreatesAGroup_AndAddsTheSelectedObjects()
        {
            string[] groups = null;
            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                view.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                // The group dialog lists the existing groups, which is only Pair, then creates
                // Solo and applies it to the selected Cube.
                TestLibrary.WhenShown<GroupManagerDlg>(dialog =>
                {
                    groups = TestLibrary.Field<CheckedListBox>(dialog, "chkLstBx").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    TestLibrary.Field<TextBox>(dialog, "txtCreateNewGroup").Text = "Solo";
                    TestLibrary.Field<Button>(dialog, "btnAdd").PerformClick();
                    TestLibrary.Field<Button>(dialog, "btnApply").PerformClick();
                });
                TestLibrary.Field<ToolStripMenuItem>(form, "AddToGroup").PerformClick();
                TreeNode soloNode = TestLibrary.Child(form.browserControl.GroupedNode, "Solo");
                soloNode.Expand();
                Assert.Equal(new[] { "Cube" }, soloNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
            Assert.Equal(new[] { "Pair" }, groups);
            string solo = Path.Combine(library.Customer, "Grouped Objects", "$Solo");
            string file = Path.Combine(solo, "Solo.DAE");
            Assert.True(File.Exists(Path.Combine(solo, "Preview.png")) && File.Exists(Path.Combine(solo, "ToolTip.png")) && File.Exists(Path.Combine(solo, "Imported.xml")));
            // child_ids holds the child ids separated by spaces, and each child's name and
            // position sit in attributes prefixed with its id.
            Assert.Equal("1", Attribute(file, "child_count"));
            string sid = Attribute(file, "child_ids");
            Assert.Equal("Cube", Attribute(file, sid + "_name"));
            Assert.Equal("0 0 0", Attribute(file, sid + "_position"));
            Assert.Equal(new[] { Path.Combine(cube, "Cube.dae") }, References(solo));

            // A plain folder holding only a .dae file can also be grouped; Cube is the second
            // child, so it is found at index 1 of child_ids.
            string plain = Path.Combine(library.Customer, "Cars", "$Plain");
            Directory.CreateDirectory(plain);
            File.Copy(TestLibrary.Data("Cube.dae"), Path.Combine(plain, "Plain.dae"));
            string mixed = Path.Combine(library.Group("Mixed", plain, cube), "Mixed.DAE");
            Assert.Equal("2", Attribute(mixed, "child_count"));
            Assert.Equal("Cube", Attribute(mixed, Attribute(mixed, "child_ids").Split(' ')[1] + "_name"));
        }
    
        [Fact]
        public void Help_F1AsksTheHostOnceForEachPanelsTopic()
        {
            TestLibrary.InDialog(component, form =>
            {
                // The expected topics line up with these calls in order: tree, property grid and
                // Cancel button, then the about menu (the three after the first share one topic),
                // then the group dialog's text box, and finally the import dialog's Close button
                // and its select-files button.
                TestLibrary.F1(form.browserControl.LibBrowserHirarchicalView);
                TestLibrary.F1(form.xGrid.Grid);
                TestLibrary.F1(TestLibrary.Field<Button>(form, "btnCancel"));
                TestLibrary.Field<ToolStripMenuItem>(form, "aboutLibraryManager").PerformClick();

                form.browserControl.LibBrowserHirarchicalView.SelectedNode = TestLibrary.Child(Cars(form), "Cube");
                TestLibrary.WhenShown<GroupManagerDlg>(dialog => TestLibrary.F1(TestLibrary.Field<TextBox>(dialog, "txtCreateNewGroup")));
                TestLibrary.Field<ToolStripMenuItem>(form, "AddToGroup").PerformClick();

                TestLibrary.WhenShown<ImportObjectDlg>(dialog =>
                {
                    TestLibrary.F1(TestLibrary.Field<Button>(dialog, "btnClose"));
                    Button selectFiles = TestLibrary.Field<Button>(dialog, "btnSelectFiles");
                    selectFiles.Focus();
                    TestLibrary.F1(selectFiles);
                });
                TestLibrary.Field<Button>(form, "btnImportObjects").PerformClick();
            });
            Assert.Equal(new[] { 29400, 29500, 29500, 29500, 29504, 29501, 29502 }, application.HelpTopics);
        }
    }
}
