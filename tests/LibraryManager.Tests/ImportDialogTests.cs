/*
 * Drives the Import Objects dialog through its buttons, grid cells and folder chooser, then checks
 * what arrives in the customer library. Each test opens the Library Manager dialog, clicks its
 * import button and runs its checks inside the import dialog. An optional second callback inspects
 * the Library Manager tree once the import dialog has returned. Private controls are reached by
 * field name, and file dialogs and message boxes are answered in advance. Handlers registered with
 * WhenShown run when a form of the named type appears.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.MotionDesk.LibraryManager;
using Xunit;

namespace LibraryManager.Tests
{
    /// <summary>The Import Objects dialog, opened from the Library Manager dialog.</summary>
    public class ImportDialogTests : IDisposable
    {
        private readonly TestLibrary library = new TestLibrary();
        private readonly MotionDeskLibraryManager component = new MotionDeskLibraryManager();

        /// <summary>
        /// Every test here opens its dialogs from a component that is already connected.
        /// </summary>
        public ImportDialogTests()
        {
            component.Connect(new TestApplication());
        }

        public void Dispose() => library.Dispose();

        private static DataGridView Grid(ImportObjectDlg dialog) => TestLibrary.Field<DataGridView>(dialog, "dgvImportObjects");

        /// <summary>
        /// Reads one named column of every grid row as text, in row order, so whole columns can be
        /// compared with expected arrays.
        /// </summary>
        private static string[] Column(ImportObjectDlg dialog, string column) =>
            Grid(dialog).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();

        private static void Click(ImportObjectDlg dialog, string button) => TestLibrary.Field<Button>(dialog, button).PerformClick();

        /// <summary>
        /// The path is queued first, so the file dialog that the click opens receives it as its
        /// answer.
        /// </summary>
        private static void SelectFile(ImportObjectDlg dialog, string file)
        {
            TestLibrary.AnswerFileDialog(file);
            Click(dialog, "btnSelectFiles");
        }

        /// <summary>Runs check in the Import Objects dialog opened by the Library Manager dialog's button, then afterwards in that dialog.</summary>
        private void InImportDialog(Action<ImportObjectDlg> check, Action<frmLibraryManager> afterwards = null)
        {
            // The Library Manager dialog stays open while check runs, and afterwards runs only
            // after the import dialog has closed, so it sees the tree after the import.
            TestLibrary.InDialog(component, form =>
            {
                TestLibrary.InForm(TestLibrary.Field<Button>(form, "btnImportObjects").PerformClick, check);
                afterwards?.Invoke(form);
            });
        }

        [Fact]
        public void ImportFiles_IntoAChosenNewFolder_ShowsThemInTheTree()
        {
            // Cars must exist beforehand so that the folder chooser can list it under the customer
            // root.
            Directory.CreateDirectory(Path.Combine(library.Customer, "Cars"));
            InImportDialog(dialog =>
            {
                SelectFile(dialog, TestLibrary.Data("Cube.dae"));
                SelectFile(dialog, TestLibrary.Data("Tree.wrl"));
                // Each selection appends one row, in the order the files were chosen.
                Assert.Equal(new[] { "Cube.dae", "Tree.wrl" }, Column(dialog, "FileName"));

                DataGridView grid = Grid(dialog);
                foreach (int row in new[] { 0, 1 })
                {
                    int column = grid.Columns["Destination"].Index;
                    Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
                    // Moves the mouse to the right end of the destination cell, half the column's
                    // left padding in from the edge and centred vertically, before the cell click
                    // is raised.
                    Cursor.Position = grid.PointToScreen(new Point(cell.Right - grid.Columns[column].DefaultCellStyle.Padding.Left / 2, cell.Y + cell.Height / 2));
                    grid.CurrentCell = grid.Rows[row].Cells[column];
                    // Registered before the click, so it handles the folder chooser that the click
                    // opens.
                    TestLibrary.WhenShown<ObjectsDirectory>(folders =>
                    {
                        TreeNode cars = folders.dirCutomerObjects.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Cars");
                        folders.dirCutomerObjects.SelectedNode = cars;
                        // Only row 0 gets a new subfolder: the node appears as New folder under
                        // Cars, is renamed Sports by ending its label edit and is then selected,
                        // while row 1 keeps Cars.
                        if (row == 0)
                        {
                            folders.btnNewFolder.PerformClick();
                            TreeNode created = cars.Nodes.Cast<TreeNode>().Single(n => n.Text == "New folder");
                            TestLibrary.EndLabelEdit(folders.dirCutomerObjects, created, "Sports");
                            folders.dirCutomerObjects.SelectedNode = created;
                        }
                        TestLibrary.Field<Button>(folders, "btnOK").PerformClick();
                    });
                    // OnCellClick is protected, so it is raised on the DataGridView type by name.
                    TestLibrary.Raise(grid, typeof(DataGridView), "OnCellClick", new DataGridViewCellEventArgs(column, row));
                }
                // Destinations are shown relative to the customer root placeholder, so Cars\Sports
                // reads %Customer_Objects%\Cars\Sports.
                string sports = Path.Combine("%Customer_Objects%", "Cars", "Sports");
                Assert.Equal(new[] { sports, Path.Combine("%Customer_Objects%", "Cars") }, Column(dialog, "Destination"));

                // Two OK answers are queued for message boxes shown during the import of the two
                // rows.
                MessageWrapper.QueueAnswers("OK", "OK");
                Click(dialog, "btnlmportSelected");
                Assert.Equal(new[] { "Succeeded", "Succeeded" }, Column(dialog, "Result"));
                Assert.Contains("2 objects imported successfully.", TestLibrary.Field<ListBox>(dialog, "lstBoxLog").Items.Cast<object>().Select(i => i.ToString()));
            },
            form =>
            {
                // Nodes[1] is the customer root, and imported objects appear in the tree without
                // the dollar prefix of their folders.
                TreeNode cars = TestLibrary.Child(form.browserControl.LibBrowserHirarchicalView.Nodes[1], "Cars");
                Assert.NotNull(TestLibrary.Child(cars, "Tree"));
                Assert.NotNull(TestLibrary.Child(TestLibrary.Child(cars, "Sports"), "Cube"));
            });
            // Each object gets its own folder, named with a dollar sign before the source file's
            // base name, holding the model, Preview.png and Imported.xml.
            Assert.True(File.Exists(Path.Combine(library.Customer, "Cars", "Sports", "$Cube", "Cube.dae")));
            Assert.True(File.Exists(Path.Combine(library.Customer, "Cars", "$Tree", "Preview.png")));
            Assert.True(File.Exists(Path.Combine(library.Customer, "Cars", "$Tree", "Imported.xml")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ImportFolder_RecursiveFlat_OrWithItsSubFolders(bool subFolders)
        {
            // The source folder lies outside the customer library, with one file at its top and
            // another two levels down.
            string models = Path.Combine(library.Root, "Source", "Models");
            Directory.CreateDirectory(Path.Combine(models, "Trucks", "Big"));
            File.Copy(TestLibrary.Data("Cube.dae"), Path.Combine(models, "Cube.dae"));
            File.Copy(TestLibrary.Data("Tree.wrl"), Path.Combine(models, "Trucks", "Big", "Tree.wrl"));
            InImportDialog(dialog =>
            {
                TestLibrary.WhenShown<ObjectsDirectory>(folders =>
                {
                    // Picks the root whose Tag path is the longest prefix of the source folder,
                    // then expands and descends one child per remaining path segment; for a root
                    // C:\ and a source C:\x\Source\Models it steps through x, Source and Models.
                    TreeNode node = folders.dirCutomerObjects.Nodes.Cast<TreeNode>().Where(n => models.StartsWith(n.Tag.ToString())).OrderBy(n => n.Tag.ToString().Length).Last();
                    foreach (string folder in models.Substring(node.Tag.ToString().Length).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node.Expand();
                        node = TestLibrary.Child(node, folder);
                    }
                    // The theory parameter picks the mode: with subfolders the Trucks\Big
                    // structure is kept in the destination, while the recursive mode puts both
                    // files at the customer root.
                    folders.dirCutomerObjects.SelectedNode = node;
                    (subFolders ? folders.chkImportSubFolders : folders.chkImportReccursive).Checked = true;
                    TestLibrary.Field<Button>(folders, "btnOK").PerformClick();
                });
                Click(dialog, "btnSelectFolder");
                string big = Path.Combine("%Customer_Objects%", "Trucks", "Big");
                // The top-level file comes first, and only the nested file's destination differs
                // between the two modes.
                Assert.Equal(new[] { "%Customer_Objects%", subFolders ? big : "%Customer_Objects%" }, Column(dialog, "Destination"));

                Grid(dialog).CurrentCell = Grid(dialog).Rows[0].Cells[1];
                MessageWrapper.QueueAnswers("OK", "OK");
                Click(dialog, "btnlmportSelected");
                Assert.Equal(new[] { "Succeeded", "Succeeded" }, Column(dialog, "Result"));
            });
            Assert.True(File.Exists(Path.Combine(library.Customer, "$Cube", "Cube.dae")));
            Assert.True(Directory.Exists(subFolders ? Path.Combine(library.Customer, "Trucks", "Big", "$Tree") : Path.Combine(library.Customer, "$Tree")));
        }

        [Fact]
        public void ImportFiles_AsksBeforeOverwriting_AndMarksABrokenFile()
        {
            // Both objects already exist at the customer root with the keyword old, so importing
            // them again conflicts.
            string cube = library.Import(component, "Cube.dae", string.Empty, "old");
            library.Import(component, "Tree.wrl", string.Empty, "old");
            int warnings = 0;
            InImportDialog(dialog =>
            {
                SelectFile(dialog, TestLibrary.Data("Cube.dae"));
                // Declining the overwrite question leaves the row marked Cancelled.
                MessageWrapper.QueueAnswers("No");
                Click(dialog, "btnlmportSelected");
                Assert.Equal(new[] { "Cancelled" }, Column(dialog, "Result"));

                Assert.Equal(0, MessageWrapper.PendingAnswers);
                TestLibrary.Pump(700);
                SelectFile(dialog, TestLibrary.Data("Tree.wrl"));
                SelectFile(dialog, TestLibrary.Data("Broken.dae"));
                // Yes to All answers the overwrite for every remaining conflict, so although both
                // Cube and Tree conflict, the warning appears once and warnings ends at 1.
                TestLibrary.WhenShown<WarningMessageDlg>(warning =>
                {
                    warnings++;
                    TestLibrary.Field<Button>(warning, "btnYesToAll").PerformClick();
                });
                Grid(dialog).CurrentCell = Grid(dialog).Rows[0].Cells[1];
                MessageWrapper.QueueAnswers("OK", "OK");
                Click(dialog, "btnlmportSelected");
                // Rows stay in the order Cube, Tree, Broken; the broken file fails and its name
                // appears in the log.
                Assert.Equal(new[] { "Succeeded", "Succeeded", "Failed" }, Column(dialog, "Result"));
                ListBox log = TestLibrary.Field<ListBox>(dialog, "lstBoxLog");
                Assert.Contains(log.Items.Cast<object>(), i => i.ToString().Contains("Broken.dae"));

                TestLibrary.Pump(700);
                // Clicks the cell in column 4 of the failed row; Clear Finished then removes the
                // succeeded rows and keeps the failed one.
                Grid(dialog).CurrentCell = Grid(dialog).Rows[2].Cells[4];
                TestLibrary.Raise(Grid(dialog), typeof(DataGridView), "OnCellMouseClick", new DataGridViewCellMouseEventArgs(4, 2, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                // A filter that matches nothing does not hide grid rows, as the remaining
                // Broken.dae row shows.
                TestLibrary.Field<TextBox>(dialog, "txtFilter").Text = "zzz";
                Click(dialog, "btnClearFinished");
                Assert.Equal(new[] { "Broken.dae" }, Column(dialog, "FileName"));
                // The log button toggles the log list's visibility, and Clear All empties the log.
                Click(dialog, "btnLog");
                Assert.False(log.Visible);
                Click(dialog, "btnLog");
                Assert.True(log.Visible);
                Click(dialog, "btnClearAll");
                Assert.Empty(log.Items);
            });
            Assert.Equal(1, warnings);
            Assert.Equal(0, MessageWrapper.PendingAnswers);
            // Cube's Imported.xml no longer holds old, so the import confirmed by Yes to All
            // replaced it.
            Assert.DoesNotContain("old", File.ReadAllText(Path.Combine(cube, "Imported.xml")));
        }
    
        [Fact]
        public void Keywords_AddFilterApply_SelectAllNone_AndClosingWithRowsLeftAsks()
        {
            Directory.CreateDirectory(library.Customer);
            InImportDialog(dialog =>
            {
                SelectFile(dialog, TestLibrary.Data("Cube.dae"));
                SelectFile(dialog, TestLibrary.Data("Tree.wrl"));
                DataGridView grid = Grid(dialog);
                // Opens the keyword panel for a row by making its column 4 cell current and
                // raising the protected mouse-click handler.
                Action<int> openKeywords = row =>
                {
                    grid.CurrentCell = grid.Rows[row].Cells[4];
                    TestLibrary.Raise(grid, typeof(DataGridView), "OnCellMouseClick", new DataGridViewCellMouseEventArgs(4, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                };
                openKeywords(1);

                TextBox keyword = TestLibrary.Field<TextBox>(dialog, "txtCreateNewKey");
                CheckedListBox keywords = TestLibrary.Field<CheckedListBox>(dialog, "chkLstBx");
                keyword.Text = "shiny";
                // A new keyword is added already checked, the same word in other case brings up a
                // message that takes the queued OK, and a blank entry adds nothing, so the
                // customer file holds only shiny.
                Click(dialog, "btnCreateNewKeyword");
                Assert.Contains("shiny", keywords.CheckedItems.Cast<object>().Select(i => i.ToString()));
                keyword.Text = "Shiny";
                MessageWrapper.QueueAnswers("OK");
                Click(dialog, "btnCreateNewKeyword");
                Assert.Equal(0, MessageWrapper.PendingAnswers);
                keyword.Text = " ";
                Click(dialog, "btnCreateNewKeyword");
                Assert.Equal(new[] { "shiny" }, XDocument.Load(Path.Combine(library.Customer, "CustomerKeywords.xml")).Descendants("Keyword").Select(k => k.Value));

                // Apply writes the checked keywords only to the row that was opened (row 1), and
                // Apply to Selected then writes them to every selected row.
                Click(dialog, "btnApply");
                Assert.Equal(new[] { string.Empty, "shiny" }, Column(dialog, "KeyWord"));
                openKeywords(1);
                Click(dialog, "btnApplyToSelected");
                Assert.Equal(new[] { "shiny", "shiny" }, Column(dialog, "KeyWord"));
                // The filter narrows the keyword list, and zzz matches none of it.
                TestLibrary.Field<TextBox>(dialog, "txtFilter").Text = "zzz";
                Assert.Empty(keywords.Items);

                Click(dialog, "btnUnSelectAll");
                Assert.Equal(new[] { "False", "False" }, Column(dialog, "Select"));
                Click(dialog, "btnSelectAll");
                Assert.Equal(new[] { "True", "True" }, Column(dialog, "Select"));
                // Queued for the question raised when the dialog closes with rows still in the
                // grid; PendingAnswers at 0 afterwards shows the question was asked.
                MessageWrapper.QueueAnswers("No");
            });
            Assert.Equal(0, MessageWrapper.PendingAnswers);
        }

        [Fact]
        public void StartupCompleted_YesOpensTheImportDialog_AndTheMigrationStaysDone()
        {
            bool shown = false;
            // Yes to the migration question opens the import dialog and still marks the migration
            // as done.
            MessageWrapper.QueueAnswers("Yes");
            TestLibrary.WhenShown<ImportObjectDlg>(dialog => shown = true);
            component.StartupCompleted();
            Assert.True(shown);
            Assert.True(new torneTec.MotionDeskUserData.MotionDeskUserDataObject().LibraryMigrationCompleted);
        }
    
        [Fact]
        public void ImportMtx_BringsTheExportedFoldersBack_AndAsksBeforeOverwriting()
        {
            // The object is imported into Cars with the keyword red, then packed into an .mtx zip
            // whose entries sit under Cars/$Cube, the same layout as the library.
            string cube = library.Import(component, "Cube.dae", "Cars", "red");
            string package = Path.Combine(library.Root, "cars.mtx");
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                foreach (string file in new[] { "Imported.xml", "Cube.dae", "Preview.png", "ToolTip.png" })
                {
                    zip.AddFile(Path.Combine(cube, file), "Cars/$Cube");
                }
                zip.Save(package);
            }
            // Markers appended after packing let the test tell whether the unpack overwrote these
            // files.
            File.AppendAllText(Path.Combine(cube, "Cube.dae"), "<!-- kept -->");
            File.AppendAllText(Path.Combine(cube, "Imported.xml"), "<!-- kept -->");
            InImportDialog(dialog =>
            {
                SelectFile(dialog, package);
                Grid(dialog).CurrentCell = Grid(dialog).Rows[0].Cells[1];
                // Declining the overwrite question leaves both marked files untouched.
                MessageWrapper.QueueAnswers("No");
                Click(dialog, "btnlmportSelected");
                Assert.Equal(0, MessageWrapper.PendingAnswers);
                Assert.Contains("kept", File.ReadAllText(Path.Combine(cube, "Cube.dae")));
                Assert.Contains("kept", File.ReadAllText(Path.Combine(cube, "Imported.xml")));
                TestLibrary.Pump(700);

                // With the object folder removed nothing conflicts, so the second import unpacks
                // without asking and restores red from the packed Imported.xml.
                Directory.Delete(cube, true);
                Click(dialog, "btnlmportSelected");
                Assert.Equal(new[] { "Succeeded" }, Column(dialog, "Result"));
            });
            Assert.True(File.Exists(Path.Combine(cube, "Cube.dae")));
            Assert.Contains("red", File.ReadAllText(Path.Combine(cube, "Imported.xml")));
        }
    }
}
