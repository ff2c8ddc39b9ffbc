namespace VallaFen.Utils
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Reflection;

    /// <summary>
    /// One language: a code, a display name and an XML dictionary file kept beside the executing
    /// assembly.
    /// </summary>
    public class LanguageDefinition
    {
        private string _code = string.Empty;

		private string _name = string.Empty;
		
		private string _xmlFileName = string.Empty;

        private XmlDocument _dictionary = null;

		public LanguageDefinition()
		{
		}

		public LanguageDefinition(string code,string name,string xmlFileName):this()
		{
			this.Code=code;
			this.Name=name;
			this.XMLFileName=xmlFileName;
		}

		public LanguageDefinition(XmlNode node) : this()
		{
			this.LoadFromXml(node);
		}

		public XmlDocument Dictionary
		{
			get 
			{ 
				if (_dictionary==null)
				{
					_dictionary=new XmlDocument();
					// Without a resolver, no external DTDs or entities are fetched while loading.
					_dictionary.XmlResolver=null;
					_dictionary.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+Path.DirectorySeparatorChar+_xmlFileName);
				}
				return _dictionary; 
			}
		}

		public void SaveDictionary()
		{
			// Dictionary must have been read first. Until then _dictionary is null.
			_dictionary.Save(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+Path.DirectorySeparatorChar+_xmlFileName);
		}
		
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// The code can be set only once, and a second assignment throws. An empty value
				// leaves it open to be set again.
				if (_code==string.Empty)
				{
					_code=value;
				}
				else
				{
					throw new Exception("The language code allready defined.");
				}
			}
		}

		public string Name
		{
			set
			{
				_name=value;
			}

			get
			{
				return _name;
			}
		}

		public string XMLFileName
		{
			set
			{
				// An empty name is ignored. A name with no file behind it creates that file on
				// disk with an empty configuration root.
				if (value!=string.Empty)
				{
					string dir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					if (File.Exists(dir+Path.DirectorySeparatorChar+value))
					{
						this._xmlFileName=value;					
					}			
					else
					{
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- RALLARIO.Winform.Translations Configuration File --><configuration></configuration>");
                        doc.Save(dir + Path.DirectorySeparatorChar + value);

                      
                        this._xmlFileName = value;

					}
				}
			}

			get
			{
				return _xmlFileName;
			}
		}

		public XmlElement SaveToXml(XmlDocument doc) 
		{
			XmlElement me=doc.CreateElement("LanguageDefinition");
			me.SetAttribute("Code",this.Code);
			me.SetAttribute("Name",this.Name);
			me.SetAttribute("XmlFileName",this.XMLFileName);			
			return me; 
		}

		public void LoadFromXml(XmlNode xmlIn) 
		{
			XmlAttributeCollection attribs=xmlIn.Attributes;
			// Each attribute must be present, or reading .Value on it throws.
			this.Code=attribs["Code"].Value;
			this.Name=attribs["Name"].Value;
			this.XMLFileName=attribs["XmlFileName"].Value;			
		}

		public override string ToString()
		{
			return this.Name+", "+this.Code+", "+this.XMLFileName;
		}

    }
}
