// Stand-in for the AWS SDK for Unity's DynamoDB client: in-memory tables for the run, served by UpdateItem and Query.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;

namespace Amazon.DynamoDBv2
{
    public interface IAmazonDynamoDB
    {
        void UpdateItemAsync(UpdateItemRequest request, AmazonServiceCallback<UpdateItemRequest, UpdateItemResponse> callback);
        void QueryAsync(QueryRequest request, AmazonServiceCallback<QueryRequest, QueryResponse> callback);
    }

    public class AmazonDynamoDBClient : IAmazonDynamoDB
    {
        /// <summary>
        /// Credentials and region are ignored here; the SDK client signs and sends requests to that
        /// region.
        /// </summary>
        public AmazonDynamoDBClient(AWSCredentials credentials, RegionEndpoint region) { }

        public void UpdateItemAsync(UpdateItemRequest request, AmazonServiceCallback<UpdateItemRequest, UpdateItemResponse> callback)
        {
            Answers.Send(request, callback, () => Tables.Update(request));
        }

        public void QueryAsync(QueryRequest request, AmazonServiceCallback<QueryRequest, QueryResponse> callback)
        {
            Answers.Send(request, callback, () => Tables.Query(request));
        }
    }

    // The tables of the run, shared by every client and DynamoDBContext. Items are stored and handed out as copies.
    internal static class Tables
    {
        static readonly Dictionary<string, List<Dictionary<string, AttributeValue>>> tables = new Dictionary<string, List<Dictionary<string, AttributeValue>>>();

        internal static void Reset() { lock (tables) tables.Clear(); }

        static List<Dictionary<string, AttributeValue>> Table(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new AmazonServiceException("ValidationException: TableName is required.");
            List<Dictionary<string, AttributeValue>> table;
            // A missing table is created empty on first use, where DynamoDB answers
            // ResourceNotFoundException.
            if (!tables.TryGetValue(name, out table)) tables[name] = table = new List<Dictionary<string, AttributeValue>>();
            return table;
        }

        static Dictionary<string, AttributeValue> Find(List<Dictionary<string, AttributeValue>> table, Dictionary<string, AttributeValue> key)
        {
            return table.FirstOrDefault(item => key.All(k => { AttributeValue v; return item.TryGetValue(k.Key, out v) && Same(v, k.Value); }));
        }

        internal static void Put(string tableName, Dictionary<string, AttributeValue> item, IEnumerable<string> keyNames)
        {
            lock (tables)
            {
                var table = Table(tableName);
                var key = keyNames.ToDictionary(n => n, n => item[n]);
                var old = Find(table, key);
                if (old != null) table.Remove(old);
                table.Add(Copy(item));
            }
        }

        internal static Dictionary<string, AttributeValue> Get(string tableName, Dictionary<string, AttributeValue> key)
        {
            lock (tables)
            {
                var found = Find(Table(tableName), key);
                return found == null ? null : Copy(found);
            }
        }

        internal static QueryResponse Query(QueryRequest request)
        {
            lock (tables)
            {
                var table = Table(request.TableName);
                var conditions = request.KeyConditions ?? new Dictionary<string, Condition>();
                // Only EQ with one value is served, and with no conditions every item is returned;
                // DynamoDB also takes LT, LE, GT, GE, BEGINS_WITH and BETWEEN on the sort key and
                // requires an EQ condition on the partition key.
                foreach (var c in conditions.Values)
                    if (c.ComparisonOperator != "EQ" || c.AttributeValueList == null || c.AttributeValueList.Count != 1)
                        throw new AmazonServiceException("ValidationException: only EQ key conditions with one value are served here.");
                // All matches come back in one response, with no 1 MB page and no LastEvaluatedKey
                // as DynamoDB gives.
                var items = table.Where(item => conditions.All(c => { AttributeValue v; return item.TryGetValue(c.Key, out v) && Same(v, c.Value.AttributeValueList[0]); }))
                    .Select(Copy).ToList();
                return new QueryResponse { Items = items };
            }
        }

        internal static UpdateItemResponse Update(UpdateItemRequest request)
        {
            lock (tables)
            {
                var table = Table(request.TableName);
                if (request.Key == null || request.Key.Count == 0) throw new AmazonServiceException("ValidationException: Key is required.");
                var old = Find(table, request.Key);
                var item = old != null ? Copy(old) : request.Key.ToDictionary(k => k.Key, k => Copy(k.Value));
                var expression = new Expression(request.ExpressionAttributeNames, request.ExpressionAttributeValues);
                // Failures are thrown as AmazonServiceException with the error name in the
                // message, where the SDK throws typed exceptions such as
                // ConditionalCheckFailedException.
                if (!string.IsNullOrEmpty(request.ConditionExpression) && !expression.Holds(request.ConditionExpression, item))
                    throw new AmazonServiceException("ConditionalCheckFailedException: The conditional request failed");
                if (!string.IsNullOrEmpty(request.UpdateExpression)) expression.Apply(request.UpdateExpression, item);
                if (old != null) table[table.IndexOf(old)] = item; else table.Add(item);
                var response = new UpdateItemResponse();
                // Only ALL_NEW fills Attributes; ALL_OLD, UPDATED_OLD and UPDATED_NEW return none
                // here, unlike DynamoDB.
                if (request.ReturnValues == "ALL_NEW") response.Attributes = Copy(item);
                return response;
            }
        }

