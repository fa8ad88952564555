/*
 * Popup that shows a servant's portrait, status badge, name, job, power, attack, defense, HP and
 * descriptions. OnRefresh reads three entries from requestDataArray in a fixed order: the
 * ServantItemData, a boxed open flag and a boxed last-selected index. It fills the hidden strings,
 * requests textures and then calls base.OnRefresh. Each of the two buttons hides the popup before
 * raising its event, using data saved by the latest refresh. OnShutdown drops all subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon;
using UserInterface.Events;
using CoreSystem.App;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ServantPopupWindow")]
    public sealed class ServantPopupWindow : UIWindow
    {
        /// <summary>
        /// Raised as (last selected index, open flag), in that order.
        /// </summary>
        public Param2Handler<int,int> SelectFormationServantEvent;
        public Param1Handler<long> LookoverServantEvent;
    


    ServantItemData m_ServantItemData = null;
    /// <summary>
    /// When both this and m_LastSelectIndex are -1, m_Type shows its second layout instead of the
    /// first.
    /// </summary>
    int m_OpenServantFlag = -1;
    int m_LastSelectIndex = -1;


    [SerializeField]
    private UITexture m_IconTexture = null;

    [SerializeField]
    private UITexture m_StateTexture = null;

    [SerializeField]
    [HideInInspector]
    internal string m_ServantJob = string.Empty;

    [HideInInspector]
    [SerializeField]
    internal string m_Information=string.Empty;

    [HideInInspector]
    [SerializeField]
    internal string m_ServantName=string.Empty;

    
    [SerializeField]
    [HideInInspector]
    internal string m_Quality=string.Empty;

    [SerializeField]
    [HideInInspector]
    internal string m_Attack = string.Empty;

    [SerializeField]
    [HideInInspector]
    internal string m_Defense = string.Empty;

    [SerializeField]
    [HideInInspector]
    internal string m_HP = string.Empty;

    [HideInInspector]
    [SerializeField]
    internal string m_Description=string.Empty;

    [HideInInspector]
    [SerializeField]
    internal string m_Power=string.Empty; 

    /// <summary>
    /// OnRefresh switches entries 0 and 1, so at least two are needed.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_Type = new List<GameObject>();

    /// <summary>
    /// Reads the guid from the servant stored by the last OnRefresh.
    /// </summary>
    void OnLookoverServant(UIEventDispatcher sender)
    {
        Hide();
        if (LookoverServantEvent != null)
        {
            LookoverServantEvent(m_ServantItemData.guid_);
        }
        
    }

    void OnChangeServant(UIEventDispatcher sender)
    {
        Hide();
        if (SelectFormationServantEvent != null)
        {
            SelectFormationServantEvent(m_LastSelectIndex, m_OpenServantFlag);
        }
        
    }

    protected override void OnRefresh()
    {
        // Entries 1 and 2 must be boxed ints, or the casts throw InvalidCastException. A null
        // servant entry fails at the class_id_ lookup below.
        m_ServantItemData = requestDataArray[0] as ServantItemData;
        m_OpenServantFlag = (int)requestDataArray[1];
        m_LastSelectIndex = (int)requestDataArray[2];

        CalcFunctionHelper CalcHelper = CalcFunctionHelper.Instance;


        ServantAttrCfg ServantCfg = ServantCfgHelper.Instance.GetAttrCfg(m_ServantItemData.class_id_);

        m_ServantName = ColorCfgHelper.Instance.GetQualityColor(ServantCfg.quality_) + ServantCfg.name_;

        string str = string.Empty;

        // The fighting and free statuses each load a badge texture, and any other status hides the
        // badge.
        if (m_ServantItemData.status_ == (short)ServantStatus.SERVANT_FIGHTTING)
        {
            m_StateTexture.gameObject.SetActive(true);
            str = "Textures/UI/Text/T_UI_Text_06.png";
            RequestLoad(str, m_StateTexture);
        }
        else if (m_ServantItemData.status_ == (short)ServantStatus.SERVANT_FREE)
        {
            m_StateTexture.gameObject.SetActive(true);
            str = "Textures/UI/Text/T_UI_Text_05.png";
            RequestLoad(str, m_StateTexture);
        }
        else
        {
            m_StateTexture.gameObject.SetActive(false);
        }


        string HeadRsID = HeadResCfgHelper.Instance.Get(ServantCfg.portrait_id_);

        // BeginLoad is called only in this branch, after the RequestLoad calls above it.
        if (HeadRsID != string.Empty)
        {
            //头像
            str = "Textures/UI/Head/" + HeadRsID;
            RequestLoad(str, m_IconTexture);
            BeginLoad();
        }



        GameObj.LocalPlayer LocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

        // Totals the assist attributes over the whole servant bag into
        // LocalPlayer.TotalAssistAttrs before the fight point is computed from them.
        CalcHelper.CalcTotalAssistData(LocalPlayer.FullPlayerData.servant_bag_data_.items_,
                                       LocalPlayer.TotalAssistAttrs); 

        m_Power = CalcHelper.GetServantFightPoint(m_ServantItemData, LocalPlayer.TotalAssistAttrs).ToString();
        // Attack, defense and HP come from GetAttrCalcResult, not from the servant data passed in.
        m_Attack = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.ATTR_ATK).ToString();
        m_Defense = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.ATTR_DEF).ToString();
        m_HP = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.ATTR_HP).ToString();

        // Builds the localization key from the job number, so job 3 reads "JobName3".
        m_ServantJob = Localization.Get("JobName"+ServantCfg.job_.ToString());

        ServantExtraDetail ServantDesCfg = ServantCfgHelper.Instance.GetServantExtraDetail(m_ServantItemData.class_id_);
        // With no extra detail, the description and feature keep their values from the previous
        // refresh.
        if (null != ServantDesCfg)
        {
            m_Description = ServantDesCfg.description_;
            m_Information = ServantDesCfg.feature_;
        }
        
       

        // Quality 2 gives the sprite name "T_UI_Text_32".
        m_Quality = "T_UI_Text_3" + ServantCfg.quality_;

        // Both values at -1 selects the layout at m_Type[1], and any other pair selects m_Type[0].
        if (m_OpenServantFlag == -1 && m_LastSelectIndex ==-1)
        {
            m_Type[0].SetActive(false);
            m_Type[1].SetActive(true);
        }
        else
        {
            m_Type[0].SetActive(true);
            m_Type[1].SetActive(false);
        }

        // Runs last, so the base refresh sees every field already set.
        base.OnRefresh();
    }


    /// <summary>
    /// Clears both delegates so handlers from earlier openings are not called after shutdown.
    /// </summary>
    protected override void OnShutdown()
    {
        SelectFormationServantEvent = null;
        LookoverServantEvent = null;
    }

  }
}
