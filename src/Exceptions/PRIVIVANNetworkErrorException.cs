/*
 * Exception subclass of PRIVIVANBaseException that adds no members; its constructors forward
 * message and cause to the base.
 */
using System;

namespace Prise_de_commande_PRIVIVAN.Exceptions
{
    public class PRIVIVANNetworkErrorException : PRIVIVANBaseException
    {
        public PRIVIVANNetworkErrorException() { }
        public PRIVIVANNetworkErrorException(string message) : base(message) { }
        /// <summary>
        /// Passing the caught exception as innerException keeps its stack trace reachable.
        /// </summary>
        public PRIVIVANNetworkErrorException(string message, Exception innerException) : base(message, innerException) { }
    }
}
