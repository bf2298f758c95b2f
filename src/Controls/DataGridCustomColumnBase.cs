/*
 * Derived columns supply the hosted control and the name of the property that carries the cell
 * value, and the base reads and writes that property by reflection. Edit and Commit share one
 * control per column, which Edit fills with the converted cell value and shows, and Commit reads
 * back, converts to the column's type and hides. Owner must be set before the first Edit. Paint
 * swaps the back brush on odd rows when AlternatingBackColor is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// DataGrid column style that edits its cell in a hosted control. The control is created on
    /// the first edit, placed over the cell, and its bound property is written back on commit.
    /// </summary>
    public abstract class DataGridCustomColumnBase : DataGridTextBoxColumn
    {
        /// <summary>
        /// Null until the first Edit, then reused for every row of this column.
        /// </summary>
        private Control hostedControl;

        /// <summary>
        /// The grid that receives the hosted control.
        /// </summary>
        public DataGrid Owner { get; set; }

        /// <summary>
        /// Back colour of the odd rows.
        /// </summary>
        public Color AlternatingBackColor { get; set; }

        public Control HostedControl
        {
            get { return hostedControl; }
        }

        protected abstract string GetBoundPropertyName();

        protected abstract Control CreateHostedControl();

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (hostedControl == null)
            {
                hostedControl = CreateHostedControl();
                // Owner is dereferenced here, so it must be set before the first edit; the control
                // then stays in Owner's Controls and is only hidden after a commit.
                Owner.Controls.Add(hostedControl);
            }
            var property = hostedControl.GetType().GetProperty(GetBoundPropertyName());
            object value = GetColumnValueAtRow(source, rowNum);
            // A null or DBNull cell leaves the property holding whatever the reused control showed
            // for the previous row.
            if (value != null && value != DBNull.Value)
                property.SetValue(hostedControl, Convert.ChangeType(value, property.PropertyType), null);
            hostedControl.Bounds = bounds;
            hostedControl.Enabled = !readOnly;
            hostedControl.Visible = cellIsVisible;
            hostedControl.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (hostedControl == null || !hostedControl.Visible)
                return true;
            var column = dataSource.GetItemProperties()[MappingName];
            object value = hostedControl.GetType().GetProperty(GetBoundPropertyName()).GetValue(hostedControl, null);
            // For a Nullable<int> column the target becomes int, because Convert.ChangeType cannot
            // convert to a Nullable type.
            Type target = Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType;
            SetColumnValueAtRow(dataSource, rowNum, Convert.ChangeType(value, target));
            // Hiding marks the edit as finished, so a second Commit returns true without writing
            // again.
            hostedControl.Visible = false;
            return true;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Rows 1, 3, 5 and so on take the alternate colour; an empty Color, the default,
            // leaves every row with the grid's brush.
            if (rowNum % 2 == 1 && !AlternatingBackColor.IsEmpty)
            {
                using (SolidBrush alternate = new SolidBrush(AlternatingBackColor))
                {
                    base.Paint(g, bounds, source, rowNum, alternate, foreBrush, alignToRight);
                }
                return;
            }
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }
}
