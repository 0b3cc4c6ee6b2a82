/*
 * Generic event argument types carrying one or two read-only values fixed at construction, plus a
 * marker attribute for fields and properties that has no members.
 */
using System;

namespace ELDALIN.LogSharp.Common
{
    public class EventArgs<T> : EventArgs
    {
        readonly T mValue;
        public T Value
        {
            get { return mValue; }
        }

        public EventArgs(T pValue)
        {
            mValue = pValue;
        }
    }

    /// <summary>
    /// Value2 extends the inherited Value, so handlers for EventArgs&lt;T&gt; accept this form too.
    /// </summary>
    public class EventArgs<T, M> : EventArgs<T>
    {
        readonly M mValue2;
        public M Value2
        {
            get { return mValue2; }
        }
        public EventArgs(T pValue, M pValue2)
            : base(pValue)
        {
            mValue2 = pValue2;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class XSerializableFieldAttribute : Attribute
    {

    }
}
