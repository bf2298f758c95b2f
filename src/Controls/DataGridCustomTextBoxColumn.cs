using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Implements a DataGrid column style that hosts TextBox.
    /// </summary>
    public class DataGridCustomTextBoxColumn : DataGridCustomColumnBase
    {
        /// <summary>
        /// Gets the <see cref="TextBox"/> control hosted by the current column.
        /// </summary>
        /// <value>The <see cref="TextBox"/> control hosted by the current column or
        /// <see langword="null"/> if the column is not edited.
        /// </value>
        public virtual TextBox TextBox
        {
            get { return this.HostedControl as TextBox; }
        }

        #region DataGridCustomColumnBase Members

        /// <summary>
        /// Gets the name of the property that references <see cref="TextBox"/>
        /// value in the item of the data source list.
        /// </summary>
        /// <returns><value>>Text</value></returns>
        /// <remarks>
        /// This is a framework method. Do override in the descendants when necessary.
        /// </remarks>
        protected override string GetBoundPropertyName()
        {
            // The hosted TextBox's Text property is the one bound to the cell value.
            return "Text";
        }
        
        /// <summary>
        /// Creates the <see cref="TextBox"/> control hosted by the current column.
        /// </summary>
        /// <returns>New instance of the <see cref="TextBox"/> class.</returns>
        protected override System.Windows.Forms.Control CreateHostedControl()
        {
            TextBox tb = new TextBox();
            // Borderless so the editor blends into the cell. Multiline lets the text wrap in
            // taller rows.
            tb.BorderStyle = BorderStyle.None;
            tb.Multiline = true;
            // Alignment is copied when the control is created, so it follows the column's setting
            // at that moment.
            tb.TextAlign = this.Alignment;
            return tb;
        }

        #endregion
    }
}
