using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
#if (COMPACT_FRAMEWORK)
using OpenNETCF.ComponentModel;
#else
#endif

namespace Prise_de_commande_PRIVIVAN.Controls {
    public delegate void ClosingEventHandler(object sender, EventArgs e);
}
