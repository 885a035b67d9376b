/*
 * Tests the Dravenex helpers, one fact per helper, each building its own objects through the
 * public surface. The XML facts write values, save them to a temporary file and load them into a
 * second XmlDesigner, so each typed getter is checked against what a setter stored. The wait bar
 * fact reaches a private timer by reflection and pumps messages so it can see which thread the
 * timer's handler runs on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Dravenex.Util;
using Dravenex.Windows.Forms;
using Xunit;

namespace Tests
{
	public class UtilTests
	{
		[Fact]
		public void XmlDesignerSetsGetsSavesAndLoadsTypedValues()
		{
			XmlDesigner xml=new XmlDesigner();
			// Load returns true on well-formed text; COUNT already holds 3 here, so reading 42
			// after the reload shows SetValue replaced the existing element's value.
			Assert.True(xml.Load("<DOC name='doc'><COUNT>3</COUNT></DOC>"));
			XmlNode root=xml.Query("//DOC");

			xml.SetValue(root,"COUNT",42);
			xml.SetValue(root,"READY",(object)true);
			xml.SetValue(root,"RATE",(object)2.5);
			xml.SetValue(root,"COLOR",Color.FromArgb(10,20,30));
			xml.SetValue(xml.AppendChild(root,"NOTE"),(object)"<b> & c",true);
			xml.SetAttribute(root,"size",7);
			// GetTempFileName creates an empty file, which SaveToFile then overwrites.
			string path=Path.GetTempFileName();
			Assert.True(xml.SaveToFile(path));

			XmlDesigner again=new XmlDesigner();
			Assert.True(again.LoadFromFile(path));
			// The file can go at once because every read below works on the loaded document in
			// memory.
			File.Delete(path);
			root=again.Query("//DOC");
			Assert.Equal(42,again.GetInt(root,"COUNT",0));
			Assert.True(again.GetBool(root,"READY",false));
			Assert.Equal(2.5,again.GetDouble(root,"RATE",0));
			// Colours are compared through ToArgb because Color equality also weighs the name and
			// known-colour state, not only the four channels.
			Assert.Equal(Color.FromArgb(10,20,30).ToArgb(),again.GetColor(root,"COLOR",Color.Empty).ToArgb());
			Assert.Equal("<b> & c",again.GetString(root,"NOTE",null));
			Assert.Equal(XmlNodeType.CDATA,again.GetChild(root,"NOTE").FirstChild.NodeType);
			Assert.Equal(7,again.GetAttributeInt(root,"size"));
			Assert.Equal("doc",again.GetAttributeString(root,"name"));
		}

		[Fact]
		public void XmlDesignerKeepsOneDeclarationAndWritesTextOverCdata()
		{
			// The encoding set later through the property wins: appending the first element still
			// yields a single declaration, with utf-8 in it.
			XmlDesigner xml=new XmlDesigner(Encoding.ASCII);
			xml.Encoding=Encoding.UTF8;
			// The document itself is passed as the parent, so DOC becomes the document element.
			xml.AppendChild(xml,"DOC");
			Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?><DOC />",xml.OuterXml);

			xml.Load("<DOC><NOTE><![CDATA[a]]></NOTE></DOC>");
			// Changing the encoding after Load rewrites the one existing declaration to us-ascii
			// rather than adding a second one.
			xml.Encoding=Encoding.ASCII;
			xml.SetValue(xml.Query("//NOTE"),(object)"b",false);
			Assert.Equal("<?xml version=\"1.0\" encoding=\"us-ascii\"?><DOC><NOTE>b</NOTE></DOC>",xml.OuterXml);
		}

		[Fact]
		public void XmlDesignerFallsBackToDefaultsAndReportsErrors()
		{
			XmlDesigner xml=new XmlDesigner();
			Assert.False(xml.Load("<DOC>"));
			Assert.NotNull(xml.LastError);
			// A random name in the temp folder does not exist, so LoadFromFile is expected to
			// return false rather than throw.
			Assert.False(xml.LoadFromFile(Path.Combine(Path.GetTempPath(),Path.GetRandomFileName())));

			xml.Load("<DOC><NAME>x</NAME></DOC>");
			XmlNode root=xml.DocumentElement;
			Assert.Equal(5,xml.GetInt(root,"MISSING",5));
			Assert.Equal(9,xml.GetAttributeInt(root,"missing",9));
			// With no default given, a missing attribute reads as an empty string, not null.
			Assert.Equal("",xml.GetAttributeString(root,"missing"));

			// A null value deletes the child element instead of leaving it empty.
			xml.SetValue(root,"NAME",null);
			Assert.Null(xml.GetChild(root,"NAME"));
		}

		[Fact]
		public void GraphicTurnsAColourIntoTextAndBack()
		{
			Assert.Equal("Red",Graphic.ColorName(Color.Red));
			Assert.Equal(Color.Red,Graphic.ConvertToColor("Red"));
			Color color=Color.FromArgb(10,20,30);
			Assert.Equal("10; 20; 30",Graphic.ColorName(color));
			Assert.Equal(color.ToArgb(),Graphic.ConvertToColor(Graphic.ColorName(color)).ToArgb());
			Assert.Equal(color.ToArgb(),Graphic.ConvertToColor("10,20,30").ToArgb());
			Assert.Equal(Color.Empty,Graphic.ConvertToColor(""));
			// Both an empty string and null come back as Color.Empty.
			Assert.Equal(Color.Empty,Graphic.ConvertToColor((object)null));
		}

		[Fact]
		public void GraphicChangesOneColourOfABitmap()
		{
			using (Bitmap bitmap=new Bitmap(2,1))
			{
				bitmap.SetPixel(0,0,Color.Red);
				bitmap.SetPixel(1,0,Color.Green);
				// ChangeColor returns a new bitmap, so both images are disposed separately.
				using (Bitmap changed=Graphic.ChangeColor(bitmap,Color.Red,Color.Blue))
				{
					Assert.Equal(Color.Blue.ToArgb(),changed.GetPixel(0,0).ToArgb());
					Assert.Equal(Color.Green.ToArgb(),changed.GetPixel(1,0).ToArgb());
				}
			}
		}

		[Fact]
		public void HashTableKeepsValuesByKeyAndByPositionAndTellsEachChange()
		{
			HashTable table=new HashTable();
			List<string> events=new List<string>();
			table.AddElement+=(sender,e) => events.Add("add "+e.Index+" "+e.Key+" "+e.Value);
			table.SetElement+=(sender,e) => events.Add("set "+e.Index+" "+e.Key+" "+e.Value);
			table.RemoveElement+=(sender,e) => events.Add("remove "+e.Index+" "+e.Key+" "+e.Value);

			table.Add("a",1);
			// A new key through the indexer appends, giving index 1.
			table["b"]=2;
			table["a"]=3;
			// The integer indexer works by position: index 1 is key b, so this raises a set event
			// with key b and value 4.
			table[1]=4;
			Assert.Equal(3,table["a"]);
			Assert.Equal(4,table[1]);
			Assert.Equal("b",table.GetKey(1));
			// An out-of-range position and an unknown key both read as null instead of throwing.
			Assert.Null(table[5]);
			Assert.Null(table["z"]);

			// Removing a at index 0 reports its last value 3 and leaves b alone at the front.
			table.Remove("a");
			Assert.Equal(new object[] { "b" },table.Keys);
			Assert.Equal(new[] { "add 0 a 1","add 1 b 2","set 0 a 3","set 1 b 4","remove 0 a 3" },events);
		}

		[Fact]
		public void DbTypeEnumGivesTheTypeOfEachCode()
		{
			Assert.Equal(typeof(byte),DbTypeEnum.GetType(DbTypeEnum.UnsignedByte));
			Assert.Equal(typeof(string),DbTypeEnum.GetType(DbTypeEnum.Bstr));
			Assert.Equal(typeof(long),DbTypeEnum.GetType(DbTypeEnum.Int64));
			// The Empty code maps to DBNull.
			Assert.Equal(typeof(DBNull),DbTypeEnum.GetType(DbTypeEnum.Empty));
		}

		[Fact]
		public void CryptDecryptsWhatItEncrypted()
		{
			// DES takes an 8-byte key and an 8-byte initialisation vector.
			byte[] key=Encoding.ASCII.GetBytes("8bytekey"),vector=Encoding.ASCII.GetBytes("vector01");
			// The accented character makes the round trip depend on the text encoding used around
			// the cipher.
			string secret=Crypt.EncryptUsingDES(key,vector,"Bonjour à tous");

			Assert.NotEqual("Bonjour à tous",secret);
			Assert.Equal("Bonjour à tous",Crypt.DecryptUsingDES(key,vector,secret));
		}

		[Fact]
		public void TheWaitBarMovesOnTheThreadOfItsWindow()
		{
			using (WaitBar wait=new WaitBar())
			{
				// The handler is attached to the private timer field itself, so it records the
				// thread each tick actually runs on.
				System.Timers.Timer timer=(System.Timers.Timer)typeof(WaitBar).GetField("timer",BindingFlags.Instance|BindingFlags.NonPublic).GetValue(wait);
				int thread=0;
				timer.Elapsed+=(sender,e) => thread=Thread.CurrentThread.ManagedThreadId;
				wait.Show();
				// Waits up to 50 steps of 10 ms, pumping messages with DoEvents each time, and
				// stops early once a tick has been recorded; if none arrives, thread stays 0 and
				// the assertion fails.
				for (int i=0;i<50 && thread==0;i++)
				{
					Thread.Sleep(10);
					Application.DoEvents();
				}
				Assert.Equal(Thread.CurrentThread.ManagedThreadId,thread);
			}
		}

		[Fact]
		public void ResMgrTurnsEachCrlfMarkerIntoALineBreak()
		{
			// Strings are looked up in the Tests.Strings resources embedded in this test assembly.
			ResMgr strings=new ResMgr("Tests.Strings",typeof(UtilTests).Assembly);

			Assert.Equal("one\r\ntwo\r\n",strings.GetString("Lines"));
			// An unknown name gives null rather than throwing.
			Assert.Null(strings.GetString("Missing"));
		}

		[Fact]
		public void ApplicationNameIsTheProgramFileWithoutPathOrExtension()
		{
			Assert.Equal(Path.GetFileNameWithoutExtension(Application.ExecutablePath),Sys.ApplicationName);
		}
	}
}
