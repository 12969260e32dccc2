// Stand-in for the engine's handling of web requests in coroutines: a request that a coroutine
// waits on is settled within the frame, since no frame here takes real time.
namespace UnityEngine
{
    internal interface IPendingRequest
    {
        void WaitUntilDone();
    }

    internal static class Network
    {
        internal static void Settle(object instruction)
        {
            IPendingRequest request = instruction as IPendingRequest;
            if (request != null)
                request.WaitUntilDone();
        }
    }
}
