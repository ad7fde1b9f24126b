/*
 * Extension methods on XmlNode for reading and writing named child elements. Lookups use the
 * node's indexer, which returns the first direct child element with that name; setters reuse that
 * child or append a new one. Readers return a caller-given default when the child is missing,
 * empty or unparsable. Multiline text is stored as Line children with a text attribute, and
 * IW_XmlReadWrite objects are written into and read from a named child.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.WExtension;

public static class Ext_XmlElement
{
	public static bool IsChildElementExist(this XmlNode node, string elementName)
	{
		return node[elementName] != null;
	}

	public static XmlNodeList GetChildElementList(this XmlNode node, string elementName)
	{
		// Unlike GetChildElement this returns every direct child with the name, not just the
		// first.
		return node.SelectNodes("./" + elementName);
	}

	public static XmlNode GetChildElement(this XmlNode node, string elementName)
	{
		return node[elementName];
	}

	public static XmlNode AddChildElement(this XmlNode node, string elementName, string text = null)
	{
		XmlElement xmlElement = node.OwnerDocument.CreateElement(elementName);
		xmlElement.InnerText = text ?? string.Empty;
		node.AppendChild(xmlElement);
		return xmlElement;
	}

	public static XmlNode GetOrAddChildElement(this XmlNode node, string elementName)
	{
		// An existing child is reused, so repeated calls never create duplicates.
		return node.GetChildElement(elementName) ?? node.AddChildElement(elementName);
	}

	public static void RemoveChildElement(this XmlNode node, string elementName)
	{
		XmlNode childElement = node.GetChildElement(elementName);
		if (childElement != null)
		{
			node.RemoveChild(childElement);
		}
	}

	public static XmlNode SetChildElement(this XmlNode node, string elementName, string text = null)
	{
		XmlNode childElement = node.GetOrAddChildElement(elementName);
		if (childElement == null)
		{
			return null;
		}
		// Null text clears the child and marks it empty, so <A>5</A> becomes <A />; any other text
		// replaces the content.
		if (text == null)
		{
			XmlElement xmlElement = childElement as XmlElement;
			if (xmlElement != null)
			{
				xmlElement.IsEmpty = true;
			}
		}
		else
		{
			childElement.InnerText = text;
		}
		return childElement;
	}

	public static XmlNode SetChildElementNullable(this XmlNode node, string elementName, string text = null)
	{
		// Null or empty text removes the child entirely, whereas SetChildElement keeps an empty
		// one.
		if (string.IsNullOrEmpty(text))
		{
			node.RemoveChildElement(elementName);
			return null;
		}
		return node.SetChildElement(elementName, text);
	}

	public static XmlNode SetChildElementInt(this XmlNode node, string elementName, int? intVal = null)
	{
		return node.SetChildElement(elementName, intVal?.ToString());
	}

	public static void SetChildElementEnum<T>(this XmlNode node, string elementName, T enumVal) where T : struct, Enum
	{
		node.SetChildElement(elementName, enumVal.ToString());
	}

	public static string GetChildElementText(this XmlNode node, string elementName, string defVal = null)
	{
		// Empty text falls back to defVal in the nullable reader, so an empty element with no
		// default yields an empty string here.
		return node.GetChildElementTextNullable(elementName, defVal) ?? string.Empty;
	}

	public static string GetChildElementTextNullable(this XmlNode node, string elementName, string defVal = null)
	{
		XmlElement xmlElement = node[elementName];
		string text = xmlElement?.InnerText;
		if (!string.IsNullOrEmpty(text))
		{
			return text;
		}
		return defVal;
	}

	public static int GetChildElementInt(this XmlNode node, string elementName, int defVal = 0)
	{
		XmlElement xmlElement = node[elementName];
		// A missing element passes null to TryParse, which fails, so both a missing element and
		// non-numeric text such as "abc" yield defVal.
		if (!int.TryParse(xmlElement?.InnerText, out var result))
		{
			return defVal;
		}
		return result;
	}

	public static T GetChildElementEnum<T>(this XmlNode node, string elementName, T defVal) where T : struct, Enum
	{
		XmlElement xmlElement = node[elementName];
		if (!Enum.TryParse<T>(value: xmlElement?.InnerText, ignoreCase: true, result: out var result))
		{
			return defVal;
		}
		return result;
	}

	public static void SetChildElementValue(this XmlNode node, string elemeneName, string value)
	{
		node.GetOrAddChildElement(elemeneName).SetAttribute("value", value, null);
	}

	public static void WriteMultilineText(this XmlNode node, string elementName, string text)
	{
		// Empty text writes nothing, so ReadMultilineText later returns null rather than an empty
		// string.
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		XmlDocument ownerDocument = node.OwnerDocument;
		XmlElement xmlElement = ownerDocument.CreateElement(elementName);
		// Each call appends a new element; ReadMultilineText reads only the first one with that
		// name.
		node.AppendChild(xmlElement);
		// Splitting on '\n' only leaves any '\r' at the end of each line; "a\nb" becomes two Line
		// elements.
		string[] lines = text.Split('\n');
		foreach (string line in lines)
		{
			XmlElement lineElement = ownerDocument.CreateElement("Line");
			lineElement.SetAttribute("text", line);
			xmlElement.AppendChild(lineElement);
		}
	}

	public static string ReadMultilineText(this XmlNode node, string elementName)
	{
		XmlElement xmlElement = node[elementName];
		if (xmlElement == null)
		{
			return null;
		}
		List<string> list = new List<string>();
		foreach (XmlNode childNode in xmlElement.ChildNodes)
		{
			// Only Line elements count; a Line without a text attribute contributes an empty line.
			if (childNode.NodeType == XmlNodeType.Element && !(childNode.LocalName != "Line"))
			{
				string item = childNode.Attributes?["text"]?.Value ?? string.Empty;
				list.Add(item);
			}
		}
		// An element with no Line children reads as null, the same as a missing element.
		if (list.Count <= 0)
		{
			return null;
		}
		return string.Join("\n", list);
	}

	public static void WriteObject(this XmlNode node, string elementName, IW_XmlReadWrite obj)
	{
		if (obj == null || string.IsNullOrEmpty(elementName))
		{
			return;
		}
		XmlDocument ownerDocument = node.OwnerDocument;
		XmlElement xmlElement = ownerDocument.CreateElement(elementName);
		node.AppendChild(xmlElement);
		obj.WriteToXml(ownerDocument, xmlElement);
	}

	public static void ReadObject(this XmlNode node, string elementName, IW_XmlReadWrite obj)
	{
		if (!string.IsNullOrEmpty(elementName))
		{
			XmlNode childElement = node.GetChildElement(elementName);
			if (childElement != null)
			{
				obj.ReadFromXml(childElement);
			}
		}
	}

	public static T ReadObjectNullable<T>(this XmlNode node, string elementName) where T : class, IW_XmlReadWrite, new()
	{
		if (string.IsNullOrEmpty(elementName))
		{
			return null;
		}
		XmlNode childElement = node.GetChildElement(elementName);
		if (childElement == null)
		{
			return null;
		}
		// Only an existing child yields an instance, so null means the element was absent.
		T result = new T();
		result.ReadFromXml(childElement);
		return result;
	}
}
