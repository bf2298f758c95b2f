using System;
using Microsoft.WindowsCE.Forms;

namespace Prise_de_commande_PRIVIVAN.Exceptions
{
    /// <summary>
    /// Signals that no sale is open; derives from PRIVIVANBaseException, so handlers for that base
    /// also catch it.
    /// </summary>
    public class PRIVIVANSaleNotOpenException : PRIVIVANBaseException
    {
        public PRIVIVANSaleNotOpenException() { }
        public PRIVIVANSaleNotOpenException(string message) : base(message) { }
        public PRIVIVANSaleNotOpenException(string message, System.Exception innerException) : base(message, innerException) { }
        
    }
}
