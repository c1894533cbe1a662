/*
 * Checks that the behavior takes an exception from the next behavior, whether it is returned or
 * thrown, clears it from the result and passes it to a target that implements IRaiseErrorOccured.
 * Small fakes stand in for the invocation, its return and the target.
 */
using System;
using Microsoft.Practices.Unity.InterceptionExtension;
using Valrivik.Transmission;
using Xunit;

namespace Valrivik.Tests
{
    public class ExceptionHandlingBehaviorTests
    {
        private class Invocation : IMethodInvocation
        {
            public object Target { get; set; }

            /// <summary>
            /// This always gives a fresh Return with no exception, so a thrown error can only show
            /// up in the target.
            /// </summary>
            public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
            {
                return new Return();
            }
        }

        private class Return : IMethodReturn
        {
            public Exception Exception { get; set; }
        }

        private class Target : IRaiseErrorOccured
        {
            public Exception Error;

            public void RaiseErrorOccured(ErrorEventArgs e)
            {
                Error = e.Exception;
            }
        }

        private readonly ExceptionHandlingBehavior _behavior = new ExceptionHandlingBehavior();
        private readonly Exception _error = new InvalidOperationException();

        [Fact]
        public void ReturnedExceptionReachesTargetAndIsCleared()
        {
            var target = new Target();
            var methodReturn = new Return { Exception = _error };

            // getNext yields a delegate that returns the prepared result, standing for a call that
            // failed without throwing.
            var result = _behavior.Invoke(new Invocation { Target = target }, () => (input, next) => methodReturn);

            Assert.Same(methodReturn, result);
            Assert.Null(methodReturn.Exception);
            Assert.Same(_error, target.Error);
        }

        [Fact]
        public void ThrownExceptionReachesTarget()
        {
            var target = new Target();

            var result = _behavior.Invoke(new Invocation { Target = target }, () => (input, next) => { throw _error; });

            Assert.Null(result.Exception);
            Assert.Same(_error, target.Error);
        }

        [Fact]
        public void OtherTargetIsOnlyLogged()
        {
            // Even with nowhere to report it, the exception is kept off the result.
            var result = _behavior.Invoke(new Invocation { Target = new object() }, () => (input, next) => { throw _error; });

            Assert.Null(result.Exception);
        }
    }
}
