/*
 * Exposes the current time as a DateTime through an interface method rather than a static
 * property.
 */
using System;

namespace SelroTro.Ogolne.Abstractions
{
    public interface ITimeProvider
    {
        DateTime Now();
    }
}
