/*
 * A restaurant data type for the view layer, with no members beyond those of the model class.
 */
using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public class RestaurantViewModel : Model.Restaurant
    {
        public RestaurantViewModel()
            : base()
        {
        }
    }
}
