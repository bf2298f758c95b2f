/*
 * Edits a column in a NumericUpDown aligned like the column; its Value is a decimal, so cell
 * values are converted to decimal on edit and back to the column's type on commit.
 */
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Implements a DataGrid column style that hosts NumericUpDown.
    /// </summary>
    public class DataGridCustomUpDownColumn : DataGridCustomColumnBase
    {
        protected override string GetBoundPropertyName()
        {
            return "Value";
        }

        protected override Control CreateHostedControl()
        {
            NumericUpDown upDown = new NumericUpDown();
            upDown.TextAlign = this.Alignment;
            return upDown;
        }
    }
}
