/*
 * Routes callbacks from the native tag component to managed delegates through COM connection
 * points. The event provider wraps the component object as an IConnectionPointContainer and looks
 * up one connection point when the first handler is added. Each add creates a new sink helper that
 * holds only that handler, advises it and keeps it in a list together with its cookie. Each remove
 * finds the first sink whose delegate of that kind equals the handler and unadvises it by cookie.
 * When the last sink goes, the provider releases the connection point, so the next add starts from
 * scratch. The delegate types match the five callback methods one to one.
 */
using System.Runtime.InteropServices;

namespace QuaveNia
{
    /// <summary>
    /// This object is handed to Advise. A callback reaches every advised sink, and a sink whose
    /// delegate for that callback is null answers null or false, so only the sink registered for
    /// that event runs a handler.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IIRfTagEvent_SinkHelper : IIRfTagEvent
    {
        public IIRfTagEvent_GetDataSourceDescEventHandler m_GetDataSourceDescDelegate;
        public IIRfTagEvent_GetDataSourceValueEventHandler m_GetDataSourceValueDelegate;
        public IIRfTagEvent_GetSystemInfoEventHandler m_GetSystemInfoDelegate;
        public IIRfTagEvent_SetDataSourceValueEventHandler m_SetDataSourceValueDelegate;
        public IIRfTagEvent_SetErrorEventHandler m_SetErrorDelegate;
        /// <summary>
        /// This is the cookie Advise returned for this sink. The remove methods pass it back to
        /// Unadvise, so it must keep the value Advise gave.
        /// </summary>
        public int m_dwCookie;
        public string GetDataSourceDesc(object item, string format)
        {
            if (m_GetDataSourceDescDelegate != null)
            {
                return m_GetDataSourceDescDelegate.Invoke(item, format);
            }
            return null;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so with no handler the call returns false and Value keeps
        /// whatever the caller passed in.
        /// </summary>
        public bool GetDataSourceValue(object item, ref object Value)
        {
            return m_GetDataSourceValueDelegate != null && m_GetDataSourceValueDelegate.Invoke(item, ref Value);
        }

        public string GetSystemInfo(int group, string format)
        {
            if (m_GetSystemInfoDelegate != null)
            {
                return m_GetSystemInfoDelegate.Invoke(group, format);
            }
            return null;
        }

        public bool SetDataSourceValue(object item, object Value)
        {
            return m_SetDataSourceValueDelegate != null && m_SetDataSourceValueDelegate.Invoke(item, Value);
        }

        /// <summary>
        /// SetError follows the same rule: without a handler it answers false and leaves the by-ref
        /// Value untouched.
        /// </summary>
        public bool SetError(enumErrorCode code, object item, ref object Value)
        {
            return m_SetErrorDelegate != null && m_SetErrorDelegate.Invoke(code, item, ref Value);
        }

        /// <summary>
        /// The constructor is internal, so only the provider creates sinks. All five delegates
        /// start null, and the provider sets exactly one of them after Advise returns.
        /// </summary>
        internal IIRfTagEvent_SinkHelper()
        {
            m_dwCookie = 0;
            m_GetDataSourceDescDelegate = null;
            m_GetDataSourceValueDelegate = null;
            m_GetSystemInfoDelegate = null;
            m_SetDataSourceValueDelegate = null;
            m_SetErrorDelegate = null;
        }
    }

    internal sealed partial class IIRfTagEvent_EventProvider : IIRfTagEvent_Event, System.IDisposable
    {
        /// <summary>
        /// This is set once in the constructor, and Init needs it to find the connection point.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// The list holds sinks in the order they were added. It is null before the first add and
        /// again after the last remove, which is why every remove checks it first.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here is what makes an add call Init. For that reason, a remove that
        /// releases the connection point also sets it back to null.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Init builds the interface id from the 16-byte table below, asks the container for that
        /// connection point and starts an empty sink list. It runs only inside the lock and only
        /// when no connection point is held.
        /// </summary>
        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionpoint = null;
            System.Guid uuid;
            byte[] bytes = new byte[16];
            bytes[0] = 157;
            bytes[1] = 33;
            bytes[2] = 68;
            bytes[3] = 233;
            bytes[4] = 179;
            bytes[5] = 96;
            bytes[6] = 49;
            bytes[7] = 64;
            bytes[8] = 150;
            bytes[9] = 246;
            bytes[10] = 243;
            bytes[11] = 10;
            bytes[12] = 232;
            bytes[13] = 238;
            bytes[14] = 122;
            bytes[15] = 177;
            // The Guid constructor requires exactly 16 bytes. Changing any entry changes which
            // connection point is requested.
            uuid = new System.Guid(bytes);
            m_ConnectionPointContainer.FindConnectionPoint(ref uuid, out connectionpoint);
            m_ConnectionPoint = connectionpoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises its own sink. Adding the same handler twice therefore creates two
        /// sinks with two cookies, and it takes two removes to detach both.
        /// </summary>
        public void add_GetDataSourceDesc(IIRfTagEvent_GetDataSourceDescEventHandler handler)
        {
            // Every add and remove locks the same object, so Init, the list and the connection
            // point stay consistent when handlers change from several threads.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = new IIRfTagEvent_SinkHelper();
                System.Int32 cookie = 0;
                m_ConnectionPoint.Advise(iirftagevent_sinkhelper,out cookie);
                // The cookie is stored before the sink is listed, so every listed sink can later
                // be unadvised.
                iirftagevent_sinkhelper.m_dwCookie = cookie;
                // Only this delegate is set, and the other four stay null, so this sink answers
                // the other callbacks with null or false.
                iirftagevent_sinkhelper.m_GetDataSourceDescDelegate = handler;
                m_aEventSinkHelpers.Add(iirftagevent_sinkhelper);
            }
        }

        /// <summary>
        /// This removes one registration: the first sink whose delegate equals the handler, meaning
        /// the same target and method. If the handler is unknown, or no list exists, nothing
        /// changes.
        /// </summary>
        public void remove_GetDataSourceDesc(IIRfTagEvent_GetDataSourceDescEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                // This is the count before removal. The loop breaks right after RemoveAt, so the
                // shifted indices are never read.
                System.Int32 helpersLength = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < helpersLength; i++)
                {
                    IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = (IIRfTagEvent_SinkHelper)m_aEventSinkHelpers[i];
                    if (iirftagevent_sinkhelper.m_GetDataSourceDescDelegate == null || !iirftagevent_sinkhelper.m_GetDataSourceDescDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(iirftagevent_sinkhelper.m_dwCookie);
                    // Example: with two sinks listed, helpersLength is 2 and the connection point
                    // is kept. With one, that sink was the last, so the connection point is
                    // released, both fields are cleared and the next add runs Init again.
                    if (helpersLength > 1)
                        break;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// This works like add_GetDataSourceDesc but stores the handler in the sink's
        /// m_GetDataSourceValueDelegate.
        /// </summary>
        public void add_GetDataSourceValue(IIRfTagEvent_GetDataSourceValueEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = new IIRfTagEvent_SinkHelper();
                System.Int32 cookie = 0;
                m_ConnectionPoint.Advise(iirftagevent_sinkhelper, out cookie);
                iirftagevent_sinkhelper.m_dwCookie = cookie;
                iirftagevent_sinkhelper.m_GetDataSourceValueDelegate = handler;
                m_aEventSinkHelpers.Add(iirftagevent_sinkhelper);
            }
        }

        /// <summary>
        /// Matching uses m_GetDataSourceValueDelegate only, so a sink registered for another event
        /// is never taken out here, even for an equal delegate.
        /// </summary>
        public void remove_GetDataSourceValue(IIRfTagEvent_GetDataSourceValueEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                System.Int32 helpersLength = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < helpersLength; i++)
                {
                    IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = (IIRfTagEvent_SinkHelper)m_aEventSinkHelpers[i];
                    if (iirftagevent_sinkhelper.m_GetDataSourceValueDelegate == null || !iirftagevent_sinkhelper.m_GetDataSourceValueDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(iirftagevent_sinkhelper.m_dwCookie);
                    if (helpersLength > 1)
                        break;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// This works the same way, filling m_GetSystemInfoDelegate on a new sink with its own
        /// cookie.
        /// </summary>
        public void add_GetSystemInfo(IIRfTagEvent_GetSystemInfoEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = new IIRfTagEvent_SinkHelper();
                System.Int32 cookie = 0;
                m_ConnectionPoint.Advise(iirftagevent_sinkhelper, out cookie);
                iirftagevent_sinkhelper.m_dwCookie = cookie;
                iirftagevent_sinkhelper.m_GetSystemInfoDelegate = handler;
                m_aEventSinkHelpers.Add(iirftagevent_sinkhelper);
            }
        }

        /// <summary>
        /// The teardown rule is the same: the connection point is released only when the list held
        /// exactly one sink before the removal.
        /// </summary>
        public void remove_GetSystemInfo(IIRfTagEvent_GetSystemInfoEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                System.Int32 helpersLength = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < helpersLength; i++)
                {
                    IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = (IIRfTagEvent_SinkHelper)m_aEventSinkHelpers[i];
                    if (iirftagevent_sinkhelper.m_GetSystemInfoDelegate == null || !iirftagevent_sinkhelper.m_GetSystemInfoDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(iirftagevent_sinkhelper.m_dwCookie);
                    if (helpersLength > 1)
                        break;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// The pattern is the same, with the handler kept in m_SetDataSourceValueDelegate.
        /// </summary>
        public void add_SetDataSourceValue(IIRfTagEvent_SetDataSourceValueEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = new IIRfTagEvent_SinkHelper();
                System.Int32 cookie = 0;
                m_ConnectionPoint.Advise(iirftagevent_sinkhelper,out cookie);
                iirftagevent_sinkhelper.m_dwCookie = cookie;
                iirftagevent_sinkhelper.m_SetDataSourceValueDelegate = handler;
                m_aEventSinkHelpers.Add(iirftagevent_sinkhelper);
            }
        }

        /// <summary>
        /// Only the first matching sink is removed, so a handler added twice stays registered once
        /// after this call.
        /// </summary>
        public void remove_SetDataSourceValue(IIRfTagEvent_SetDataSourceValueEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                System.Int32 helpersLength = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < helpersLength; i++)
                {
                    IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = (IIRfTagEvent_SinkHelper)m_aEventSinkHelpers[i];
                    if (iirftagevent_sinkhelper.m_SetDataSourceValueDelegate == null || !iirftagevent_sinkhelper.m_SetDataSourceValueDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(iirftagevent_sinkhelper.m_dwCookie);
                    if (helpersLength > 1)
                        break;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// The pattern is the same, with the handler kept in m_SetErrorDelegate.
        /// </summary>
        public void add_SetError(IIRfTagEvent_SetErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = new IIRfTagEvent_SinkHelper();
                System.Int32 cookie = 0;
                m_ConnectionPoint.Advise(iirftagevent_sinkhelper,out cookie);
                iirftagevent_sinkhelper.m_dwCookie = cookie;
                iirftagevent_sinkhelper.m_SetErrorDelegate = handler;
                m_aEventSinkHelpers.Add(iirftagevent_sinkhelper);
            }
        }

        /// <summary>
        /// This compares m_SetErrorDelegate by Equals and unadvises only the first sink that
        /// matches.
        /// </summary>
        public void remove_SetError(IIRfTagEvent_SetErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                System.Int32 helpersLength = m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0; i < helpersLength; i++)
                {
                    IIRfTagEvent_SinkHelper iirftagevent_sinkhelper = (IIRfTagEvent_SinkHelper)m_aEventSinkHelpers[i];
                    if (iirftagevent_sinkhelper.m_SetErrorDelegate == null || !iirftagevent_sinkhelper.m_SetErrorDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(iirftagevent_sinkhelper.m_dwCookie);
                    if (helpersLength > 1)
                        break;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }

        /// <summary>
        /// The constructor only stores the container, and nothing is advised until the first add. A
        /// component object that does not implement IConnectionPointContainer fails this cast with
        /// InvalidCastException.
        /// </summary>
        public IIRfTagEvent_EventProvider(System.Object ContainingObject)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainingObject;
        }

        /// <summary>
        /// Dispose runs Finalize through reflection, because C# does not allow calling it directly.
        /// It then tells the runtime not to finalize this object later.
        /// </summary>
        public void Dispose()
        {
            typeof(System.Object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// These are the host-side handler shapes. Each matches the IIRfTagEvent method of the same
    /// name, so the sink passes arguments and results through unchanged.
    /// </summary>
    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public delegate string IIRfTagEvent_GetDataSourceDescEventHandler([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);

    /// <summary>
    /// Value is by ref, so whatever the handler assigns goes back to the native caller through the
    /// sink.
    /// </summary>
    [ComVisible(false)]
    public delegate bool IIRfTagEvent_GetDataSourceValueEventHandler([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);

    /// <summary>
    /// The group number arrives as a plain int, and the string result is marshaled as a BSTR.
    /// </summary>
    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public delegate string IIRfTagEvent_GetSystemInfoEventHandler(System.Int32 group, [MarshalAs(UnmanagedType.BStr)] string format);

    [ComVisible(false)]
    public delegate bool IIRfTagEvent_SetDataSourceValueEventHandler([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] object Value);

    /// <summary>
    /// Value is by ref here as well, so the handler can send a value back along with its bool
    /// answer.
    /// </summary>
    [ComVisible(false)]
    public delegate bool IIRfTagEvent_SetErrorEventHandler(enumErrorCode code, [MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);
}
