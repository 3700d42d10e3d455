/*
 * Supplies non-repeating numbers and a shared link colour.
 */
using System;
using System.Drawing;

namespace Freeware.Core.Constants
{
    public static class Global
    {
        private static int LastUniqueNumber;

        /// <summary>
        /// Takes whole seconds since the fixed epoch, or the previous number plus one if that is
        /// larger, so two calls in the same second give T and T+1.
        /// </summary>
        public static int CreateUniqueNumber()
        {
            LastUniqueNumber = Math.Max(LastUniqueNumber + 1, (int)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalSeconds);
            return LastUniqueNumber;
        }

        public static readonly Color clrLinkColor = Color.FromArgb(204, 0, 0);
    }
}
