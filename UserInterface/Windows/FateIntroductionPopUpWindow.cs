using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 情义介绍: the introduction of a fate of a servant (requestDataArray: the fate id, the
    /// servant): its name, what it asks for and its effect, worded as the fates page's rows word
    /// them (FateItemTemplate), in the colour of the servant's fate as it stands.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/FateIntroductionPopUpWindow")]
    public sealed class FateIntroductionPopUpWindow : UIWindow
    {
        [SerializeField]
        private FateItemTemplate fateItem = null;

        protected override void OnRefresh()
        {
            short fateID = (short)requestDataArray[0];
            ServantItemData servant = (ServantItemData)requestDataArray[1];
            FateRelationData fate = null;
            servant.fate_relation_.TryGetValue(fateID, out fate);
            fateItem.FillData(fateID, servant, fate != null && fate.active_);
            base.OnRefresh();
        }
    }
}
