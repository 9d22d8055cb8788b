// Stand-in for Prime31's JSON helper (Prime31.Json.jsonDecode) and its P31 namespace. The parse is done by
// Newtonsoft.Json; the result is given in the helper's shapes: Hashtable for an object, ArrayList for an array.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Prime31
{
	public static class Json
	{
		// Text that is not JSON gives null. Strings stay strings (no date conversion).
		public static object jsonDecode(string json)
		{
			try
			{
				JsonTextReader reader = new JsonTextReader(new StringReader(json));
				reader.DateParseHandling = DateParseHandling.None;
				return Convert(JToken.ReadFrom(reader));
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Convert(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Hashtable table = new Hashtable();
					foreach (JProperty p in ((JObject)token).Properties())
						table[p.Name] = Convert(p.Value);
					return table;
				case JTokenType.Array:
					ArrayList list = new ArrayList();
					foreach (JToken item in (JArray)token)
						list.Add(Convert(item));
					return list;
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return ((JValue)token).Value;
			}
		}
	}
}

namespace P31
{
	internal class Placeholder
	{
	}
}