        internal static Dictionary<string, AttributeValue> Copy(Dictionary<string, AttributeValue> item)
        {
            return item.ToDictionary(a => a.Key, a => Copy(a.Value));
        }

        internal static AttributeValue Copy(AttributeValue v)
        {
            if (v == null) return null;
            var c = new AttributeValue { S = v.S, N = v.N, NULL = v.NULL };
            if (v.IsBOOLSet) c.BOOL = v.BOOL;
            if (v.L != null) c.L = v.L.Select(Copy).ToList();
            if (v.M != null) c.M = Copy(v.M);
            return c;
        }

        internal static bool Same(AttributeValue a, AttributeValue b)
        {
            if (a == null || b == null) return a == b;
            if (a.S != null || b.S != null) return a.S == b.S;
            if (a.N != null || b.N != null) return a.N != null && b.N != null && Number(a.N) == Number(b.N);
            if (a.IsBOOLSet || b.IsBOOLSet) return a.IsBOOLSet && b.IsBOOLSet && a.BOOL == b.BOOL;
            if (a.L != null || b.L != null) return a.L != null && b.L != null && a.L.Count == b.L.Count && a.L.Zip(b.L, Same).All(x => x);
            if (a.M != null || b.M != null)
                return a.M != null && b.M != null && a.M.Count == b.M.Count && a.M.All(p => { AttributeValue v; return b.M.TryGetValue(p.Key, out v) && Same(p.Value, v); });
            return a.NULL == b.NULL;
        }

        internal static decimal Number(string n)
        {
            return decimal.Parse(n, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    // Document paths (a, #alias, a[0].b) with SET path = :v / path, ADD path :n, and a condition path = :v / path <> :v.
    internal sealed class Expression
    {
        readonly Dictionary<string, string> names;
        readonly Dictionary<string, AttributeValue> values;
        List<string> tokens;
        int at;

        internal Expression(Dictionary<string, string> names, Dictionary<string, AttributeValue> values)
        {
            this.names = names ?? new Dictionary<string, string>();
            this.values = values ?? new Dictionary<string, AttributeValue>();
        }

        static AmazonServiceException Invalid(string why) { return new AmazonServiceException("ValidationException: " + why); }

        void Read(string text)
        {
            tokens = new List<string>();
            at = 0;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '<' && i + 1 < text.Length && text[i + 1] == '>') { tokens.Add("<>"); i += 2; continue; }
                if ("[].,=".IndexOf(c) >= 0) { tokens.Add(c.ToString()); i++; continue; }
                int start = i;
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '#' || text[i] == ':')) i++;
                if (i == start) throw Invalid("cannot read '" + c + "' in " + text);
                tokens.Add(text.Substring(start, i - start));
            }
        }

        string Peek { get { return at < tokens.Count ? tokens[at] : null; } }
        string Next() { if (at >= tokens.Count) throw Invalid("the expression ends too soon"); return tokens[at++]; }
        void Expect(string token) { if (Next() != token) throw Invalid("'" + token + "' expected"); }

        string Name(string token)
        {
            if (token.StartsWith("#"))
            {
                string name;
                if (!names.TryGetValue(token, out name)) throw Invalid("an expression attribute name is not defined: " + token);
                return name;
            }
            return token;
        }

        // A path is a list of steps: a string is a map key, an int a list index.
        List<object> Path()
        {
            var steps = new List<object> { Name(Next()) };
            while (Peek == "[" || Peek == ".")
            {
                if (Next() == "[") { steps.Add(int.Parse(Next(), CultureInfo.InvariantCulture)); Expect("]"); }
                else steps.Add(Name(Next()));
            }
            return steps;
        }

        AttributeValue Operand(Dictionary<string, AttributeValue> item)
        {
            if (Peek != null && Peek.StartsWith(":"))
            {
                string token = Next();
                AttributeValue value;
                if (!values.TryGetValue(token, out value)) throw Invalid("an expression attribute value is not defined: " + token);
                return value;
            }
            return Lookup(item, Path());
        }

