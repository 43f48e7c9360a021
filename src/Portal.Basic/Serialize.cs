/*
 * Converts an object of T to XML text with XmlSerializer and back; the text produced by Serialize
 * is the form DeSerialize expects.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Portal.Basic
{
	public class SerializeObj<T>
	{
		public static string Serialize(T obj)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				MemoryStream ms = new MemoryStream();
				serializer.Serialize(ms, obj);
				// The stream's bytes are decoded as UTF-8 into the returned string.
				return Encoding.UTF8.GetString(ms.ToArray());
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

		public static T DeSerialize(string content)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			var reader = new StringReader(content);
			return (T)serializer.Deserialize(reader);
		}

	}
}
