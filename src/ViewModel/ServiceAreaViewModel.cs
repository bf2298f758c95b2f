/*
 * View model that inherits ServiceArea unchanged and adds no members.
 */
namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    class ServiceAreaViewModel : Prise_de_commande_PRIVIVAN.Model.ServiceArea
    {
    }
}
