/*
 * Base exception of the program, passing message and inner exception straight to Exception.
 */
using System;

namespace Prise_de_commande_PRIVIVAN.Exceptions
{
    public class PRIVIVANBaseException : Exception
    {
        public PRIVIVANBaseException() { }
        public PRIVIVANBaseException(string message) : base(message) { }
        public PRIVIVANBaseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
