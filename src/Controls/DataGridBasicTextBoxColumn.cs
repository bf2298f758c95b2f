/*
 * Lets the owner of a grid column choose each cell's colours per row: every paint of a cell can
 * hand the row's bound object and the default brushes to a subscriber, then draws with whatever
 * brushes the subscriber leaves in the arguments.
 */
namespace Prise_de_commande_PRIVIVAN.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class DataGridBasicTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
    {
      public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);

      public event CustomPaintEventHandler CustomPaintEvent;

      protected override void Paint(Graphics g,
                Rectangle bounds, CurrencyManager source,
                          int rowNum, Brush backBrush,
                          Brush foreBrush, bool alignToRight)
      {
        // With no subscriber the cell is painted with the brushes the grid passed in.
        if (CustomPaintEvent != null)
        {
          CustomPaintEventArgs args = new CustomPaintEventArgs(
            g, bounds, source.List[rowNum], backBrush, foreBrush);
          this.CustomPaintEvent(this, args);
          // The handler replaces the brushes by setting BackColor and ForeColor on the arguments,
          // and the base paint uses these values.
          backBrush = args.BackColor; 
          foreBrush = args.ForeColor; 
        }
        base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
      }
    }
}
