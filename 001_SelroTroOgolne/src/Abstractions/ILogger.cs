/*
 * Logging contract with info, warning and error levels, where only the error level also carries an
 * exception.
 */
using System;

namespace SelroTro.Ogolne.Abstractions
{
    public interface ILogger
    {
        void Info(string message);

        void Warn(string message);
        
        void Error(string message, Exception error);
    }
}
