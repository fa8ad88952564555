/*
 * Defines a rule-introduction window whose lifecycle hooks all defer to the UIWindow base, so any
 * behaviour it has comes from that base class and from the scene objects it is attached to.
 */
using UnityEngine;
using UserInterface.Basis;
using GameData;
using GameObj.Configs;
using CoreSystem.Components;
using UserInterface.Events;
using GameObj;
using UserInterface.Controls;

/// <summary>
/// 离线pvp pvp规则介绍界面
/// </summary>
[AddComponentMenu("SylaNo/UIWindows/PvpRuleWindow")]
public class PvpRuleWindow : UIWindow
{

    [HideInInspector]
    [SerializeField]
    public UIDuplicator m_DuplicatorComponent = null;

    protected override bool OnPrepared()
    {
        return base.OnPrepared();
    }

    protected override bool OnInitialized()
    {
        return base.OnInitialized();
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// This hook has an empty body, so the base class's post-show step is not run for this window.
    /// </summary>
    protected override void OnPostShow()
    {

    }

    protected override void OnCommand()
    {
        base.OnCommand();
    }
}
