/*
 * Declares delegate signatures for ad events: ready with network name and eCPM, fail with an error
 * message, and parameterless show, fail-to-show, complete and dismiss.
 */
using AMR.Enums;

namespace AMR
{
    public class AMRAdView
    {
        public AMRAdView() { }

        public delegate void EventDelegateReady(string networkName, double ecpm);
        public delegate void EventDelegateFail(string errorMessage);
        public delegate void EventDelegateShow();
        public delegate void EventDelegateFailToShow();
        public delegate void EventDelegateComplete();
        public delegate void EventDelegateDismiss();
    }
}
