using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.View.Skins;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// A section of the set-reference page: the panel it shows, filled from the reference data.
    /// </summary>
    public interface IReferenceSection
    {
        UIUserPanel SectionView { get; }
        void SetProperty(UiImagePanelFiberData data);
    }

    /// <summary>
    /// What the set-reference sections show: the reference method and configuration of the last
    /// fiber result, its length and limit, and the reference power levels.
    /// </summary>
    public class UiImagePanelFiberData
    {
        public CalibMethod calibmethod;
        public TestMethod testmethod;
        public RxMethod rxMethod;
        public ZAHR_ProbeType probeType;
        public bool isLinkVal;
        public float length;
        public LengthUnit lengthUnit;
        public short numConnection;
        public short numSplices;
        public string strLimitSettingValue;
        public ABaseLanguageManager langMgr;
        public AbstractSkinTemplate themeManager;
        public CalibrationDataManaged setRefData = new CalibrationDataManaged();

        public static UiImagePanelFiberData GetContainer()
        {
            return new UiImagePanelFiberData();
        }
    }
}
