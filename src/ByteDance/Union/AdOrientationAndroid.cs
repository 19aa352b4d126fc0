/*
 * Maps AdOrientation to an int for the Android side: Vertical gives 1 and Horizontal gives 2, and
 * any other value throws NotSupportedException naming it.
 */
using System;

namespace ByteDance.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
                default:
                    throw new NotSupportedException(string.Format("Unknown AdOrientation:{0}", orientation));
            }
        }
    }
}
