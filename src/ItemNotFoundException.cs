/*
 * Raised for a missing item, with a message such as Property('Length') is not found.
 */
using System;

namespace GalviDex.ISOPartDataProxy
{
    public class ItemNotFoundException : Exception
    {
        public ItemNotFoundException(string itemPropertyName, string itemName) : base(itemPropertyName + "('" + itemName + "') is not found")
        {
        }
    }
}
