using System;
using System.Drawing;

namespace Freeware.Core.Constants
{
    public static class Global
    {
        public static int CreateUniqueNumber()
        {
            return (DateTime.Now.Year ^ DateTime.Now.Month ^ DateTime.Now.Day ^ DateTime.Now.Hour ^ DateTime.Now.Minute ^ DateTime.Now.Second);
        }

        public static readonly Color clrLinkColor = Color.FromArgb(204, 0, 0);
    }
}
