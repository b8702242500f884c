/*
 * Thrown when an exporter rejects a document number it cannot parse.
 */
using System;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportException : Exception
    {
        public CLEksportException(string msg) : base(msg)
        { }
    }
}
