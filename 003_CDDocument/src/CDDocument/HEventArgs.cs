/*
 * Event arguments that carry one value of any type, readable and replaceable through Value.
 */
using System;

namespace CDDocument
{
    public class HEventArgs<T> : System.EventArgs
    {
        T value;
        public HEventArgs(T value)
        {
            Value = value;
        }

        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
