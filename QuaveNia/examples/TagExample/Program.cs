/*
 * A tag from the factory, one block written and read in hexadecimal, then a data source handler
 * added through the tag's events, whose value UpdateData stores in the block. The factory is the
 * stand-in of the native component (stubs/QuaveNia).
 */
using System;
using QuaveNia;

namespace TagExample
{
    class Program
    {
        static bool Serial(object item, ref object Value)
        {
            Value = "SN-0042";
            return true;
        }

        static bool Lot(object item, ref object Value)
        {
            Value = "LOT-7";
            return true;
        }

        static void Main()
        {
            RfTags factory = new QuaveNiaStub.TagFactory();
            RfTag tag = factory.GetNew(enumRfTagID.rftagICode);
            int index = tag.AppendBlock("Serial", 8, enumRfTagBlockAttribute.rftagBlockWrite, enumRfTagBlockDataType.rftagBlockHexa, 0);
            RfTagBlock block = tag.GetBlock(index);
            Console.WriteLine("tag " + factory.GetName(enumRfTagID.rftagICode) + ", block " + index);

            string hexa = null;
            block.WriteHexa("CAFE0102");
            block.ReadHexa(ref hexa);
            Console.WriteLine("written and read: " + hexa);

            tag.GetDataSourceValue += Serial;
            tag.UpdateData(1);
            block.ReadHexa(ref hexa);
            Console.WriteLine("after UpdateData: " + hexa);

            tag.GetDataSourceValue += Lot;
            tag.GetDataSourceValue -= Serial;
            tag.UpdateData(1);
            block.ReadHexa(ref hexa);
            Console.WriteLine("after a second handler, the first removed: " + hexa);
        }
    }
}
