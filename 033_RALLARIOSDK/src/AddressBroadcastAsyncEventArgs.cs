/*
 * Turns a device's reply to an address broadcast or set-address command into a 32-bit address and
 * records whether the command succeeded. SetResponse checks the reply's command type and its two
 * leading marker bytes, then reads four address bytes. It always hands the reply on to the base
 * class unless it throws first.
 */
using System;

namespace RALLARIO.SDK
{
    /// <summary>
    /// 地址广播/设置地址 异步事件。
    /// </summary>
    public class AddressBroadcastAsyncEventArgs : CommandAsyncEventArgs
    {
        private UInt32 _address = 0;
        private IAddressBroadcastCondition _condition = null;

        public UInt32 Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        /// <summary>
        /// 搜索条件。
        /// </summary>
        public IAddressBroadcastCondition Condition
        {
            get
            {
                return this._condition;
            }
        }

        /// <summary>
        /// 设置回复消息。
        /// </summary>
        /// <param name="device">设备。</param>
        /// <param name="response">设备回复。</param>
        public override void SetResponse(ApsDevice device, ApsPacketBase response)
        {
            // A reply with no data is not treated as an error: Success becomes false, nothing is
            // thrown, and the base class still receives the reply.
            if (response.Data != null)
            {
                if (response.Data.Data.Command == Command.Execute)
                {
                    if (response.Data.Data.Data[0] == 0x04
                       && response.Data.Data.Data[1] == 0x04)
                    {
                        /* 返回地址格式
                         * 返回标识(1 = 0x04) | 数据长度 (1 = 0x04) | 地址 (4bytes)
                         */
                        this._address = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            // Bytes 2 to 5 are read least significant first, so the bytes 0x78,
                            // 0x56, 0x34, 0x12 give the address 0x12345678.
                            this._address += (UInt32)response.Data.Data.Data[i + 2] << (i * 8);
                        }
                        this.Success = true;
                    }
                    else
                    {
                        this.Success = false;
                        // Throwing here skips the base.SetResponse call at the end, so the base
                        // class never sees a malformed reply.
                        throw new System.ArgumentException("Invalid response data");
                    }
                }
                else
                {
                    this.Success = false;
                    throw new System.ArgumentException("Unexpected response");
                }
            }
            else
            {
                this.Success = false;
            }
            base.SetResponse(device, response);
        }
    }
}
