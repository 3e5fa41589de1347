/*
 * Wraps a Comparison<T> delegate as an IComparer<T>, so a plain comparison method can be used
 * wherever a comparer object is required.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
#endregion

namespace BPM{
    #region Functor

    internal sealed class FunctorComparer<T> : IComparer<T>
    {

        IComparer<T> c = Comparer<T>.Default;
        Comparison<T> comparison;
        public FunctorComparer(Comparison<T> comparison)
        {
            this.comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            // Returns the delegate's sign convention unchanged: negative when x sorts first, zero
            // when equal.
            return comparison(x, y);
        }
    }


    #endregion
}
