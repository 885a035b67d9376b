/*
 * STAND-IN, not the product: a plain managed stand-in of the native RFID tag component, which
 * can't be had here. It holds only what the example and the tests call: a factory of tags, tags
 * with blocks written and read in hexadecimal, and one connection point per tag for the
 * IIRfTagEvent sinks. Every other member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using QuaveNia;

namespace QuaveNiaStub
{
    /// <summary>
    /// The factory: makes a new, empty tag of a kind.
    /// </summary>
    public class TagFactory : RfTags
    {
        public string GetName(enumRfTagID Index)
        {
            return Index.ToString().Substring("rftag".Length);
        }

        public RfTag GetNew(enumRfTagID Index)
        {
            return new Tag(GetName(Index));
        }

        public RfTag GetNewFromStream(object Stream) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A block of a tag: Size bytes, written and read as hexadecimal text.
    /// </summary>
    public class TagBlock : RfTagBlock
    {
        public readonly string Name;
        private byte[] data;

        public TagBlock(string name, int size)
        {
            Name = name;
            data = new byte[size];
        }

        /// <summary>
        /// Writes the bytes of Value, two hexadecimal digits each, from the start of the block;
        /// returns how many were written.
        /// </summary>
        public int WriteHexa(string Value)
        {
            int count = Math.Min(Value.Length / 2, data.Length);
            for (int i = 0; i < count; i++)
                data[i] = Convert.ToByte(Value.Substring(2 * i, 2), 16);
            return count;
        }

        public int ReadHexa(ref string Value)
        {
            Value = BitConverter.ToString(data).Replace("-", "");
            return data.Length;
        }

        /// <summary>
        /// Stores a data source's value as text in the default encoding, cut to the block's size.
        /// </summary>
        public void Store(object value)
        {
            byte[] text = Encoding.Default.GetBytes(Convert.ToString(value));
            data = new byte[data.Length];
            Array.Copy(text, data, Math.Min(text.Length, data.Length));
        }

        public int Write(int Bytes) { throw new NotSupportedException(); }
        public int Read(int Bytes) { throw new NotSupportedException(); }
        public bool Reset() { throw new NotSupportedException(); }
        public BlockField GetField(int Index) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The connection point of a tag's IIRfTagEvent sinks: advises and unadvises them by cookie.
    /// </summary>
    public class TagConnectionPoint : IConnectionPoint
    {
        private int lastCookie;
        public readonly SortedDictionary<int, IIRfTagEvent> Sinks = new SortedDictionary<int, IIRfTagEvent>();

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, (IIRfTagEvent)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie))
                throw new ArgumentException("No sink is advised with cookie " + dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A tag: its blocks, and its events, which go through the event provider as the runtime
    /// would route them for a COM object.
    /// </summary>
    public class Tag : RfTag, IConnectionPointContainer
    {
        public readonly string Name;
        private readonly List<TagBlock> blocks = new List<TagBlock>();
        private readonly TagConnectionPoint connectionPoint = new TagConnectionPoint();
        private IIRfTagEvent_Event provider;

        public Tag(string name)
        {
            Name = name;
        }

        public int AppendBlock(string Name, int Size, enumRfTagBlockAttribute SupportedAttributes, enumRfTagBlockDataType SupportedDataTypes, int Range)
        {
            blocks.Add(new TagBlock(Name, Size));
            return blocks.Count - 1;
        }

        public RfTagBlock GetBlock(int Index)
        {
            return blocks[Index];
        }

        /// <summary>
        /// With Retrieve 1, asks the sinks for each block's value through GetDataSourceValue, the
        /// block's name as the item, and stores each value that a sink answers.
        /// </summary>
        public void UpdateData(int Retrieve)
        {
            if (Retrieve != 1)
                throw new NotSupportedException();
            foreach (TagBlock block in blocks)
                foreach (IIRfTagEvent sink in connectionPoint.Sinks.Values)
                {
                    object value = null;
                    if (sink.GetDataSourceValue(block.Name, ref value))
                        block.Store(value);
                }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(IIRfTagEvent).GUID)
                throw new COMException("No such connection point", unchecked((int)0x80040200));
            ppCP = connectionPoint;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }

        /// <summary>
        /// The runtime's part: the provider that IIRfTagEvent_Event's ComEventInterface names,
        /// made once with this tag as its container.
        /// </summary>
        private IIRfTagEvent_Event Provider
        {
            get
            {
                if (provider == null)
                {
                    ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IIRfTagEvent_Event), typeof(ComEventInterfaceAttribute));
                    provider = (IIRfTagEvent_Event)Activator.CreateInstance(events.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                }
                return provider;
            }
        }

        public event IIRfTagEvent_GetDataSourceDescEventHandler GetDataSourceDesc
        {
            add { Provider.GetDataSourceDesc += value; }
            remove { Provider.GetDataSourceDesc -= value; }
        }

        public event IIRfTagEvent_GetDataSourceValueEventHandler GetDataSourceValue
        {
            add { Provider.GetDataSourceValue += value; }
            remove { Provider.GetDataSourceValue -= value; }
        }

        public event IIRfTagEvent_GetSystemInfoEventHandler GetSystemInfo
        {
            add { Provider.GetSystemInfo += value; }
            remove { Provider.GetSystemInfo -= value; }
        }

        public event IIRfTagEvent_SetDataSourceValueEventHandler SetDataSourceValue
        {
            add { Provider.SetDataSourceValue += value; }
            remove { Provider.SetDataSourceValue -= value; }
        }

        public event IIRfTagEvent_SetErrorEventHandler SetError
        {
            add { Provider.SetError += value; }
            remove { Provider.SetError -= value; }
        }

        public RfTagProperty GetProperty(int Index) { throw new NotSupportedException(); }
        public int ShowDialog(enumRfTagDlg Type, int Options, int Parent) { throw new NotSupportedException(); }
        public RfTagProperty GetPropertyID(enumRfTagPropertyID Index) { throw new NotSupportedException(); }
        public bool Render(int hdc, int x, int y, int cx, int cy, int rotation) { throw new NotSupportedException(); }
        public bool Serialize(object Stream, int Storing) { throw new NotSupportedException(); }
        public int hWnd(enumRfTagDlg Dialog) { throw new NotSupportedException(); }
        public bool EndDialog(enumRfTagDlg Dialog, int Result) { throw new NotSupportedException(); }
        public void BoundingRect(int rect) { throw new NotSupportedException(); }
        public bool SourceFile(string FileName, int Storing) { throw new NotSupportedException(); }
        public void RenameLinkedObject(string OldName, string NewName) { throw new NotSupportedException(); }
        public int DeleteBlock(int Index, int Range) { throw new NotSupportedException(); }
        public int AppendProperty(string Name, int ID, int DataType, enumRfTagCtrlType CtrlType, string Entries, int Flags, int Range) { throw new NotSupportedException(); }
        public int DeleteProperty(int Index, int Range) { throw new NotSupportedException(); }
        public void ClearAllBlocksStoredValues() { throw new NotSupportedException(); }
        public bool StoreBlocksValues(int Index) { throw new NotSupportedException(); }
        public bool RestoreBlocksValues(int Index) { throw new NotSupportedException(); }
        public string GetLinkedObjectInfo(object item, string format) { throw new NotSupportedException(); }
    }
}
