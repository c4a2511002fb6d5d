/*
 * Orders Position objects by Principle with culture-sensitive string.CompareTo. A non-Position
 * argument throws InvalidCastException, and a null Principle on x throws NullReferenceException.
 */
using System;
using System.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for PrincipleComparer.
    /// </summary>
    public class PrincipleComparer : IComparer
    {
        public PrincipleComparer()
        {

        }
        public int Compare(object x, object y)
        {
            Position p1 = (Position)x;
            Position p2 = (Position)y;
            return (p1.Principle.CompareTo(p2.Principle));
        }
    }
}
