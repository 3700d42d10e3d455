/*
 * Signals an option set twice; the parser adds the message to its report only when it is not
 * empty.
 */
using System;

namespace Freeware.Core
{
    public class AlreadyChangedException : Exception
    {
        public AlreadyChangedException()
            : base("")
        {
        }

        public AlreadyChangedException(string Error)
            : base(Error)
        {
        }
    }
}
