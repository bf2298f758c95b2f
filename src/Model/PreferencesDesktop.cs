using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Model
{
	/// <summary>
	/// Represents the desktop display preferences.
	/// </summary>
	public class PreferencesDesktop
	{
        /// <summary>
        /// Stores if the cutleries field is shown at the order start.
        /// </summary>
        public bool ShowCulteriesDialog { get; set; }

        /// <summary>
        /// Stores the first color for background.
        /// </summary>
        public Color ColorBack1 { get; set; }

        /// <summary>
        /// Stores second color for background.
        /// </summary>
        public Color ColorBack2 { get; set; }
        
        /// <summary>
		/// Creates a new <c>PreferencesDesktop</c>.
		/// </summary>
		public PreferencesDesktop()
		{
            // Defaults for every new instance: the covers dialog is shown, and neither colour is
            // left as Color.Empty.
            ShowCulteriesDialog = true;
            ColorBack1 = Color.FromArgb(101,182,219);
            ColorBack2 = Color.FromArgb(12, 49, 131);
		}
	}
}
