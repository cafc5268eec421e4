/*
 * Parameterless callback type; ManagedUnmanagedInterface raises it once for each NewBuffer call.
 */
namespace ManagedUnmanaged
{
    public delegate void NewBufferReceived();
}
