/*
 * Loads the localization sheet for C_LanguageController._lang from Resources and flattens it into
 * two parallel static lists. key gets each element's name attribute and value gets each text node,
 * in document order. Both are cleared on every read, so only the latest language stays.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;
using System.Xml;
using UnityEngine;


public class C_XMLReader : MonoBehaviour
{
	public static List<string> key = new List<string>();
	public static List<string> value = new List<string>();


	/// <summary>
	/// Pairing relies on order alone: an element with a name but no text adds a key without a value
	/// and shifts every later pair.
	/// </summary>
	public static void f_ReadXml(XmlTextReader reader)
	{
		key.Clear ();
		value.Clear ();

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:

				if(reader.GetAttribute("name")!=null)
				{
					key.Add(reader.GetAttribute("name"));
				}

				break;

			case XmlNodeType.Text:

				value.Add(reader.Value);

				break;
			}
		}
	}

	public static void f_ReadFromXML()
	{
		TextAsset xml;

		switch (C_LanguageController._lang)
		{
		case "en":
			xml = (TextAsset)Resources.Load("Languages/en_Sheet1", typeof(TextAsset));
			break;

		case "sp":
			xml = (TextAsset)Resources.Load("Languages/ES_Sheet1", typeof(TextAsset));
			break;

		case "fr":
			xml = (TextAsset)Resources.Load("Languages/FR_Sheet1", typeof(TextAsset));
			break;

		case "ge":
			xml = (TextAsset)Resources.Load("Languages/GE_Sheet1", typeof(TextAsset));
			break;

		case "id":
			xml = (TextAsset)Resources.Load("Languages/ID_Sheet1", typeof(TextAsset));
			break;

		case "it":
			xml = (TextAsset)Resources.Load("Languages/IT_Sheet1", typeof(TextAsset));
			break;

		case "pl":
			xml = (TextAsset)Resources.Load("Languages/PL_Sheet1", typeof(TextAsset));
			break;

		case "pt":
			xml = (TextAsset)Resources.Load("Languages/PT_Sheet1", typeof(TextAsset));
			break;

		case "ru":
			xml = (TextAsset)Resources.Load("Languages/RU_Sheet1", typeof(TextAsset));
			break;

		// Any unlisted code falls back to the English sheet.
		default:
			xml = (TextAsset)Resources.Load("Languages/en_Sheet1", typeof(TextAsset));
			break;
		}

		// The whole asset is parsed from memory through f_ReadXml.
		MemoryStream xmlStream = new MemoryStream(xml.bytes);
		f_ReadXml(new XmlTextReader(xmlStream));
	}
}
