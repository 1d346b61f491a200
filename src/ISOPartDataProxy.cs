/*
 * Picks and fills a part-data object for a tool item, using the IPartData types found in a library
 * loaded from the application's base folder. The type set is scanned once and cached in a static
 * field. Each GetPartData call creates fresh instances and keeps those that claim the item, then
 * tries them from most to least derived until one loads without throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GalviDex.ISOPartDataProxy
{
    public class ISOPartDataProxy
    {
        /// <summary>
        /// Lazy builds the single instance on the first read of Instance, through the public
        /// parameterless constructor.
        /// </summary>
        private static readonly Lazy<ISOPartDataProxy> instance = new Lazy<ISOPartDataProxy>();

        private static HashSet<Type> _partTypes = null;

        public static ISOPartDataProxy Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private Assembly GetPartDataAssembly()
        {
            return Assembly.LoadFile(this.PartDataDllPath);
        
        }
        public string PartDataDllName
        {
            get
            {
                return "ISOPartDataProvider.dll";
            }
        }
        public string PartDataDllPath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.PartDataDllName);
            }
        }

        private HashSet<Type> partTypes
        {
            get
            {
                _partTypes = _partTypes ?? new HashSet<Type>(
                        from t in this.GetPartDataAssembly().GetTypes()
                        where typeof(IPartData).IsAssignableFrom(t)
                        select t
                        );
                return _partTypes;
            }
        }



        public IPartData GetPartData(IToolItem toolItem)
        {
            // A higher InheritanceLevel sorts first, so a type with level 3 is tried before one
            // with level 1.
            var list = this.partTypes.Select(t => (IPartData)Activator.CreateInstance(t)).Where(pt => pt?.IsMatchingType(toolItem)??false).OrderByDescending(pt => pt.InheritanceLevel).ToList();
            for (int idx = 0; idx < list.Count; idx++)
            {
                list[idx].GetDefaults();
                // A candidate whose GetData throws is skipped; null means no candidate matched or
                // every one failed.
                try
                {
                    var pdo = list[idx];
                    pdo.GetData(toolItem);
                    return pdo;
                }
                catch
                {
                    continue;
                }
            }
            return null;
        }
    }
}
