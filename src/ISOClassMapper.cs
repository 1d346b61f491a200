/*
 * Loads every row of ISOMappingData.ValueArray into a list of map items and keeps one lazily
 * created shared instance. ISOClassMapItem lookups search that instance.
 */
using System;
using System.Collections.Generic;

namespace GalviDex.ISOPartDataProxy
{
    public class ISOClassMapper : List<ISOClassMapItem>
    {

        public ISOClassMapItem Headers;

        public List<ISOClassMapItem> Items
        {
            get { return this; }
        }


        public ISOClassMapper()
        {
            Load();
        }

        private void Load()
        {
            LoadFromValueArray(ISOMappingData.ValueArray);
        }

        private void LoadFromValueArray(string[][] valueArray)
        {
            for (int i = 0; i < valueArray.Length; i++)
            {
                Items.Add(new ISOClassMapItem(valueArray[i]));
            }

            // The first row is treated as column headers and moved out of the list, so the data
            // needs at least one row.
            Headers = Items[0];
            Items.RemoveAt(0);

        }

        public static ISOClassMapper Instance
        {
            get { return instance.Value; }
        }
        /// <summary>
        /// Lazy&lt;T&gt; builds the mapper with its parameterless constructor on first access to
        /// Instance, guarded for thread safety by default.
        /// </summary>
        private static readonly Lazy<ISOClassMapper> instance = new Lazy<ISOClassMapper>();

    }
}
