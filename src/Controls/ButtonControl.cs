using System.Windows.Forms;
using Microsoft.Drawing;
using Prise_de_commande_PRIVIVAN.Helpers;
#if (COMPACT_FRAMEWORK)
using OpenNETCF.ComponentModel;
#else
#endif

namespace Prise_de_commande_PRIVIVAN.Controls
{
}
