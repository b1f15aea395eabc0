/*
 * SaveData overwrites the stored XML with the whole object, and GetData builds a new T from it, so
 * both must use the same T and key.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps data as XML in PlayerPrefs under CommonMethod.Encode(key).
/// </summary>
public class XmlConvert<T> where T : class
{
	public static T GetData(string key)
	{
		string xml = PlayerPrefs.GetString(CommonMethod.Encode(key), string.Empty);
		// A key that was never saved gives null, not a parse error.
		if (xml == string.Empty)
		{
			return null;
		}
		return new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml)) as T;
	}

	public static void SaveData(T data, string key)
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(T)).Serialize(writer, data);
		PlayerPrefs.SetString(CommonMethod.Encode(key), writer.ToString());
	}
}
