// Stand-in for torneTec.Visualization.PropertyGrid: XGrid shows its SelectedObject(s) in a
// Windows Forms PropertyGrid and raises PropertyValueChanged with the property's name and the
// adapter object whose property changed.
namespace torneTec.Visualization.PropertyGrid
{
    using System;
    using System.Windows.Forms;

    public delegate void PropertyValueChangedHandler(object sender, PropertyValueChangedEventArgs e);

    public class PropertyValueChangedEventArgs : EventArgs
    {
        public PropertyValueChangedEventArgs(string propertyName, object changedObject)
        {
            PropertyName = propertyName;
            Object = changedObject;
        }

        public string PropertyName { get; private set; }

        public object Object { get; private set; }
    }

    public class XGrid : UserControl
    {
        private readonly System.Windows.Forms.PropertyGrid grid = new System.Windows.Forms.PropertyGrid();
        private object[] selectedObjects;

        public XGrid()
        {
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.PropertyValueChanged += OnGridPropertyValueChanged;
            Controls.Add(grid);
        }

        public event PropertyValueChangedHandler PropertyValueChanged;

        public System.Windows.Forms.PropertyGrid Grid
        {
            get { return grid; }
        }

        public object[] SelectedObjects
        {
            get
            {
                return selectedObjects;
            }
            set
            {
                selectedObjects = value;
                if (value == null || value.Length == 0)
                {
                    grid.SelectedObject = null;
                }
                else
                {
                    grid.SelectedObjects = value;
                }
            }
        }

        public object SelectedObject
        {
            set
            {
                SelectedObjects = value == null ? null : new[] { value };
            }
        }

        public bool IsReadOnly
        {
            set
            {
                grid.Enabled = !value;
            }
        }

        private void OnGridPropertyValueChanged(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            if (PropertyValueChanged == null || e.ChangedItem == null || e.ChangedItem.PropertyDescriptor == null)
            {
                return;
            }
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // A property of a nested adapter (a group's child) belongs to that adapter; otherwise
            // every selected object took the new value.
            object owner = e.ChangedItem.Parent?.Value;
            if (owner != null && owner.GetType().IsSubclassOf(typeof(torneTec.AttributeManagement.PgAttributeSet)))
            {
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(name, owner));
                return;
            }
            foreach (object changed in selectedObjects ?? new object[0])
            {
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(name, changed));
            }
        }
    }
}
