/*
 * Stores a per-person, per-module setting blob as raw bytes and offers an XmlDocument view over
 * it. The Xml property decodes the bytes as UTF-16 text on every read and encodes a document's
 * InnerXml back on write. Each read therefore returns a fresh document.
 */
using System.Text;
using System.Xml;

namespace VallaFen.Core
{
	public class PersonSetting
  {
    private int _idPerson;
    public int IdPerson
    {
      get { return _idPerson; }
      set { _idPerson = value; }
    }

    private string _moduleName = string.Empty;
    public string ModuleName
    {
      get { return _moduleName; }
      set { _moduleName = value; }
    }

    private byte[] _value = null;
    public byte[] Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public XmlDocument Xml
    {
      get
      {
        try
        {
          // A null blob gives a null document. Bytes that do not decode to valid XML make LoadXml
          // throw.
          if (_value == null)
            return null;

          XmlDocument doc = new XmlDocument();
          doc.LoadXml(Encoding.Unicode.GetString(_value));

          return doc;
        }
        catch { throw; }
      }
      set
      {
        // Assigning null throws, since InnerXml is read from the value.
        try { _value = Encoding.Unicode.GetBytes(value.InnerXml); }
        catch { throw; }
      }
    }

		public PersonSetting()
		{

		}

    public PersonSetting(int idPerson, string moduleName)
      :this()
    {
      _idPerson = idPerson;
      _moduleName = moduleName;
    }

    public PersonSetting(int idPerson, string moduleName, byte[] value)
      : this(idPerson, moduleName)
    {
      _value = value;
    }

    public PersonSetting(int idPerson, string moduleName, XmlDocument xml)
      : this(idPerson, moduleName)
    {
      try { this.Xml = xml; }
      catch { throw; }
    }
  }
}
