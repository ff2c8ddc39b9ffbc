/*
 * Holds one holiday entry (index, day, month) and converts it to and from three bytes, with the
 * day before the month.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class Holiday
    {
        public byte Index { get; set; } = 0x00;
        /// <summary>
        /// Neither the setters nor FromBytes enforce these ranges; values are stored as given.
        /// </summary>
        public byte Day { get; set; } = 0x00;   // Valid range is 1..31
        public byte Month { get; set; } = 0x00; // Valid range is 1..12

        #region Construction/destruction

        public Holiday()
        {
        }

        #endregion

        #region Public operator methods

        public override string ToString()
        {
            return $"Index = {Index}; Month = {Month}; Day = {Day};";
        }

        #endregion

        #region Communication related methods

        internal List<byte> ToBytes()
        {
            return new List<byte>
            {
                Index,
                Day,
                Month
            };
        }

        /// <summary>
        /// Reads three bytes from startIndex; if fewer remain, the list indexer throws and the
        /// exception is rethrown unchanged.
        /// </summary>
        internal void FromBytes(int startIndex, List<byte> bytes)
        {
            try
            {
                Index = bytes[startIndex];
                Day = bytes[startIndex + 1];
                Month = bytes[startIndex + 2];
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
