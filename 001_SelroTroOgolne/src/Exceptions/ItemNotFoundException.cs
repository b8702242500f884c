/*
 * Exception whose message embeds the integer id of an item that was not found.
 */
using System;

namespace SelroTro.Ogolne.Exceptions
{
    public class ItemNotFoundException : Exception
    {
        public ItemNotFoundException(int itemId) : base(String.Format("Item with id [{0}] was not found in the database!", itemId))
        {
        }
    }
}
