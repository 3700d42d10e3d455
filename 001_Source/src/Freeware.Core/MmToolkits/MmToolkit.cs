/*
 * Base type for the toolkit classes, supplying the line-output callback type and the kernel32
 * GlobalAddAtom import.
 */
using System.Runtime.InteropServices;

namespace Freeware.Core
{
    public abstract class MmToolkit
    {
        public delegate void WriteFunction(string Line);

        #region Libimports
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        protected static extern short GlobalAddAtom(string atomName);
        #endregion
    }
}
