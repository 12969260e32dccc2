// Stand-in for SRDebugger's SRDebug entry point: there is no in-game debug panel here.
public static class SRDebug
{
    private static bool s_Initialised;

    public static void Init()
    {
        if (s_Initialised)
        {
            return;
        }

        s_Initialised = true;
        UnityEngine.Debug.Log("SRDebugger: the debug panel is not available here.");
    }
}
