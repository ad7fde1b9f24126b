/*
 * Declares the event callback signature, an event record, and a subscriber request whose
 * m_bRegister flag chooses between registering and unregistering; parameters travel as untyped
 * objects.
 */
namespace GARTEFEN.WildRose.WEvent
{
    public delegate void WEEventCallbackProc(
        uint eventId,
        object? wParam,
        object? lParam,
        object? userData);

    public struct WE_EVENTDATA
    {
        public uint m_nPublisherId;
        public uint m_nEventId;
        public uint m_nDataId;
        public object? m_wParam;
        public object? m_lParam;
    }

    public struct WE_SUBSCRIBERREQUEST
    {
        public bool m_bRegister;
        public WE_SUBSCRIBERINFO m_sInfo;
    }
}
