// Stand-in for the OneSignal push service: no server is reached; initialising and registering each log one line.
using UnityEngine;

public static class OneSignal
{
    public class Builder
    {
        public void EndInit() => Debug.Log("OneSignal: EndInit");
    }

    public static Builder StartInit(string appId, string googleProjectNumber)
    {
        Debug.Log("OneSignal: StartInit " + appId);
        return new Builder();
    }

    public static void RegisterForPushNotifications() => Debug.Log("OneSignal: RegisterForPushNotifications");
}
