using NCalc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public static class JTokenExtension
    {
        // A formula kept in the design data (a string, or a plain number or bool) as an NCalc expression.
        public static Expression NCalc(this JToken token)
        {
            string formula = token == null || token.Type == JTokenType.Null
                ? "0"
                : token.Type == JTokenType.String ? token.Value<string>() : token.ToString(Formatting.None);
            return new Expression(formula);
        }
    }
}
