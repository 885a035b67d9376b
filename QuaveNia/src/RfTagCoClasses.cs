/*
 * Declares the interfaces that client code types against for each component class. Each carries a
 * GUID and a CoClass attribute naming its class, so in C# new on the interface creates that class.
 * RfTag joins the tag methods of IIRfTag with the events of IIRfTagEvent_Event, so a single
 * reference offers both.
 */
namespace QuaveNia
{
    
    
    [System.Runtime.InteropServices.GuidAttribute("19889854-F666-4034-93B2-C6FD03219526")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RfTagClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface RfTag : IIRfTag, IIRfTagEvent_Event
    {
    }
    
    [System.Runtime.InteropServices.GuidAttribute("FCBCDB59-C2A5-4420-8579-083055AE9798")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RfTagsClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface RfTags : IIRfTags
    {
    }
    
    /// <summary>
    /// It carries the same GUID as IITagBlock, the interface it extends.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("62714E2F-1F07-40FE-AEFF-0A18E6D88E6E")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RfTagBlockClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface RfTagBlock : IITagBlock
    {
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9D5C40F4-E0A9-4032-AA26-04054F8C3D82")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RfTagPropertyClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface RfTagProperty : IITagProperty
    {
    }
    
    [System.Runtime.InteropServices.GuidAttribute("E944219D-60B3-4031-96F6-F30AE8EE7AB1")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(IRfTagEventClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRfTagEvent : IIRfTagEvent
    {
    }
    
    /// <summary>
    /// What IITagBlock.GetField returns; no member of it is called.
    /// </summary>
    public interface BlockField
    {
    }
}
