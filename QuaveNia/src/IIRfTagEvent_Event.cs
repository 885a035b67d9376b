/*
 * Gives the tag's COM events managed add and remove accessors. The interface's ComEventInterface
 * attribute names IIRfTagEvent as the source interface and IIRfTagEvent_EventProvider as the class
 * that takes the subscriptions. The provider implements each event explicitly and passes every add
 * and remove to the add_ or remove_ method named for that event. Because these implementations are
 * explicit, they are reached only through an IIRfTagEvent_Event reference.
 */
namespace QuaveNia
{
    
    
    /// <summary>
    /// The events of a tag. The runtime makes the provider that ComEventInterface names for the
    /// object a handler is added to, and hands each add and remove to it.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(IIRfTagEvent), typeof(IIRfTagEvent_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IIRfTagEvent_Event
    {
        
        event IIRfTagEvent_GetDataSourceDescEventHandler GetDataSourceDesc;
        
        /// <summary>
        /// The example's handlers for this event take the item and a ref Value, set Value and
        /// return true.
        /// </summary>
        event IIRfTagEvent_GetDataSourceValueEventHandler GetDataSourceValue;
        
        event IIRfTagEvent_GetSystemInfoEventHandler GetSystemInfo;
        
        event IIRfTagEvent_SetDataSourceValueEventHandler SetDataSourceValue;
        
        event IIRfTagEvent_SetErrorEventHandler SetError;
    }
    
    internal sealed partial class IIRfTagEvent_EventProvider
    {
        
        /// <summary>
        /// None of these accessors keeps state of its own; the delegate goes unchanged to the
        /// matching method.
        /// </summary>
        event IIRfTagEvent_GetDataSourceDescEventHandler IIRfTagEvent_Event.GetDataSourceDesc
        {
            add { add_GetDataSourceDesc(value); }
            remove { remove_GetDataSourceDesc(value); }
        }
        
        event IIRfTagEvent_GetDataSourceValueEventHandler IIRfTagEvent_Event.GetDataSourceValue
        {
            add { add_GetDataSourceValue(value); }
            remove { remove_GetDataSourceValue(value); }
        }
        
        event IIRfTagEvent_GetSystemInfoEventHandler IIRfTagEvent_Event.GetSystemInfo
        {
            add { add_GetSystemInfo(value); }
            remove { remove_GetSystemInfo(value); }
        }
        
        event IIRfTagEvent_SetDataSourceValueEventHandler IIRfTagEvent_Event.SetDataSourceValue
        {
            add { add_SetDataSourceValue(value); }
            remove { remove_SetDataSourceValue(value); }
        }
        
        event IIRfTagEvent_SetErrorEventHandler IIRfTagEvent_Event.SetError
        {
            add { add_SetError(value); }
            remove { remove_SetError(value); }
        }
    }
}
