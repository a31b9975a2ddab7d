using System;
using System.Windows.Forms;



namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    /// <summary>
    /// This ProgressColumn class represents a column of ProgressCell objects
    /// </summary>
    public class ProgressColumn : DataGridViewColumn
    {

        /// <summary>
        /// The base cell passed here is the template for every new row.
        /// </summary>
        public ProgressColumn()
            : base(new ProgressCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensures that the cell used for the template is a ProgressCell.
                if (value != null &&
                    !typeof(ProgressCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("ProgressCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
