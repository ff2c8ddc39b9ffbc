/*
 * Provides reflection-based XML persistence for subclasses: SaveToXml builds an element named
 * after the runtime type and LoadFromXml reads one back, and both visit each public property that
 * carries XmlSerializableAttribute. Scalars, enums, DateTime and Color values become attributes on
 * that element, while generic collections, arrays and nested XmlLoadSave objects become child
 * elements named after the property. Nested XmlLoadSave instances recurse through the same two
 * methods, so an object graph is written and read as a tree. Loading fills existing instances:
 * collections are appended to, arrays are overwritten element by element, and nested property
 * objects must already be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Collections;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Load/Save configuration to xml using reflection. Applied to properties that has XmlSerializableAttribute, with check
    /// </summary>
    [Serializable]
    public class XmlLoadSave
    {
        /// <summary>
        /// Save configuration to xml element
        /// </summary>
        /// <param name="doc">xml document</param>
        /// <returns>xml element</returns>
        public virtual XmlElement SaveToXml(XmlDocument doc)
        {
            // prop and descData record the property and step reached so far; if anything below
            // throws, the catch wraps the error with this text, so a failure while writing a list
            // property named Items on a type Config reports "Config.Items - List".
            var prop = string.Empty;
            var T = GetType().Name;
            var descData = string.Format("{0}.{1} - {2}", T, prop, "Entry point");
            try
            {
                // The element takes the runtime type's name, so a subclass writes its own name;
                // LoadFromXml finds nested objects and collection items by matching this name
                // against a declared type's Name.
                var ret = doc.CreateElement(GetType().Name);
                descData = string.Format("{0}.{1} - {2}", T, prop, "Element created");
                // Only public properties are visited. The attribute loop below writes a property
                // once for each XmlSerializableAttribute found on it, and inherited attributes
                // count because GetCustomAttributes is passed true.
                var propInfos = GetType().GetProperties();
                descData = string.Format("{0}.{1} - {2}", T, prop, "Property info");

                foreach (var prop_Info in propInfos)
                {
                    prop = prop_Info.Name;
                    descData = string.Format("{0}.{1} - {2}", T, prop, "Property");
                    var attribs = prop_Info.GetCustomAttributes(true);
                    descData = string.Format("{0}.{1} - {2}", T, prop, "Attributes");
                    foreach (var attrib in attribs)
                    {
                        if (attrib is XmlSerializableAttribute)
                        {
                            descData = string.Format("{0}.{1} - {2}", T, prop, "Serializable");
                            // Every generic property type except a Nullable<T> takes this branch;
                            // a nullable property is written as a plain attribute.
                            if (prop_Info.PropertyType.IsGenericType && Nullable.GetUnderlyingType(prop_Info.PropertyType) == null)
                            {
                                descData = string.Format("{0}.{1} - {2}", T, prop, "Generic type");

                                // The collection must not be null, since GetType on it would throw
                                // and the catch would report the "Generic type" step.
                                var lst = prop_Info.GetValue(this, null);
                                var elLst = doc.CreateElement(prop_Info.Name);
                                ret.AppendChild(elLst);

                                // The dictionary test looks at the interfaces of the runtime
                                // object, so a property declared with some other generic type
                                // still takes the dictionary path when its value implements
                                // IDictionary<,>.
                                var arrayType = lst.GetType().GetInterfaces();
                                Type dicType = null;
                                foreach (var item in arrayType)
                                {
                                    if (item.IsGenericType && item.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                                    {
                                        dicType = item;
                                        break;
                                    }
                                }

                                if (dicType != null)
                                {
                                    descData = string.Format("{0}.{1} - {2}", T, prop, "Dictionary");

                                    // Keys and the indexer getter get_Item are reached through the
                                    // closed IDictionary<,> interface, so the key and value types
                                    // need not be known here.
                                    var keys = (IEnumerable)dicType.GetProperty("Keys").GetValue(lst, null);

                                    foreach (var key in keys)
                                    {
                                        // Each entry becomes a KeyValuePair element inside the
                                        // property element, holding one Key and one Value element;
                                        // LoadFromXml expects exactly this nesting.
                                        var children = doc.CreateElement("KeyValuePair");
                                        elLst.AppendChild(children);

                                        var value = dicType.GetMethod("get_Item").Invoke(lst, new[] { key });

                                        var keyEl = doc.CreateElement("Key");
                                        var valueEl = doc.CreateElement("Value");

                                        children.AppendChild(keyEl);
                                        children.AppendChild(valueEl);

                                        // A key that is itself an XmlLoadSave nests its whole
                                        // element; any other key becomes an element named after
                                        // its runtime type, with its ToString text in a Value
                                        // attribute, so the int key 5 is written as an Int32
                                        // element whose Value is 5.
                                        if (key is XmlLoadSave)
                                        {
                                            var r = (key as XmlLoadSave).SaveToXml(doc);
                                            keyEl.AppendChild(r);
                                        }
                                        else
                                        {
                                            var op = doc.CreateElement(key.GetType().Name);
                                            op.SetAttribute("Value", key.ToString());
                                            keyEl.AppendChild(op);
                                        }

                                        // Values follow the same two cases as keys.
                                        if (value is XmlLoadSave)
                                        {
                                            var r = (value as XmlLoadSave).SaveToXml(doc);
                                            valueEl.AppendChild(r);
                                        }
                                        else
                                        {
                                            var op = doc.CreateElement(value.GetType().Name);
                                            op.SetAttribute("Value", value.ToString());
                                            valueEl.AppendChild(op);
                                        }
                                    }

                                }
                                else
                                {
                                    // Any other generic type is treated as a list: it must expose
                                    // an int Count and an Item indexer taking an int, as List<T>
                                    // does. Its items go straight under the property element with
                                    // no wrapper, so a List<int> holding 1 and 2 gives two Int32
                                    // elements with Value 1 and Value 2.
                                    descData = string.Format("{0}.{1} - {2}", T, prop, "List");

                                    int cnt = (int)lst.GetType().GetProperty("Count", typeof(int)).GetValue(lst, null);

                                    for (int i = 0; i < cnt; ++i)
                                    {
                                        var itm = lst.GetType().GetProperty("Item").GetValue(lst, new object[] { i });

                                        if (itm is XmlLoadSave)
                                        {
                                            var r = (itm as XmlLoadSave).SaveToXml(doc);
                                            elLst.AppendChild(r);
                                        }
                                        else
                                        {
                                            var op = doc.CreateElement(itm.GetType().Name);
                                            op.SetAttribute("Value", itm.ToString());
                                            elLst.AppendChild(op);
                                        }
                                    }
                                }
                            }
                            else if (prop_Info.PropertyType.IsArray)
                            {
                                // Array items are written in order. XmlLoadSave items nest their
                                // own element and all others become an element named Element with
                                // a Value attribute; the names are not checked on load, which
                                // matches array items by position.
                                descData = string.Format("{0}.{1} - {2}", T, prop, "Array");

                                var arrayObj = prop_Info.GetValue(this, null);
                                var arrayEl = doc.CreateElement(prop_Info.Name);
                                ret.AppendChild(arrayEl);

                                var a = arrayObj as Array;
                                foreach (var item in a)
                                {
                                    XmlElement itemEl = null;
                                    if (item is XmlLoadSave)
                                    {
                                        itemEl = (item as XmlLoadSave).SaveToXml(doc);
                                    }
                                    else
                                    {
                                        itemEl = doc.CreateElement("Element");
                                        itemEl.SetAttribute("Value", item.ToString());
                                    }
                                    arrayEl.AppendChild(itemEl);
                                }
                            }
                            else if (prop_Info.PropertyType == typeof(DateTime))
                            {
                                descData = string.Format("{0}.{1} - {2}", T, prop, "Color");
                                // Dates are written to whole seconds with a literal T and no
                                // fraction or time zone; LoadFromXml has no DateTime branch and
                                // reads this text back through DateTime.Parse in its final branch.
                                ret.SetAttribute(prop_Info.Name, ((DateTime)prop_Info.GetValue(this, null)).ToString("yyyy-MM-ddTHH:mm:ss"));

                            }
                            else if (prop_Info.PropertyType == typeof(System.Drawing.Color))
                            {
                                descData = string.Format("{0}.{1} - {2}", T, prop, "Color");
                                // The colour is written as eight hex digits in A, R, G, B order,
                                // so opaque red (A 255, R 255, G 0, B 0) becomes FFFF0000;
                                // LoadFromXml splits the string in the same order.
                                ret.SetAttribute(prop_Info.Name,
                                    ((System.Drawing.Color)prop_Info.GetValue(this, null)).A.ToString("X2") +
                                    ((System.Drawing.Color)prop_Info.GetValue(this, null)).R.ToString("X2") +
                                    ((System.Drawing.Color)prop_Info.GetValue(this, null)).G.ToString("X2") +
                                    ((System.Drawing.Color)prop_Info.GetValue(this, null)).B.ToString("X2"));
                            }
                            else if (prop_Info.PropertyType.IsSubclassOf(typeof(XmlLoadSave)))
                            {
                                descData = string.Format("{0}.{1} - {2}", T, prop, "XmlLoadSave");
                                var eller = doc.CreateElement(prop_Info.Name);
                                ret.AppendChild(eller);
                                eller.AppendChild((prop_Info.GetValue(this, null) as XmlLoadSave).SaveToXml(doc));
                            }
                            else
                            {
                                descData = string.Format("{0}.{1} - {2}", T, prop, "Other");
                                // Everything else, including enums, numbers, bools and strings, is
                                // written as its ToString text in an attribute named after the
                                // property. An enum therefore appears by name, which Enum.Parse
                                // reads back, and null becomes an empty attribute.
                                var value = prop_Info.GetValue(this, null);
                                if (value == null)
                                    ret.SetAttribute(prop_Info.Name, string.Empty);
                                else
                                    ret.SetAttribute(prop_Info.Name, value.ToString());
                            }
                        }
                        else
                        {
                            descData = string.Format("{0}.{1} - {2}", T, prop, "Not serializable");
                        }
                    }
                }
                return ret;
            }
            catch (System.Exception E)
            {
                // The new message carries the last step recorded in descData, and the original
                // exception is kept as the inner exception.
                throw new Exception(descData, E);
            }
        }

        /// <summary>
        /// Load configuration from xml node
        /// </summary>
        /// <param name="node">xml node</param>
        public virtual void LoadFromXml(XmlNode node)
        {
            try
            {
                // Properties and attributes are visited as in SaveToXml. In every branch, a
                // property with no matching attribute or child element in the node keeps its
                // current value.
                var propInfos = GetType().GetProperties();
                foreach (var prop_Info in propInfos)
                {
                    var attribs = prop_Info.GetCustomAttributes(true);
                    foreach (var attrib in attribs)
                    {
                        if (attrib is XmlSerializableAttribute)
                        {
                            if (prop_Info.PropertyType.IsGenericType)
                            {
                                // Every child element named after the property is read, and items
                                // are appended to the existing collection, which must already be
                                // non-null. Nothing is cleared first, so loading the same XML
                                // twice into one object doubles a list.
                                foreach (XmlNode xn in node.ChildNodes)
                                {
                                    if (xn.Name == prop_Info.Name)
                                    {
                                        var lst = prop_Info.GetValue(this, null);

                                        var arrayType = lst.GetType().GetInterfaces();
                                        Type dicType = null;
                                        foreach (var item in arrayType)
                                        {
                                            if (item.IsGenericType
                                            && item.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                                            {
                                                dicType = item;
                                                break;
                                            }
                                        }

                                        if (dicType != null)
                                        {
                                            // Each child of the property element is taken as one
                                            // entry; only its Key and Value children are checked,
                                            // not its own name.
                                            foreach (XmlNode itemNode in xn.ChildNodes)
                                            {

                                                XmlNode keyNode = null, valueNode = null;
                                                object key = null, value = null;
                                                // Key and Value may come in either order. As soon as
                                                // both have been seen the entry is built, and the
                                                // break below ends the scan, so any later children
                                                // are ignored.
                                                foreach (XmlNode xnKeyOrValue in itemNode.ChildNodes)
                                                {
                                                    if (xnKeyOrValue.Name == "Key")
                                                        keyNode = xnKeyOrValue;
                                                    if (xnKeyOrValue.Name == "Value")
                                                        valueNode = xnKeyOrValue;

                                                    if (keyNode != null && valueNode != null)
                                                    {

                                                        // The type arguments come from the IDictionary<,>
                                                        // interface, which gives the declared key and value
                                                        // types even when the concrete class has other
                                                        // generic parameters.
                                                        var generics = dicType.GetGenericArguments();
                                                        if (generics.Length == 2)
                                                        {

                                                            if (generics[0].IsSubclassOf(typeof(XmlLoadSave)))
                                                            {
                                                                foreach (XmlNode itm in keyNode.ChildNodes)
                                                                {
                                                                    // The inner element must be named after the declared
                                                                    // key type. SaveToXml wrote the runtime type name,
                                                                    // so a key of a derived type is not found and the
                                                                    // entry is skipped.
                                                                    if (itm.Name == generics[0].Name)
                                                                    {
                                                                        key = Activator.CreateInstance(generics[0]);
                                                                        (key as XmlLoadSave).LoadFromXml(itm);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                foreach (XmlNode itm in keyNode.ChildNodes)
                                                                {
                                                                    if (itm.Name == generics[0].Name)
                                                                    {
                                                                        // A public Parse(string) is used first, so an Int32
                                                                        // element with Value 5 becomes int.Parse("5"). Enums
                                                                        // have no such method and go to Enum.Parse, and a
                                                                        // string key keeps the raw text.
                                                                        var method = generics[0].GetMethod("Parse", new Type[] { typeof(string) }, new[] { new ParameterModifier(1) });
                                                                        if (method != null)
                                                                            key = method.Invoke(null, new object[] { itm.Attributes["Value"].Value });
                                                                        else if (generics[0].IsEnum)
                                                                            key = Enum.Parse(generics[0], itm.Attributes["Value"].Value);
                                                                        else
                                                                            key = itm.Attributes["Value"].Value;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // Values are built by the same rules as keys, from
                                                            // the children of the Value element.
                                                            if (generics[1].IsSubclassOf(typeof(XmlLoadSave)))
                                                            {
                                                                foreach (XmlNode itm in valueNode.ChildNodes)
                                                                {
                                                                    if (itm.Name == generics[1].Name)
                                                                    {
                                                                        value = Activator.CreateInstance(generics[1]);
                                                                        (value as XmlLoadSave).LoadFromXml(itm);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                foreach (XmlNode itm in valueNode.ChildNodes)
                                                                {
                                                                    if (itm.Name == generics[1].Name)
                                                                    {
                                                                        var method = generics[1].GetMethod("Parse", new Type[] { typeof(string) }, new[] { new ParameterModifier(1) });
                                                                        if (method != null)
                                                                            value = method.Invoke(null, new object[] { itm.Attributes["Value"].Value });
                                                                        else if (generics[1].IsEnum)
                                                                            value = Enum.Parse(generics[1], itm.Attributes["Value"].Value);
                                                                        else
                                                                            value = itm.Attributes["Value"].Value;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            if (key != null && value != null)
                                                            {
                                                                // Add is looked up on the concrete collection by the
                                                                // runtime types of the key and value. An entry whose
                                                                // key or value could not be built is dropped without
                                                                // error.
                                                                var met = lst.GetType().GetMethod("Add", new Type[] { key.GetType(), value.GetType() });
                                                                met.Invoke(lst, new object[] { key, value });
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For a list the concrete type's generic arguments are
                                            // used. Because both branches end with break, only the
                                            // first argument is ever considered, for example Int32
                                            // for List<int>.
                                            var type = lst.GetType();
                                            var generics = type.GetGenericArguments();

                                            foreach (var generic in generics)
                                            {
                                                if (generic.IsSubclassOf(typeof(XmlLoadSave)))
                                                {
                                                    // If there is no Add taking that type, nothing is
                                                    // loaded for the property. Children are matched by
                                                    // the item type's Name, so a list of a base type
                                                    // skips items that were saved under a subclass name.
                                                    var method = lst.GetType().GetMethod("Add", new Type[] { generic });
                                                    if (method != null)
                                                    {
                                                        foreach (XmlNode itm in xn.ChildNodes)
                                                        {
                                                            if (itm.Name == generic.Name)
                                                            {
                                                                var itemObject = Activator.CreateInstance(generic);
                                                                (itemObject as XmlLoadSave).LoadFromXml(itm);
                                                                method.Invoke(lst, new object[] { itemObject });
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                                else
                                                {
                                                    var method = lst.GetType().GetMethod("Add", new Type[] { generic });
                                                    if (method != null)
                                                    {
                                                        foreach (XmlNode itm in xn.ChildNodes)
                                                        {
                                                            if (itm.Name == generic.Name)
                                                            {
                                                                // Each item's text goes through the same choice of
                                                                // Parse, Enum.Parse or raw string as dictionary
                                                                // keys.
                                                                var met = generic.GetMethod("Parse", new Type[] { typeof(string) }, new[] { new ParameterModifier(1) });
                                                                object val;
                                                                if (met != null)
                                                                    val = met.Invoke(null, new object[] { itm.Attributes["Value"].Value });
                                                                else if (generic.IsEnum)
                                                                    val = Enum.Parse(generic, itm.Attributes["Value"].Value);
                                                                else
                                                                    val = itm.Attributes["Value"].Value;
                                                                method.Invoke(lst, new object[] { val });
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (prop_Info.PropertyType.IsEnum)
                            {
                                if (node.Attributes[prop_Info.Name] != null)
                                    prop_Info.SetValue(this, Enum.Parse(prop_Info.PropertyType, node.Attributes[prop_Info.Name].Value), null);
                            }
                            else if (prop_Info.PropertyType.IsArray)
                            {
                                // The array must already exist at its final length. Each existing
                                // element is overwritten from the child node at the same position,
                                // so the element needs at least as many children as the array has
                                // items, and extra children are ignored.
                                var arrayObj = prop_Info.GetValue(this, null);
                                foreach (XmlNode xn in node.ChildNodes)
                                {
                                    if (xn.Name == prop_Info.Name)
                                    {
                                        var index = 0;
                                        foreach (var item in arrayObj as Array)
                                        {
                                            // An XmlLoadSave element is loaded in place from the
                                            // child at its position, and the child's name is not
                                            // checked.
                                            if (item is XmlLoadSave)
                                            {
                                                (item as XmlLoadSave).LoadFromXml(xn.ChildNodes[index]);
                                            }
                                            else
                                            {
                                                var value = xn.ChildNodes[index].Attributes["Value"].Value;

                                                // Parse is looked up on the array's element type,
                                                // so a null element is filled as well.
                                                var method = arrayObj.GetType().GetElementType().GetMethod("Parse", new Type[] { typeof(string) }, new[] { new ParameterModifier(1) });
                                                // Parse is static, so passing item as the target has
                                                // no effect; the parsed value replaces the array
                                                // element at index.
                                                if (method != null)
                                                    (arrayObj as Array).SetValue(method.Invoke(item, new object[] { value }), new[] { index });
                                                else if (arrayObj.GetType().GetElementType().IsEnum)
                                                    (arrayObj as Array).SetValue(Enum.Parse(arrayObj.GetType().GetElementType(), value), new[] { index });
                                                else
                                                    (arrayObj as Array).SetValue(value, new[] { index });
                                            }
                                            index++;
                                        }
                                    }
                                }
                            }
                            else if (prop_Info.PropertyType == typeof(System.Drawing.Color))
                            {
                                var s = node.Attributes[prop_Info.Name] != null ? node.Attributes[prop_Info.Name].Value : string.Empty;
                                // A missing attribute, or any string that is not eight valid hex
                                // digits, leaves the colour unchanged.
                                if (s.Length == 8)
                                {
                                    byte a, r, g, b;
                                    if (byte.TryParse(s.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out a))
                                        if (byte.TryParse(s.Substring(2, 2), System.Globalization.NumberStyles.HexNumber, null, out r))
                                            if (byte.TryParse(s.Substring(4, 2), System.Globalization.NumberStyles.HexNumber, null, out g))
                                                if (byte.TryParse(s.Substring(6, 2), System.Globalization.NumberStyles.HexNumber, null, out b))
                                                {
                                                    // FromArgb takes the parts in the order they were
                                                    // written, so 80FF0000 gives alpha 128, red 255,
                                                    // green 0 and blue 0.
                                                    System.Drawing.Color clr = System.Drawing.Color.FromArgb(a, r, g, b);
                                                    prop_Info.SetValue(this, clr, null);
                                                }
                                }
                            }
                            else if (prop_Info.PropertyType.IsSubclassOf(typeof(XmlLoadSave)))
                            {
                                // Only the first child named after the property is used, and
                                // inside it only the first child named after the declared property
                                // type. The existing object is loaded in place, so the property
                                // must be non-null, and an object saved under a subclass name is
                                // left unchanged.
                                for (int k = 0; k < node.ChildNodes.Count; k++)
                                {
                                    if (node.ChildNodes[k].Name == prop_Info.Name)
                                    {
                                        for (int l = 0; l < node.ChildNodes[k].ChildNodes.Count; l++)
                                        {
                                            if (node.ChildNodes[k].ChildNodes[l].Name == prop_Info.PropertyType.Name)
                                            {
                                                (prop_Info.GetValue(this, null) as XmlLoadSave).LoadFromXml(node.ChildNodes[k].ChildNodes[l]);
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // This last branch covers numbers, bools, strings and DateTime. A
                                // public Parse(string) on the property type converts the text, so
                                // True goes through bool.Parse, and a type without one, such as
                                // string, receives the raw text.
                                if (node.Attributes[prop_Info.Name] != null)
                                {
                                    var method = prop_Info.PropertyType.GetMethod("Parse", new Type[] { typeof(string) }, new[] { new ParameterModifier(1) });
                                    if (method != null)
                                        prop_Info.SetValue(this, method.Invoke(prop_Info, new object[] { node.Attributes[prop_Info.Name].Value }), null);
                                    else
                                        prop_Info.SetValue(this, node.Attributes[prop_Info.Name].Value, null);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown without the property and step text that SaveToXml adds.
                throw ex;
            }
        }
    }
}
