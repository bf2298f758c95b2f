namespace Prise_de_commande_PRIVIVAN.Controls.Form
{
    /// <summary>
    /// Look of a check box or radio button: the normal box, or a push button.
    /// </summary>
    public enum Appearance
    {
        Normal,
        Button
    }
}
