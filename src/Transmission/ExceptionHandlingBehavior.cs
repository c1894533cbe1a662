/*
 * Swallows errors from intercepted calls. Invoke runs the rest of the Unity pipeline and takes an
 * error either reported in the return or thrown. It writes the error to the Enterprise Library
 * logger, notifies the target if it implements IRaiseErrorOccured, and gives the caller a return
 * without the exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Valrivik.Transmission
{
    /// <summary>
    /// Unity interception behavior that catches exceptions and writes them to the logger
    /// </summary>
    internal class ExceptionHandlingBehavior : IInterceptionBehavior
    {
        /// <summary>
        /// Returning no types means the proxy gains no extra interfaces from this behavior.
        /// </summary>
        public IEnumerable<Type> GetRequiredInterfaces()
        {
            return Type.EmptyTypes;
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            // This stays null when the pipeline throws, which leads to the second branch.
            IMethodReturn methodReturn = null;
            Exception innerException = null;

            try
            {
                methodReturn = getNext()(input, getNext);
            }
            catch (Exception e)
            {
                innerException = e;
            }

            if (methodReturn != null && methodReturn.Exception != null)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(methodReturn.Exception);
                TryRaiseErrorOccured(input, methodReturn.Exception);
                // Clearing the exception stops the proxy from rethrowing it, so the caller gets
                // the return value as it stands.
                methodReturn.Exception = null;
            }
            else if (innerException != null)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(innerException);
                TryRaiseErrorOccured(input, innerException);
                // The pipeline threw instead of reporting the error in its return: return normally
                // all the same, as above.
                methodReturn = input.CreateMethodReturn(null);
            }

            return methodReturn;
        }

        private static void TryRaiseErrorOccured(IMethodInvocation input, Exception error)
        {
            // A target without this interface gets logging only.
            var errorOccuredSource = input.Target as IRaiseErrorOccured;
            if (errorOccuredSource != null)
            {
                errorOccuredSource.RaiseErrorOccured(new ErrorEventArgs { Exception = error });
            }
        }

        /// <summary>
        /// Returning true keeps this behavior in the pipeline.
        /// </summary>
        public bool WillExecute
        {
            get { return true; }
        }
    }
}
