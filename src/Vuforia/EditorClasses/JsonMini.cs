/*
 * Parses a small subset of JSON text into a tree of nodes, lets callers read and build that tree
 * through indexers and typed conversion properties, and writes it back out as text. Parse scans
 * the characters once. It keeps a stack of open objects and arrays plus a pending key and token,
 * and hands finished scalar tokens to AddElement, which turns unquoted ones into int, double or
 * bool values. Objects keep their children in a dictionary by key, arrays keep them in a list, and
 * scalar values hold a string plus a type tag. A missing key on an object, and any out-of-range
 * index or any key on an array, returns a wrapper that compares equal to null but creates the
 * missing node in its parent when written to or converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Vuforia.EditorClasses
{
    // A very tiny JSON class that we use to parse the JSON-form
    // of Targets/Skyspheres so that they can be shown and manipulated
    // by the Vuforia Config Editor.
    //
    // Supports:
    //  - enclosing object:  {}
    //  - named key/value pairs
    //      <elem>:<value>
    //      where <value> is an object, an array, a number, a bool or a string
    //  - enclosing arrays:  []
    //  - member access:  long_key_names["key_name"]
    //  - index access:   array_name[0]
    //
    // Does not support:
    //  - two member objects with the same name - not applicable to
    //    Target/Skyspheres lists.
    //                                              *** WARNING ***
    //                                              ***************
    //  - many, many others, see json.org for the full JSON spec.
    //                                              *** WARNING ***
    //                                              ***************
    internal abstract class JSONNode
    {
        /// <summary>
        /// The typed setters below and the JSONValue constructors assign these tags; a node whose
        /// tag was never set reads as 0, which matches no member.
        /// </summary>
        public enum JSONType
        {
            Bool = 1,
            Int = 2,
            Float = 3,
            Double = 4,
            String = 5,
            Array = 6
        };

        /// <summary>
        /// Adds an element to this node.
        /// </summary>
        /// <param name="key">The optional key to store the node with.</param>
        /// <param name="node"></param>
        public virtual void AddNodeForKey(string key, JSONNode node)
        {
        }

        /// <summary>
        /// Indexer into an array. For arrays, indexes into the JSON array.
        /// </summary>
        public virtual JSONNode this[int index]
        {
            // The base node has no children, so index reads yield null and writes are dropped;
            // JSONArray, JSONObject and JSONNodeWrapper give this real behaviour.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Indexer into an object. For objects, looks for the specified String key.
        /// Returns null when the JSON node does not contain the key.
        /// </summary>
        public virtual JSONNode this[string key]
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Get/set JSON value as a string.
        /// </summary>
        public virtual string Value
        {
            // Containers and the base node report an empty string here; only JSONValue stores text
            // behind this property.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Gets the number of children in the array, or siblings in an object.
        /// </summary>
        public virtual int Count
        {
            get { return 0; }
        }

        /// <summary>
        /// Adds an element to this array node.
        /// </summary>
        /// <param name="node"></param>
        public virtual void AddNode(JSONNode node)
        {
            // An append goes through AddNodeForKey with an empty key: JSONArray ignores the key,
            // and JSONObject stores the node under a fresh GUID, so an append to an object never
            // overwrites an existing child.
            AddNodeForKey(string.Empty, node);
        }

        /// <summary>
        /// Returns an enummerable collection of the child elements of this JSONNode.
        /// </summary>
        public virtual IEnumerable<JSONNode> Children
        {
            get { yield break; }
        }

        /// <summary>
        /// Setting Value on a JSONValue resets this tag to String, so any code that writes Value
        /// and wants another tag must assign the tag afterwards.
        /// </summary>
        public virtual JSONType JSONDataType { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return DEFAULT_NODE_STR;
        }

        /// <inheritdoc />
        public virtual string ToString(string prefix)
        {
            return prefix + DEFAULT_NODE_STR;
        }

        #region Type Conversions

        /// <summary>
        /// The getter parses Value with VuforiaUtilities.TryParseInt and falls back to 0 when
        /// parsing fails.
        /// </summary>
        public virtual int ToInt
        {
            get
            {
                int retval;
                if (VuforiaUtilities.TryParseInt(Value, out retval))
                    return retval;

                return 0;
            }
            set
            {
                Value = value.ToString();
                // This must follow the Value assignment: the JSONValue setter first tags the node
                // String, and this line replaces that tag with Int. The float, double and bool
                // setters below rely on the same order.
                JSONDataType = JSONType.Int;
            }
        }

        public virtual float ToFloat
        {
            get
            {
                float retval;
                if (VuforiaUtilities.TryParseFloat(Value, out retval))
                    return retval;

                return 0.0f;
            }
            set
            {
                Value = value.ToString();
                JSONDataType = JSONType.Float;
            }
        }

        public virtual double ToDouble
        {
            get
            {
                double retval;
                if (VuforiaUtilities.TryParseDouble(Value, out retval))
                {
                    return retval;
                }

                return 0.0;
            }
            set
            {
                Value = value.ToString();
                JSONDataType = JSONType.Double;
            }
        }

        public virtual bool ToBool
        {
            get
            {
                bool retval;
                if (bool.TryParse(Value, out retval))
                    return retval;

                // Text that bool.TryParse rejects counts as true whenever it is non-empty, so
                // "yes" or "0" read as true while an empty string reads as false.
                return !string.IsNullOrEmpty(Value);
            }
            set
            {
                Value = value ? "true" : "false";
                JSONDataType = JSONType.Bool;
            }
        }

        /// <summary>
        /// This is a plain cast that gives null for any node other than a JSONArray;
        /// JSONNodeWrapper overrides it to create the array instead.
        /// </summary>
        public virtual JSONArray ToArray { get { return this as JSONArray; } }

        public virtual JSONObject ToJSONObject { get { return this as JSONObject; } }

        #endregion // Type Conversions

        #region Operators

        /// <summary>
        /// Lets a C# string stand wherever a node is expected, as AddElement does with quoted
        /// tokens; the result is a String-tagged JSONValue.
        /// </summary>
        public static implicit operator JSONNode(string str)
        {
            return new JSONValue(str);
        }

        // A wrapper standing in for a node that does not exist yet compares equal to null,
        // so lookups of missing nodes can be checked against null without losing the
        // link between the wrapper and the original JSON document.
        public static bool operator ==(JSONNode left, object right)
        {
            // Because right is typed object, this overload runs for every comparison whose left
            // side is statically a JSONNode. Only wrappers get null-equality; all other nodes
            // compare by reference.
            if (right == null && left is JSONNodeWrapper)
                return true;

            // The cast to object forces a reference comparison; without it this line would call
            // the operator again and recurse.
            return ((object)left) == right;
        }

        public static bool operator !=(JSONNode left, object right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Reference equality, so two JSONValue nodes that hold the same text are not equal.
            return ((object)this) == obj;
        }

        public override int GetHashCode()
        {
            // Uses the reference-based hash so that it stays consistent with the reference-based
            // Equals.
            return base.GetHashCode();
        }

        public static implicit operator string(JSONNode node)
        {
            // node == null uses the overloaded operator, so a wrapper for a missing node converts
            // to null rather than to its empty Value.
            return node == null ? null : node.Value;
        }

        #endregion // Operators

        #region Serialization and De-serialization

        protected static readonly string DEFAULT_NODE_STR = "\"";

        protected static readonly string QUOTE_STR = "\"";

        /// <summary>
        /// Escapes the specified string.
        /// </summary>
        /// <param name="str">The string to escape.</param>
        public static string Escape(string str)
        {
            // Escapes the quote, the backslash and five control characters that have short JSON
            // escapes; a tab becomes the two characters backslash and t. Every other character,
            // including other control characters and non-ASCII text, is copied unchanged. A null
            // str throws when it is enumerated.
            var sb = new StringBuilder();

            foreach (var c in str)
            {
                switch (c)
                {
                    case '\"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append(@"\\");
                        break;
                    case '\n':
                        sb.Append(@"\n");
                        break;
                    case '\r':
                        sb.Append(@"\r");
                        break;
                    case '\t':
                        sb.Append(@"\t");
                        break;
                    case '\b':
                        sb.Append(@"\b");
                        break;
                    case '\f':
                        sb.Append(@"\f");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Tries int first, then double, then bool, so an unquoted numeric token that the int
        /// parser accepts becomes an Int value and never reaches the double parser. A token that
        /// none of the three parsers accepts yields a null reference, which the caller stores as a
        /// null child.
        /// </summary>
        private static JSONValue ToJSONData(string token)
        {
            int intValue;
            if (VuforiaUtilities.TryParseInt(token, out intValue))
            {
                return new JSONValue(intValue);
            }

            double doubleValue;
            if (VuforiaUtilities.TryParseDouble(token, out doubleValue))
            {
                return new JSONValue(doubleValue);
            }

            bool boolValue;
            if (bool.TryParse(token, out boolValue))
            {
                return new JSONValue(boolValue);
            }

            return null;
        }

        /// <summary>
        /// Quoted tokens stay strings through the implicit string conversion; unquoted tokens go
        /// through ToJSONData. Arrays append and ignore tokenName, while objects store under
        /// tokenName, and JSONObject.AddNodeForKey turns an empty name into a GUID key.
        /// </summary>
        private static void AddElement(JSONNode node, string token, string tokenName, bool tokenIsString)
        {
            if (tokenIsString)
            {
                if (node is JSONArray)
                {
                    node.AddNode(token);
                }
                else
                {
                    node.AddNodeForKey(tokenName, token);
                }
            }
            else
            {
                var JSONData = ToJSONData(token);

                if (node is JSONArray)
                {
                    node.AddNode(JSONData);
                }
                else
                {
                    node.AddNodeForKey(tokenName, JSONData);
                }
            }
        }

        /// <summary>
        /// Returns the node that was last made current, which for well-formed input is the
        /// outermost container: after its closing bracket the stack is empty and currentNode still
        /// points at it. Input with no brackets, including an empty string, returns null.
        /// </summary>
        public static JSONNode Parse(string jsonString)
        {
            // Holds the open containers, innermost on top; while any container is open, the top is
            // the same node as currentNode.
            var Stack = new Stack<JSONNode>();
            JSONNode currentNode = null;
            var count = 0;
            var Token = new StringBuilder();
            var TokenName = new StringBuilder();
            // True between an opening and a closing double quote; while it is set, brackets,
            // colons, commas and spaces are kept as text.
            var QuoteMode = false;
            // Marks that the pending token came from a quoted string, so "12" stays a string while
            // an unquoted 12 goes through number parsing. It is cleared whenever a token is
            // consumed.
            var TokenIsQuoted = false;
            for (; count < jsonString.Length; count++)
            {
                switch (jsonString[count])
                {
                    // Raw line breaks are dropped even inside quotes; an escaped \n still adds a
                    // newline to the token.
                    case '\n':
                    case '\r':
                        break;
                    case '{':
                        if (QuoteMode)
                        {
                            Token.Append(jsonString[count]);
                            break;
                        }
                        // The new container is pushed before it is attached so that Stack.Peek()
                        // refers to it. The first container has no parent and becomes the root. An
                        // object parent adopts the container only when a key is pending.
                        Stack.Push(new JSONObject());
                        if (currentNode != null)
                        {
                            var tokenTrimmed = TokenName.ToString().Trim();
                            if (currentNode is JSONArray)
                                currentNode.AddNode(Stack.Peek());
                            else if (!string.IsNullOrEmpty(tokenTrimmed))
                                currentNode.AddNodeForKey(tokenTrimmed, Stack.Peek());
                        }
                        // Both buffers are cleared so the key that named this container is not
                        // reused for the container's first member.
                        TokenName.Length = 0;
                        Token.Length = 0;
                        currentNode = Stack.Peek();
                        break;
                    case '[':
                        if (QuoteMode)
                        {
                            Token.Append(jsonString[count]);
                            break;
                        }
                        // Uses the same attachment rule as '{': an array inside an array is
                        // appended, so [[1]] gives an outer array whose one child is the inner
                        // array.
                        Stack.Push(new JSONArray());
                        if (currentNode != null)
                        {
                            var tokenTrimmed = TokenName.ToString().Trim();
                            if ((currentNode is JSONArray))
                                currentNode.AddNode(Stack.Peek());
                            else if (!string.IsNullOrEmpty(tokenTrimmed))
                                currentNode.AddNodeForKey(tokenTrimmed, Stack.Peek());
                        }
                        TokenName.Length = 0;
                        Token.Length = 0;
                        currentNode = Stack.Peek();
                        break;
                    case ']':
                    case '}':
                        if (QuoteMode)
                        {
                            Token.Append(jsonString[count]);
                            break;
                        }
                        // Catches input such as {}}, where the second closing bracket finds an
                        // empty stack.
                        if (Stack.Count == 0)
                            throw new Exception("JSON Parse error: too many closing brackets");

                        Stack.Pop();
                        // The last value before a closing bracket has no trailing comma, so it is
                        // flushed here. currentNode still refers to the container being closed
                        // even though that container was just popped.
                        if (Token.Length > 0)
                        {
                            AddElement(currentNode, Token.ToString(), TokenName.ToString(), TokenIsQuoted);
                            TokenIsQuoted = false;
                        }
                        TokenName.Length = 0;
                        Token.Length = 0;
                        // At the outermost closing bracket the stack is empty, and currentNode
                        // keeps pointing at the root for Parse to return.
                        if (Stack.Count > 0)
                            currentNode = Stack.Peek();
                        break;
                    case ':':
                        if (QuoteMode)
                        {
                            Token.Append(jsonString[count]);
                            break;
                        }
                        // Moves the text read so far into TokenName, so in "id":7 the key id waits
                        // here until the 7 is flushed by a comma or a closing bracket. The quoted
                        // flag is reset because it described the key, not the value.
                        TokenName.Length = 0;
                        TokenName.Append(Token);
                        Token.Length = 0;
                        TokenIsQuoted = false;
                        break;
                    case '"':
                        // The quote characters themselves are never stored. Toggling lets "a,b"
                        // keep its comma, and TokenIsQuoted becomes true at the opening quote and
                        // stays true past the closing one.
                        QuoteMode ^= true;
                        TokenIsQuoted |= QuoteMode;
                        break;
                    case ',':
                        if (QuoteMode)
                        {
                            Token.Append(jsonString[count]);
                            break;
                        }
                        // Only non-empty tokens are added, so an empty quoted string adds no
                        // child, and neither does a comma that directly follows a closing bracket.
                        if (Token.Length > 0)
                        {
                            AddElement(currentNode, Token.ToString(), TokenName.ToString(), TokenIsQuoted);
                            TokenIsQuoted = false;
                        }
                        TokenName.Length = 0;
                        Token.Length = 0;
                        TokenIsQuoted = false;
                        break;
                    case '\t':
                    case ' ':
                        // Whitespace outside quotes is discarded, so unquoted values and keys
                        // never contain spaces.
                        if (QuoteMode)
                            Token.Append(jsonString[count]);
                        break;
                    case '\\':
                        // Steps past the backslash to the escaped character. Outside quotes, both
                        // characters are discarded.
                        ++count;
                        if (QuoteMode)
                        {
                            var C = jsonString[count];
                            switch (C)
                            {
                                case 't':
                                    Token.Append('\t');
                                    break;
                                case 'r':
                                    Token.Append('\r');
                                    break;
                                case 'n':
                                    Token.Append('\n');
                                    break;
                                case 'b':
                                    Token.Append('\b');
                                    break;
                                case 'f':
                                    Token.Append('\f');
                                    break;
                                case 'u':
                                {
                                    var s = jsonString.Substring(count + 1, 4);
                                    Token.Append((char)int.Parse(
                                        s,
                                        System.Globalization.NumberStyles.AllowHexSpecifier));
                                    count += 4;
                                    break;
                                }
                                default:
                                    // Any other escaped character, such as a quote, a slash or a
                                    // backslash, is kept literally, so \" adds a quote without
                                    // ending the string.
                                    Token.Append(C);
                                    break;
                            }
                        }
                        break;
                    default:
                        // All other characters, including digits, letters and minus signs outside
                        // quotes, extend the current token.
                        Token.Append(jsonString[count]);
                        break;
                }
            }
            // An unterminated string is the only unbalanced state reported here; unclosed brackets
            // still return the innermost open container.
            if (QuoteMode)
                throw new Exception("JSON Parse error.");

            return currentNode;
        }

        #endregion //Serialization and De-serialization
    }

    /// <summary>
    /// Keeps children in order in a list; both indexers and AddNodeForKey append to it and ignore
    /// any key.
    /// </summary>
    internal class JSONArray : JSONNode, System.Collections.IEnumerable
    {
        #region JSONNode Implementation

        public override JSONNode this[int index]
        {
            get
            {
                // An out-of-range read returns a wrapper without a key, so a write through that
                // wrapper appends to this array instead of failing.
                return index < 0 || index >= mNodes.Count 
                    ? new JSONNodeWrapper(this) 
                    : mNodes[index];
            }
            set
            {
                // Any out-of-range index appends, so a[5] = x on a two-element array stores x at
                // index 2, not at index 5.
                if (index < 0 || index >= mNodes.Count)
                {
                    mNodes.Add(value);
                }
                else
                {
                    mNodes[index] = value;
                }
            }
        }

        public override JSONNode this[string key]
        {
            get 
            { 
                // Arrays have no keys, so a string lookup always yields an append-on-write
                // wrapper, and the setter ignores the key.
                return new JSONNodeWrapper(this);
            }
            set 
            { 
                mNodes.Add(value);
            }
        }

        public override int Count
        {
            get { return mNodes.Count; }
        }

        public override void AddNodeForKey(string key, JSONNode node)
        {
            mNodes.Add(node);
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (var node in mNodes)
                {
                    yield return node;
                }
            }
        }

        #endregion

        #region JSONNode Serialization

        public override string ToString()
        {
            var s = "[ ";
            foreach(var N in mNodes)
            {
                // s starts as "[ ", two characters, so the separator is added only once an element
                // has been written.
                if (s.Length > 2) s += ", ";
                s += N.ToString();
            }
            s += " ]";
            return s;
        }

        public override string ToString(string prefix)
        {
            var s = "[ ";
            foreach (var N in mNodes)
            {
                if (s.Length > 3)
                    s += ", ";
                // Each element goes on its own line, indented three spaces past prefix, and nested
                // containers receive the deeper prefix, so the indentation grows by three spaces
                // per level.
                s += "\n" + prefix + "   ";
                s += N.ToString(prefix + "   ");
            }
            s += "\n" + prefix + "]";
            return s;
        }

        /// <summary>
        /// Gives non-generic foreach access to the same child nodes that Children yields.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() 
        { 
            foreach (var node in mNodes) 
                yield return node; 
        }

        #endregion

        private List<JSONNode> mNodes = new List<JSONNode>();
    }

    /// <summary>
    /// Stores keyed children in a dictionary; integer indexing uses the dictionary's enumeration
    /// order.
    /// </summary>
    internal class JSONObject : JSONNode, System.Collections.IEnumerable
    {
        #region JSONNode Implementation

        public override JSONNode this[string key]
        {
            get
            {
                // A missing key returns a wrapper bound to this object and key, so obj["a"].ToInt
                // = 3 creates "a" on demand.
                return mNodesByKey.ContainsKey(key)
                    ? mNodesByKey[key]
                    : new JSONNodeWrapper(this, key); 
            }
            set 
            {
                // Assigning an existing key replaces its value, so a key is never stored twice.
                if (mNodesByKey.ContainsKey(key))
                    mNodesByKey[key] = value;
                else
                    mNodesByKey.Add(key, value);
            }
        }

        public override JSONNode this[int index]
        {
            get
            {
                // Unlike JSONArray, an out-of-range index yields a plain null rather than a
                // wrapper, and the setter silently ignores out-of-range writes.
                return index < 0 || index >= mNodesByKey.Count
                    ? null
                    : mNodesByKey.ElementAt(index).Value;
            }
            set
            {
                if (index < 0 || index >= mNodesByKey.Count)
                    return;

                // ElementAt walks the dictionary, so each indexed access takes time proportional
                // to the index.
                var key = mNodesByKey.ElementAt(index).Key;
                mNodesByKey[key] = value;
            }
        }

        public override int Count
        {
            get { return mNodesByKey.Count; }
        }

        public override void AddNodeForKey(string key, JSONNode node)
        {
            // Non-empty keys overwrite any existing entry. Empty or null keys get a new GUID
            // string as their key, so {"a":1, 2} stores 2 under a distinct, unpredictable key.
            if (!string.IsNullOrEmpty(key))
            {
                if (mNodesByKey.ContainsKey(key))
                    mNodesByKey[key] = node;
                else
                    mNodesByKey.Add(key, node);
            }
            else
            {
                mNodesByKey.Add(Guid.NewGuid().ToString(), node);
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (var node in mNodesByKey.Values)
                {
                    yield return node;
                }
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields key/value pairs rather than nodes, unlike Children, which yields only the
            // values.
            foreach (var pair in mNodesByKey)
                yield return pair;
        }

        #endregion

        #region JSONNode Serialization

        public override string ToString()
        {
            var s = "{";
            foreach (var N in mNodesByKey)
            {
                // s starts as "{", one character, so the check passes only after the first pair
                // has been appended.
                if (s.Length > 2) s += ", ";
                // Keys are escaped and quoted here, and each value formats itself, so nested
                // containers recurse.
                s += JSONNode.QUOTE_STR + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
            }
            s += "}";
            return s;
        }

        public override string ToString(string prefix)
        {
            var s = "{ ";
            foreach (var N in mNodesByKey)
            {
                if (s.Length > 3) s += ", ";
                s += "\n" + prefix + "   ";
                s += JSONNode.QUOTE_STR + JSONNode.Escape(N.Key) + "\" : " + N.Value.ToString(prefix + "   ");
            }
            s += "\n" + prefix + "}";
            return s;
        }
        #endregion

        private Dictionary<string, JSONNode> mNodesByKey = new Dictionary<string, JSONNode>();
    }

    /// <summary>
    /// Leaf node that stores every scalar as text, with JSONDataType recording the type it was
    /// created as or last set as.
    /// </summary>
    internal class JSONValue : JSONNode
    {
        public override string Value
        {
            get { return mStringVal; }
            set
            {
                // Any direct string write resets the tag to String, which is why the typed setters
                // in JSONNode assign their own tag afterwards.
                mStringVal = value;
                JSONDataType = JSONType.String;
            }
        }

        private string mStringVal;

        public JSONValue(string str)
        {
            mStringVal = str;
            JSONDataType = JSONType.String;
        }
        
        /// <summary>
        /// Each typed constructor goes through the matching conversion setter, which writes Value
        /// and then the tag, so new JSONValue(7) holds "7" tagged Int.
        /// </summary>
        public JSONValue(float fval)
        {
            ToFloat = fval;
        }

        public JSONValue(double dval)
        {
            ToDouble = dval;
        }

        public JSONValue(bool bval)
        {
            ToBool = bval;
        }

        public JSONValue(int ival)
        {
            ToInt = ival;
        }

        #region JSONNode Serialization

        public override string ToString()
        {
            // The value is always written as a quoted string, whatever JSONDataType holds, so a
            // value parsed from 7 is written back as "7".
            return JSONNode.QUOTE_STR + JSONNode.Escape(mStringVal) + JSONNode.QUOTE_STR;
        }

        public override string ToString(string aPrefix)
        {
            return JSONNode.QUOTE_STR + JSONNode.Escape(mStringVal) + JSONNode.QUOTE_STR;
        }

        #endregion
    }

    // Used when setting properties through a tree of JSONNode objects.  It allows us to generate the missing
    // nodes on-demand.  Comparing a wrapper with null returns true, so a node that doesn't exist yet
    // looks like null to the caller.
    internal class JSONNodeWrapper : JSONNode
    {
        /// <summary>
        /// The node that receives the created child. It is cleared after the first creation.
        /// </summary>
        private JSONNode mNode;
        /// <summary>
        /// Null means append to mNode; otherwise this is the key to store under.
        /// </summary>
        private string mKey;

        public JSONNodeWrapper(JSONNode node)
        {
            mNode = node;
            mKey = null;
        }

        public JSONNodeWrapper(JSONNode node, string key)
        {
            mNode = node;
            mKey = key;
        }

        /// <summary>
        /// Attaches node to mNode, either under mKey or by appending, and then drops mNode, so each
        /// wrapper attaches at most one node.
        /// </summary>
        private void SetNode(JSONNode node)
        {
            if (mKey == null)
            {
                mNode.AddNode(node);
            }
            else
            {
                mNode.AddNodeForKey(mKey, node);
            }
            mNode = null;
        }

        public override JSONNode this[int index]
        {
            // Chained lookups wrap this wrapper, so nothing is built until a write. For
            // obj["a"][0].ToInt = 5, the inner wrapper appends to this wrapper, which makes the
            // array [5] and stores it under "a".
            get { return new JSONNodeWrapper(this); }
            set 
            {
                // Setting w[i] creates a one-element array holding the value and attaches it; the
                // index itself is ignored.
                var array = new JSONArray();
                array.AddNode(value);
                SetNode(array);
            }
        }

        public override JSONNode this[string key]
        {
            get
            {
                // Wrapping this wrapper with the key lets obj["a"]["b"].ToInt = 1 build both
                // levels: the inner write calls this wrapper's AddNodeForKey, which makes the
                // object {b:1} and attaches it under "a".
                return new JSONNodeWrapper(this, key); 
            }
            set 
            {
                var obj = new JSONObject();
                obj.AddNodeForKey(key, value);
                SetNode(obj);
            }
        }

        /// <summary>
        /// An inner wrapper's SetNode calls this. The append becomes a new one-element array, which
        /// is then attached to this wrapper's own parent.
        /// </summary>
        public override void AddNode(JSONNode node)
        {
            var array = new JSONArray();
            array.AddNode(node);
            SetNode(array);
        }

        /// <summary>
        /// The keyed counterpart: a new one-entry object is created and attached to this wrapper's
        /// own parent.
        /// </summary>
        public override void AddNodeForKey(string key, JSONNode node)
        {
            var obj = new JSONObject();
            obj.AddNodeForKey(key, node);
            SetNode(obj);
        }

        public static bool operator ==(JSONNodeWrapper left, object right)
        {
            // When the left side is statically typed as a wrapper, any comparison with null is
            // true; a non-null right side falls back to reference equality.
            if (right == null)
                return true;
            return (object)left == right;
        }

        public static bool operator !=(JSONNodeWrapper left, object right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Equals(null) is also true, matching the operators.
            if (obj == null)
                return true;
            return ((object)this) == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region JSONNode Serialization

        public override string ToString()
        {
            // A node that does not exist yet contributes no text.
            return string.Empty;
        }

        public override string ToString(string prefix)
        {
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Reading a typed value from a missing node creates that node with a default value, so
        /// obj["x"].ToInt returns 0 and leaves an "x" entry holding 0 in obj.
        /// </summary>
        public override int ToInt
        {
            get
            {
                var N = new JSONValue(0);
                SetNode(N);
                return 0;
            }
            set
            {
                var N = new JSONValue(value);
                SetNode(N);
            }
        }

        public override float ToFloat
        {
            get
            {
                var N = new JSONValue(0.0f);
                SetNode(N);
                return 0.0f;
            }
            set
            {
                var N = new JSONValue(value);
                SetNode(N);
            }
        }

        public override double ToDouble
        {
            get
            {
                var N = new JSONValue(0.0);
                SetNode(N);
                return 0.0;
            }
            set
            {
                var N = new JSONValue(value);
                SetNode(N);
            }
        }

        public override bool ToBool
        {
            get
            {
                var N = new JSONValue(false);
                SetNode(N);
                return false;
            }
            set
            {
                var N = new JSONValue(value);
                SetNode(N);
            }
        }

        /// <summary>
        /// The base version is a cast that yields null; this override creates an empty array in the
        /// parent and returns it so that callers can fill it directly.
        /// </summary>
        public override JSONArray ToArray
        {
            get
            {
                var N = new JSONArray();
                SetNode(N);
                return N;
            }
        }

        public override JSONObject ToJSONObject
        {
            get
            {
                var N = new JSONObject();
                SetNode(N);
                return N;
            }
        }
    }
}
