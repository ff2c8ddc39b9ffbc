/*
 * Checks that a raw hardware number is a defined value of the matching ApsMiniPlus enum and, if it
 * is, asks ApsMiniPlus.FactoryData. For an undefined sub-type, the two reader checks throw
 * NotImplementedException. An undefined hardware type gets fixed answers instead: true from
 * IsWgdOrAbaV12 and false from IsWgdOrAbaV24.
 */
using System;

namespace RALLARIO.SDK.ApsCommon
{
    public static class FactoryDataHelper
    {
        /// <summary>
        /// The address index is passed on unchecked, so its range is left to FactoryData.
        /// </summary>
        public static bool Reader125kHzAvailable(int hardwareSubType, byte zeroBasedAddressIndex)
        {
            if (Enum.IsDefined(typeof(ApsMiniPlus.HardwareSubType), hardwareSubType)) return ApsMiniPlus.FactoryData.Reader125kHzAvailable((ApsMiniPlus.HardwareSubType)hardwareSubType, zeroBasedAddressIndex);
            else throw new NotImplementedException();
        }

        public static bool Reader1356MHzAvailable(int hardwareSubType, byte zeroBasedAddressIndex)
        {
            if (Enum.IsDefined(typeof(ApsMiniPlus.HardwareSubType), hardwareSubType)) return ApsMiniPlus.FactoryData.Reader1356MHzAvailable((ApsMiniPlus.HardwareSubType)hardwareSubType, zeroBasedAddressIndex);
            else throw new NotImplementedException();
        }

        public static bool IsWgdOrAbaV12(byte hardwareType)
        {
            if (Enum.IsDefined(typeof(ApsMiniPlus.HardwareType), hardwareType)) return ApsMiniPlus.FactoryData.IsWgdOrAbaV12((ApsMiniPlus.HardwareType)hardwareType);
            return true;
        }

        public static bool IsWgdOrAbaV24(byte hardwareType)
        {
            if (Enum.IsDefined(typeof(ApsMiniPlus.HardwareType), hardwareType)) return ApsMiniPlus.FactoryData.IsWgdOrAbaV24((ApsMiniPlus.HardwareType)hardwareType);
            return false;
        }
    }
}
