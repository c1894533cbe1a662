/*
 * Event data that carries the exception behind an error.
 */
using System;

namespace Valrivik.Transmission
{
    public class ErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
}
