// Stand-in for the iOS haptic feedback plugin (a device): each pulse is printed through
// Debug.Log.
using UnityEngine;

public class iOSHapticFeedback
{
    public enum iOSFeedbackType
    {
        ImpactLight,
        ImpactMedium
    }

    private static iOSHapticFeedback instance;

    public static iOSHapticFeedback Instance => instance ?? (instance = new iOSHapticFeedback());

    public void Trigger(iOSFeedbackType feedbackType)
    {
        Debug.Log("[Haptics] " + feedbackType);
    }
}
