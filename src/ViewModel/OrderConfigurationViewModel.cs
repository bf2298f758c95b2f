/*
 * An order configuration type for the view layer, adding nothing to the model class.
 */
namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public class OrderConfigurationViewModel : Model.OrderConfiguration
    {
        public OrderConfigurationViewModel()
            : base()
        {
        }
    }
}
