/*
 * Lets callers hand the implementing object an error wrapped in ErrorEventArgs.
 */
namespace Valrivik.Transmission
{
    public interface IRaiseErrorOccured
    {
        void RaiseErrorOccured(ErrorEventArgs e);
    }
}
