/*
 * Marker exception that the parsers throw for an unknown option key.
 */
using System;

namespace Freeware.Core
{
    public class NotFoundExeption : Exception
    {
        public NotFoundExeption()
            : base()
        {
        }
    }
}
