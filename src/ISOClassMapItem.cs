/*
 * Holds one row of a class-mapping table as nine string fields: MC, DIN 4000, ISO, GTC and ISO
 * hierarchy values. Rows are built either from a positional string array or by looking up one key
 * in the shared ISOClassMapper table and copying the matching row. The row can be rendered as a "
 * / "-joined line or as a C# array-initializer line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.ISOPartDataProxy
{
    public class ISOClassMapItem
    {

        public ISOClassMapItem(params string[] sRange)
        {
            CopyFrom(sRange);
        }

        void CopyTo(ISOClassMapItem target)
        {
            target.CopyFrom(MCType, DIN4000Type, ISOType, ISOName, GTCType, GTCVersion, GTCName, ISOHierachy, ISOClass);
        }

        /// <summary>
        /// Reads the array by position, so it needs at least nine elements. Each value is trimmed,
        /// and a null element stays null instead of becoming "".
        /// </summary>
        void CopyFrom(params string[] sRange)
        {
            this.MCType = sRange[0]?.Trim();
            this.DIN4000Type = sRange[1]?.Trim();
            this.ISOType = sRange[2]?.Trim();
            this.ISOName = sRange[3]?.Trim();
            this.GTCType = sRange[4]?.Trim();
            this.GTCVersion = sRange[5]?.Trim();
            this.GTCName = sRange[6]?.Trim();
            this.ISOHierachy = sRange[7]?.Trim();
            this.ISOClass = sRange[8]?.Trim();
        }

        public static ISOClassMapItem GetClassMapItem(
            string mcType = default, string isoType = default, string gtcType = default)
        {
            return new ISOClassMapItem(mcType, isoType, gtcType);
        }

        /// <summary>
        /// Only one key is used, in the order MC, then GTC, then ISO, even though the parameters
        /// are listed as MC, ISO, GTC. For example, passing both an MC and a GTC value looks up by
        /// MC alone. The first call here loads the shared table.
        /// </summary>
        private ISOClassMapItem(
            string mcType = default, string isoType = default, string gtcType = default)
        {
            var mapper = ISOClassMapper.Instance;

            if (mcType != null)
            {
                this.MCType = mcType;
                // When a row matches, all nine fields are overwritten, including the key itself
                // with the table's trimmed value. With no match, only the key is set and the other
                // fields stay "".
                mapper.FirstOrDefault(mapItem => mapItem.MCType == mcType)?.CopyTo(this);
            }
            else if (gtcType != null)
            {
                this.GTCType = gtcType;
                mapper.FirstOrDefault(mapItem => mapItem.GTCType == gtcType)?.CopyTo(this);
            }
            else if (isoType != null)
            {
                this.ISOType = isoType;
                mapper.FirstOrDefault(mapItem => mapItem.ISOType == isoType)?.CopyTo(this);
            }
        }



        public string MCType = "";
        public string DIN4000Type = "";
        public string ISOType = "";
        public string ISOName = "";
        public string GTCType = "";
        public string GTCVersion = "";
        public string GTCName = "";
        public string ISOHierachy = "";
        public string ISOClass = "";



        private string Escape(string stringToEscape)
            => stringToEscape?.Replace(@"\", @"\\");


        public override string ToString()
        {
            return MCType + " / " + DIN4000Type + " / " + ISOType + " / " + ISOName + " / " + GTCType + " / " + GTCVersion + " / " + GTCName + " / " + ISOHierachy + " / " + ISOClass;
        }

        public string ToArrayString()
        {
            // Produces a line such as new[] { "a", "b\\c", ... }, with backslashes doubled so it
            // can be pasted back as C# source. A null field concatenates as empty.
            return "new[] { \"" + Escape(MCType) + "\", \"" + Escape(DIN4000Type) + "\", \"" + Escape(ISOType) + "\", \"" + Escape(ISOName) + "\", \"" + Escape(GTCType) + "\", \"" + Escape(GTCVersion) + "\", \"" + Escape(GTCName) + "\", \"" + Escape(ISOHierachy) + "\", \"" + Escape(ISOClass) + "\" },";
        }
    }
}
