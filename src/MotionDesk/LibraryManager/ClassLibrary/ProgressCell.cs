/*
 * Draws a DataGridView image cell as a progress bar: the cell value is read as a percentage, a
 * green bar is scaled to the cell width, and the percentage text is centered over it. A new bitmap
 * is built on every formatting call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
       public class ProgressCell : DataGridViewImageCell
        {
            /// <summary>
            /// Function for drawing the progress bar
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, 
            ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, 
            TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                Size size = this.Size;
                Bitmap bmp = new Bitmap(size.Width, this.Size.Height);

                try
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        double percent = 0.0;
                        // Parsed in the current culture; text that cannot be parsed leaves 0,
                        // which shows an empty bar and "0 %".
                        double.TryParse(Convert.ToString(value), out percent);
                        string text = percent.ToString() + " %";

                        Font f = new Font("Verdana", 10, FontStyle.Regular);

                        // background
                        g.FillRectangle(Brushes.Green, 3, 3,
                        (float)((this.Size.Width - 6) * (percent / 100.0)), this.Size.Height - 7);

                        RectangleF rect = new RectangleF(0, 0, bmp.Width, bmp.Height);
                        StringFormat format = new StringFormat();

                        format.Alignment = StringAlignment.Center;

                        g.DrawString(text, f, Brushes.Black, rect, format);
                        f.Dispose();
                        format.Dispose();
                        g.Dispose();
                    }
                }
                catch (Exception)
                {
                }
                // A drawing failure still returns the bitmap, blank or partly drawn.
                return bmp;
            }
        }
    }
