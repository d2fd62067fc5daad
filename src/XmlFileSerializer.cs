using UnityEngine;
using System.Xml;
using System.IO;

public class XmlFileSerializer
{
	public void Write(ISerializer writer, string file)
	{
		XmlWriterSettings xml_settings = new XmlWriterSettings();
		xml_settings.Indent = true;
		xml_settings.NewLineChars = "\n";
		// Entitize escapes newlines inside values so they survive reading back.
		xml_settings.NewLineHandling = NewLineHandling.Entitize;
		// The root's objects and values are each a top-level element, so the file is a fragment.
		xml_settings.ConformanceLevel = ConformanceLevel.Fragment;
		using XmlWriter xml = XmlWriter.Create(file, xml_settings);
		
		ISerializerNode root = writer.GetRootNode();
		
		// Root child objects are written before root values, so output order is objects then
		// values.
		foreach(var pair in root.Children)
			WriteObject(pair.Value, xml);
		foreach(var pair in root.Values)
		{
			xml.WriteStartElement(pair.Key);
			xml.WriteString(pair.Value.ToString());
			xml.WriteEndElement();
		}
		
		xml.Close();
	}
	
	public void Read(ISerializer reader, string file)
	{
		using FileStream fs = new FileStream(file, FileMode.Open);
		if(fs == null) return;
		
		XmlReaderSettings xml_settings = new XmlReaderSettings();
		xml_settings.ConformanceLevel = ConformanceLevel.Fragment;
		using XmlReader xml = XmlReader.Create(fs, xml_settings);
		if(xml == null) return;
		
		ReadObject(reader, xml);
		
		xml.Close();
		fs.Close();
	}
	
	private void WriteObject(ISerializerNode node, XmlWriter xml)
	{
		if(node == null) return;
		
		xml.WriteStartElement(node.Name);
		foreach(var pair in node.Values)
			xml.WriteAttributeString(pair.Key, pair.Value.ToString());
		
		foreach(var pair in node.Children)
			WriteObject(pair.Value, xml);
		
		xml.WriteEndElement();
	}
	
	private void ReadObject(ISerializer reader, XmlReader xml)
	{
		string element = string.Empty;
		while(xml.Read())
		{
			if(xml.NodeType == XmlNodeType.Element)
			{
				// Every element, including each top-level element, becomes a child object of the
				// reader's current node.
				element = xml.Name;
				reader.StartObject(element);
				bool is_empty = xml.IsEmptyElement;
				int attr_count = xml.AttributeCount;
				for(int i = 0; i < attr_count; ++i)
				{
					// Moving to an attribute is safe for the empty check because IsEmptyElement
					// was read first.
					xml.MoveToAttribute(i);
					reader.AddValue(xml.Name, xml.Value);
				}
				// Empty elements have no EndElement node, so they must be closed here to keep
				// nesting right.
				if(is_empty)
					reader.EndObject();
			}
			else if(xml.NodeType == XmlNodeType.EndElement)
			{
				reader.EndObject();
			}
			else if(xml.NodeType == XmlNodeType.Text)
			{
				// Only root values are written as text: the object their element started becomes
				// a root value.
				ISerializerNode root = reader.GetRootNode();
				root.Children.Remove(element);
				root.Values.Add(element, xml.Value);
			}
		}
	}
}
