// Stands in for uFrame's small JSON classes (JSON.Parse, JSONNode, JSONClass; JSONArray and JSONData in uFrame.Json), over Json.NET.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace uFrame.Serialization
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
    }

    public class JSONNode
    {
        internal JToken Token;

        internal JSONNode(JToken token) { Token = token; }

        internal static JSONNode Wrap(JToken token)
        {
            if (token == null) return null;
            if (token is JObject) return new JSONClass((JObject)token);
            if (token is JArray) return new Json.JSONArray((JArray)token);
            return new Json.JSONData(token);
        }

        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrEmpty(aJSON)) return null;
            return Wrap(JToken.Parse(aJSON));
        }

        public JSONNode this[string key]
        {
            get { var obj = Token as JObject; return obj == null ? null : Wrap(obj[key]); }
            set { var obj = Token as JObject; if (obj != null) obj[key] = value == null ? JValue.CreateNull() : value.Token; }
        }

        public JSONNode this[int index]
        {
            get { var arr = Token as JArray; return arr == null || index < 0 || index >= arr.Count ? null : Wrap(arr[index]); }
            set { var arr = Token as JArray; if (arr != null) arr[index] = value == null ? JValue.CreateNull() : value.Token; }
        }

        public int Count { get { return Token is JContainer ? ((JContainer)Token).Count : 0; } }

        public string Value
        {
            get { var v = Token as JValue; return v == null ? "" : (v.Value == null ? "" : System.Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture)); }
            set { var v = Token as JValue; if (v != null) v.Value = value; }
        }

        /// <summary>
        /// Text that is not a whole number, such as "2.7", gives 2 here by falling back to
        /// AsDouble; uFrame's JSONNode gives 0 for it.
        /// </summary>
        public int AsInt { get { int r; return int.TryParse(Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : (int)AsDouble; } }
        public float AsFloat { get { return (float)AsDouble; } }
        public double AsDouble { get { double r; return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : 0; } }
        /// <summary>
        /// Text that is not true or false gives AsInt != 0 here, so "0" is false; uFrame's JSONNode
        /// gives true for any non-empty text.
        /// </summary>
        public bool AsBool { get { bool r; return bool.TryParse(Value, out r) ? r : AsInt != 0; } }

        public void Add(string key, JSONNode item) { this[key] = item; }
        public void Add(JSONNode item) { var arr = Token as JArray; if (arr != null) arr.Add(item == null ? JValue.CreateNull() : item.Token); }

        public override string ToString() { return Token.ToString(Formatting.None); }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass() : base(new JObject()) { }
        internal JSONClass(JObject obj) : base(obj) { }
    }
}

namespace uFrame.Json
{
    public class JSONArray : Serialization.JSONNode
    {
        public JSONArray() : base(new JArray()) { }
        internal JSONArray(JArray arr) : base(arr) { }
    }

    public class JSONData : Serialization.JSONNode
    {
        public JSONData(string value) : base(new JValue(value)) { }
        internal JSONData(JToken token) : base(token) { }
    }
}
