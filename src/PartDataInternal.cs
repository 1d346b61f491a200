/*
 * Measures how deep a part-data class sits: InheritanceLevel counts base-type steps from the
 * runtime type up to PartDataInternal. A direct subclass scores 1, and ToString shows name and
 * depth.
 */
using System;

namespace GalviDex.ISOPartDataProxy
{
    public class PartDataInternal
    {
        public int InheritanceLevel
        {
            get
            {
                var level = 0;
                Type type = this.GetType();
                while (type != typeof(PartDataInternal))
                {
                    level++;
                    type = type.BaseType;
                }
                return level;
            }
        }

        public override string ToString()
        {
            return $"{this.GetType().Name}({this.InheritanceLevel})";
        }
    }

}
