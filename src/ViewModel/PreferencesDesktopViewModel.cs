using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
	/// <summary>
	/// Represents the desktop display preferences.
	/// </summary>
	public class PreferencesDesktopViewModel : PreferencesDesktop
	{
		/// <summary>
		/// Creates a new <c>PreferencesDesktopViewModel</c>.
		/// </summary>
		public PreferencesDesktopViewModel()
		{
		}
	}
}
