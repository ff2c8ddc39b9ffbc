/*
 * Defines two configuration holders, each built around a single element whose bytes all start at
 * 255. TFCFGIndex, a ConfigurationComponent, decodes its two-byte element as a little-endian
 * ushort; TFCFGKey keeps a replaceable element array whose first entry holds a 16-byte key. Both
 * getters yield null while that element is not defined.
 */
using System;
using System.Linq;
using System.Text;

namespace RALLARIO.SDK
{
    public class TFCFGIndex : ConfigurationComponent
    {
        public static int TFCFGINDEX_ELEMENTS_COUNT = 1;

        public ushort? TFCFGIndexValue
        {
            get
            {
                // Low byte first: bytes {0x34, 0x12} give 0x34 + 0x12 * 256 = 0x1234.
                if (Elements[0].IsDefined) 
                    return (ushort)((Elements[0].GetBytes()[0]) + (Elements[0].GetBytes()[1] * 256));
                else return null;
            }
        }

        public TFCFGIndex()
        {
            this.Elements.Add(new ConfigurationElement(DataType.TFCFGValidityIndex, 0, 2, "TFCFG Validity Index",
               new byte[] { 255, 255 }, false));
        }

        public override string ToString()
        {
            // A null value prints nothing after "value = ".
            return "TFCFG INDEX:" + Environment.NewLine + "value = " + TFCFGIndexValue.ToString();
        }
    }

    public class TFCFGKey
    {
        public static int TFCFGKEY_ELEMENTS_COUNT = 1;
        
        private ConfigurationElement[] _tfcfgKeyElements = new ConfigurationElement[TFCFGKEY_ELEMENTS_COUNT];

        public ConfigurationElement[] TFCFGKeyElements
        {
            get { return _tfcfgKeyElements; }
            set
            {
                // The key getter and ToString read whatever array is set here, so index 0 must
                // exist.
                _tfcfgKeyElements = value;
            }
        }

        public byte[] TFCFGKey_Key
        {
            get
            {
                // ToArray hands back a new array on each call.
                if (_tfcfgKeyElements[0].IsDefined) return _tfcfgKeyElements[0].GetBytes().ToArray();
                else return null;
            }
        }

        public TFCFGKey()
        {
            _tfcfgKeyElements[0] = new ConfigurationElement(DataType.PrivateData, 0, 16, "TFCFG Key",
                new byte[] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255 }, false);
        }


        public override string ToString()
        {
            string strResult = "TFCFGKEY DATA:" + "\r\n";
            // Element texts are joined with no separator between them.
            foreach (var item in _tfcfgKeyElements)
            {
                strResult += item.ToString();
            }
            return strResult;
        }
    }
}
