/*
 * Turns low-level DynamoDB AttributeValue trees into Json.NET tokens, then into typed values.
 * GetValue looks up one attribute, ToJToken converts it recursively, and ToObject<T> does the
 * final conversion. A null dictionary, a missing key or a NULL attribute each yield default(T).
 */
namespace RenleDor.AEX
{
	using System.Collections.Generic;
	using Amazon.DynamoDBv2.Model;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// 从 DynamoDB 低层接口 (Query 等) 返回的属性中读取值
	/// </summary>
	public static class DynamoDBTools
	{
		public static T GetValue<T>(Dictionary<string, AttributeValue> attributes, string key)
		{
			AttributeValue value;
			if (attributes == null || !attributes.TryGetValue(key, out value))
			{
				return default(T);
			}
			JToken token = ToJToken(value);
			if (token == null || token.Type == JTokenType.Null)
			{
				return default(T);
			}
			return token.ToObject<T>();
		}

		public static JToken ToJToken(AttributeValue value)
		{
			// A missing or NULL attribute becomes a JSON null token, and GetValue maps that token
			// to default(T).
			if (value == null || value.NULL)
			{
				return JValue.CreateNull();
			}
			if (value.S != null)
			{
				return new JValue(value.S);
			}
			if (value.N != null)
			{
				long l;
				// Integers stay exact as long. NumberStyles.Integer allows no exponent or decimal
				// point, so "1e3" fails here and double.Parse gives 1000. "3.5" gives 3.5, and a
				// value beyond long's range also falls back to double.
				if (long.TryParse(value.N, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out l))
				{
					return new JValue(l);
				}
				return new JValue(double.Parse(value.N, System.Globalization.CultureInfo.InvariantCulture));
			}
			if (value.IsBOOLSet)
			{
				return new JValue(value.BOOL);
			}
			if (value.L != null)
			{
				var array = new JArray();
				foreach (var item in value.L)
				{
					array.Add(ToJToken(item));
				}
				return array;
			}
			if (value.M != null)
			{
				var obj = new JObject();
				foreach (var pair in value.M)
				{
					obj[pair.Key] = ToJToken(pair.Value);
				}
				return obj;
			}
			// Types not matched above, such as sets or binary, become JSON null.
			return JValue.CreateNull();
		}
	}
}
