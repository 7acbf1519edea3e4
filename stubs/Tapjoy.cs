// Stand-in for the Tapjoy plug-in (namespace TapjoyUnity): offer-wall placements. No content is
// ever requested or shown, so OnContentReady is never raised.
namespace TapjoyUnity
{
    /// <summary>
    /// A Tapjoy placement; only its content-ready event is used.
    /// </summary>
    public class TJPlacement
    {
        public delegate void OnContentReadyHandler(TJPlacement placement);

        /// <summary>Raised when a placement's content is ready (never here).</summary>
        public static event OnContentReadyHandler OnContentReady;
    }
}
