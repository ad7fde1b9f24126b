using System.Drawing;
using System.Globalization;
using System.Xml;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.WExtension
{
	/// <summary>
	/// Reads and writes typed values as XML attributes, either on the node itself or on a child
	/// element named elementName.
	/// </summary>
	public static class Ext_XmlAttribute
	{
		#region SetAttribute

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="value">Xml 애트리뷰트 값</param>
		public static void SetAttribute(this XmlNode node, string name, string? value, string? elementName = null)
		{
			// A null value removes the attribute from the node itself, even when elementName is
			// given.
			if (value == null)
			{
				node.Attributes?.RemoveNamedItem(name);
				return;
			}

			// This throws if node is an XmlDocument, because its OwnerDocument is null.
			var doc = node.OwnerDocument!;
			var attribute = doc.CreateAttribute(name);

			attribute.Value = value;

			// A call with elementName reuses the first child element of that name, and appends a
			// new one only when none exists.
			if (elementName != null)
			{
				var element = node[elementName];
				if (element == null)
				{
					element = doc.CreateElement(elementName);
					node.AppendChild(element);
				}
				element.Attributes?.Append(attribute);
			}
			else node.Attributes?.Append(attribute);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다. 값은 암호화되어 저장됩니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="value">Xml 애트리뷰트 값</param>
		public static void SetAttributeCrypto(this XmlNode node, string name, string value, string? elementName = null)
		{
			// Encrypt's output is stored as is, and the read side expects WC_Crypto.TryDecrypt to
			// accept it.
			var encrypted = WC_Crypto.Encrypt(value);
			SetAttribute(node, name, encrypted, elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="intVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeInt(this XmlNode node, string name, int intVal, string? elementName = null)
		{
			SetAttribute(node, name, intVal.ToString(), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="boolVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeBool(this XmlNode node, string name, bool boolVal, string? elementName = null)
		{
			// bool.ToString() writes "True" or "False", which bool.TryParse reads back.
			// ToBoolean's extra forms such as "yes" are not understood by GetAttributeBool.
			SetAttribute(node, name, boolVal.ToString(), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="dVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeDouble(this XmlNode node, string name, double dVal, string? elementName = null)
		{
			// The invariant culture keeps '.' as the decimal separator, so GetAttributeDouble can
			// parse the value on any machine locale.
			SetAttribute(node, name, dVal.ToString(CultureInfo.InvariantCulture), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="fVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeFloat(this XmlNode node, string name, float fVal, string? elementName = null)
		{
			SetAttribute(node, name, fVal.ToString(CultureInfo.InvariantCulture), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="crVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeColor(this XmlNode node, string name, Color? crVal, string? elementName = null)
		{
			// A null color writes nothing and leaves any existing attribute in place, unlike
			// SetAttribute, which removes it.
			if (crVal != null)
				SetAttribute(node, name, ColorTranslator.ToHtml((Color)crVal), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="enumVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeEnum<T>(this XmlNode node, string name, T enumVal, string? elementName = null) where T : struct, Enum
		{
			// The member name is written, and GetAttributeEnum parses it back case-insensitively.
			SetAttribute(node, name, enumVal.ToString(), elementName);
		}

		/// <summary>
		/// XmlAttribute를 설정합니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="listVal">Xml 애트리뷰트 값</param>
		public static void SetAttributeStringList(this XmlNode node, string name, List<string>? listVal, string delimiter, string? elementName = null)
		{
			// Null and empty lists both store "". Items that contain the delimiter will split into
			// several items when read back.
			var joined = listVal == null || listVal.Count == 0
				? string.Empty
				: string.Join(delimiter, listVal);

			SetAttribute(node, name, joined, elementName);
		}

		#endregion

		#region GetAttribute

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(문자열)</returns>
		public static string GetAttribute(this XmlNode node, string name, string? defVal = null, string? elementName = null)
		{
			// The result is never null, so a missing attribute with no default reads as "".
			return node.GetAttributeNullable(name, defVal, elementName) ?? string.Empty;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(문자열)</returns>
		public static string? GetAttributeNullable(this XmlNode node, string name, string? defVal = null, string? elementName = null)
		{
			// With elementName set, only the first child of that name is searched.
			if (elementName != null)
				return node[elementName]?.Attributes?[name]?.Value ?? defVal;
			else return node.Attributes?[name]?.Value ?? defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다. 값은 암호화되어 저장됩니다
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(문자열)</returns>
		public static string GetAttributeCrypto(this XmlNode node, string name, string? defVal = null, string? elementName = null)
		{
			// GetAttribute never returns null, so a missing value reaches TryDecrypt as "" and
			// falls back to defVal only if decryption fails.
			string? raw = GetAttribute(node, name, null, elementName);
			if (raw != null && WC_Crypto.TryDecrypt(raw, out var decrypted))
				return decrypted;

			return defVal ?? string.Empty;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(정수형)</returns>
		public static int GetAttributeInt(this XmlNode node, string name, int defVal = 0, string? elementName = null)
		{
			// int.TryParse uses the current culture, unlike the double and float readers.
			return int.TryParse(GetAttribute(node, name, null, elementName), out var result) ? result : defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(불리언)</returns>
		public static bool GetAttributeBool(this XmlNode node, string name, bool defVal = false, string? elementName = null)
		{
			return bool.TryParse(GetAttribute(node, name, null, elementName), out var result) ? result : defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(더블)</returns>
		public static double GetAttributeDouble(this XmlNode node, string name, double defVal = 0.0, string? elementName = null)
		{
			return double.TryParse(GetAttribute(node, name, null, elementName), NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(플로트)</returns>
		public static float GetAttributeFloat(this XmlNode node, string name, float defVal = 0.0f, string? elementName = null)
		{
			return float.TryParse(GetAttribute(node, name, null, elementName), NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(색상)</returns>
		public static Color GetAttributeColor(this XmlNode node, string name, Color defVal, string? elementName = null)
		{
			return node.GetAttributeColorNullable(name, elementName) ?? defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(색상)</returns>
		public static Color? GetAttributeColorNullable(this XmlNode node, string name, string? elementName = null)
		{
			string? color = node.GetAttribute(name, null, elementName);
			// FromHtml throws on malformed text rather than falling back to defVal.
			return !string.IsNullOrEmpty(color) ? ColorTranslator.FromHtml(color) : null;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="defVal">얻지 못하면 기본으로 리턴할 값</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(열거형)</returns>
		public static T GetAttributeEnum<T>(this XmlNode node, string name, T defVal, string? elementName = null) where T : struct, Enum
		{
			// Numeric strings also parse, so "99" gives (T)99 even when no member has that value.
			return Enum.TryParse<T>(GetAttribute(node, name, null, elementName), true, out var result) ? result : defVal;
		}

		/// <summary>
		/// 지정된 XmlAttribute를 얻습니다.
		/// </summary>
		/// <param name="node">Xml 노드</param>
		/// <param name="name">Xml 애트리뷰트 키</param>
		/// <param name="delimiter">분리자</param>
		/// <returns>현재 Xml 노드의 지정한 키값에 대한 값(문자열 리스트)</returns>
		public static List<string> GetAttributeStringList(this XmlNode node, string name, string delimiter, string? elementName = null)
		{
			var raw = node.GetAttribute(name, null, elementName);
			if (string.IsNullOrEmpty(raw))
				return [];

			// An empty delimiter returns the whole value as a single item.
			if (string.IsNullOrEmpty(delimiter))
				return [raw];

			// Empty tokens are dropped, so "a,,b" gives two items.
			var tokens = raw.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);

			return [.. tokens];
		}

		#endregion
	}
}
