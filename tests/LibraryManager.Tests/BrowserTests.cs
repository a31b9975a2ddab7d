/*
 * Drives the Library Manager dialog's browser through a connected MotionDeskLibraryManager and a
 * temporary TestLibrary. Objects are imported into folders with keywords and grouped, then
 * TestLibrary.InDialog opens the dialog and the test checks its tree views, preview, property
 * grid, buttons and search box. xUnit builds a new instance for each test, so every test gets its
 * own library and component, and Dispose disposes the library.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using torneTec.MotionDesk.LibraryManager;
using Xunit;

namespace LibraryManager.Tests
{
    /// <summary>The library browser inside the Library Manager dialog.</summary>
    public class BrowserTests : IDisposable
    {
        private readonly TestLibrary library = new TestLibrary();
        private readonly MotionDeskLibraryManager component = new MotionDeskLibraryManager();

        public BrowserTests()
        {
            component.Connect(new TestApplication());
        }

        public void Dispose() => library.Dispose();

        [Fact]
        public void Browse_ShowsFoldersObjectsAndGroups_SelectsObjects_AndSwitchesViews()
        {
            // Import returns the value the browser stores as the object's tree-node Tag; cube and
            // tree are compared with Tag further down.
            string cube = library.Import(component, "Cube.dae", "Cars", "red");
            string tree = library.Import(component, "Tree.wrl", "Cars", "green");
            library.Import(component, "Cube.dae", "Trucks", "blue");
            library.Group("Pair", cube, tree);

            TestLibrary.InDialog(component, form =>
            {
                var view = form.browserControl.LibBrowserHirarchicalView;
                // The first root is the read-only torneTec library; the second holds the imported
                // folders and the grouped-objects node.
                TreeNode customer = view.Nodes[1];
                Assert.Equal("torneTec Objects (Read-only)", view.Nodes[0].Text);
                customer.Expand();
                // The expected folders come in sorted order, with "Grouped Objects" falling
                // between "Cars" and "Trucks".
                Assert.Equal(new[] { "Cars", "Grouped Objects", "Trucks" }, customer.Nodes.Cast<TreeNode>().Select(n => n.Text));

                TreeNode cubeNode = TestLibrary.Child(TestLibrary.Child(customer, "Cars"), "Cube");
                Assert.Equal(cube, cubeNode.Tag);
                // The node's Text drops the extension, while its Name keeps the imported file
                // name.
                Assert.Equal("Cube.dae", cubeNode.Name);
                TreeNode group = TestLibrary.Child(form.browserControl.GroupedNode, "Pair");
                group.Expand();
                Assert.Equal(new[] { "Cube", "Tree" }, group.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(tree, group.Nodes[1].Tag);

                view.SelectedNode = cubeNode;
                Assert.NotNull(form.pBxPreviewImage.BackgroundImage);
                Assert.NotNull(form.xGrid.SelectedObjects);
                Assert.True(TestLibrary.Field<Button>(form, "btnUpdate").Enabled);
                Assert.True(TestLibrary.Field<Button>(form, "btnExportObject").Enabled);
                // Passing true adds the Tree node to the selection instead of replacing it, so two
                // nodes end up selected.
                view.SelectNode(TestLibrary.Child(cubeNode.Parent, "Tree"), true);
                Assert.Equal(2, view.SelNodes.Count);

                // Selecting a folder rather than an object turns off Update and clears the preview
                // image.
                view.SelectedNode = TestLibrary.Child(customer, "Trucks");
                Assert.False(TestLibrary.Field<Button>(form, "btnUpdate").Enabled);
                Assert.Null(form.pBxPreviewImage.BackgroundImage);

                // F7 switches to the flat view. It lists objects and groups without folders, so
                // the Cube from Cars and the Cube from Trucks both appear. The texts are sorted
                // before the compare, so the view's own order is not tested.
                TestLibrary.Press(view, Keys.F7);
                Assert.True(form.browserControl.LibBrowserFlatView.Visible);
                Assert.False(view.Visible);
                Assert.Equal(new[] { "Cube", "Cube", "Pair", "Tree" }, form.browserControl.LibBrowserFlatView.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                // The context-menu entry switches back to the hierarchical view.
                form.browserControl.ContextMenuBrowserView.PerformClick();
                Assert.True(form.browserControl.LibBrowserHirarchicalView.Visible);
            });
        }

        [Fact]
        public void Search_FiltersByKeyword_ClearsAgain_AndIsRememberedForTheNextOpening_WherePickingItFiltersAgain()
        {
            library.Import(component, "Cube.dae", "Cars", "red;fast");
            library.Import(component, "Tree.wrl", "Cars", "green");

            TestLibrary.InDialog(component, form =>
            {
                var browser = form.browserControl;
                // Enter in the search box filters the tree. Only Cube's keyword text "red;fast"
                // matches "fast".
                browser.cmbsearch.Text = "fast";
                TestLibrary.KeyDown(browser.cmbsearch, Keys.Enter);
                TreeNode cars = browser.LibBrowserHirarchicalView.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Cars");
                Assert.Equal(new[] { "Cube" }, cars.Nodes.Cast<TreeNode>().Select(n => n.Text));

                browser.btnSearchClear.PerformClick();
                cars = TestLibrary.Child(browser.LibBrowserHirarchicalView.Nodes[1], "Cars");
                cars.Expand();
                Assert.Equal(new[] { "Cube", "Tree" }, cars.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });

            // The second opening uses the same component, so the search typed in the first dialog
            // shows up as the only history item.
            TestLibrary.InDialog(component, form =>
            {
                ComboBox search = form.browserControl.cmbsearch;
                Assert.Equal(new[] { "fast" }, search.Items.Cast<string>());
                search.SelectedIndex = 0;
                // OnLeave is raised through reflection to stand in for focus leaving the box.
                // After picking the history item this way, the filter is applied again.
                TestLibrary.Raise(search, typeof(Control), "OnLeave", EventArgs.Empty);
                Assert.Equal("fast", search.Text);
                TreeNode cars = form.browserControl.LibBrowserHirarchicalView.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Cars");
                Assert.Equal(new[] { "Cube" }, cars.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }
    }
}
