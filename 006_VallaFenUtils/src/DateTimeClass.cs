/*
 * Wraps a DateTime in a class so it can be shared and changed by reference; the parameterless
 * constructor leaves it at default(DateTime).
 */
using System;

namespace VallaFen.Utils
{
    public class DateTimeClass
    {
        private DateTime val;

        public DateTimeClass()
        { }
        public DateTimeClass(DateTime value)
        {
            this.val = value;
        }
        public DateTime DateTime
        {
            get
            {
                return this.val;
            }
            set
            {
                this.val = value;
            }
        }
    }
}
