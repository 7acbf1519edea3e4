// Stand-in for the Google Analytics v3 plug-in component (on the title scene's "GAv3" object).
// Nothing is sent; dispatching only prints.
using UnityEngine;

/// <summary>
/// The analytics component. The title screen asks it to send queued hits before leaving.
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
    /// <summary>
    /// Sends queued hits: here only prints "[analytics] dispatch".
    /// </summary>
    public void DispatchHits()
    {
        Debug.Log("[analytics] dispatch");
    }
}
