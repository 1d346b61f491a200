/*
 * Part-data objects match a tool item, reset to defaults, then load from it.
 */
namespace GalviDex.ISOPartDataProxy
{
    public interface IPartData
    {
        bool IsMatchingType(IToolItem item);

        void GetDefaults();

        void GetData(IToolItem item);

        int InheritanceLevel { get; }
    }

}
