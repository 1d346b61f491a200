/*
 * Wraps XML tool-item elements so callers read named properties, attributes, images and drawing or
 * model file references through one interface, whatever the report layout. ISOToolItem copies the
 * element and supplies typed conversion and attribute lookup. It leaves property, graphics and
 * class lookups to subclasses, which return null unless overridden. ToolItem reads plain property
 * elements and attributes. SandvikToolItem reads namespaced Parameter name/value pairs and routes
 * attribute reads through the same property lookup. Each subclass resolves its class-map entry on
 * first use and caches it in classInfo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace GalviDex.ISOPartDataProxy
{
    public interface IToolItem
    {
        string GetProperty(string propertyName);

        float GetPropertyAsFloat(string PropertyName);

        short GetPropertyAsShort(string PropertyName);

        bool GetPropertyAsBoolean(string PropertyName);


        int GetPropertyAsInt(string PropertyName);

        string GetAttributeValue(string attributeName);

        T GetProperty<T>(string propertyName, bool throwIfFails);

        string GetAttributeValue(string attributeName, bool throwIfFails);

        ISOClassMapItem ClassInfo { get; }
    }

    public interface IISOToolItem : IToolItem
    {
        string MID { get; set; }


        List<string> GetImages();

        string GetGraphics(params string[] sParams);

        string GetDXFFromReport();

        string GetDWGFromReport();

        string GetStepFromReport();
    }



    public partial class ISOToolItem : XElement, IISOToolItem
    {
        protected ISOClassMapItem classInfo;

        /// <summary>
        /// Copies the given element through the XElement copy constructor, so the new item has no
        /// parent and is separate from the source document.
        /// </summary>
        protected ISOToolItem(XElement other) : base(other)
        {
        }


        public float GetPropertyAsFloat(string propertyName)
        {
            return this.GetProperty<float>(propertyName, throwIfFails: false);
        }

        public short GetPropertyAsShort(string propertyName)
        {
            return this.GetProperty<short>(propertyName, throwIfFails: false);
        }

        public bool GetPropertyAsBoolean(string propertyName)
        {
            return this.GetProperty<bool>(propertyName, throwIfFails: false);
        }

        public int GetPropertyAsInt(string propertyName)
        {
            return this.GetProperty<int>(propertyName, throwIfFails: false);
        }
        /// <summary>
        /// A missing property arrives as null. With throwIfFails false, a value type then fails
        /// conversion and yields default: a missing int gives 0, while a string returns null.
        /// </summary>
        public T GetProperty<T>(string propertyName, bool throwIfFails)
        {
            var prop = this.GetProperty(propertyName);
            if (prop == null && throwIfFails)
                throw new ItemNotFoundException("Property", propertyName);
            try
            {
                // Nullable targets convert to their underlying type, so int? uses int; the
                // conversion uses the invariant culture, so "1.5" parses the same in every locale.
                return (T)Convert.ChangeType(prop, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception )
            {
                // Conversion errors, such as 'abc' read as int, rethrow only when requested;
                // otherwise the result is default(T).
                if (throwIfFails)
                    throw;
                else
                    return default(T);
            }

        }

        public string GetAttributeValue(string attributeName)
        {
            return this.GetAttributeValue(attributeName, throwIfFails: false);
        }
        /// <summary>
        /// Virtual so layouts without XML attributes can redirect lookups; a missing attribute
        /// gives null unless throwIfFails is set.
        /// </summary>
        public virtual string GetAttributeValue(string attributeName, bool throwIfFails)
        {
            var attribute = this.Attribute(attributeName);
            if (attribute == null && throwIfFails)
                throw new ItemNotFoundException("Attribute", attributeName);
            return attribute?.Value;
        }

        /// <summary>
        /// Base defaults give no class info, property, images or graphics; subclasses override what
        /// their layout supports.
        /// </summary>
        public virtual ISOClassMapItem ClassInfo { get { return null; } }
        public virtual string MID { get; set; }


        public virtual string GetProperty(string propertyName)
        {
            return null;
        }

        public virtual List<string> GetImages()
        {
            return null;
        }

        public virtual string GetGraphics(params string[] sParams)
        {
            return null;
        }

        public virtual string GetDXFFromReport()
        {
            return null;
        }

        public virtual string GetDWGFromReport()
        {
            return null;
        }

        public virtual string GetStepFromReport()
        {
            return null;
        }





    }

    public class ToolItem : ISOToolItem
    {
        public ToolItem(XElement other) : base(other)
        {
        }

        private string OrderNumber { get { return this.GetAttributeValue("orderNumber"); } }

        public override ISOClassMapItem ClassInfo
        {
            get
            {
                // Resolved from the mcType and isoType attributes on first use and cached; a null
                // result is looked up again on the next read.
                return this.classInfo ?? (this.classInfo = ISOClassMapItem.GetClassMapItem(this.GetAttributeValue("mcType"), this.GetAttributeValue("isoType"), null));
            }
        }

        public override string GetProperty(string propertyName)
        {
            try {
                // Single needs exactly one property element with this name. Zero or duplicate
                // matches throw InvalidOperationException, which is logged with the order number
                // and turned into null.
                return this.Descendants("property").Single(p => p.Attribute("name")?.Value == propertyName)?.Value;
            } catch(InvalidOperationException e)
            {
                Console.WriteLine($"{e.Message}\nToolItem:{OrderNumber}\npropertyName: {propertyName}");
                return null;
            }
        }
        /// <summary>
        /// sParams needs at least two entries: the element name, then the required format
        /// attribute. Returns the text of the first matching element, or null if there is none.
        /// </summary>
        public override string GetGraphics(params string[] sParams)
        {
            var elementName = sParams[0];
            var fileType = sParams[1];
            try
            {
                return this.Descendants(elementName).FirstOrDefault(d => d.Attribute("format")?.Value == fileType)?.Value;
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine($"{e.Message}\nToolItem:{OrderNumber}");
                return null;
            }
        }

        public override List<string> GetImages()
        {
            // Returns the text of every image element in document order; the list is empty when
            // there are none.
            return (from img in this.Descendants("image") select img.Value).ToList();
        }

        public override string MID { get { return this.GetAttributeValue("catalogNumber"); } }



        /// <summary>
        /// Drawings and models are found by element name plus format, e.g. a drawing element with
        /// format DXF.
        /// </summary>
        public override string GetDWGFromReport()
        {
            return this.GetGraphics(new string[] { "drawing", "DWG" });
        }
        public override string GetDXFFromReport()
        {
            return this.GetGraphics(new string[] { "drawing", "DXF" });
        }
        public override string GetStepFromReport()
        {
            return this.GetGraphics(new string[] { "model", "STEP" });
        }

        private string VerboseDescription
        {
            get
            {
                // Parts are joined with ' / ' and serve as the ToString text.
                return string.Join(@" / ",
                    $"Order number('{OrderNumber}')",
                    $"Product group('{this.GetAttributeValue("productGroup")}')",
                    $"Description('{this.GetAttributeValue("description")}')",
                    $"ClassInfo({ClassInfo})"
                    );
            }
        }
        public override string ToString()
        {
            return VerboseDescription;
        }

    }

    public class SandvikToolItem : ISOToolItem
    {
        public XNamespace XmlNs;

        /// <summary>
        /// The item's namespace comes from its own default xmlns declaration. First throws if there
        /// is none, so only elements that declare a default namespace can be wrapped.
        /// </summary>
        public SandvikToolItem(XElement other) : base(other)
        {
            this.XmlNs = (from att in this.Attributes()
                          where att.Name == "xmlns" && att.IsNamespaceDeclaration
                          select att).First().Value;

        }
        public override ISOClassMapItem ClassInfo
        {
            get
            {
                // The class-map entry is looked up by the text of the first GTCClass element
                // alone; First throws if there is none.
                return this.classInfo ?? (this.classInfo = ISOClassMapItem.GetClassMapItem(null, null, this.Descendants(XmlNs + "GTCClass").First().Value));
            }
        }

        public override string GetProperty(string propertyName)
        {
            try
            {
                // Finds Parameter elements whose first Name child equals propertyName and returns
                // the first Value beneath them. No match, or a Parameter without a Name, throws
                // InvalidOperationException, which is logged and becomes null.
                return (
                    from p in this.Descendants(this.XmlNs + "Parameter")
                    where p.Descendants(this.XmlNs + "Name").First().Value == propertyName
                    select p
                    ).Descendants(this.XmlNs + "Value").First().Value;
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine($"{e.Message}\nToolItem({MID}):\npropertyName: {propertyName}");
                return null;
            }
        }

        /// <summary>
        /// In this layout attributes are stored as parameters. Attribute reads therefore go through
        /// GetProperty, and a miss is reported as a Property ItemNotFoundException.
        /// </summary>
        public override string GetAttributeValue(string attributeName, bool throwIfFails)
        {
            return this.GetProperty<string>(attributeName, throwIfFails);
        }

        private List<string> GetItemDocumentValues(string suffix)
        {
            try
            {
                // Matches file-name suffixes without regard to case, so 'DWG' matches 'part.dwg'.
                // Results keep document order, and the list is empty when nothing matches.
                return (from d in this.Descendants(XmlNs + "DocumentFileName") select d.Value).Where(d => d.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase)).ToList();
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine($"{e.Message}\nToolItem({MID}): was looking for DocumentFileName ending with '{suffix}'");
                return new List<string>();
            }
        }

        public override string GetGraphics(params string[] sParams)
        {
            // Only sParams[0] is used, as a file-name suffix; returns the first matching name or
            // null.
            return this.GetItemDocumentValues(sParams[0])?.FirstOrDefault();
        }

        public override List<string> GetImages()
        {
            return this.GetItemDocumentValues(".jpg");
        }


        public override string GetDWGFromReport()
        {
            return this.GetGraphics(new string[] { "DWG" });
        }
        public override string GetDXFFromReport()
        {
            return this.GetGraphics(new string[] { "DXF" });
        }
        public override string GetStepFromReport()
        {
            return this.GetGraphics(new string[] { "STEP" });
        }

        private string VerboseDescription
        {
            get
            {
                // Reads ClassInfo, so describing the item triggers the GTCClass lookup.
                return string.Join(@" / ",
                    "MC type('" + ClassInfo.MCType + "')",
                    "ISO type('" + ClassInfo.ISOType + "')",
                    "ISO description('" + ClassInfo.ISOName + "')",
                    "Description('" + MID + "')"
                    );
            }
        }
        public override string ToString()
        {
            return VerboseDescription;
        }

    }
}
