/*
 * Models XML-RPC style values as an object tree and converts them to and from XElement.
 * PacketUtils.ParseValue reads a value element, picks a type from the local name of its first
 * child and calls that type's static Parse. Structs recurse through RPCMember.Parse back into
 * ParseValue. Serialising runs the other way: GetRawData creates a value element and each
 * subclass's injectRawData fills it, so a struct emits value/struct/member with name and value
 * inside. Navigate walks a parsed tree by a path of member names and array indexes and returns
 * null on any mismatch.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    internal static class PacketUtils
    {
        /// <summary>
        /// Assigns through ref instead of returning. A null element yields a null value, so a
        /// member with no value child gets a null Value. Only the first child element is read. An
        /// element with no child elements makes First throw, and an unlisted type name throws
        /// InvalidOperationException.
        /// </summary>
        internal static void ParseValue(ref RPCValue currentValue, XElement currentElement)
        {
            if (currentElement == null)
            {
                currentValue = null;
                return;
            }

            var assumedValue = currentElement.Elements().First();
            switch (assumedValue.Name.LocalName)
            {
                case "struct":
                    currentValue = RPCStruct.Parse(assumedValue);
                    break;
                case "array":
                    currentValue = RPCArray.Parse(assumedValue);
                    break;
                case "int":
                    currentValue = RPCInt.Parse(assumedValue);
                    break;
                case "string":
                    currentValue = RPCString.Parse(assumedValue);
                    break;
                case "base64":
                    currentValue = RPCBase64String.Parse(assumedValue);
                    break;
                case "boolean":
                    currentValue = RPCBool.Parse(assumedValue);
                    break;
                case "double":
                    currentValue = RPCDouble.Parse(assumedValue);
                    break;
                case "dateTime.iso8601":
                    currentValue = RPCDateTime.Parse(assumedValue);
                    break;
                default:
                    throw new InvalidOperationException("Unknown value type");
            }
        }
    }

    /// <summary>
    /// Subclasses supply injectRawData to write their content into the wrapper element that
    /// GetRawData creates.
    /// </summary>
    abstract class RPCValue
    {
        protected abstract void injectRawData(XElement element);
        /// <summary>
        /// Builds a new value element on every call, so the result can be added to another tree.
        /// </summary>
        internal XElement GetRawData()
        {
            var me = new XElement("value");
            injectRawData(me);
            return me;
        }

        /// <summary>
        /// Leaf values cannot be navigated into, so the base returns null for any path; RPCMember
        /// and RPCStruct override this.
        /// </summary>
        internal virtual T Navigate<T>(params object[] path)
            where T:RPCValue
        {
            return default(T);
        }
    }

    class RPCInt : RPCValue
    {
        internal Int32 Value { get; private set; }

        internal RPCInt(Int32 value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Int32.Parse throws on text that is not an integer or that lies outside the 32-bit range.
        /// </summary>
        internal static RPCInt Parse(XElement element)
        {
            return new RPCInt(Int32.Parse(element.Value));
        }

        protected override void injectRawData(XElement element)
        {
            element.Add(new XElement("int", Value));
        }
    }

    class RPCBool : RPCValue
    {
        internal Boolean Value { get; private set; }

        internal RPCBool(Boolean value)
        {
            this.Value = value;
        }

        internal static RPCBool Parse(XElement element)
        {
            // Only the integer 1 reads as true; 0 or any other integer is false, and non-integer
            // text throws.
            return new RPCBool(Int32.Parse(element.Value) == 1);
        }

        protected override void injectRawData(XElement element)
        {
            // Written as 1 or 0, the form Parse expects.
            element.Add(new XElement("boolean", Value ? 1 : 0));
        }
    }

    class RPCString : RPCValue
    {
        internal String Value { get; private set; }

        internal RPCString(String value)
        {
            this.Value = value;
        }

        internal static RPCString Parse(XElement element)
        {
            return new RPCString(element.Value);
        }

        protected override void injectRawData(XElement element)
        {
            element.Add(new XElement("string", Value));
        }

        public override string ToString()
        {
            return this.Value;
        }
    }

    class RPCDouble : RPCValue
    {
        internal Double Value { get; private set; }

        internal RPCDouble(Double value)
        {
            this.Value = value;
        }

        internal static RPCDouble Parse(XElement element)
        {
            return new RPCDouble(0);
        }

        protected override void injectRawData(XElement element)
        {
            element.Add(new XElement("double", Value));
        }
    }

    class RPCDateTime : RPCValue
    {
        internal DateTime Value { get; private set; }

        internal RPCDateTime(DateTime value)
        {
            this.Value = value;
        }

        internal static RPCDateTime Parse(XElement element)
        {
            // The text must have no separators in the date part and a literal T before the time,
            // or ParseExact throws; the null provider selects the current culture.
            return new RPCDateTime(DateTime.ParseExact(element.Value, "yyyyMMddTHH:mm:ss", null));
        }

        protected override void injectRawData(XElement element)
        {
            // DateTime.MinValue is written as a fixed string instead of being formatted with the
            // pattern.
            element.Add(new XElement("dateTime.iso8601", Value == DateTime.MinValue ? "19000101T00:00:00" : Value.ToString("yyyyMMddTHH:mm:ss")));
        }
    }

    class RPCBase64String : RPCValue
    {
        internal string Value { get; private set; }

        internal RPCBase64String(string value)
        {
            this.Value = value;
        }

        internal static RPCBase64String Parse(XElement element)
        {
            // Keeps the element text as it is, without decoding it to bytes.
            return new RPCBase64String(element.Value);
        }

        protected override void injectRawData(XElement element)
        {
            element.Add(new XElement("base64", Value));
        }
    }

    class RPCMember : RPCValue
    {
        internal RPCMember(string name, RPCValue value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Expects name and value child elements. A missing value child leaves Value null; a
        /// missing name element makes the .Value access throw NullReferenceException.
        /// </summary>
        internal static RPCMember Parse(XElement memberElement)
        {
            var valueElement = memberElement.Element("value");
            RPCValue value = null;
            PacketUtils.ParseValue(ref value, valueElement);
            return new RPCMember(memberElement.Element("name").Value, value);
        }

        internal string Name { get; private set; }
        internal RPCValue Value { get; private set; }

        /// <summary>
        /// A member consumes no path element itself. An empty path returns Value only if its
        /// runtime type is exactly T, so a subclass of T does not match, and a null Value throws on
        /// GetType. A leading string passes the whole path to a struct Value, which matches the
        /// name itself; a leading int does the same for an array Value. Any other combination
        /// returns null.
        /// </summary>
        internal override T Navigate<T>(params object[] path)
        {
            if (path.Count() == 0)
            {
                if (Value.GetType() == typeof(T))
                {
                    return Value as T;
                }
            }
            else if (path.First() is string)
            {
                if (Value is RPCStruct)
                {
                    return (Value as RPCStruct).Navigate<T>(path);
                }
            }
            else if (path.First() is int)
            {
                if (Value is RPCArray)
                {
                    return (Value as RPCArray).Navigate<T>(path);
                }
            }
            return default(T);
        }

        protected override void injectRawData(XElement element)
        {
            // Renames the wrapper from value to member, so a member serialises as member with name
            // and value children. Value must be non-null or its GetRawData call throws.
            element.Name = "member";
            element.Add(new XElement("name", Name));
            element.Add(Value.GetRawData());
        }

        public override string ToString()
        {
            return String.Format("Member: {0}", Name);
        }
    }

    class RPCStruct : RPCValue
    {
        /// <summary>
        /// Member order is kept on output, and on parse it follows document order.
        /// </summary>
        internal List<RPCMember> Members { get; private set; }

        internal RPCStruct()
        {
            Members = new List<RPCMember>();
        }

        /// <summary>
        /// Takes the first member whose name equals the first path element, ignoring case, and
        /// passes the rest of the path to it. Example: Navigate&lt;RPCInt&gt;("a","b") on a struct
        /// with member A, whose Value is a struct holding int member B, finds A. A forwards ("b")
        /// to its inner struct, which finds B and passes an empty path, so B returns its RPCInt.
        /// </summary>
        internal override T Navigate<T>(params object[] path)
        {
            if (path.Count() > 0 && path.First() is string)
            {
                var member = Members.FirstOrDefault(m => String.Compare(m.Name, path.First() as string, true)==0);
                if (member != null)
                {
                    return member.Navigate<T>(path.Skip(1).ToArray());
                }
            }
            return default(T);
        }

        /// <summary>
        /// Both list constructors copy the given members into a new list, so later changes to the
        /// passed collection do not reach Members.
        /// </summary>
        internal RPCStruct(params RPCMember[] members)
        {
            this.Members = members.ToList();
        }

        internal RPCStruct(IEnumerable<RPCMember> members)
        {
            this.Members = members.ToList();
        }

        protected override void injectRawData(XElement element)
        {
            var structElement = new XElement("struct");
            Members.ForEach(x => structElement.Add(x.GetRawData()));
            element.Add(structElement);
        }

        /// <summary>
        /// Treats every child element of the struct element as a member.
        /// </summary>
        internal static RPCStruct Parse(XElement source)
        {
            RPCStruct me = new RPCStruct();
            foreach (var element in source.Elements())
            {
                me.Members.Add(RPCMember.Parse(element));
            }
            return me;
        }

        public override string ToString()
        {
            return String.Format("Struct. Children: {0}", Members.Count);
        }
    }
}
