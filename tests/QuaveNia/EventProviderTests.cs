/*
 * Tests how adding and removing delegates on an RfTag event creates and drops sinks at the tag's
 * connection point. Each test gets a fresh tag holding one writable 4-byte ANSI block named
 * Serial. Point asks the tag, as an IConnectionPointContainer, for the connection point of the
 * IIRfTagEvent interface and casts it to TagConnectionPoint, so the tests can read its Sinks,
 * keyed by cookie number. Serial and Lot are handlers that always answer a fixed value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using QuaveNia;
using QuaveNiaStub;
using Xunit;

namespace Tests
{
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the tag and the recorded item never carry
        /// over.
        /// </summary>
        readonly RfTag tag = new TagFactory().GetNew(enumRfTagID.rftagEpc);
        object item;

        public EventProviderTests()
        {
            tag.AppendBlock("Serial", 4, enumRfTagBlockAttribute.rftagBlockWrite, enumRfTagBlockDataType.rftagBlockAnsi, 0);
        }

        TagConnectionPoint Point
        {
            get
            {
                IConnectionPoint point;
                Guid events = typeof(IIRfTagEvent).GUID;
                ((IConnectionPointContainer)tag).FindConnectionPoint(ref events, out point);
                return (TagConnectionPoint)point;
            }
        }

        bool Serial(object item, ref object Value)
        {
            this.item = item;
            Value = "AB";
            return true;
        }

        bool Lot(object item, ref object Value)
        {
            Value = "CD";
            return true;
        }

        string Block()
        {
            string hexa = null;
            tag.GetBlock(0).ReadHexa(ref hexa);
            return hexa;
        }

        [Fact]
        public void AnAddedHandlerGetsTheCallbackAndItsValueReachesTheCaller()
        {
            tag.GetDataSourceValue += Serial;
            // The update asks the handler for the Serial block's value and writes the answer into
            // that block.
            tag.UpdateData(1);

            Assert.Equal("Serial", item);
            // "AB" is stored as the ANSI bytes 0x41 and 0x42, and two zero bytes fill the rest of
            // the 4-byte block.
            Assert.Equal("41420000", Block());
        }

        [Fact]
        public void ASinkAnswersNullOrFalseForCallbacksWithoutHandler()
        {
            tag.GetDataSourceValue += Serial;
            // A single handler gives exactly one sink.
            IIRfTagEvent sink = Point.Sinks.Values.Single();
            object value = "kept";

            Assert.Null(sink.GetDataSourceDesc("Serial", "x"));
            Assert.Null(sink.GetSystemInfo(1, "x"));
            Assert.False(sink.SetDataSourceValue("Serial", "v"));
            Assert.False(sink.SetError(enumErrorCode.rftagErrBlockData, "Serial", ref value));
            // A sink without a handler leaves the ref argument as it was.
            Assert.Equal("kept", value);
        }

        [Fact]
        public void AddingOneHandlerTwiceMakesTwoSinks()
        {
            tag.GetDataSourceValue += Serial;
            tag.GetDataSourceValue += Serial;

            // Every += adds its own sink under the next cookie, even for the same delegate.
            Assert.Equal(new[] { 1, 2 }, Point.Sinks.Keys);
        }

        [Fact]
        public void ARemoveTakesOutOnlyTheFirstMatchingSink()
        {
            tag.GetDataSourceValue += Serial;
            tag.GetDataSourceValue += Lot;
            tag.GetDataSourceValue += Serial;
            tag.GetDataSourceValue -= Serial;

            // The first Serial sink, cookie 1, is dropped; Lot (2) and the second Serial (3)
            // remain.
            Assert.Equal(new[] { 2, 3 }, Point.Sinks.Keys);
        }

        [Fact]
        public void RemovingAnUnknownHandlerChangesNothing()
        {
            tag.GetDataSourceValue -= Serial;
            tag.GetDataSourceValue += Serial;
            tag.GetDataSourceValue -= Lot;
            tag.GetSystemInfo -= (group, format) => null;

            // Neither removal of an unknown handler used up a cookie, so the one added sink still
            // gets 1.
            Assert.Equal(new[] { 1 }, Point.Sinks.Keys);
        }
    }
}
