// Stand-in for the EasyJSON plug-in (easy.JSON): a small working replacement built on Newtonsoft.Json.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace easy
{
    /// <summary>
    /// Decodes JSON text into Hashtable / ArrayList / string / int / double / bool / null.
    /// </summary>
    public static class JSON
    {
        public static object JsonDecode(string json, ref bool success)
        {
            try
            {
                JToken token = JsonConvert.DeserializeObject<JToken>(json,
                    new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
                success = token != null;
                return success ? Convert(token) : null;
            }
            catch (JsonException)
            {
                success = false;
                return null;
            }
        }

        private static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Hashtable table = new Hashtable();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        table[property.Name] = Convert(property.Value);
                    }
                    return table;
                case JTokenType.Array:
                    ArrayList list = new ArrayList();
                    foreach (JToken item in token)
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JTokenType.Integer:
                    long number = (long)token;
                    return number >= int.MinValue && number <= int.MaxValue ? (int)number : (object)number;
                case JTokenType.Float:
                    return (double)token;
                case JTokenType.Boolean:
                    return (bool)token;
                case JTokenType.Null:
                    return null;
                default:
                    return token.ToString();
            }
        }
    }
}
