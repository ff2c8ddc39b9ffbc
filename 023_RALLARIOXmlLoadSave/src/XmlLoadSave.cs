/*
 * Saves an object's public properties that carry XmlSerializableAttribute into an XmlElement by
 * reflection, and fills an existing object back from such an element. SaveToXml names the element
 * after the runtime type. It writes plain values, enums, DateTime and Color as attributes, and
 * writes collections, arrays and nested XmlLoadSave objects as child elements named after the
 * property, calling itself on nested objects. LoadFromXml reads the same layout from the node it
 * is given, matching attributes and children by property name and items by type name. It does not
 * create the collections, arrays or nested objects held in properties, so constructors must set
 * them up before a load, and loaded items are added to what is already there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace RALLARIO.XmlLoadSave {
    /// <summary>
    /// A marker with no members that can be placed only on properties; SaveToXml writes, and
    /// LoadFromXml reads, only properties that carry it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlSerializableAttribute : Attribute {}

    /// <summary>
    /// Base class for types that save and load themselves. Subclasses used as list items or as
    /// dictionary keys or values are created through Activator.CreateInstance during a load, so
    /// they need a public parameterless constructor.
    /// </summary>
    [Serializable]
    public class XmlLoadSave {
        /// <summary>
        /// Builds one element for this object and returns it without appending it anywhere, so the
        /// caller must append it. Each marked property is written by the first branch its declared
        /// type matches: generic collections, arrays, DateTime, Color, XmlLoadSave subclasses, and
        /// then everything else as a ToString attribute. For example, an Item with a marked Label
        /// of "Box" and a Count of 3 gives &lt;Item Label="Box" Count="3" /&gt;.
        /// </summary>
        virtual public XmlElement SaveToXml(XmlDocument doc) {
            // name holds the property being written and stays empty until the first property is
            // reached, so an error before then reports only the class and the step, as in "Item. -
            // Entry point".
            string name = string.Empty;
            string className = GetType().Name;
            // debug is overwritten before each step so that, if any step throws, the catch can
            // report the class, the property and the last step reached.
            string debug = string.Empty;
            debug = string.Format("{0}.{1} - {2}", className, name, "Entry point");
            try {
                
                // The element name is the runtime type name, not the declared one, so a subclass
                // saved through a base-typed property is named after the subclass.
                XmlElement element = doc.CreateElement(GetType().Name);
                
                debug = string.Format("{0}.{1} - {2}", className, name, "Element created");
                // GetProperties with no flags returns only public properties, so private and
                // protected properties are not saved even when they are marked.
                PropertyInfo[] properties = GetType().GetProperties();
                
                debug = string.Format("{0}.{1} - {2}", className, name, "Property info");
                foreach(PropertyInfo property in properties) {
                    name = property.Name;
                    debug = string.Format("{0}.{1} - {2}", className, name, "Property");
                    // All attributes, inherited ones included, are scanned, and work is done only
                    // for the XmlSerializableAttribute entry; other attributes reach the 'Not
                    // serializable' step, which only updates debug.
                    object[] attributes = property.GetCustomAttributes(true);
                    
                    debug = string.Format("{0}.{1} - {2}", className, name, "Attributes");
                    foreach(object attr in attributes) {
                        if(attr is XmlSerializableAttribute) {
                            
                            debug = string.Format("{0}.{1} - {2}", className, name, "Serializable");
                            // Any generic property type except a nullable lands here. A nullable
                            // property such as int? is generic too, but it is handled as a plain
                            // value.
                            if(property.PropertyType.IsGenericType && Nullable.GetUnderlyingType(property.PropertyType) == null) {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "Generic type");
                                // The collection must not be null: GetType on a null value throws,
                                // and the catch wraps that error with the 'Generic type' step.
                                object propertyValue = property.GetValue(this, null);
                                
                                // This element is created and appended before any items are added,
                                // so an empty collection still leaves an empty element named after
                                // the property.
                                XmlElement subelement = doc.CreateElement(property.Name);
                                element.AppendChild(subelement);
                                // The interface search uses the runtime type, so a property
                                // declared as an interface or base type still takes the dictionary
                                // path when its object implements IDictionary<TKey, TValue>.
                                Type[] propertyInterfaces = propertyValue.GetType().GetInterfaces();
                                Type dictInterface = null;
                                foreach(Type iface in propertyInterfaces) {
                                    if(iface.IsGenericType &&
                                        iface.GetGenericTypeDefinition() == typeof(IDictionary<,>)) {
                                        dictInterface = iface;
                                        break;
                                    }
                                }
                                // Dictionaries are detected by interface, not by class, and any
                                // other generic type goes to the list path below.
                                if(dictInterface != null) {
                                    
                                    debug = string.Format("{0}.{1} - {2}", className, name, "Dictionary");
                                    // Keys is read through the interface, so any IDictionary<TKey,
                                    // TValue> implementation works, and each key yields one
                                    // KeyValuePair element holding a Key child and a Value child.
                                    PropertyInfo keys = dictInterface.GetProperty("Keys");
                                    foreach(object key in (IEnumerable)keys.GetValue(propertyValue, null)) {
                                        XmlElement element2 = doc.CreateElement("KeyValuePair");
                                        subelement.AppendChild(element2);
                                        
                                        // get_Item is the indexer getter, so each value is looked
                                        // up by its key.
                                        object value = dictInterface.GetMethod("get_Item").Invoke(propertyValue, new object[]{key});
                                        
                                        XmlElement keyelement = doc.CreateElement("Key");
                                        XmlElement valueelement = doc.CreateElement("Value");
                                        element2.AppendChild(keyelement);
                                        element2.AppendChild(valueelement);
                                        
                                        // Keys and values that are XmlLoadSave objects nest their
                                        // own element. Others become an element named after their
                                        // runtime type with their text in a Value attribute, so
                                        // key 7 mapped to "x" gives <Key><Int32
                                        // Value="7"/></Key><Value><String Value="x"/></Value>. A
                                        // null value throws on GetType.
                                        if(key is XmlLoadSave) {
                                            XmlElement childElement = (key as XmlLoadSave).SaveToXml(doc);
                                            keyelement.AppendChild(childElement);
                                        } else {
                                            XmlElement childElement = doc.CreateElement(key.GetType().Name);
                                            childElement.SetAttribute("Value", key.ToString());
                                            keyelement.AppendChild(childElement);
                                        }
                                        if(value is XmlLoadSave) {
                                            XmlElement childElement2 = (value as XmlLoadSave).SaveToXml(doc);
                                            valueelement.AppendChild(childElement2);
                                        } else {
                                            XmlElement childElement2 = doc.CreateElement(value.GetType().Name);
                                            childElement2.SetAttribute("Value", value.ToString());
                                            valueelement.AppendChild(childElement2);
                                        }
                                    }
                                } else {
                                    
                                    debug = string.Format("{0}.{1} - {2}", className, name, "List");
                                    // Any other generic type is treated as an indexable list: it
                                    // must expose an int Count and an Item indexer that takes an
                                    // int index, and items are read in index order from 0 to Count
                                    // - 1.
                                    int count = (int)propertyValue.GetType().GetProperty("Count",
                                        typeof(int)).GetValue(propertyValue, null);
                                    for(int i = 0; i < count; i++) {
                                        object value = propertyValue.GetType().GetProperty("Item").GetValue(
                                            propertyValue, new object[]{i});
                                        if(value is XmlLoadSave) {
                                            XmlElement childElement = (value as XmlLoadSave).SaveToXml(doc);
                                            subelement.AppendChild(childElement);
                                        } else {
                                            // Plain items are named after their runtime type, so a
                                            // List<int> holding 3 and 5 becomes <Int32
                                            // Value="3"/><Int32 Value="5"/>; LoadFromXml matches
                                            // these names against the list's generic argument.
                                            XmlElement childElement = doc.CreateElement(value.GetType().Name);
                                            childElement.SetAttribute("Value", value.ToString());
                                            subelement.AppendChild(childElement);
                                        }
                                    }
                                }
                            } else if(property.PropertyType.IsArray) {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "Array");
                                // The array must not be null, because the foreach below throws on
                                // a null array.
                                object propertyValue = property.GetValue(this, null);
                                XmlElement subelement = doc.CreateElement(property.Name);
                                element.AppendChild(subelement);
                                foreach(object obj in propertyValue as Array) {
                                    XmlElement arrayItemElement = null;
                                    if(obj is XmlLoadSave) {
                                        arrayItemElement = (obj as XmlLoadSave).SaveToXml(doc);
                                    } else {
                                        // Plain array items are all named Element whatever their
                                        // type, because LoadFromXml reads array items by position,
                                        // not by name.
                                        arrayItemElement = doc.CreateElement("Element");
                                        arrayItemElement.SetAttribute("Value", obj.ToString());
                                    }
                                    subelement.AppendChild(arrayItemElement);
                                }
                            } else if(property.PropertyType == typeof(DateTime)) {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "Color");
                                // Written in a fixed pattern to the second, so fractions of a
                                // second and the DateTime kind are not kept; LoadFromXml reads the
                                // value back through DateTime.Parse.
                                element.SetAttribute(property.Name, ((DateTime)property.GetValue(this, null)).ToString("yyyy-MM-ddTHH:mm:ss"));
                            } else if(property.PropertyType == typeof(Color)) {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "Color");
                                // Alpha, red, green and blue are each written as two uppercase hex
                                // digits, so opaque red (255, 255, 0, 0) becomes FFFF0000, the
                                // eight-digit form that LoadFromXml expects.
                                element.SetAttribute(property.Name, ((Color)property.GetValue(this, null)).A.ToString( "X2" ) + ((Color)property.GetValue(this, null)).R.ToString( "X2" ) + ((Color)property.GetValue(this, null)).G.ToString( "X2" ) + ((Color)property.GetValue(this, null)).B.ToString( "X2" ) );
                            } else if(property.PropertyType.IsSubclassOf(typeof(XmlLoadSave))) {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "XmlLoadSave");
                                // A nested object is wrapped in an element named after the
                                // property, and that element holds the object's own element, named
                                // after its runtime type; a null value throws.
                                XmlElement subelement = doc.CreateElement(property.Name);
                                element.AppendChild(subelement);
                                subelement.AppendChild((property.GetValue(this, null) as XmlLoadSave).SaveToXml(doc));
                            } else {
                                
                                debug = string.Format("{0}.{1} - {2}", className, name, "Other");
                                object propertyValue = property.GetValue(this, null);
                                // A null value is written as an empty attribute, so a string
                                // property loads back as an empty string rather than null.
                                if(propertyValue == null) {
                                    element.SetAttribute(property.Name, string.Empty);
                                } else {
                                    // Enums, numbers and bools land here and use ToString under
                                    // the current culture. LoadFromXml reads them back with
                                    // Enum.Parse or the type's Parse, so a value such as 1.5
                                    // round-trips only when saving and loading use the same
                                    // decimal separator.
                                    element.SetAttribute(property.Name, propertyValue.ToString());
                                }
                            }
                        } else {
                            
                            debug = string.Format("{0}.{1} - {2}", className, name, "Not serializable");
                        }
                    }
                }
                // Nested calls return elements in the same way, and their callers append them.
                return element;
            } catch(Exception ex) {
                // Any failure is wrapped in a new Exception whose message is the last debug text,
                // with the original error as the inner exception.
                throw new Exception(debug, ex);
            }
        }

        /// <summary>
        /// Fills this existing instance from a node that SaveToXml produced. Collections are
        /// appended to and never cleared. Arrays keep their current length. Missing attributes
        /// leave properties unchanged.
        /// </summary>
        virtual public void LoadFromXml(XmlNode node) {
            // Nothing is rolled back, so a failed load can leave some properties already set from
            // the node.
            try {
                // Reads the same public properties that SaveToXml writes. node is expected to be
                // the element that SaveToXml returned, and its own name is not checked.
                PropertyInfo[] properties = GetType().GetProperties();
                foreach(PropertyInfo property in properties) {
                    object[] attributes = property.GetCustomAttributes(true);
                    foreach(object attr in attributes) {
                        if(attr is XmlSerializableAttribute) {
                            // Every generic declared type takes this path. Only child elements
                            // named after the property are read, and each such child is loaded
                            // into the same collection.
                            if(property.PropertyType.IsGenericType) {
                                foreach(XmlNode subelement in node.ChildNodes) {
                                    if(subelement.Name == property.Name) {
                                        // The collection is the one the property already holds and
                                        // is never replaced, so a null collection throws on
                                        // GetType when a matching child exists.
                                        object propertyValue = property.GetValue(this, null);
                                        Type[] propertyInterfaces = propertyValue.GetType().GetInterfaces();
                                        Type dictInterface = null;
                                        foreach(Type iface in propertyInterfaces) {
                                            if(iface.IsGenericType &&
                                                iface.GetGenericTypeDefinition() == typeof(IDictionary<,>)) {
                                                dictInterface = iface;
                                                break;
                                            }
                                        }
                                        if(dictInterface != null) {
                                            // this is a dict
                                            foreach(XmlNode dictElement in subelement.ChildNodes) {
                                                // Each child of the property element is treated as
                                                // one pair. Its own name is not checked, and Key and
                                                // Value are found among its children in any order.
                                                XmlNode keyElement = null;
                                                XmlNode valueElement = null;
                                                
                                                object item = null;
                                                object item2 = null;
                                            
                                                foreach(XmlNode kvp in dictElement.ChildNodes) {
                                                    if(kvp.Name == "Key") {
                                                        keyElement = kvp;
                                                    }
                                                    if(kvp.Name == "Value") {
                                                        valueElement = kvp;
                                                    }
                                                    // Work starts as soon as both parts have been seen,
                                                    // and the break at the end stops the scan, so only
                                                    // the first Key and the first Value of a pair are
                                                    // used.
                                                    if(keyElement != null && valueElement != null) {
                                                        Type[] genericTypes = dictInterface.GetGenericArguments();
                                                        
                                                        if(genericTypes.Length != 2) {
                                                            break;
                                                        }
                                                        
                                                        // Keys and values are decoded with the dictionary's
                                                        // declared generic arguments, and only a child whose
                                                        // name equals that type's name is read, so a key
                                                        // saved under a subclass name is skipped.
                                                        if(genericTypes[0].IsSubclassOf(typeof(XmlLoadSave))) {
                                                        
                                                            foreach(XmlNode elementinfo in keyElement.ChildNodes) {
                                                                if(elementinfo.Name == genericTypes[0].Name) {
                                                                    // Activator.CreateInstance needs a public
                                                                    // parameterless constructor, and the new object is
                                                                    // then filled from the matching child.
                                                                    item = Activator.CreateInstance(genericTypes[0]);
                                                                    (item as XmlLoadSave).LoadFromXml(elementinfo);
                                                                    break;
                                                                }
                                                            }
                                                        
                                                        } else {
                                                            
                                                            foreach(XmlNode elementinfo in keyElement.ChildNodes) {
                                                                if(elementinfo.Name == genericTypes[0].Name) {
                                                                    // A public Parse method that takes one string is
                                                                    // looked for, so <Int32 Value="7"/> gives
                                                                    // int.Parse("7") = 7, while a string key, having no
                                                                    // such method, keeps the raw text.
                                                                    MethodInfo methodinfo = genericTypes[0].GetMethod("Parse", new Type[] { typeof(string) }, new ParameterModifier[] { new ParameterModifier(1) });
                                                                    if(methodinfo != null) {
                                                                        // A child without a Value attribute throws here, and
                                                                        // the whole load fails.
                                                                        item = methodinfo.Invoke(null, new object[] { elementinfo.Attributes["Value"].Value });
                                                                        break;
                                                                    } else if(genericTypes[0].IsEnum) {
                                                                        item = Enum.Parse(genericTypes[0], elementinfo.Attributes["Value"].Value);
                                                                        break;
                                                                    } else {
                                                                        item = elementinfo.Attributes["Value"].Value;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        
                                                        }
                                                        // The value side follows the same rules as the key
                                                        // side, using the second generic argument.
                                                        if(genericTypes[1].IsSubclassOf(typeof(XmlLoadSave))) {
                                                        
                                                            foreach(XmlNode elementinfo in valueElement.ChildNodes) {
                                                                if(elementinfo.Name == genericTypes[1].Name) {
                                                                    item2 = Activator.CreateInstance(genericTypes[1]);
                                                                    (item2 as XmlLoadSave).LoadFromXml(elementinfo);
                                                                    break;
                                                                }
                                                            }
                                                        
                                                        } else {
                                                        
                                                            foreach(XmlNode elementinfo in valueElement.ChildNodes) {
                                                                if(elementinfo.Name == genericTypes[1].Name) {
                                                                    MethodInfo methodinfo = genericTypes[1].GetMethod("Parse", new Type[] { typeof(string) }, new ParameterModifier[] { new ParameterModifier(1) });
                                                                    if(methodinfo != null) {
                                                                        item2 = methodinfo.Invoke(null, new object[] { elementinfo.Attributes["Value"].Value });
                                                                        break;
                                                                    } else if(genericTypes[1].IsEnum) {
                                                                        item2 = Enum.Parse(genericTypes[1], elementinfo.Attributes["Value"].Value);
                                                                        break;
                                                                    } else {
                                                                        item2 = elementinfo.Attributes["Value"].Value;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // A pair whose key or value had no matching child is
                                                        // skipped without error, and nothing is added for
                                                        // it.
                                                        if(item == null || item2 == null) {
                                                            break;
                                                        }
                                                        // Add is found on the runtime dictionary type by the
                                                        // runtime types of the parsed objects. With
                                                        // Dictionary<TKey, TValue>, an existing key makes
                                                        // Add throw, so loading into a dictionary that
                                                        // already holds a saved key fails the whole load.
                                                        propertyValue.GetType().GetMethod("Add", new Type[] { item.GetType(), item2.GetType() }).Invoke(propertyValue, new object[] { item, item2 });
                                                        break;
                                                    }
                                                }
                                                
                                            }
                                            
                                        } else {
                                            // this is a list
                                            foreach(Type arg in propertyValue.GetType().GetGenericArguments()) {
                                                // Both branches break after one pass, so only the
                                                // first generic argument of the runtime collection
                                                // type is used.
                                                if(arg.IsSubclassOf(typeof(XmlLoadSave))) {
                                                    // Add is found by name alone, so the collection
                                                    // needs a public method called Add; without one,
                                                    // nothing is loaded into this collection.
                                                    MethodInfo methodinfo = propertyValue.GetType().GetMethod("Add");
                                                    if(methodinfo == null) {
                                                        break;
                                                    }
                                                    // Only children named after the item type are
                                                    // loaded, in document order, and each becomes a new
                                                    // instance filled from its child element.
                                                    foreach(XmlNode elementinfo in subelement.ChildNodes) {
                                                        if(elementinfo.Name == arg.Name) {
                                                            object item = Activator.CreateInstance(arg);
                                                            (item as XmlLoadSave).LoadFromXml(elementinfo);
                                                            methodinfo.Invoke(propertyValue, new object[] { item });
                                                        }
                                                    }
                                                    
                                                    break;
                                                } else {
                                                    MethodInfo methodinfo = propertyValue.GetType().GetMethod("Add");
                                                    if(methodinfo == null) {
                                                        break;
                                                    }
                                                    // For example, <Int32 Value="3"/><Int32 Value="5"/>
                                                    // in a List<int> adds 3 and then 5 after any items
                                                    // already present.
                                                    foreach(XmlNode elementinfo in subelement.ChildNodes) {
                                                        if(elementinfo.Name == arg.Name) {
                                                            // As with dictionary entries, list items of an enum
                                                            // type go through Enum.Parse. Others reach Parse or
                                                            // the raw string.
                                                            MethodInfo methodinfox = arg.GetMethod("Parse", new Type[] { typeof(string) }, new ParameterModifier[] { new ParameterModifier(1) });
                                                            object item;
                                                            if(methodinfox != null) {
                                                                item = methodinfox.Invoke(null, new object[] { elementinfo.Attributes["Value"].Value });
                                                            } else if(arg.IsEnum) {
                                                                item = Enum.Parse(arg, elementinfo.Attributes["Value"].Value);
                                                            } else {
                                                                item = elementinfo.Attributes["Value"].Value;
                                                            }
                                                            // Each item is added as soon as it is parsed, so an
                                                            // item that fails to parse throws after the earlier
                                                            // items have already been added.
                                                            methodinfo.Invoke(propertyValue, new object[] { item });
                                                            
                                                        }
                                                    }
                                                    
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            
                            } else if(property.PropertyType.IsEnum) {
                                
                                // Enum values are matched by the name that ToString wrote, and a
                                // missing attribute leaves the property unchanged.
                                if(node.Attributes[property.Name] != null) {
                                    // Enum.Parse with these arguments is case-sensitive, and it
                                    // also accepts a number string such as "2".
                                    property.SetValue(this, Enum.Parse(property.PropertyType, node.Attributes[property.Name].Value), null);
                                }
                            } else {
                                if(property.PropertyType.IsArray) {
                                    // The array is filled in place: its current length decides how
                                    // many items are read, and items are matched by position.
                                    // Children beyond that length are ignored, and too few
                                    // children make ChildNodes[s] null, which throws.
                                    object arr = property.GetValue(this, null);
                                    foreach(XmlNode arrelement in node.ChildNodes) {
                                        if(arrelement.Name == property.Name) {
                                            int s = 0;
                                            foreach(object obj in arr as Array) {
                                                // XmlLoadSave items are loaded into the objects
                                                // already in the array, and the child element names
                                                // are not checked.
                                                if(obj is XmlLoadSave) {
                                                    (obj as XmlLoadSave).LoadFromXml(arrelement.ChildNodes[s]);
                                                } else {
                                                    // Each plain item is parsed by the array's element
                                                    // type, so an int[2] array with <Element
                                                    // Value="4"/><Element Value="9"/> becomes {4, 9}.
                                                    string objstr = arrelement.ChildNodes[s].Attributes["Value"].Value;
                                                    MethodInfo methodinfo = (arr as Array).GetType().GetElementType().GetMethod("Parse", new Type[]{typeof(string)}, new ParameterModifier[]{new ParameterModifier(1)});
                                                    if(methodinfo != null) {
                                                        (arr as Array).SetValue(methodinfo.Invoke(obj, new object[] { objstr }), s);
                                                    } else if((arr as Array).GetType().GetElementType().IsEnum) {
                                                        (arr as Array).SetValue(Enum.Parse((arr as Array).GetType().GetElementType(), objstr), s);
                                                    } else {
                                                        (arr as Array).SetValue(objstr, s);
                                                    }
                                                }
                                                // s indexes both the array and the child list, so
                                                // the two must stay in step.
                                                s++;
                                            }
                                        }
                                    }
                                
                                } else if(property.PropertyType == typeof(Color)) {
                                    
                                    // A missing attribute, or any value that is not exactly eight
                                    // valid hex digits, leaves the colour unchanged.
                                    string value = node.Attributes[property.Name] != null ? node.Attributes[property.Name].Value : string.Empty;
                                    // For example, FF008040 splits into the pairs FF, 00, 80 and
                                    // 40, giving a = 255, r = 0, g = 128 and b = 64.
                                    if(value.Length == 8) {
                                        byte a = 0;
                                        byte r = 0;
                                        byte g = 0;
                                        byte b = 0;
                                        if(byte.TryParse(value.Substring(0, 2), NumberStyles.HexNumber, null, out a) &&
                                           byte.TryParse(value.Substring(2, 2), NumberStyles.HexNumber, null, out r) &&
                                           byte.TryParse(value.Substring(4, 2), NumberStyles.HexNumber, null, out g) &&
                                           byte.TryParse(value.Substring(6, 2), NumberStyles.HexNumber, null, out b)) {
                                            Color color = Color.FromArgb( (int)a, (int)r, (int)g, (int)b );
                                            property.SetValue( this, color, null );
                                        }
                                    }
                                
                                } else if(property.PropertyType.IsSubclassOf(typeof(XmlLoadSave))) {
                                    // The first child named after the property is used, and inside
                                    // it the first element named after the declared property type;
                                    // its data is loaded into the object the property already
                                    // holds, which must not be null.
                                    for(int i = 0; i < node.ChildNodes.Count; i++) {
                                        if(node.ChildNodes[i].Name == property.Name) {
                                            for(int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++) {
                                                // SaveToXml writes the runtime type name, so an
                                                // object of a subclass saved here is not matched and
                                                // stays unchanged.
                                                if(node.ChildNodes[i].ChildNodes[j].Name == property.PropertyType.Name) {
                                                    (property.GetValue(this, null) as XmlLoadSave).LoadFromXml(node.ChildNodes[i].ChildNodes[j]);
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                
                                } else if(node.Attributes[property.Name] != null) {
                                    // Other types load only when their attribute exists. A type
                                    // with a public Parse method that takes a string, such as int,
                                    // bool or DateTime, is parsed, and any other type gets the raw
                                    // text, which suits string properties.
                                    MethodInfo methodinfo = property.PropertyType.GetMethod("Parse", new Type[]{typeof(string)}, new ParameterModifier[]{new ParameterModifier(1)});
                                    if(methodinfo != null) {
                                        // Parse is static, so the property object passed as the
                                        // Invoke target is ignored.
                                        property.SetValue(this,
                                            methodinfo.Invoke(property, new object[] { node.Attributes[property.Name].Value }), null);
                                    } else {
                                        property.SetValue(this, node.Attributes[property.Name].Value, null);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch(Exception ex) {
                // Rethrows the caught exception object itself, with no context added.
                throw ex;
            }
        }
    }
}
