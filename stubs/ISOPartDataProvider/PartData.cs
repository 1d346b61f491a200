// Stand-in for the part-data provider (ISOPartDataProvider.dll) that applications deploy beside
// the ISOPartDataProxy library. It is not the real provider: it holds two small plug-ins so that
// ISOPartDataProxy.GetPartData can be run here, and a real application ships its own provider.
using GalviDex.ISOPartDataProxy;

namespace ISOPartDataProvider
{
    /// <summary>
    /// General plug-in: accepts any tool whose class has an MC type and records that type.
    /// </summary>
    public class ToolPartData : PartDataInternal, IPartData
    {
        public string MCType;

        public virtual bool IsMatchingType(IToolItem item)
        {
            return !string.IsNullOrEmpty(item.ClassInfo?.MCType);
        }

        public void GetDefaults()
        {
            this.MCType = "";
        }

        public virtual void GetData(IToolItem item)
        {
            this.MCType = item.ClassInfo.MCType;
        }
    }

    /// <summary>
    /// Specific plug-in for end mills: reads the cutting diameter strictly, so an end mill without
    /// DC makes GetData throw and the proxy falls back to the general plug-in.
    /// </summary>
    public class EndMillPartData : ToolPartData
    {
        public float CuttingDiameter;

        public override bool IsMatchingType(IToolItem item)
        {
            return item.ClassInfo?.ISOHierachy == @"mil\end_mill";
        }

        public override void GetData(IToolItem item)
        {
            base.GetData(item);
            this.CuttingDiameter = item.GetProperty<float>("DC", throwIfFails: true);
        }
    }
}
