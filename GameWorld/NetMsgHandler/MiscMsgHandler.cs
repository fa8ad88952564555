/*
 * Routes a group of server-to-client game messages into the local player's state and the UI. Init
 * registers one static handler per opcode with NetManager. Each handler takes a pooled message
 * object from MsgPool, fills it from the packet buffer through MsgHeader.GetMsg, and returns
 * without doing anything when decoding fails. Most handlers then overwrite fields of
 * World.Instance.RealLocalPlayer.FullPlayerData, or pass the body to a player method, and set a
 * dirty flag on PlayerDataComponent or DataProvider so that other code refreshes later; some also
 * refresh or drive windows that are currently open. The notice handler chains one-shot UIManager
 * event subscriptions so that the scene guide starts after the loading or notice window closes.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Net;
using GameData;
using GameData.NetMsgDef;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using GameWorld;
using GameWorld.Scene;
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using UserInterface;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using UserInterface.Windows.Window;

namespace GameWorld.NetMsgHandler
{
    /// <summary>
    /// Declares no fields. Every piece of state it touches lives in World, DataProvider, static
    /// window fields or component statics, so the handlers share nothing except through those.
    /// </summary>
    internal static class MiscMsgHandler
    {
        /// <summary>
        /// Must run before the server sends any of these messages, because a packet whose opcode is
        /// not registered here never reaches this class. Each registration pairs the opcode
        /// constant of one message type with the handler that decodes that same type. Adding a
        /// message therefore needs both a registration and a handler that asks MsgPool for the
        /// matching opcode.
        /// </summary>
        public static void Init()
        {
            NetManager.Instance.RegMsgHandler(MsgMiscUpdatePlayerSelfLookingDataGC.opCode, new NetServer.OnMessageHandler(OnSelfLookingDataChange));
            // This message type exposes its opcode as OpCode, while the others use opCode.
            NetManager.Instance.RegMsgHandler(MsgMiscActivityChangeGC.OpCode, new NetServer.OnMessageHandler(OnActivityDataChange));
            NetManager.Instance.RegMsgHandler(MsgMiscBagDataChangeGC.opCode, new NetServer.OnMessageHandler(OnBagChanges));
            NetManager.Instance.RegMsgHandler(MsgMiscServantDataChangeGC.opCode, new NetServer.OnMessageHandler(OnServantChanges));
            NetManager.Instance.RegMsgHandler(MsgMiscCreatureADHChanges.opCode, new NetServer.OnMessageHandler(OnCreatureADHChanges));
            NetManager.Instance.RegMsgHandler(MsgMiscServantEmployLibUpdates.opCode, new NetServer.OnMessageHandler(OnMiscServantEmployLibUpdates));
            NetManager.Instance.RegMsgHandler(MsgMiscUpdatePlayerSelfLookingAllDataGC.opCode, new NetServer.OnMessageHandler(OnSelfLookingAllDataChange));

            NetManager.Instance.RegMsgHandler(MsgMiscAutoMissionChanges.opCode, new NetServer.OnMessageHandler(OnAutoMissionChange));

            NetManager.Instance.RegMsgHandler(MsgMiscBroadCastDirtyFlagUpdateToPlayer.opCode, new NetServer.OnMessageHandler(OnDirtyFlagUpdate));
            NetManager.Instance.RegMsgHandler(MsgMiscBroadCastMessage.opCode, new NetServer.OnMessageHandler(OnBroadCastMessage));

            NetManager.Instance.RegMsgHandler(MsgMiscShopInfoGC.opCode, new NetServer.OnMessageHandler(OnRecvShopInfo));
            NetManager.Instance.RegMsgHandler(MsgMiscPurchaseTrackChangeGC.opCode, new NetServer.OnMessageHandler(OnPurchaseTrackChange));

            NetManager.Instance.RegMsgHandler(MsgMiscRankListGC.opCode, new NetServer.OnMessageHandler(OnGetRankList));
            NetManager.Instance.RegMsgHandler(MsgMiscRankServantDataGC.opCode, new NetServer.OnMessageHandler(OnGetRankServantData));

            NetManager.Instance.RegMsgHandler(MsgMiscRechargeDatatGC.opCode, new NetServer.OnMessageHandler(OnUpdateRechargeData));
            NetManager.Instance.RegMsgHandler(MsgMiscHegeMonyChangeGC.opCode, new NetServer.OnMessageHandler(OnHegemonyUpdateData));
            NetManager.Instance.RegMsgHandler(MsgMiscBroadCastChatMessageGC.opCode, new NetServer.OnMessageHandler(OnChatMessage));

            NetManager.Instance.RegMsgHandler(MsgMiscHegemonyEnterSceneGC.opCode, new NetServer.OnMessageHandler(OnHegemonyEnterScene));
            NetManager.Instance.RegMsgHandler(MsgMiscNoticeDataGC.opCode, new NetServer.OnMessageHandler(OnNoticeData));

            NetManager.Instance.RegMsgHandler(MsgMiscHegemonyConfirmMatchGC.opCode, new NetServer.OnMessageHandler(OnHegemonyConfirmMatch));

            NetManager.Instance.RegMsgHandler(MsgMiscConstSystemMsgGC.opCode, new NetServer.OnMessageHandler(OnConstSystemMsg));
            NetManager.Instance.RegMsgHandler(MsgMiscHegemonyDataSyncGC.opCode, new NetServer.OnMessageHandler(OnHegemonyDataSync));

            NetManager.Instance.RegMsgHandler(MsgMiscServantEmployRspMsgGC.opCode, new NetServer.OnMessageHandler(OnServantEmployRsp));
            NetManager.Instance.RegMsgHandler(MsgMiscSendCommodityInfoMsgGC.opCode, new NetServer.OnMessageHandler(OnRecvCommodityData));

            NetManager.Instance.RegMsgHandler(MsgMiscGetCommonEmailGC.opCode, new NetServer.OnMessageHandler(OnInformGetCommonEmail));

            NetManager.Instance.RegMsgHandler(MsgMiscSendEmailResultGC.opCode, new NetServer.OnMessageHandler(OnSendEmailResult));
            NetManager.Instance.RegMsgHandler(MsgMiscReceiveEmailListGC.opCode, new NetServer.OnMessageHandler(OnGetEmailList));
            NetManager.Instance.RegMsgHandler(MsgMiscAddOrUpdateEmailGC.opCode, new NetServer.OnMessageHandler(OnAddOrUpdateEmail));
            NetManager.Instance.RegMsgHandler(MsgMiscSendEmailBodyGC.opCode, new NetServer.OnMessageHandler(OnGetEmailBody));

            NetManager.Instance.RegMsgHandler(MsgMiscServantSeekHeroRspGC.opCode, new NetServer.OnMessageHandler(OnServantSeekHeroRsp));
            NetManager.Instance.RegMsgHandler(MsgMiscDeleteEmailResultGC.opCode, new NetServer.OnMessageHandler(OnDeleteEmailResult));

            // The offline PvP list and the daily player update are not Misc message types, but
            // they are routed through this class as well.
            NetManager.Instance.RegMsgHandler(MsgPvpRequestOfflinePvpListRsp.opCode, new NetServer.OnMessageHandler(OnPlayerGetPvPListRsp));
            NetManager.Instance.RegMsgHandler(MsgUpdateBusinessGC.opCode, new NetServer.OnMessageHandler(OnUpdateBusiness));

            NetManager.Instance.RegMsgHandler(MsgPlayerUpdateDailyGC.opCode, new NetServer.OnMessageHandler(OnUpdatePlayerInfo));
        }

        /// <summary>
        /// Replaces the whole local player info with the daily update, then raises every task,
        /// shop, activity, attribute and bag dirty flag so that all dependent views refresh.
        /// </summary>
        private static void OnUpdatePlayerInfo(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            // The pooled instance is filled in place through the ref argument. When GetMsg returns
            // false, the handler leaves all player state untouched; every other handler here
            // follows the same pattern.
            MsgPlayerUpdateDailyGC msg = MsgPool.Instance.Get<MsgPlayerUpdateDailyGC>(MsgPlayerUpdateDailyGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            // The previous full info is read before UpdateFullPlayerInfo replaces it, because its
            // item bag and servant bag are passed to Clone on the incoming bags.
            FullPlayerInfo preInfo = World.Instance.RealLocalPlayer.FullPlayerData;
            msg.body_.player_info_.bag_data_.Clone(preInfo.bag_data_);
            msg.body_.player_info_.servant_bag_data_.Clone(preInfo.servant_bag_data_);

            // The use counts are cleared after the clone, so the clearing applies to the bag that
            // is about to be installed.
            msg.body_.player_info_.bag_data_.items_use_count_.Clear();

            World.Instance.RealLocalPlayer.UpdateFullPlayerInfo(msg.body_.player_info_);
            // The dirty flags are raised only after the new info is installed, so anything
            // reacting to them reads the updated data.
            World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;

            World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;

            World.Instance.RealLocalPlayer.PlayerDataComponent.OfflinePvpEenterCountDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.PurchaseTrackDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.ShopInfoDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;

            World.Instance.RealLocalPlayer.PlayerDataComponent.MissionDataDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.PlayAttrDirty = true;
            World.Instance.RealLocalPlayer.PlayerDataComponent.ItemBagDataDirty = true;
        }

        /// <summary>
        /// Stores the offline PvP match list and pushes it to the PvP window when the arena tab is
        /// visible.
        /// </summary>
        private static void OnPlayerGetPvPListRsp(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgPvpRequestOfflinePvpListRsp msg = MsgPool.Instance.Get<MsgPvpRequestOfflinePvpListRsp>(MsgPvpRequestOfflinePvpListRsp.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The list is stored on the component whether or not any window is open, so it is kept
            // even when nothing shows it.
            World.Instance.RealLocalPlayer.OfflinePvpComponent.SetPvPList(msg.body_.matchs_);

            // The window receives the new list only when the arena tab is current and the window
            // exists and is shown. Command 1 carries the match list as its argument.
            if (PvpWindow.CurTag == PvpWindow.PvpWindowTagType.ArenaTab)
            {
                PvpWindow pvpWin = UIManager.Window<PvpWindow>();
                if (pvpWin != null && pvpWin.IsShow())
                {
                    UIManager.Command<PvpWindow>(1, msg.body_.matchs_);
                }
            }
        }

        /// <summary>
        /// Presents the result of a hero seek in the recruit window: one hero gets the single round
        /// animation, several heroes get the multi-hero show.
        /// </summary>
        private static void OnServantSeekHeroRsp(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            // This is cleared before decoding, so a packet that fails to decode still ends the
            // recruit-in-progress state.
            RecruitWindow.isProcessStart = false;

            var _msg = MsgPool.Instance.Get<MsgMiscServantSeekHeroRspGC>(MsgMiscServantSeekHeroRspGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref _msg))
            {
                return;
            }
            // A zero return code records that the first hero seek has been used. For any other
            // code the flag keeps its value.
            if (_msg.body_.ret_code_ == 0)
            {
                World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.is_first_seek_hero_ = false;
            }
            Map<short, short> _servant_dic = _msg.body_.classid_;

            // The entry count picks the presentation. With 0 entries nothing is shown, with 1 the
            // single-seek round runs, and with 2 or more a list is built for the multi-hero show.
            if (_servant_dic.Count == 0)
            {
                return;
            }

            if (_servant_dic.Count == 1)
            {
                // The message body is handed to the template before StartRound, so the round has
                // the result to display. Destroying the two tab BoxColliders removes them from
                // those objects, and this handler never re-creates them.
                UIManager.Window<RecruitWindow>().newPartMask.GetComponent<RecruitNewTemplate>()._misc_data = _msg.body_;
                GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_1.GetComponent<BoxCollider>());
                GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_2.GetComponent<BoxCollider>());
                RecruitNewTemplate.isSingleSeek = true;
                UIManager.Window<RecruitWindow>().newPartMask.GetComponent<RecruitNewTemplate>().StartRound();
            }
            else if (_servant_dic.Count > 1)
            {
                List<ServantEmployOutData> _seek = new List<ServantEmployOutData>();

                // Map uses Begin/Next iteration, with Key and Value holding the current pair. Each
                // pair supplies the class id as the key and the type code as the value. For
                // example, three map entries become three ServantEmployOutData items in iteration
                // order.
                _servant_dic.Begin();
                while (_servant_dic.Next())
                {
                    ServantEmployOutData _data = new ServantEmployOutData();
                    _data.class_id_ = _servant_dic.Key;
                    _data.type_code_ = _servant_dic.Value;
                    _seek.Add(_data);
                }

                // The seek show uses newTenTemplates and newShowTemplate, whereas the employ
                // handler below uses tenTemplate and showTemplate.
                RecruitWindow _win = UIManager.Window<RecruitWindow>();
                _win.newTenTemplates.ShowTemplate();
                _win.newShowTemplate.SetWindow(_win);

                // A separate copy of the list goes to the static HeroShowTemplateDataProvider, so
                // the provider holds its own list while _seek is passed to the animation.
                List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();
                classidArray.AddRange(_seek);
                HeroShowTemplateDataProvider.classidArray = classidArray;
                // The list view row count is set to the number of heroes before the animation
                // starts. SetIsSeek(true) marks this show as a seek, while the employ handler
                // passes false.
                _win.newShowTemplate.targetListView.Count = _seek.Count;
                _win.gray_mask.SetActive(true);
                _win.newShowTemplate.SetIsSeek(true);
                _win.newShowTemplate.PlayTenAnimation(_seek);
            }
        }

        /// <summary>
        /// Shows the outcome of a servant employ request, either as one round per result or as the
        /// ten-result show, or shows a tip when the return code reports the shortage case.
        /// </summary>
        private static void OnServantEmployRsp(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            // This is reset before decoding for the same reason as in the seek handler: a failed
            // decode still ends the in-progress state.
            RecruitWindow.isProcessStart = false;

            MsgMiscServantEmployRspMsgGC _msg = MsgPool.Instance.Get<MsgMiscServantEmployRspMsgGC>(MsgMiscServantEmployRspMsgGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref _msg))
            {
                return;
            }
            // Only return codes 1820 and 1824 display results, and 1822 displays a tip. Any other
            // code leaves the recruit window unchanged.
            switch (_msg.body_.ret_code_)
            {
                case 1820: // 职业魂
                    {
                        // 奖励界面
                        if (_msg.body_.classids_.Count != 10)  // 单抽
                        {
                            // Any count other than exactly 10 is treated as single draws, and each
                            // returned servant runs StartRound in turn. One result gives one
                            // round, and three results give three calls on the same window.
                            // Exactly 10 takes the ten-result show in the else branch.
                            List<ServantEmployOutData>.Enumerator _enumerator = _msg.body_.classids_.GetEnumerator();
                            while (_enumerator.MoveNext())
                            {
                                RecruitWindow _win = UIManager.Window<RecruitWindow>();
                                GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_1.GetComponent<BoxCollider>());
                                GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_2.GetComponent<BoxCollider>());
                                _win.isLastSoul = false;
                                // isLastSoul ends up false when the type code equals 1820, the
                                // same value as this case's return code, and true for every other
                                // type code. Because it is written inside the loop, each
                                // StartRound call sees the value for its own servant.
                                if (_enumerator.Current.type_code_ == 1820)
                                {
                                    _win.isLastSoul = false;
                                }
                                else
                                {
                                    _win.isLastSoul = true;
                                }
                                _win.StartRound(_enumerator.Current.class_id_);
                            }
                        }
                        else
                        {
                            // The ten-result path fills tenTemplate with the servant list, gives a
                            // copy to HeroShowTemplateDataProvider and sizes the list view before
                            // PlayTenAnimation runs. SetIsSeek(false) distinguishes this show from
                            // the seek show.
                            RecruitWindow _win = UIManager.Window<RecruitWindow>();
                            _win.gray_mask.SetActive(true);
                            _win.tenTemplate.servant_list = _msg.body_.classids_;
                            _win.tenTemplate.ShowTemplate();
                            _win.showTemplate.SetWindow(_win);

                            List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();
                            classidArray.AddRange(_msg.body_.classids_);
                            HeroShowTemplateDataProvider.classidArray = classidArray;
                            _win.showTemplate.targetListView.Count = _msg.body_.classids_.Count;
                            _win.gray_mask.SetActive(true);
                            _win.showTemplate.SetIsSeek(false);
                            _win.showTemplate.PlayTenAnimation(_msg.body_.classids_);
                        }
                    }

                    break;
                case 1824: // 普通
                    // 奖励界面
                    if (_msg.body_.classids_.Count != 10)  // 单抽
                    {
                        // This is the same single-draw loop as in the 1820 case, but without the
                        // initial reset of isLastSoul.
                        List<ServantEmployOutData>.Enumerator _enumerator = _msg.body_.classids_.GetEnumerator();
                        while (_enumerator.MoveNext())
                        {
                            RecruitWindow _win = UIManager.Window<RecruitWindow>();
                            GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_1.GetComponent<BoxCollider>());
                            GameObject.Destroy(UIManager.Window<RecruitWindow>()._tab_item_2.GetComponent<BoxCollider>());
                            if (_enumerator.Current.type_code_ == 1820)
                            {
                                _win.isLastSoul = false;
                            }
                            else
                            {
                                _win.isLastSoul = true;
                            }
                            _win.StartRound(_enumerator.Current.class_id_);
                        }
                    }
                    else
                    {
                        // Unlike the 1820 ten-result path, gray_mask is activated only once here,
                        // just before the animation.
                        RecruitWindow _win = UIManager.Window<RecruitWindow>();
                        _win.tenTemplate.servant_list = _msg.body_.classids_;
                        _win.tenTemplate.ShowTemplate();
                        _win.showTemplate.SetWindow(_win);

                        List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();
                        classidArray.AddRange(_msg.body_.classids_);
                        HeroShowTemplateDataProvider.classidArray = classidArray;
                        _win.showTemplate.targetListView.Count = _msg.body_.classids_.Count;
                        _win.gray_mask.SetActive(true);
                        _win.showTemplate.SetIsSeek(false);
                        _win.showTemplate.PlayTenAnimation(_msg.body_.classids_);
                    }
                    break;
                case 1822: // 钱不够
                    // The tip text is fixed here and is not taken from the message.
                    FlyTipsWindow.PushFlyTips("酒数量不够");
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Stores hegemony data sent after a change on the server and redraws the slider window if
        /// it is open.
        /// </summary>
        private static void OnHegemonyDataSync(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegemonyDataSyncGC msg = MsgPool.Instance.Get<MsgMiscHegemonyDataSyncGC>(MsgMiscHegemonyDataSyncGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The hegemony data object from the message replaces the stored one as a whole;
            // nothing is merged.
            World.Instance.RealLocalPlayer.FullPlayerData.hegemony_data_ = msg.body_.hegemony_data_;
            DebugHelper.Log("被攻击之后更新数据");
            // The slider window refreshes only when it exists and is shown.
            if (UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow())
            {
                UIManager.Window<HegemonySliderWindow>().Refresh();
            }
        }

        private static void OnConstSystemMsg(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscConstSystemMsgGC msg = MsgPool.Instance.Get<MsgMiscConstSystemMsgGC>(MsgMiscConstSystemMsgGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            // When the id has no configured text, the handler ends here.
            string constSystemMsg = ConstSystemCfgHelper.Instance.GetConstSystemMsg(msg.body_.msg_id_);
            if (constSystemMsg == null)
            {
                return;
            }

            object[] objs = new object[msg.body_.extra_str_.Count];
            var _enumerator = msg.body_.extra_str_.GetEnumerator();
            int _index = 0;
            while (_enumerator.MoveNext())
            {
                objs[_index] = _enumerator.Current;
            }
        }

        /// <summary>
        /// Handles a hegemony match confirmation. It locks the window tabs, works out an opponent
        /// score, and hands the score and the opponent data to the depart part.
        /// </summary>
        private static void OnHegemonyConfirmMatch(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegemonyConfirmMatchGC msg = MsgPool.Instance.Get<MsgMiscHegemonyConfirmMatchGC>(MsgMiscHegemonyConfirmMatchGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            DebugHelper.Log("对手PlayerName:" + msg.body_.hegemony_data_.player_name_);

            // Acts only while the depart status is MATCH_PROCESS. Moving it to MATCH_AFTER makes a
            // repeated confirm message a no-op.
            if (HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_PROCESS)
            {
                HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_AFTER;
                // GetComponentsInChildren with true includes inactive children, so every collider
                // under the tab control is disabled, not only the visible ones.
                BoxCollider[] _tab_controls = UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<BoxCollider>(true);
                for (int i = 0; i < _tab_controls.Length; i++)
                {
                    _tab_controls[i].enabled = false;
                }

                // 计算对手战力
                double _opponent_point = 0;
                // The raw score adds up physique, intelligence and strength for every defending
                // servant of every building, each multiplied by its attr_value_ratio from
                // AttrMarkCfgHelper. An attribute with no config entry adds nothing. For example,
                // physique 100 at ratio 2, intelligence 50 at ratio 1 and strength 30 with no
                // config give 250 for that servant.
                msg.body_.hegemony_data_.builds_.Begin();
                while (msg.body_.hegemony_data_.builds_.Next())
                {
                    msg.body_.hegemony_data_.builds_.Value.defend_servants_.Begin();
                    while (msg.body_.hegemony_data_.builds_.Value.defend_servants_.Next())
                    {
                        int _physical = msg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)EAttributeKind.ATTR_PHYSIQUE];
                        int _intelligence = msg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)EAttributeKind.ATTR_INTELLIGENCE];
                        int _strength = msg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)EAttributeKind.ATTR_STRENGTH];

                        AttrMarkCfgHelper _attrMarkCfg = AttrMarkCfgHelper.Instance;
                        AttributeMarkData _attrMarkData;

                        _attrMarkData = _attrMarkCfg.Get((sbyte)EAttributeKind.ATTR_PHYSIQUE);
                        if (_attrMarkData != null)
                        {
                            _opponent_point += _physical * _attrMarkData.attr_value_ratio;
                        }

                        _attrMarkData = _attrMarkCfg.Get((sbyte)EAttributeKind.ATTR_INTELLIGENCE);
                        if (_attrMarkData != null)
                        {
                            _opponent_point += _intelligence * _attrMarkData.attr_value_ratio;
                        }

                        _attrMarkData = _attrMarkCfg.Get((sbyte)EAttributeKind.ATTR_STRENGTH);
                        if (_attrMarkData != null)
                        {
                            _opponent_point += _strength * _attrMarkData.attr_value_ratio;
                        }
                    }
                }
                // The summed score is divided by 4 and then multiplied by the number of own heroes
                // in SERVANT_PLATTING status. For example, a sum of 800 becomes 200, and with 3 such
                // heroes the score is 600. With none it is 0.
                _opponent_point /= 4;
                // The SERVANT_PLATTING servants are counted from the local player's own servant
                // bag, not from the opponent data.
                int _apprenceship = 0;
                FullPlayerInfo _full = DataProvider.LocalFullPlayerData;
                foreach (ServantItemData _servant in _full.servant_bag_data_.items_.Values)
                {
                    if (_servant.status_ == (sbyte)GameCommon.ServantStatus.SERVANT_PLATTING)
                    {
                        _apprenceship++;
                    }
                }
                _opponent_point *= _apprenceship;
                // The computed score is used only when ai_type_ is not -1 and player_id_ is -1;
                // any other combination takes team_fight_point_ from the message instead. The int
                // cast truncates toward zero, so 600.75 becomes 600. The score is computed in both
                // cases, even when it is not used.
                if (msg.body_.hegemony_data_.ai_type_ != -1 && msg.body_.hegemony_data_.player_id_ == -1)
                {
                    UIManager.Window<HegemonyWindow>().departPart.opponentPoint = (int)_opponent_point;
                }
                else
                {
                    UIManager.Window<HegemonyWindow>().departPart.opponentPoint = msg.body_.hegemony_data_.team_fight_point_;
                }
                // The data is stored on the depart part before Flush, so the flush draws this
                // opponent.
                UIManager.Window<HegemonyWindow>().departPart.hegemonyFullData = msg.body_.hegemony_data_;
                UIManager.Window<HegemonyWindow>().departPart.Flush();
            }
        }

        /// <summary>
        /// Passes the scene setup data to the hegemony scene.
        /// </summary>
        private static void OnHegemonyEnterScene(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegemonyEnterSceneGC msg = MsgPool.Instance.Get<MsgMiscHegemonyEnterSceneGC>(MsgMiscHegemonyEnterSceneGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // If the message arrives while the current scene is not a HegemonyScene, it is
            // dropped.
            if (!(World.Instance.GameScene is HegemonyScene))
            {
                return;
            }

            var scence = (HegemonyScene)World.Instance.GameScene;
            // The hegemony data, the NPCs and the spawn positions all go to the scene initializer
            // in a single call.
            scence.InitHegemonyScene(msg.body_.hegemony_data_, msg.body_.npcs_, msg.body_.gen_pos_);
        }

        private static void OnChatMessage(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBroadCastChatMessageGC msg = MsgPool.Instance.Get<MsgMiscBroadCastChatMessageGC>(MsgMiscBroadCastChatMessageGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            ChatInfo chatInfo = msg.body_.chat_info_;
            // When a message handler is registered, it receives the chat info directly and the
            // info is not added to the stored list. Without a handler, the info is stored, and the
            // review handler, if set, receives the whole stored review list.
            if (ChatWindow.GetChatMessageHander != null)
            {
                ChatWindow.GetChatMessageHander(chatInfo);
            }
            else
            {
                ChatWindow.AddChatInfo(chatInfo);
                if (ChatWindow.ReviewChatMessageHander != null)
                {
                    ChatWindow.ReviewChatMessageHander(ChatWindow.review_ChatMessageList);
                }
            }
        }

        /// <summary>
        /// Applies a hegemony change to the player and then updates whichever hegemony window is on
        /// screen.
        /// </summary>
        private static void OnHegemonyUpdateData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegeMonyChangeGC msg = MsgPool.Instance.Get<MsgMiscHegeMonyChangeGC>(MsgMiscHegeMonyChangeGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            // Player state is updated before any window work, so every window refreshed below
            // reads the new data.
            World.Instance.RealLocalPlayer.OnHegeMonyDataChange(msg.body_);

            // Windows are checked in a fixed order, and the first one found shown decides the
            // path. The servant pack, abort process and reward gain windows are hidden and the
            // slider is refreshed, then the handler returns. That return skips the final slider
            // refresh and the ServantDataDirty flag.
            if (UIManager.Window<ServantPackWindow>() != null && UIManager.Window<ServantPackWindow>().IsShow())
            {
                UIManager.Window<ServantPackWindow>().Hide();
                if (UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow())
                {
                    UIManager.Window<HegemonySliderWindow>().Refresh();
                }
                return;
            }
            else if (UIManager.Window<HegemonyAbortProcessWindow>() != null && UIManager.Window<HegemonyAbortProcessWindow>().IsShow())
            {
                (UIManager.Window<HegemonyAbortProcessWindow>()).Hide();
                (UIManager.Window<HegemonySliderWindow>()).Refresh();
                return;
            }
            else if (UIManager.Window<HegemonyRewardGainWindow>() != null && UIManager.Window<HegemonyRewardGainWindow>().IsShow())
            {
                (UIManager.Window<HegemonyRewardGainWindow>()).Hide();
                (UIManager.Window<HegemonySliderWindow>()).Refresh();
                return;
            }
            else if (UIManager.Window<HegemonyWindow>() != null && UIManager.Window<HegemonyWindow>().IsShow())
            {
                // Only the active part of the main hegemony window is flushed, checked in the
                // order depart, camp, defend, buildings.
                if (UIManager.Window<HegemonyWindow>().departPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().departPart.Flush();
                }
                else if (UIManager.Window<HegemonyWindow>().campPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().campPart.Flush();
                }
                else if (UIManager.Window<HegemonyWindow>().defendPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().defendPart.Flush();
                }
                else if (UIManager.Window<HegemonyWindow>().shuaiYinPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().shuaiYinPart.FlushData();
                }
            }
            // This point is reached when the main hegemony window is shown or when none of the
            // checked windows is. Only on this path do the slider refresh and the servant dirty
            // flag run.
            if (UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow())
            {
                UIManager.Window<HegemonySliderWindow>().Refresh();
            }

            DataProvider.LocalPlayerDataMgr.ServantDataDirty = true;
        }

        /// <summary>
        /// Refreshes the cached notices and then either shows the notice window or, when the guide
        /// flag is set, arranges for the scene guide to start after the loading or notice window
        /// closes.
        /// </summary>
        public static void OnNoticeData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscNoticeDataGC msg = MsgPool.Instance.Get<MsgMiscNoticeDataGC>(MsgMiscNoticeDataGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // An empty notice map keeps the cached notices, so GetCanUserNotices below still works
            // from the earlier set.
            Map<int, NoticeInfo> noticeInfoMap = msg.body_.notice_map_;
            if (noticeInfoMap.Count != 0)
            {
                GameObj.Configs.NoticeConfigHelper.Instance.RefreshNoticeMap(noticeInfoMap);
            }

            List<NoticeInfoHelper> noticeInfoHepers = new List<NoticeInfoHelper>();
            // Fills the list with the notices that can be shown. When the list comes back empty, a
            // tip is shown unless the guide flag is set.
            NoticeConfigHelper.Instance.GetCanUserNotices(noticeInfoHepers);
            if (noticeInfoHepers.Count > 0)
            {
                // With the guide flag set and a guide pending for the recruit, soul or wash tab,
                // the notice window is skipped. The post-hide hook is attached first and only then
                // is the loading window hidden, so the hook catches that hide and starts the
                // guide.
                if (DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard)
                {
                    if (GuideManager.Instance.HasNeedExcuteGuide((sbyte)EViewId.EViewIdTab_Recruit)
                        || GuideManager.Instance.HasNeedExcuteGuide((sbyte)EViewId.EViewIdTab_Soul)
                        || GuideManager.Instance.HasNeedExcuteGuide((sbyte)EViewId.EViewIdTab_Wash)
                        )
                    {
                        UIManager.WindowPostHideEvent += UIManager_WindowPostHideEvent;
                        UIManager.Hide<SceneLoadWindow>();
                        return;
                    }
                    else
                    {
                        // Otherwise the guide waits for the notice window. The post-show hook
                        // hides the loading window once the notice window appears, and it arms a
                        // post-hide hook that starts the guide when the notice window closes.
                        UIManager.WindowPostShowEvent += BulletinBoardWindowPostShowEvent;
                    }
                }
                // Each usable notice contributes the content_ string of its definition, in list
                // order.
                UIManager.Show<NoticeWindow>(noticeInfoHepers.ConvertAll(n => n.defData.content_));
            }
            else
            {
                // With no usable notices and the guide flag set, the handler takes the same
                // loading-window path as a pending tab guide.
                if (DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard)
                {
                    UIManager.WindowPostHideEvent += UIManager_WindowPostHideEvent;
                    UIManager.Hide<SceneLoadWindow>();
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("当前没有公告......");
                }
            }
        }

        /// <summary>
        /// Runs once: it unsubscribes on the first SceneLoadWindow hide and ignores other windows
        /// while it stays subscribed. It clears the guide flag before starting the guide, so later
        /// notice messages do not start it again. Outside a SafeScene the flag is still cleared,
        /// but no guide runs.
        /// </summary>
        static void UIManager_WindowPostHideEvent(UIWindow win)
        {
            if (win is SceneLoadWindow)
            {
                UIManager.WindowPostHideEvent -= UIManager_WindowPostHideEvent;

                DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard = false;
                SafeScene _scene = World.Instance.CurrentScene as SafeScene;
                if (_scene != null)
                {
                    _scene.ExecutionGuide();
                }
            }
        }

        /// <summary>
        /// Ignores every window except NoticeWindow and stays subscribed until one appears. It then
        /// swaps itself for the hide hook, and it hides the loading window only if the guide flag
        /// is still set.
        /// </summary>
        static void BulletinBoardWindowPostShowEvent(UIWindow win)
        {
            if (win is NoticeWindow)
            {
                UIManager.WindowPostShowEvent -= BulletinBoardWindowPostShowEvent;
                UIManager.WindowPostHideEvent += BulletinBoardWindowPostHideEvent;
                if (DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard)
                {
                    UIManager.Hide<SceneLoadWindow>();
                }
            }
        }

        /// <summary>
        /// Runs once, on the first NoticeWindow hide, and starts the guide the same way as the
        /// loading-window hook.
        /// </summary>
        static void BulletinBoardWindowPostHideEvent(UIWindow win)
        {
            if (win is NoticeWindow)
            {
                UIManager.WindowPostHideEvent -= BulletinBoardWindowPostHideEvent;
                DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard = false;
                SafeScene _scene = World.Instance.CurrentScene as SafeScene;
                if (_scene != null)
                {
                    _scene.ExecutionGuide();
                }
            }
        }

        /// <summary>
        /// Shows the servants of a rank entry in the rank servant info window.
        /// </summary>
        public static void OnGetRankServantData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscRankServantDataGC msg = MsgPool.Instance.Get<MsgMiscRankServantDataGC>(MsgMiscRankServantDataGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The servant map is flattened into a list of its values. An empty map shows no
            // window.
            Map<long, ServantItemData> servantMap = msg.body_.servants_;
            List<ServantItemData> servantList = new List<ServantItemData>();
            servantMap.Begin();
            while (servantMap.Next())
            {
                servantList.Add(servantMap.Value);
            }

            if (servantList.Count != 0)
            {
                // The list is wrapped in an object array to serve as the window's show arguments.
                UIManager.Show<RankServantInfoWindow>(new object[] { servantList });
            }
        }

        private static void OnGetRankList(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscRankListGC msg = MsgPool.Instance.Get<MsgMiscRankListGC>(MsgMiscRankListGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Each rank type stores its update time and list in static RankComponent fields, then
            // resizes the matching part of the total rank window only if that window is shown. The
            // window is tested through its implicit bool conversion. Unknown rank types are
            // ignored.
            switch (msg.body_.rank_type_)
            {
                case (short)RankComponent.RankListType.TOWER:
                    RankComponent.Time_Tower = msg.body_.update_time_;
                    RankComponent.Rank_Tower = msg.body_.rank_list_;
                    // The tower list is also assigned to ActivityComponent.Rank, which is the same
                    // list object as Rank_Tower.
                    ActivityComponent.Rank = msg.body_.rank_list_;

                    if (UIManager.Window<TotalRankWindow>() && UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().dfPart.listView.Count = RankComponent.Rank_Tower.Count;
                    }
                    break;
                case (short)RankComponent.RankListType.PVP:
                    RankComponent.Time_PVP = msg.body_.update_time_;
                    RankComponent.Rank_Pvp = msg.body_.rank_list_;

                    if (UIManager.Window<TotalRankWindow>() && UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().pvpPart.listView.Count = RankComponent.Rank_Pvp.Count;
                    }
                    break;
                case (short)RankComponent.RankListType.HEGEMONY:
                    RankComponent.Time_Hegemony = msg.body_.update_time_;
                    RankComponent.Rank_Hegemony = msg.body_.rank_list_;

                    if (UIManager.Window<TotalRankWindow>() && UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().hegemonyPart.list_view.Count = RankComponent.Rank_Hegemony.Count;
                    }
                    break;
                case (short)RankComponent.RankListType.ARENA:
                    RankComponent.Time_Arena = msg.body_.update_time_;
                    RankComponent.Rank_Arena = msg.body_.rank_list_;

                    if (UIManager.Window<TotalRankWindow>() && UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        // The arena part always gets 100 rows, whatever the number of entries that
                        // arrived.
                        UIManager.Window<TotalRankWindow>().arenaPart.listView.Count = 100;
                    }

                    // The arena list also goes to the PvP window through the UPDATE_RANK command
                    // when that window is shown.
                    PvpWindow pvpWindow = UIManager.Window<PvpWindow>();
                    if (pvpWindow != null && pvpWindow.IsShow())
                    {
                        UIManager.Command<PvpWindow>(CommandConst.UPDATE_RANK, RankComponent.Rank_Arena);
                    }
                    break;
                case (short)RankComponent.RankListType.FIGHT:
                    RankComponent.Time_Fight = msg.body_.update_time_;
                    RankComponent.Rank_Fight = msg.body_.rank_list_;

                    if (UIManager.Window<TotalRankWindow>() && UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().battlePart.listView.Count = RankComponent.Rank_Fight.Count;
                    }

                    break;
                default:
                    break;
            }
        }

        private static void OnBroadCastMessage(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBroadCastMessage msg = MsgPool.Instance.Get<MsgMiscBroadCastMessage>(MsgMiscBroadCastMessage.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The message text is shown as a fly tip exactly as received, with no lookup.
            FlyTipsWindow.PushFlyTips(msg.body_.msg_);
        }

        private static void OnDirtyFlagUpdate(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBroadCastDirtyFlagUpdateToPlayer msg = MsgPool.Instance.Get<MsgMiscBroadCastDirtyFlagUpdateToPlayer>(MsgMiscBroadCastDirtyFlagUpdateToPlayer.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Only EmployLibUpdate is acted on: the client answers it with an UpdateEmployLib RPC
            // to the server. Every other flag type is ignored.
            switch (msg.body_.dirty_flag_type_)
            {
                case (short)DirtyBroadCastFlag.EmployLibUpdate:
                    {
                        GameServer.Instance.SendRpcCall("UpdateEmployLib");
                        DebugHelper.Log("我在广播 :" + msg.body_.dirty_flag_type_);
                    }

                    break;
                default:
                    break;

            }
        }

        private static void OnAutoMissionChange(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscAutoMissionChanges msg = MsgPool.Instance.Get<MsgMiscAutoMissionChanges>(MsgMiscAutoMissionChanges.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            World.Instance.RealLocalPlayer.AutoMissionChanges(msg.body_);
        }

        /// <summary>
        /// Applies a batch of changed player values, keyed by data type, from two maps in the
        /// message.
        /// </summary>
        static void OnSelfLookingAllDataChange(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            // _power and _energy start at 0 and are read only in the max-value cases, where they
            // hold the value from before the overwrite.
            int _power, _energy;
            _power = _energy = 0;
            MsgMiscUpdatePlayerSelfLookingAllDataGC msg = MsgPool.Instance.Get<MsgMiscUpdatePlayerSelfLookingAllDataGC>(MsgMiscUpdatePlayerSelfLookingAllDataGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // long_data_ holds 64-bit values keyed by data type. Each known key overwrites one
            // FullPlayerData field and raises MoneyDataDirty, and unknown keys are skipped.
            foreach (KeyValuePair<SByte, long> pair in msg.body_.long_data_)
            {
                switch (pair.Key)
                {
                    case (sbyte)GameCommon.SelfLookingDataTypes.GOLD_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.SILVER_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.silver_money_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.EXP_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.exp_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.VIP_EXP_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.vip_exp_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.WAKAN_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.wakan_num_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.SOUL_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.soul_num_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                }
            }

            // short_data_ holds int values, and most of them are narrowed to short or sbyte when
            // stored. DAILY_CHARGE and FIRST_REFRESH_STATUS change data without raising
            // MoneyDataDirty.
            foreach (KeyValuePair<sbyte, int> pair in msg.body_.short_data_)
            {
                switch (pair.Key)
                {
                    case (sbyte)GameCommon.SelfLookingDataTypes.DAILY_CHARGE:
                        World.Instance.RealLocalPlayer.FullPlayerData.daily_charge_ = pair.Value;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.ENERGY_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.energy_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.POWER_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.power_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.MAX_POWER_UPDATE:
                        // The old value is read before the overwrite, so ChangeRestoreTime
                        // receives the difference. For example, power 50 replaced by 60 passes 10,
                        // and a lower new value passes a negative number. The second argument is
                        // true for power and false for energy.
                        _power = World.Instance.RealLocalPlayer.FullPlayerData.power_;
                        World.Instance.RealLocalPlayer.FullPlayerData.power_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        // 更新最大值，属性值不变
                        DataProvider.EnvDataMgr.ChangeRestoreTime(pair.Value - _power, true);
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.MAX_ENERGY_UPDATE:
                        _energy = World.Instance.RealLocalPlayer.FullPlayerData.energy_;
                        World.Instance.RealLocalPlayer.FullPlayerData.energy_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        // 更新最大值，属性值不变
                        DataProvider.EnvDataMgr.ChangeRestoreTime(pair.Value - _energy, false);
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.LEVEL_UPDATE:
                        // OldLevel is saved before level_ is overwritten, so both the old and the
                        // new level are available when the level-up event is raised.
                        DataProvider.EnvDataMgr.OldLevel = World.Instance.RealLocalPlayer.FullPlayerData.level_;
                        World.Instance.RealLocalPlayer.FullPlayerData.level_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);

                        // The activity flag is recomputed on every level change: true when any of
                        // the three activity managers reports its tag, false otherwise.
                        if (EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag())
                        {
                            UseableDataManager.Instance.SetActivityFlag(true);
                        }
                        else
                        {
                            UseableDataManager.Instance.SetActivityFlag(false);
                        }

                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL);
                        break;
                    case (sbyte)GameCommon.SelfLookingDataTypes.VIP_LEVEL_UPDATE:
                        LocalPlayer _lp = World.Instance.RealLocalPlayer;
                        PlayerDataComponent _pdc = _lp.PlayerDataComponent;
                        // Max power and max energy are read before vip_level_ changes and again
                        // afterwards, so the Change calls receive only the difference. For
                        // example, a max power of 100 that becomes 120 passes 20, and an unchanged
                        // maximum passes 0.
                        short _oldMaxPower = _pdc.MaxPower;
                        short _oldMaxEnergy = _pdc.MaxEnergy;
                        _lp.FullPlayerData.vip_level_ = (short)pair.Value;
                        DataProvider.EnvDataMgr.ChangeMaxPower(_pdc.MaxPower - _oldMaxPower);
                        DataProvider.EnvDataMgr.ChangeMaxEnergy(_pdc.MaxEnergy - _oldMaxEnergy);
                        _pdc.MoneyDataDirty = true;
                        break;
                    // The int-cast label is converted to the sbyte switch type, so it matches in
                    // the same way as the other labels.
                    case (int)GameCommon.SelfLookingDataTypes.FIRST_REFRESH_STATUS:
                        World.Instance.RealLocalPlayer.FullPlayerData.first_refresh_ = (sbyte)pair.Value;
                        break;
                }
            }
        }

        private static void OnMiscServantEmployLibUpdates(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscServantEmployLibUpdates msg = MsgPool.Instance.Get<MsgMiscServantEmployLibUpdates>(MsgMiscServantEmployLibUpdates.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The employ library map and its update time replace the stored ones as a whole, and
            // ServantDataDirty is raised before any window is shown.
            World.Instance.RealLocalPlayer.servant_map_ = msg.body_.servant_map_;
            World.Instance.RealLocalPlayer.update_time_ = msg.body_.update_time_;
            DataProvider.LocalPlayerDataMgr.ServantDataDirty = true;
            // The recruit window is shown only while the current scene's type is exactly
            // SafeScene; a subclass does not match this type comparison.
            if (World.Instance.CurrentScene.GetType() == typeof(SafeScene))
            {
                RecruitWindow win = UIManager.Window<RecruitWindow>();
                if (win != null)
                {
                    UIManager.Show<RecruitWindow>();
                }
                else
                {
                    UIManager.Show<RecruitWindow>();
                }
            }
        }

        /// <summary>
        /// Copies the four combat values as they arrive, then raises PlayAttrDirty.
        /// </summary>
        private static void OnCreatureADHChanges(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscCreatureADHChanges msg = MsgPool.Instance.Get<MsgMiscCreatureADHChanges>(MsgMiscCreatureADHChanges.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            World.Instance.RealLocalPlayer.FullPlayerData.atk_ = msg.body_.atk_;
            World.Instance.RealLocalPlayer.FullPlayerData.max_hp_ = msg.body_.max_hp_;
            World.Instance.RealLocalPlayer.FullPlayerData.def_ = msg.body_.def_;
            World.Instance.RealLocalPlayer.FullPlayerData.hit_ = msg.body_.hit_;
            World.Instance.RealLocalPlayer.PlayerDataComponent.PlayAttrDirty = true;
        }

        private static void OnSelfLookingDataChange(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscUpdatePlayerSelfLookingDataGC msg = MsgPool.Instance.Get<MsgMiscUpdatePlayerSelfLookingDataGC>(MsgMiscUpdatePlayerSelfLookingDataGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Only silver and gold are copied from looking_data_, and MoneyDataDirty is raised
            // afterwards.
            World.Instance.RealLocalPlayer.FullPlayerData.silver_money_ = msg.body_.looking_data_.silver_money_;
            World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ = msg.body_.looking_data_.gold_money_;
            World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
        }

        private static void OnActivityDataChange(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscActivityChangeGC msg = MsgPool.Instance.Get<MsgMiscActivityChangeGC>(MsgMiscActivityChangeGC.OpCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // defend_data_ takes the message's dragon_data_ before the remaining activity changes
            // are applied.
            World.Instance.RealLocalPlayer.FullPlayerData.activity_stats_.defend_data_ = msg.body_.dragon_data_;
            World.Instance.RealLocalPlayer.ApplyActiviyChanges(msg.body_.changes_);
            World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;

            // The DF activity window is flushed whenever it exists, whether it is shown or not.
            if (UIManager.Window<DFActivityMainWindow>())
            {
                UIManager.Window<DFActivityMainWindow>().FlushAll();
            }
        }

        private static void OnBagChanges(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBagDataChangeGC msg = MsgPool.Instance.Get<MsgMiscBagDataChangeGC>(MsgMiscBagDataChangeGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The reason arrives as a raw number and is cast to DataChangeReasons before it is
            // passed with the changes.
            World.Instance.RealLocalPlayer.ApplyBagChanges(msg.body_.changes_, (DataChangeReasons)msg.body_.reason_);
        }

        private static void OnServantChanges(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscServantDataChangeGC msg = MsgPool.Instance.Get<MsgMiscServantDataChangeGC>(MsgMiscServantDataChangeGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The changes are applied to the player first. Only a SafeScene is then notified
            // through OnLocalServantChange; other scenes are not.
            World.Instance.RealLocalPlayer.ApplyServantChanges(msg.body_);
            if (World.Instance.GameScene is SafeScene)
            {
                SafeScene safeScene = (SafeScene)World.Instance.GameScene;
                safeScene.OnLocalServantChange();
            }

        }

        private static void OnRecvShopInfo(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscShopInfoGC msg = MsgPool.Instance.Get<MsgMiscShopInfoGC>(MsgMiscShopInfoGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The commodity map and its update time are applied together in one call.
            World.Instance.RealLocalPlayer.ApplyShopInfo(msg.body_.commodity_map_, msg.body_.update_time_);
        }

        private static void OnRecvCommodityData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscSendCommodityInfoMsgGC msg = MsgPool.Instance.Get<MsgMiscSendCommodityInfoMsgGC>(MsgMiscSendCommodityInfoMsgGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The commodity list is always replaced, but the update time changes only when
            // is_update_time_ is 1 or more; a value of 0 keeps the previous time.
            DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_ = msg.body_.commodity_data_;
            if (msg.body_.is_update_time_ >= 1)
            {
                DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_ = msg.body_.update_time_;
            }

            // The mystery shop window is flushed whenever it exists, whether it is shown or not.
            if (UIManager.Window<MysteryShopWindow>())
            {
                UIManager.Window<MysteryShopWindow>().FlushShopData();
            }
        }

        static void OnUpdateDoubleSplitData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscSendDoubleSplitInfoMsgGC msg = MsgPool.Instance.Get<MsgMiscSendDoubleSplitInfoMsgGC>(MsgMiscSendDoubleSplitInfoMsgGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_ = msg.body_.double_split_data_;
        }

        static void OnPurchaseTrackChange(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscPurchaseTrackChangeGC msg = MsgPool.Instance.Get<MsgMiscPurchaseTrackChangeGC>(MsgMiscPurchaseTrackChangeGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // All purchase track changes from the message are applied in one call.
            World.Instance.RealLocalPlayer.ApplyPurchaseTrackChange(msg.body_.changes_);
        }

        static void OnUpdateRechargeData(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscRechargeDatatGC msg = MsgPool.Instance.Get<MsgMiscRechargeDatatGC>(MsgMiscRechargeDatatGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Both recharge fields are replaced together from the same message.
            World.Instance.RealLocalPlayer.FullPlayerData.recharge_card_data_ = msg.body_.recharge_card_data_;
            World.Instance.RealLocalPlayer.FullPlayerData.recharge_time_ = msg.body_.recharge_time_;
        }

        static void OnInformGetCommonEmail(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscGetCommonEmailGC msg = MsgPool.Instance.Get<MsgMiscGetCommonEmailGC>(MsgMiscGetCommonEmailGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // This message only names the email. The client fetches the email itself with a
            // GetCommonEmail RPC that carries that id.
            GameServer.Instance.SendRpcCall("GetCommonEmail", new object[]{msg.body_.common_email_id_});
        }

        static void OnSendEmailResult(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscSendEmailResultGC msg = MsgPool.Instance.Get<MsgMiscSendEmailResultGC>(MsgMiscSendEmailResultGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
        }

        static void OnGetEmailList(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscReceiveEmailListGC msg = MsgPool.Instance.Get<MsgMiscReceiveEmailListGC>(MsgMiscReceiveEmailListGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            
            // The whole email list is replaced, and CheckEmailTag runs on the local player only
            // after the list and the dirty flag are set.
            World.Instance.RealLocalPlayer.FullPlayerData.email_datas_ = msg.body_.email_datas_;
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmailDirty = true;
            UseableDataManager.Instance.CheckEmailTag(World.Instance.RealLocalPlayer);
        }

        static void OnAddOrUpdateEmail(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscAddOrUpdateEmailGC msg = MsgPool.Instance.Get<MsgMiscAddOrUpdateEmailGC>(MsgMiscAddOrUpdateEmailGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // The email replaces an entry already holding the same id, or is appended when none does.
            List<EmailInfo> emails = World.Instance.RealLocalPlayer.FullPlayerData.email_datas_;
            // FindIndex returns the first match, so at most one entry with a given id is replaced.
            int index = emails.FindIndex(e => e.email_id_ == msg.body_.email_info_.email_id_);
            if (index >= 0)
                emails[index] = msg.body_.email_info_;
            else
                emails.Add(msg.body_.email_info_);
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmailDirty = true;
            UseableDataManager.Instance.CheckEmailTag(World.Instance.RealLocalPlayer);
        }

        static void OnGetEmailBody(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscSendEmailBodyGC msg = MsgPool.Instance.Get<MsgMiscSendEmailBodyGC>(MsgMiscSendEmailBodyGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Nothing happens, not even the read mark, unless a body handler is registered. Every
            // stored email with the matching id is marked read before the handler runs, so the
            // stored list already shows the email as read when the handler is called.
            if (EmailManager.GetEmailBodyHander != null)
            {
                for (int i = 0; i < World.Instance.RealLocalPlayer.FullPlayerData.email_datas_.Count; i++)
                {
                    if (World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].email_id_ == msg.body_.email_id_)
                    {
                        World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].be_read_ = 1;
                    }
                }
                EmailManager.GetEmailBodyHander(msg.body_);

                // 停止光圈旋转
                JianghuWindow _win = UIManager.Window<JianghuWindow>();
                if (_win != null)
                {
                    UIHelper.StopConnectWatting(_win);
                }
            }
        }

        static void OnDeleteEmailResult(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscDeleteEmailResultGC msg = MsgPool.Instance.Get<MsgMiscDeleteEmailResultGC>(MsgMiscDeleteEmailResultGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
        }

        private static void OnUpdateBusiness(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgUpdateBusinessGC msg = MsgPool.Instance.Get<MsgUpdateBusinessGC>(MsgUpdateBusinessGC.opCode);

            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }

            // Each value is a Thrift binary blob, decoded into a fresh AccumRechargeData through
            // TBinaryProtocol.
            foreach (KeyValuePair<short, TBinaryData> data in msg.body_.data_)
            {
                TBinaryProtocol bp = new TBinaryProtocol(data.Value);
                AccumRechargeData arData = new AccumRechargeData();
                arData.Read(bp);
                DebugHelper.Log(data.Key.ToString() + " + " + arData.accum_recharge_data_[0].reward_data_[0].id_);
            }
        }
    }
}
