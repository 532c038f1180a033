using UnityEngine;

public class MnOneSignal : Singleton<MnOneSignal> {
    void Start ()
    {
        // Call StartInit and EndInit in your first scene
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID","YOUR_GOOGLE_PROJECT_NUMBER").EndInit();

        // Registration follows EndInit so that it runs on the initialized SDK.
        OneSignal.RegisterForPushNotifications();
    }
}
