/*
 * Delegate signatures for a wizard's state changes and for moving from one step to another.
 */
using System;

namespace Prise_de_commande_PRIVIVAN.Controls {
    public delegate void StateChangedEventHandler(object sender, EventArgs e);

    public delegate void StepChangingEventHandler(WizardUserControl PreviousStep, WizardUserControl NextStep);
}