        static AttributeValue Lookup(Dictionary<string, AttributeValue> item, List<object> steps)
        {
            AttributeValue here;
            if (!item.TryGetValue((string)steps[0], out here)) return null;
            for (int i = 1; i < steps.Count && here != null; i++)
            {
                if (steps[i] is int) here = here.L != null && (int)steps[i] < here.L.Count ? here.L[(int)steps[i]] : null;
                else { AttributeValue next; here = here.M != null && here.M.TryGetValue((string)steps[i], out next) ? next : null; }
            }
            return here;
        }

        static void Store(Dictionary<string, AttributeValue> item, List<object> steps, AttributeValue value)
        {
            if (steps.Count == 1) { item[(string)steps[0]] = value; return; }
            var parent = Lookup(item, steps.GetRange(0, steps.Count - 1));
            object last = steps[steps.Count - 1];
            if (last is int && parent != null && parent.L != null)
            {
                if ((int)last < parent.L.Count) parent.L[(int)last] = value; else parent.L.Add(value);
            }
            else if (last is string && parent != null && parent.M != null) parent.M[(string)last] = value;
            else throw Invalid("The document path provided in the update expression is invalid for update");
        }

        internal bool Holds(string condition, Dictionary<string, AttributeValue> item)
        {
            Read(condition);
            var left = Operand(item);
            string op = Next();
            var right = Operand(item);
            // One comparison with = or <> only; DynamoDB also takes AND, OR, NOT, ordering
            // comparisons and functions such as attribute_exists.
            if (Peek != null) throw Invalid("only one comparison is served in a condition: " + condition);
            if (left == null || right == null) return false;
            if (op == "=") return Tables.Same(left, right);
            if (op == "<>") return !Tables.Same(left, right);
            throw Invalid("comparison '" + op + "' is not served");
        }

        internal void Apply(string update, Dictionary<string, AttributeValue> item)
        {
            Read(update);
            string clause = null;
            while (Peek != null)
            {
                string upper = Peek.ToUpperInvariant();
                // Only SET and ADD clauses are read; REMOVE and DELETE, and SET with
                // if_not_exists, list_append or + and -, are not served as DynamoDB serves them.
                if (upper == "SET" || upper == "ADD") { clause = upper; Next(); }
                else if (clause == null) throw Invalid("SET or ADD expected in " + update);
                var path = Path();
                if (clause == "SET")
                {
                    Expect("=");
                    var value = Operand(item);
                    if (value == null) throw Invalid("The provided expression refers to an attribute that does not exist in the item");
                    Store(item, path, Tables.Copy(value));
                }
                else
                {
                    var add = Operand(item);
                    // ADD works on numbers only here; DynamoDB also adds elements to sets.
                    if (add == null || add.N == null) throw Invalid("ADD is served for numbers only");
                    var current = Lookup(item, path);
                    if (current == null) Store(item, path, Tables.Copy(add));
                    else if (current.N == null) throw Invalid("An operand in the update expression has an incorrect data type");
                    else current.N = (Tables.Number(current.N) + Tables.Number(add.N)).ToString(CultureInfo.InvariantCulture);
                }
                if (Peek == ",") Next();
            }
        }
    }
}

namespace Amazon.DynamoDBv2.Model
{
    /// <summary>
    /// No binary or set members (B, SS, NS, BS), which the SDK's AttributeValue has.
    /// </summary>
    public class AttributeValue
    {
        bool boolValue;

        public string S { get; set; }
        public string N { get; set; }
        public bool BOOL { get { return boolValue; } set { boolValue = value; IsBOOLSet = true; } }
        public bool IsBOOLSet { get; set; }
        public bool NULL { get; set; }
        public List<AttributeValue> L { get; set; }
        public Dictionary<string, AttributeValue> M { get; set; }
    }

    public class Condition
    {
        public string ComparisonOperator { get; set; }
        public List<AttributeValue> AttributeValueList { get; set; }
    }

    public class QueryRequest
    {
        public string TableName { get; set; }
        public Dictionary<string, Condition> KeyConditions { get; set; }
        public string ReturnConsumedCapacity { get; set; }
    }

    public class QueryResponse : AmazonWebServiceResponse
    {
        public List<Dictionary<string, AttributeValue>> Items { get; set; }
    }

    public class UpdateItemRequest
    {
        public string TableName { get; set; }
        public Dictionary<string, AttributeValue> Key { get; set; }
        public string UpdateExpression { get; set; }
        public string ConditionExpression { get; set; }
        public Dictionary<string, string> ExpressionAttributeNames { get; set; }
        public Dictionary<string, AttributeValue> ExpressionAttributeValues { get; set; }
        public string ReturnValues { get; set; }
    }

    public class UpdateItemResponse : AmazonWebServiceResponse
    {
        public Dictionary<string, AttributeValue> Attributes { get; set; }
    }
}
