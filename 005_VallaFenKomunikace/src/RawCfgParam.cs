/*
 * Holds one configuration parameter from a controller reply: module, parameter id and a 16-bit
 * value.
 */
namespace VallaFen.Komunikace
{
    public class RawCfgParam
    {
        public byte ModuleId;
        public byte ParamId;
        public int Value;

        public RawCfgParam()
        {
        }

        public RawCfgParam(byte[] data)
        {
            this.ModuleId = data[3];
            this.ParamId = data[4];
            // Little-endian: data[5] = 0x10 and data[6] = 0x02 give 2 * 256 + 16 = 528.
            this.Value = data[6] * 256 + data[5];
        }
    }
}
