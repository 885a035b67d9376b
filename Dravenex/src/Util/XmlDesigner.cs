namespace Dravenex.Util
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Text;
	using System.Drawing;

	/// <summary>
	/// Defines an XmlDocument class with enhanced helper methods.
	/// </summary>
	/// <remarks>
	/// <para>XmlDesigner is based on System.Xml.XmlDocument and makes it easier to use.</para>
	/// </remarks>
	/// 
	/// <example> 
	/// <para>Here is an example of how our generic class could be used</para> 
	/// <code>
	/// XmlDesigner doc = new XmlDesigner();
	///
	/// if ( doc.LoadFromFile( "doc.xml" ) == false )
	/// {	
	/// 	return;
	/// }
	/// 
	/// XmlNode root = doc.Query( "//DOC" );
	/// 
	/// if ( root == null )
	/// {
	/// 	return;
	/// }
	/// 
	/// int data = doc.GetAttributeInt( root, "data" );
	/// string name = doc.GetAttributeString( root, "name" );
	/// 
	/// XmlNode newNode = doc.AppendChild( root, "NEW_NODE" );
	/// 
	/// doc.SetAttribute( newNode, "type", "NEW TYPE" );
	/// doc.SetAttribute( newNode, "attr1", data * 2 );
	/// doc.SetValue( newNode, "[DATA]" );
	/// 
	/// doc.SaveToFile( "NEWdoc.xml" );
	/// </code>
	/// 
	///	<para class="Definition">And the output may be:</para>
	/// 
	/// <code> 
	/// &lt;?xml version="1.0" encoding="ISO-8859-1"?&gt;
	/// &lt;DOC data="100" name="my new doc"&gt;
	///    &lt;NEW_NODE type="NEW TYPE" attr1="200"&gt;[DATA]&lt;/NEW_NODE&gt;
	/// &lt;/DOC&gt;;
	/// </code>
	/// </example> 
	/// <version>01-01-2003</version> 
	public class XmlDesigner : XmlDocument
	{
		#region Private Fields 

			private Encoding		encoding ;
			private string			version ;
			
			private string			lastError; 
		
		#endregion 
		#region Public Accessor Fields 

			/// <value>Get or set the Encoding attribute also set in the Xml.</value>

			public Encoding	Encoding
			{
				get { return encoding; }
				set 
				{	
					encoding = value;
					setEncoding();
				}
			}

			/// <value>Get or set the Version attribute also set in the Xml.</value>

			public string Version
			{
				get { return version; }
				set 
				{	
					version = value;
					setEncoding();
				}
			}

			/// <value>Get the last error occured while loading a file or string.</value>

			public string LastError
			{
				get { return lastError; }
			}

		#endregion 
		#region Public Path Definition 

			/// <summary>
			/// Initializes a new instance of the <see cref="XmlDesigner"/> class. 
			/// </summary>
			/// <remarks>
			///	Default encoding is UTF-8, version is 1.0 .
			/// <para class="Definition">Example:</para>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// </code>
			/// </remarks>
			public XmlDesigner ()
			{
				encoding = System.Text.Encoding.UTF8;
				version = "1.0";
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="XmlDesigner"/> class with custom Encoding.
			/// </summary>
			/// <remarks>Default Version is 1.0.
			/// <para class="Definition">Example:</para>
			/// <code>XmlDesigner xml = new XmlDesigner( System.Text.Encoding.ASCII);
			/// </code>
			/// </remarks>
			/// <param name="encoding">Encoding type</param>
			public XmlDesigner(Encoding encoding)
			{
				this.encoding = encoding;
				this.version = "1.0";
				setEncoding();
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="XmlDesigner"/> class with custom encoding and version.
			/// </summary>
			/// <param name="encoding">Encoding type</param>
			/// <param name="version">Xml version</param>
			public XmlDesigner(Encoding encoding, string version)
			{
				this.encoding = encoding;
				this.version = version;
				setEncoding();
			}

		#endregion 
		#region Private Path Definition 

			/// <summary>
			/// Set the encoding of the XML.
			/// </summary>
			 private void setEncoding()
			{
				XmlNode node = GetChild(this, XmlNodeType.XmlDeclaration);
				if (node==null)
				{
					node = CreateXmlDeclaration("1.0", encoding.WebName, null);
					InsertBefore(node, FirstChild);
				}
				else 
				{ 
					node.Value = "version=\"" + version + "\" encoding=\"" + encoding.WebName + "\"";
				}
			}

		#endregion		
		#region Load, Save

			/// <summary>
			/// Loads the XmlDocument from a xml string.
			/// </summary>
			/// <remarks>
			/// This method is used instead of LoadXml() of XmlDocument.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// if (xml.Load("&lt;root type='exampleType'&gt;exampleValue&lt;/root&gt;"))
			/// {
			///		xml.SaveToFile("c:\\example.xml");
			///	}
			///	</code>
			/// </remarks>
			/// <param name="xml">A Xml to load</param>
			/// <returns>True if Xml was correctly loaded. If Xml is corrupted or empty, 
			/// the method returns false and the last error is set.</returns>

			public bool Load(string xml)
			{
				try 
				{
					StringReader reader = new StringReader(xml);
					Load(reader);
				}
				catch (Exception e)
				{
					lastError = e.Message;
					return false;
				}
				
				return true;
			}

			/// <summary>
			/// Loads the file contents.
			/// </summary>
			///	<remarks>
			/// This method is used instead of Load() of XmlDocument.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// if (xml.LoadFromFile("examples.xml"))
			/// {
			///		System.Console.WriteLine(xml.GetValue(xml.DocumentElement));
			///	}
			///	</code>
			/// </remarks>
			/// <param name="path">A file path (c:\example.xml).</param>
			/// <returns>True if Xml was correctly loaded. If the file does not exist, or Xml is corrupted or empty, 
			/// the method returns false.</returns>

			public bool LoadFromFile(string path)
			{
				bool success;
				if (File.Exists(path))
				{
					try
					{
						base.Load(path);
						success = true;
					}
					catch (Exception e)
					{
						lastError = e.Message;
						success = false;
					}
				}
				else return false;
			
				return success;
			}

			/// <summary>
			/// Saves the file contents.
			/// </summary>
			///	<remarks>
			/// This method is used instead of Save() of XmlDocument.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// if (xml.SaveToFile("examples.xml"))
			/// {
			///		System.Console.WriteLine(xml.GetValue(xml.DocumentElement));
			///	}
			///	</code>
			/// </remarks>
			/// <param name="path">A url (c:\example.xml).</param>
			/// <returns>True if Xml was correctly saved.</returns>
			public bool SaveToFile(string path)
			{
				bool success = false;
				try
				{
					base.Save(path);
					success = true;
				}
				catch (Exception e)
				{
					lastError = e.Message;
				}
			
				return success;
			}

			/// <summary>
			/// Queries the Xml to retrieve the first node found.
			/// </summary>
			/// <remarks>
			/// Short for SelectSingleNode.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode model = xml.Query("//TEMPLATE[@type='label']");
			/// 
			/// XmlDesigner newSample = new XmlDesigner();
			/// 
			/// newSample.Load("&lt;root type='exampleType'&gt;exampleValue&lt;/root&gt;");
			/// 
			/// XmlNode node = xml.AppendChild(model, "sample");
			///	xml.SetValue(node, newSample.SelectSingleNode("//root").InnerText);	
			///
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="xpath">The selection XPath string.</param>
			/// <returns>An XmlNode or null.</returns>
			public XmlNode Query(string xpath)
			{
				return this.SelectSingleNode(xpath);
			}

			/// <summary>
			/// Selects a list of nodes matching the XPath expression.
			/// </summary>
			/// <remarks>
			/// Short for SelectNodes.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNodeList modelList = xml.Path("//TEMPLATE");
			///	</code>
			/// </remarks>
			/// <param name="xpath">The XPath expression.</param>
			/// <returns>An XmlNodeList containing a collection of nodes
			///	matching the XPath query.</returns>
		
			public XmlNodeList Path(string xpath)
			{
				return this.SelectNodes(xpath);
			}
		#endregion
		#region AppendChild, SetValue, SetAttribute	
						
			/// <summary>
			/// Creates and appends a node to a parent node.
			/// </summary>
			///	<remarks>
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode model = xml.Query("//TEMPLATE[@type='label']");
			///	
			/// XmlNode node = xml.AppendChild(model, "newNode", XmlNodeType.Element);
			///	</code>
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The new node name</param>
			/// <param name="type">The node type</param>
			/// <returns>The created node or null if parent node is blank.</returns>
			
			public XmlNode AppendChild(XmlNode source, string name, XmlNodeType type)
			{
				if (source == null) return null;
				XmlNode childNode = CreateNode(type, name, "");
				source.AppendChild(childNode);

				return childNode;
			}

			
			/// <summary>
			/// Creates and appends an element node to a parent node.
			/// </summary>
			///	<remarks>
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode model = xml.Query("//TEMPLATE[@type='label']");
			/// XmlNode node = xml.AppendChild(model, "newNode");
			///	</code>
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The new node name</param>
			/// <returns>The created node or null if parent node is blank.</returns>
		
			public XmlNode AppendChild(XmlNode source, string name)
			{
				if (source == null) return null;
				XmlNode childNode = CreateNode(XmlNodeType.Element, name, "");
				source.AppendChild(childNode);
				return childNode;
			}

			
			/// <summary>
			/// Creates and appends a node to a parent node.
			/// </summary>
			///	<remarks>
			///	Should be used with a document created with a namespace, else it is similar to <see cref="AppendChild(XmlNode, string, XmlNodeType)"/>.
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode ele = xml.Query("//FIELD[@name='DATABASE']");
			/// XmlNode node = xml.AppendChild(ele, "table", nsOpen, XmlNodeType.Element);
			///	</code>
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The new node name</param>
			/// <param name="nameSpace">The created node namespace.</param>
			/// <param name="type">The node type</param>
			/// <returns>The created node or null if parent node is blank.</returns>
		
			public XmlNode AppendChild(XmlNode source, string name, string nameSpace, XmlNodeType type)
			{
				if (source == null) return null;
				XmlNode childNode = CreateNode(type, name, nameSpace);
				source.AppendChild(childNode);

				return childNode;
			}			

			/// <summary>
			/// Sets the value of an XmlNode.
			/// </summary>
			///	<remarks>
			/// If value is null, the node is removed from its parent.
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			/// xml.SetValue(temp, "newValue");
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">A node with NodeType = Value</param>
			/// <param name="value">The new value (<see cref="System.Object.ToString">ToString</see> will be applied 
			/// to the object).</param>
			/// <returns>An XmlNode instance.</returns>
			/// <seealso cref="SetValue(XmlNode, string, object)"> SetValue(XmlNode, string, object) </seealso>
			public XmlNode SetValue(XmlNode source, object value)
			{
				if (source == null) return null;
				if (value == null)
				{
					if (source.ParentNode != null)
					{
						source.ParentNode.RemoveChild(source);
					}
					return source;
				}
				XmlNode textNode = null;
				if (source is XmlElement)
				{ 
					foreach (XmlNode node in source.ChildNodes)
					{
						if (node is XmlCDataSection)
						{
							node.Value = value.ToString();
							return node;
						}
					}
	
					textNode = GetChild(source, XmlNodeType.Text, true);
				}
				else textNode = source;

				textNode.Value = value.ToString();

				return textNode;
			}
			#if NETCF
			#else
			/// <summary>
			/// Sets the value of an XmlNode.
			/// </summary>
			///	<remarks>
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			/// xml.SetValue(temp, Color.Blue);
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">A node with NodeType = Value</param>
			/// <param name="value">The color value</param>
			/// <returns>An XmlNode instance.</returns>
			public XmlNode SetValue(XmlNode source, Color value)
			{
				return SetValue(source, Graphic.ColorName(value));
			}
			#endif
			
			/// <summary>
			/// Sets the value of an XmlNode.
			/// </summary>
			///	<remarks>
			///	With cdata set to true, the value is written in a CDATA section, which is useful when the value
			/// contains special markup characters ('&amp;', '&lt;'...).
			/// SetValue on an element node with a previously set CDATA section and cdata set to true updates that
			/// section and removes the text node; with cdata set to false, the CDATA section is removed and the value
			/// is written in a text node.
			/// SetValue on a node that is not an element returns null.
			///
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			/// xml.SetValue(temp, "This value is CDATA", true);
			/// xml.SaveToFile("examples.xml");
			///	</code>
			///
			/// for more information on CDATA usage, see <see ref="System.Xml.XmlNodeType">XmlNodeType</see>
			/// </remarks>
			/// <param name="source">A node with NodeType = Value</param>
			/// <param name="value">The new value (<see cref="System.Object.ToString">ToString</see> will be applied 
			/// to the object).</param>
			/// <param name="cdata">Set the inner text to CDATA section or not.</param>
			/// <returns>An XmlNode instance.</returns>
			/// <seealso cref="SetValue(XmlNode, object)"> SetValue(XmlNode, object) </seealso>
			/// <seealso cref="SetValue(XmlNode, string, object, bool)"> SetValue(XmlNode, string, object, bool) </seealso>
			public XmlNode SetValue(XmlNode source, object value, bool cdata)
			{
				if (source == null) return null;
				if (value == null)
				{
					if (source.ParentNode != null)
					{
						source.ParentNode.RemoveChild(source);
					}
					return source;
				}
				if (source is XmlElement)
				{ 
					foreach (XmlNode node in source.ChildNodes)
					{
						if (node is XmlCDataSection)
						{
							if (cdata)
							{
								node.Value = value.ToString();
								for (int i = source.ChildNodes.Count - 1; i >= 0; i--)
								{
									XmlNode nodeText = source.ChildNodes[i];
									if (nodeText.NodeType == XmlNodeType.Text)
									{
										source.RemoveChild(nodeText);
									}
								}
							}
							else
							{
								source.RemoveChild(node);
								break;
							}

							return node;
						}
					}
	
					XmlNode newNode = null;
					if (cdata)
					{
						newNode = AppendChild(source, "", XmlNodeType.CDATA);
					}
					else
					{
						newNode = GetChild(source, XmlNodeType.Text, true);
					}
					newNode.Value = value.ToString();

					return newNode;
				}

				return null;
			}
			
			/// <summary>
			/// Sets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// See <see cref="SetValue(XmlNode, object, bool)"> overload version of this function</see> for more details.
			/// </remarks>
			/// <param name="source">A node with NodeType = Value</param>
			/// <param name="value">The color value.</param>
			/// <param name="cdata">Set the inner text to CDATA section or not.</param>
			/// <returns>An XmlNode instance.</returns>
			#if NETCF
			#else
			public XmlNode SetValue(XmlNode source, Color value, bool cdata)
			{
				return SetValue(source, (object)Graphic.ColorName(value), cdata);
			}
			#endif

			/// <summary>
			/// Sets the value of a child XmlNode of the one specified (create a created node if not).
			/// </summary>
			///	<remarks>
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			/// xml.SetValue(temp, "PARAM_A", "this a value for PARAM_A");
			/// xml.SetValue(temp, "PARAM_B", 100);
			/// xml.SetValue(temp, "PARAM_C", 'a');
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="value">The new value (<see cref="System.Object.ToString">ToString</see> will be applied 
			/// to the object).</param>
			/// <returns>An XmlNode instance.</returns>
			public XmlNode SetValue(XmlNode source, string name, object value)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.Name == name)
					{
						return SetValue(node, value);
					}
				}
				if (value != null)
				{
					XmlNode textNode = AppendChild(AppendChild(source, name, XmlNodeType.Element), "", XmlNodeType.Text);
					textNode.Value = value.ToString();
					return textNode;
				}
				return null;
			}
			#if NETCF
			#else
			/// <summary>
			/// Sets the value of a child XmlNode of the one specified (create a created node if not).
			/// </summary>
			///	<remarks>
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			/// xml.SetValue(temp, "PARAM_A", this.Parentcolor);
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="value">The color value.</param>
			/// <returns>An XmlNode instance.</returns>
			public XmlNode SetValue(XmlNode source, string name, Color value)
			{
				return SetValue(source, name, Graphic.ColorName(value));
			}
			#endif
			/// <summary>
			/// Sets the value of a child XmlNode of the one specified (create a created node if not).
			/// </summary>
			///	<remarks>
			/// See <see cref="SetValue(XmlNode, object, bool)"> overload version of this function</see> for more details.
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="value">The new value (<see cref="System.Object.ToString">ToString</see> will be applied 
			/// to the object).</param>
			/// <param name="cdata">Set the inner text to CDATA section or not.</param>
			/// <returns>An XmlNode instance.</returns>
			public XmlNode SetValue(XmlNode source, string name, object value, bool cdata)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.Name == name)
					{
						return SetValue(node, value, cdata);
					}
				}
				XmlNode newNode = null;
				if (value != null)
				{
					if (cdata)
					{
						newNode = AppendChild(AppendChild(source, name, XmlNodeType.Element), "", XmlNodeType.CDATA);
					}
					else
					{
						newNode = AppendChild(AppendChild(source, name, XmlNodeType.Element), "", XmlNodeType.Text);
					}
					newNode.Value = value.ToString();
				}
				return newNode;
			}
			#if NETCF
			#else
			/// <summary>
			/// Sets the value of a child XmlNode of the one specified (create a created node if not).
			/// </summary>
			///	<remarks>
			/// See <see cref="SetValue(XmlNode, object, bool)"> overload version of this function</see> for more details.
			/// </remarks>
			/// <param name="source">The parent node.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="value">The color value.</param>
			/// <param name="cdata">Set the inner text to CDATA section or not.</param>
			/// <returns>An XmlNode instance.</returns>
			public XmlNode SetValue(XmlNode source, string name, Color value, bool cdata)
			{
				return SetValue(source, name, Graphic.ColorName(value), cdata);
			}
			#endif

			/// <summary>
			/// Sets an attribute of an XmlNode instance, remove the attribute if value is null.
			/// </summary>
			///	<remarks>
			/// if value is <b>NULL</b> previous attribute is removed. If value is not <b>NULL</b> and the attribute does
			/// not already exist, it is created and added in the attribute collection.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	xml.SetAttribute(temp, "DPI", 120);
			/// xml.SetAttribute(temp, "ROTATE", 90);
			/// xml.SetAttribute(temp, "PROTECTED", true);
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The new attribute name to add to the node.</param>
			/// <param name="value">The value of the attribute (<see cref="object.ToString">ToString()</see> is applied
			/// to the object).</param>
			///	<seealso cref="SetAttribute(XmlNode, string, Color)">SetAttribute(XmlNode, string, Color)</seealso>
			/// <returns>An XmlAttribute instance.</returns>
			public XmlAttribute SetAttribute(XmlNode source, string name, object value)
			{
				XmlAttribute a = source.Attributes[name];
				if (value == null)
				{
					if (a != null)
					{
						source.Attributes.Remove(a);
					}
					return a;
				}
				if (a == null)
				{
					a = this.CreateAttribute(name);
					source.Attributes.Append(a);
				}
				a.Value = value.ToString();
				return a;
			}
			#if NETCF
			#else

			/// <summary>
			/// Sets an attribute of an XmlNode instance, remove the attribute if value is null.
			/// </summary>
			///	<remarks>
			/// If the attribute does not already exist, it is created and added in the attribute collection.
			/// 
			/// <p class="Definition">Example:</p>
			/// <code>
			/// XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	xml.SetAttribute(temp, "color", this.Parentcolor);
			/// xml.SaveToFile("examples.xml");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The new attribute name to add to the node.</param>
			/// <param name="value">The color value of the attribute.</param>
			///	<seealso cref="SetAttribute(XmlNode, string, object)">SetAttribute(XmlNode, string, object)</seealso>
			/// <returns>An XmlAttribute instance.</returns>
			public XmlAttribute SetAttribute(XmlNode source, string name, Color value)
			{
				return SetAttribute(source, name, Graphic.ColorName(value));
			}
			#endif
		#endregion
		#region Get, GetAttribute, GetChild, GetValue

			#region Attribute
			/// <summary>
			/// Gets an attribute value from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	
			///	if (xml.GetAttributeValue(temp, "exist") != null)
			///	{
			///		string name = xml.GetAttributeString(temp, "name");
			///	}
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or null if invalid attribute name.</returns>
			public object GetAttributeValue(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return null;
				}
				return attribute.Value;
			}
			#if NETCF
			#else
			/// <summary>
			/// Gets a color attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	Color color = xml.GetAttributeColor(temp, "color");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The color value.</returns>
			public Color GetAttributeColor(XmlNode source, string name)
			{
				object value = GetAttributeValue(source, name);
				return Graphic.ConvertToColor(value);
			}
			#endif
			/// <summary>
			/// Gets a string attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	if (xml.GetAttributeValue(temp, "exist") != null)
			///	{
			///		string name = xml.GetAttributeString(temp, "name");
			///	}
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute string value or empty string if invalid attribute name.</returns>
			public string GetAttributeString(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return "";
				}
				return attribute.Value;
			}
			/// <summary>
			/// Gets an integer attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	int dpi = xml.GetAttributeInt(temp, "DPI");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or 0 if invalid attribute name.</returns>
			public int GetAttributeInt(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return 0;
				}
				return Convert.ToInt32(attribute.Value);
			}
			/// <summary>
			/// Gets a long attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	long size = xml.GetAttributeLong(temp, "SIZE");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or 0 if invalid attribute name.</returns>
			public long GetAttributeLong(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return 0;
				}
				return Convert.ToInt64(attribute.Value);
			}
			/// <summary>
			/// Gets a float attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	float dpi = xml.GetAttributeFloat(temp, "DPI");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or 0 if invalid attribute name.</returns>
			public float GetAttributeFloat(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return 0;
				}
				return Convert.ToSingle(attribute.Value);
			}
			/// <summary>
			/// Gets a double attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	double dpi = xml.GetAttributeDouble(temp, "DPI");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or 0 if invalid attribute name.</returns>
			public double GetAttributeDouble(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return 0;
				}
				return Convert.ToDouble(attribute.Value);
			}
			/// <summary>
			/// Gets a decimal attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	decimal dpi = xml.GetAttributeDecimal(temp, "DPI");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or 0 if invalid attribute name.</returns>
			public decimal GetAttributeDecimal(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return decimal.Zero;
				}
				return Convert.ToDecimal(attribute.Value);
			}
			/// <summary>
			/// Gets a DATE-TIME attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	DateTime created = xml.GetAttributeDateTime(temp, "CREATED");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or DateTime.MinValue if invalid attribute name.</returns>
			public DateTime GetAttributeDateTime(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return DateTime.MinValue;
				}
				return Convert.ToDateTime(attribute.Value);
			}
			/// <summary>
			/// Gets a boolean attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	bool locked = xml.GetAttributeBool(temp, "PROTECTED");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <returns>The attribute value or false if invalid attribute name.</returns>
			public bool GetAttributeBool(XmlNode source, string name)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return false;
				}
				return Convert.ToBoolean(attribute.Value);
			}
			#endregion
			#region Attribute with default value
			/// <summary>
			/// Gets an attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	object dpi = xml.GetAttributeValue(temp, "DPI", 300);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public object GetAttributeValue(XmlNode source, string name, object defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return attribute.Value;
			}
			#if NETCF
			#else
			/// <summary>
			/// Gets a color attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	Color color = xml.GetAttributeColor(temp, "color", Color.Black);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The color value.</returns>
			public Color GetAttributeColor(XmlNode source, string name, Color defaultValue)
			{
				object value = GetAttributeValue(source, name, defaultValue);
				return Graphic.ConvertToColor(value);
			}
			#endif
			/// <summary>
			/// Gets a string attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	string name = xml.GetAttributeString(temp, "name", "unnamed");
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute string value or defaultValue if invalid attribute name.</returns>
			public string GetAttributeString(XmlNode source, string name, string defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return attribute.Value;
			}
			/// <summary>
			/// Gets an integer attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	int dpi = xml.GetAttributeInt(temp, "DPI", 300);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public int GetAttributeInt(XmlNode source, string name, int defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToInt32(attribute.Value);
			}
			/// <summary>
			/// Gets a long attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	long size = xml.GetAttributeLong(temp, "SIZE", 0);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public long GetAttributeLong(XmlNode source, string name, long defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToInt64(attribute.Value);
			}
			/// <summary>
			/// Gets a float attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	float dpi = xml.GetAttributeFloat(temp, "DPI", 300f);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public float GetAttributeFloat(XmlNode source, string name, float defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToSingle(attribute.Value);
			}
			/// <summary>
			/// Gets a double attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	double dpi = xml.GetAttributeDouble(temp, "DPI", 300d);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public double GetAttributeDouble(XmlNode source, string name, double defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToDouble(attribute.Value);
			}
			/// <summary>
			/// Gets a decimal attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	decimal dpi = xml.GetAttributeDecimal(temp, "DPI", 300m);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public decimal GetAttributeDecimal(XmlNode source, string name, decimal defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToDecimal(attribute.Value);
			}
			/// <summary>
			/// Gets a DATE-TIME attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	DateTime created = xml.GetAttributeDateTime(temp, "CREATED", DateTime.Now);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public DateTime GetAttributeDateTime(XmlNode source, string name, DateTime defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToDateTime(attribute.Value);
			}
			/// <summary>
			/// Gets a boolean attribute from an XmlNode of a specified attribute name.
			/// </summary>
			///	<remarks>
			///	<p class="Definition">Example:</p>
			///	<code>
			///	XmlDesigner xml = new XmlDesigner();
			/// xml.LoadFromFile("examples.xml");
			/// XmlNode temp = xml.Query("//TEMPLATE[@type='label']");
			///	bool locked = xml.GetAttributeBool(temp, "PROTECTED", false);
			///	</code>
			/// </remarks>
			/// <param name="source">The XmlNode parent instance.</param>
			/// <param name="name">The name of the attribute to get.</param>
			/// <param name="defaultValue">The default value if no attribute.</param>
			/// <returns>The attribute value or defaultValue if invalid attribute name.</returns>
			public bool GetAttributeBool(XmlNode source, string name, bool defaultValue)
			{
				XmlAttribute attribute = source.Attributes[name, ""];
				if (attribute == null)
				{
					return defaultValue;
				}
				return Convert.ToBoolean(attribute.Value);
			}
			#endregion
			#region Child nodes

			/// <summary>
			/// Gets the child XmlNode of the one specified.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <returns>The XmlNode child instance.</returns>
			public XmlNode GetChild(XmlNode source, string name)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.Name == name)
					{
						return node;
					}
				}
				return null;
			}

			/// <summary>
			/// Gets the child XmlNode of the one specified.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="create">If no child are found, an empty element node is created (instead of returning null).</param>
			/// <returns>The XmlNode child instance.</returns>
			public XmlNode GetChild(XmlNode source, string name, bool create)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.Name == name)
					{
						return node;
					}
				}
				if (create)
				{
					 return AppendChild(source, name);
				}
				return null;
			}

			/// <summary>
			/// Gets the child XmlNode of the one specified and of the specified Type.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the type.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="type">The child node type.</param>
			/// <returns>The XmlNode child instance.</returns>
			public XmlNode GetChild(XmlNode source, XmlNodeType type)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.NodeType == type)
					{
						return node;
					}
				}
				return null;
			}

			/// <summary>
			/// Gets the child XmlNode of the one specified and of the specified Type.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the type.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="type">The child node type.</param>
			/// <param name="create">If true, the node is created if no child are found (instead of returning null).</param>
			/// <returns>The XmlNode child instance.</returns>
			public XmlNode GetChild(XmlNode source, XmlNodeType type, bool create)
			{
				if (source == null) return null;
				foreach (XmlNode node in source.ChildNodes)
				{
					if (node.NodeType == type)
					{
						return node;
					}
				}
				if (create)
				{
					 return AppendChild(source, "", type);
				}
				return null;
			}

			#endregion

			#region Value
			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The XmlNode Value object.</returns>
			public object GetValue(XmlNode source)
			{
				if (source == null) return null;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						return child.Value;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						return child.Value;
					}
				}
				return null;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The XmlNode Value object.</returns>
			public object GetValue(XmlNode source, object defaultValue)
			{
				object val = defaultValue;
				if (source == null) return defaultValue;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						if (child.Value != null)
						{
							val = child.Value;
						}
						return val;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						if (child.Value != null)
						{
							val = child.Value;
						}
						return val;
					}
				}
				return val;
			}

			/// <summary>
			/// Gets the value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The XmlNode Value object.</returns>
			/// 
			public object GetValue(XmlNode source, string name, object defaultValue)
			{
				XmlNode node = GetChild(source, name);
				if (node != null)
				{
					return GetValue(node, defaultValue);
				}
				return defaultValue;
			}
			#endregion
			#region Value as specific type
			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The XmlNode Value object.</returns>
			public int GetInt(XmlNode source)
			{
				if (source == null) return 0;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						return Convert.ToInt32(child.Value);
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						return Convert.ToInt32(child.Value);
					}
				}
				return 0;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The XmlNode Value object.</returns>
			public int GetInt(XmlNode source, int defaultValue)
			{
				int val = defaultValue;
				if (source == null) return defaultValue;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						if (child.Value != null)
						{
							val = Convert.ToInt32(child.Value);
						}
						return val;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						if (child.Value != null)
						{
							val = Convert.ToInt32(child.Value);
						}
						return val;
					}
				}
				return val;
			}

			/// <summary>
			/// Gets the value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The XmlNode Value object.</returns>
			/// 
			public int GetInt(XmlNode source, string name, int defaultValue)
			{
				XmlNode node = GetChild(source, name);
				if (node != null)
				{
					return GetInt(node, defaultValue);
				}
				return defaultValue;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The XmlNode Value object.</returns>
			public bool GetBool(XmlNode source)
			{
				if (source == null) return false;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						return Convert.ToBoolean(child.Value);
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						return Convert.ToBoolean(child.Value);
					}
				}
				return false;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The XmlNode Value object.</returns>
			public bool GetBool(XmlNode source, bool defaultValue)
			{
				bool val = defaultValue;
				if (source == null) return defaultValue;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						if (child.Value != null)
						{
							val = Convert.ToBoolean(child.Value);
						}
						return val;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						if (child.Value != null)
						{
							val = Convert.ToBoolean(child.Value);
						}
						return val;
					}
				}
				return val;
			}

			/// <summary>
			/// Gets the value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The XmlNode Value object.</returns>
			/// 
			public bool GetBool(XmlNode source, string name, bool defaultValue)
			{
				XmlNode node = GetChild(source, name);
				if (node != null)
				{
					return GetBool(node, defaultValue);
				}
				return defaultValue;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The XmlNode Value object.</returns>
			public double GetDouble(XmlNode source)
			{
				if (source == null) return 0;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						return Convert.ToDouble(child.Value);
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						return Convert.ToDouble(child.Value);
					}
				}
				return 0;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The XmlNode Value object.</returns>
			public double GetDouble(XmlNode source, double defaultValue)
			{
				double val = defaultValue;
				if (source == null) return defaultValue;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						if (child.Value != null)
						{
							val = Convert.ToDouble(child.Value);
						}
						return val;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						if (child.Value != null)
						{
							val = Convert.ToDouble(child.Value);
						}
						return val;
					}
				}
				return val;
			}

			/// <summary>
			/// Gets the value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The XmlNode Value object.</returns>
			/// 
			public double GetDouble(XmlNode source, string name, double defaultValue)
			{
				XmlNode node = GetChild(source, name);
				if (node != null)
				{
					return GetDouble(node, defaultValue);
				}
				return defaultValue;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The XmlNode Value object.</returns>
			public string GetString(XmlNode source)
			{
				if (source == null) return null;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						return child.Value;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						return child.Value;
					}
				}
				return null;
			}

			/// <summary>
			/// Gets the value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The XmlNode Value object.</returns>
			public string GetString(XmlNode source, string defaultValue)
			{
				string val = defaultValue;
				if (source == null) return defaultValue;
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a CDATA child node first
					if (child.NodeType == XmlNodeType.CDATA)
					{
						if (child.Value != null)
						{
							val = child.Value;
						}
						return val;
					}
				}
				foreach (XmlNode child in source.ChildNodes)
				{
					// Test if element has a text child node, use this value instead
					if (child.NodeType == XmlNodeType.Text)
					{
						if (child.Value != null)
						{
							val = child.Value;
						}
						return val;
					}
				}
				return val;
			}

			/// <summary>
			/// Gets the value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The XmlNode Value object.</returns>
			/// 
			public string GetString(XmlNode source, string name, string defaultValue)
			{
				XmlNode node = GetChild(source, name);
				if (node != null)
				{
					return GetString(node, defaultValue);
				}
				return defaultValue;
			}
			#if NETCF
			#else
			/// <summary>
			/// Gets the color value of an XmlNode.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node, as a color.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <returns>The color value.</returns>
			public Color GetColor(XmlNode source)
			{
				object value = GetValue(source);
				return Graphic.ConvertToColor(value);
			}
			#endif
			/// <summary>
			/// Gets the color value of an XmlNode object.
			/// </summary>
			/// <remarks>
			/// Returns the Value of the first CDATA child node, or else of the first text child node, as a color.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="defaultValue">The default value when no value is found.</param>
			/// <returns>The color value.</returns>
			#if NETCF
			#else
			public Color GetColor(XmlNode source, Color defaultValue)
			{
				object value = GetValue(source, defaultValue);
				return Graphic.ConvertToColor(value);
			}
			/// <summary>
			/// Gets the color value of a child XmlNode of the one specified or a default value if child does not exist.
			/// </summary>
			/// <remarks>
			/// The first child nodes (deepth := 1) that matches the name is used.
			/// </remarks>
			/// <param name="source">The XmlNode instance.</param>
			/// <param name="name">The child node name.</param>
			/// <param name="defaultValue">The default value when child is not found.</param>
			/// <returns>The color value.</returns>
			/// 
			public Color GetColor(XmlNode source, string name, Color defaultValue)
			{
				object value = GetValue(source, name, defaultValue);
				return Graphic.ConvertToColor(value);
			}
			#endif
		#endregion

		#endregion
	}
}
