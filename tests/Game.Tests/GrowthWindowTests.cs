using System;
using System.Collections;
using System.IO;
using System.Reflection;
using GameCommon;
using GameObj;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Events;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The growth jobs (equipment, servants, tasks) started online through the game-server
    /// stand-in: the requests the game sends and the replies and pushes it handles.
    /// </summary>
    public class GrowthWindowTests
    {
        private static Transform Find(string path)
        {
            // Paths are relative to the "UIRoot" object, as in "Window/EquipGrowUpWindow/Money".
            return GameObject.Find("UIRoot").transform.Find(path);
        }

        /// <summary>The stand-in calls the client's function by name on the one logged-in link.</summary>
        internal static void Push(StandInServer server, string funcName, params object[] parameters)
        {
            FieldInfo field = typeof(StandInServer).GetField("sessions", BindingFlags.Instance | BindingFlags.NonPublic);
            Link link = null;
            foreach (Session session in ((IDictionary)field.GetValue(server)).Values)
            {
                if (session.link != null)
                    link = session.link;
            }
            Assert.NotNull(link);
            StandInServer.SendRpc(link, funcName, parameters);
        }

        /// <summary>The equipment growth window of an iron sword (guid 2 by default), as the bag's event opens it.</summary>
        private static void ShowEquipGrowUp(long guid = 2L)
        {
            // Raises the same UI event the bag raises, with the guid as a long, and then waits
            // until the window both exists and is shown.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_EQUIPGROWUP, guid);
            OnlineTests.RunUntil(() => UIManager.Window<EquipGrowUpWindow>() != null && UIManager.Window<EquipGrowUpWindow>().IsShow());
            // A player's touch comes in a later frame.
            PlayerLoop.RunFrame(0.1f);
        }

        [Fact]
        public void AnEquipmentChosenFromTheForgeIsStrengthenedForTheSilverItsWindowShows()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // The forge path opens the bag as a popup, and picking its first equipment opens
                // that item's growth window.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Forge", "click Popup/BackPackWindow/Equips/Item0");
                // Level 1 of a blue sword: 10 x 1^2 x 2^((0.4 + 0.4 - 0.4) / 0.2) silver of the 5000 held.
                Assert.Equal("40", Screens.Text("Window/EquipGrowUpWindow/Strengthen/Preview/Cost"));
                Screens.Run("click Window/EquipGrowUpWindow/Strengthen/Button");
                OnlineTests.RunUntil(() => Screens.Text("Window/EquipGrowUpWindow/Info/Name") == "[ffffff]铁剑 + 1");
                // 5000 - 40 = 4960 silver. Level 2 costs 10 x 2^2 x 4 = 160 by the formula above.
                Assert.Equal("4960", Screens.Text("Window/EquipGrowUpWindow/Money"));
                Assert.Equal("160", Screens.Text("Window/EquipGrowUpWindow/Strengthen/Preview/Cost"));
            });
        }

        [Fact]
        public void AnEquipmentsStarIsRaisedForItsSilverAndStoneUsingAnotherOfItsClass()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                ShowEquipGrowUp();
                Screens.Run("click Window/EquipGrowUpWindow/Tabs/StarUp");
                Assert.True(Find("Window/EquipGrowUpWindow/StarUp").gameObject.activeSelf);
                // Star 0 costs one star-up stone of the one in the bag and one iron sword.
                Assert.Equal("1/1", Find("Window/EquipGrowUpWindow/StarUp/Cost/Item").GetComponent<UILabel>().text);
                Screens.Run("click Window/EquipGrowUpWindow/StarUp/Button");
                Assert.DoesNotContain("used up", log.ToString());
                // The list's last row holds no equipment: picking it chooses nothing.
                Screens.Run("drag Window/EquipGrowUpWindow/StarUp/List 10", "click Window/EquipGrowUpWindow/StarUp/List/Item5",
                      "drag Window/EquipGrowUpWindow/StarUp/List -10");
                // Pressed twice before the reply: the first is paid (100 silver of the 5000, the
                // stone), the second finds no stone left for star 1 and is refused.
                Screens.Run("click Window/EquipGrowUpWindow/StarUp/List/Item0", "click Window/EquipGrowUpWindow/StarUp/Button", "click Window/EquipGrowUpWindow/StarUp/Button");
                // Waits for the refusal shown for the second press.
                OnlineTests.RunUntil(() => OnlineTests.Shown("没有足够的道具."));
                // 5000 - 100 = 4900 silver.
                Assert.Equal("4900", Screens.Text("Window/EquipGrowUpWindow/Money"));
                // The red "1/0" means star 1 needs 1 stone and none is left. Its silver cost rises
                // to 200.
                Assert.Equal("[FF3333]1/0", Find("Window/EquipGrowUpWindow/StarUp/Cost/Item").GetComponent<UILabel>().text);
                Assert.Equal("200", Find("Window/EquipGrowUpWindow/StarUp/Cost/Money").GetComponent<UILabel>().text);
            });
        }

        [Fact]
        public void AStarUpShortOfStonesAsksTheStonesPriceAndOffersToBuy()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                // Sword 26 has two stars: its next one takes two stones, and the bag holds one.
                ShowEquipGrowUp(26L);
                Screens.Run("click Window/EquipGrowUpWindow/Tabs/StarUp", "click Window/EquipGrowUpWindow/StarUp/List/Item0");
                // Red "2/1": 2 stones are needed and 1 is held.
                Assert.Equal("[FF3333]2/1", Find("Window/EquipGrowUpWindow/StarUp/Cost/Item").GetComponent<UILabel>().text);
                Screens.Run("click Window/EquipGrowUpWindow/StarUp/Button");
                OnlineTests.RunUntil(() => UIManager.Window<ShopPopUpWindow>() != null && UIManager.Window<ShopPopUpWindow>().IsShow());
                Assert.DoesNotContain("used up", log.ToString());
            });
        }

        [Fact]
        public void FiveEquipmentOfItsClassAreFusedIntoAnEquipment()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                ShowEquipGrowUp();
                Screens.Run("click Window/EquipGrowUpWindow/Tabs/Fusion");
                Assert.True(Find("Window/EquipGrowUpWindow/Fusion").gameObject.activeSelf);
                // Four chosen are too few: nothing is asked.
                Screens.Run("click Window/EquipGrowUpWindow/Fusion/List/Item0", "click Window/EquipGrowUpWindow/Fusion/List/Item1",
                      "click Window/EquipGrowUpWindow/Fusion/List/Item2", "click Window/EquipGrowUpWindow/Fusion/List/Item3",
                      "click Window/EquipGrowUpWindow/Fusion/Button");
                // The log shows no fusion request for four picks.
                Assert.DoesNotContain("used up", log.ToString());
                // The fifth pick makes the press send the request.
                Screens.Run("click Window/EquipGrowUpWindow/Fusion/List/Item4", "click Window/EquipGrowUpWindow/Fusion/Button");
                OnlineTests.RunUntil(() => { lock (log) return log.ToString().Contains("equipment 2 used up 20,21,22,23,24, extra attribute 2 now 3"); });
            });
        }

        [Fact]
        public void AnEquipmentsAtlasEntryShowsItsWaysAndFatesAndAnOpenWayJumps()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                ShowEquipGrowUp();
                // The atlas button opens the handbook, which pops up the current equipment's
                // entry.
                Screens.Run("click Window/EquipGrowUpWindow/GoAtlas");
                OnlineTests.RunUntil(() => UIManager.Window<AtlasPopUpWindow>() != null && UIManager.Window<AtlasPopUpWindow>().IsShow());
                // The equipment tab lists the iron sword and its entry pops up.
                Assert.True(Find("Window/AtlasHandBookWindow/Items/Item0").gameObject.activeSelf);
                Assert.Equal("[ffffff]铁剑", Find("Popup/AtlasPopUpWindow/Name").GetComponent<UILabel>().text);
                Assert.True(Find("Popup/AtlasPopUpWindow/Equip").gameObject.activeSelf);
                // Its base attribute in its own quality, and its growth by a strengthen level.
                Assert.Equal("攻击：30.00", Find("Popup/AtlasPopUpWindow/Equip/Begin").GetComponent<UILabel>().text);
                Assert.Equal("成长：3.00", Find("Popup/AtlasPopUpWindow/Equip/GrowUp").GetComponent<UILabel>().text);
                // The first way's description is the drop from the mission named there.
                Assert.Equal("普通关卡：第1章竹林之战第1关掉落", Screens.Text("Popup/AtlasPopUpWindow/Targets/Item0/Desc"));
                // Its mission (scene 101, of a battle the player has entered) is open and sorts first;
                // the secret shop is not open to the player.
                Assert.False(Find("Popup/AtlasPopUpWindow/Targets/Item0/Lock").gameObject.activeSelf);
                Assert.True(Find("Popup/AtlasPopUpWindow/Targets/Item1/Lock").gameObject.activeSelf);
                Assert.True(Find("Popup/AtlasPopUpWindow/Fates/Item1").gameObject.activeSelf);
                // The servant tab: Zhao Yun's hero shop way is always open and jumps to the shop.
                Screens.Run("click Popup/AtlasPopUpWindow/Close", "click Window/AtlasHandBookWindow/Tabs/Servant", "click Window/AtlasHandBookWindow/Items/Item0");
                Assert.Equal("[ffffff]赵云", Find("Popup/AtlasPopUpWindow/Name").GetComponent<UILabel>().text);
                Assert.False(Find("Popup/AtlasPopUpWindow/Targets/Item0/Lock").gameObject.activeSelf);
                Screens.Run("click Popup/AtlasPopUpWindow/Targets/Item0");
                OnlineTests.RunUntil(() => UIManager.Window<HeroShopWindow>() != null && UIManager.Window<HeroShopWindow>().IsShow());
                // After the jump the atlas popup is either gone or hidden.
                Assert.True(UIManager.Window<AtlasPopUpWindow>() == null || !UIManager.Window<AtlasPopUpWindow>().IsShow());
            });
        }

        [Fact]
        public void TheBecomeStrongerGuideShowsItsTabsAndServantsAndJumpsToItsTargets()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // Opens the become-stronger hub, whose first page is the overview.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance");
                // The overview: a level 10 player has two fight slots, holding servants 1 and 2;
                // the third opens at level 20.
                Assert.Equal("装备", Find("Window/EnhanceWindow/Tabs/Item1/Name").GetComponent<UILabel>().text);
                Assert.Equal("提升战斗力", Find("Window/EnhanceWindow/FirstPage/MeterName").GetComponent<UILabel>().text);
                Assert.Equal("[ffffff]赵云", Find("Window/EnhanceWindow/FirstPage/Part0/Info/Name").GetComponent<UILabel>().text);
                Assert.Equal("等级：10", Find("Window/EnhanceWindow/FirstPage/Part1/Info/Level").GetComponent<UILabel>().text);
                Assert.True(Find("Window/EnhanceWindow/FirstPage/Part2/Mask").gameObject.activeSelf);
                Assert.Equal("20级开启", Find("Window/EnhanceWindow/FirstPage/Part2/MaskLabel").GetComponent<UILabel>().text);
                // The equipment tab's atlas tip opens the atlas on its equipment tab.
                Screens.Run("click Window/EnhanceWindow/Tabs/Item1");
                // Choosing a tab hides the overview page and lists that tab's tips.
                Assert.False(Find("Window/EnhanceWindow/FirstPage").gameObject.activeSelf);
                Assert.Equal("装备图鉴", Find("Window/EnhanceWindow/Items/Item1/Title").GetComponent<UILabel>().text);
                Screens.Run("click Window/EnhanceWindow/Items/Item1");
                OnlineTests.RunUntil(() => UIManager.Window<AtlasHandBookWindow>() != null && UIManager.Window<AtlasHandBookWindow>().IsShow());
                // The handbook opens with its Equip tab selected.
                Assert.True(Find("Window/AtlasHandBookWindow/Tabs/Equip").GetComponent<UserInterface.Controls.UITabItem>().value);
            });
        }

        [Fact]
        public void AServantIsPromotedForTheSoulsAndSilverItsPageShowsAndTheNextGradeIsOutOfReach()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Servant", "click Window/ServantInfoWindow/Tabs/Page4");
                // Grade 1 to 2 takes 1.5^1 x 10 souls (rounded) of the 30 held and 100 x 2^2 silver.
                Assert.Equal("x 15/30", Screens.Text("Window/ServantInfoWindow/Promote/Covenant"));
                Assert.Equal("x 400/5000", Screens.Text("Window/ServantInfoWindow/Promote/Money"));
                // Grade 2 is paid: 30 - 15 = 15 souls and 5000 - 400 = 4600 silver are left.
                Screens.Run("click Window/ServantInfoWindow/Promote/Button");
                // The next grade's 23 souls are more than the 15 left: no button to press.
                OnlineTests.RunUntil(() => Screens.Text("Window/ServantInfoWindow/Promote/Covenant") == "x [FF3333]23[-]/15");
                // The next grade costs 100 x 3^2 = 900 silver.
                Assert.Equal("x 900/4600", Screens.Text("Window/ServantInfoWindow/Promote/Money"));
                // Grade 3 raises the trail skill, 旋风刃, which stays itself.
                Assert.Equal("[ffffff]旋风刃", Screens.Text("Window/ServantInfoWindow/Promote/Skills/Next/Name"));
                Assert.False(Find("Window/ServantInfoWindow/Promote/Button").gameObject.activeSelf);
            });
        }

        [Fact]
        public void AServantsInfoIsTitledByNameAndTwoOfItsFatesAreIntroduced()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Servant");
                Assert.Equal("赵云", Screens.Text("Window/ServantInfoWindow/Info/Name"));
                // Its fate with Guan Yu stands, the one of the iron sword doesn't.
                Screens.Run("click Window/ServantInfoWindow/Tabs/Page2", "click Window/ServantInfoWindow/Fates/List/Fate0");
                // Green "[33FF33]" marks a fate that is active. Grey "[808080]", below, marks one
                // that is not.
                Assert.Equal("[33FF33]同袍之义", Screens.Text("Popup/FateIntroductionPopUpWindow/Fate/Name"));
                Assert.Equal("[FFFFFF]与关羽同时上阵时激活", Screens.Text("Popup/FateIntroductionPopUpWindow/Fate/Info"));
                Assert.Equal("[33FF33]攻击 +15%", Screens.Text("Popup/FateIntroductionPopUpWindow/Fate/Property"));
                Screens.Run("click Popup/FateIntroductionPopUpWindow/Close", "click Window/ServantInfoWindow/Fates/List/Fate1");
                Assert.Equal("[808080]装备铁剑时激活", Screens.Text("Popup/FateIntroductionPopUpWindow/Fate/Info"));
                Assert.Equal("[808080]防御 +10%", Screens.Text("Popup/FateIntroductionPopUpWindow/Fate/Property"));
            });
        }

        [Fact]
        public void ARestingServantsEnergyIsTransferredToTheShownOneForATransferPill()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Servant", "click Window/ServantInfoWindow/Tabs/Page5");
                // Only servant 4 rests: the others fight or are sent out.
                Assert.Equal("传功丹 1/1", Screens.Text("Window/ServantInfoWindow/TransEnergy/Types/Type0/Count"));
                Screens.Run("click Window/ServantInfoWindow/TransEnergy/List/Item0");
                // Half of a level 8 servant's 80 x (1 + ... + 7) experience.
                Assert.Equal("+1120", Screens.Text("Window/ServantInfoWindow/TransEnergy/Result/Exp"));
                Screens.Run("click Window/ServantInfoWindow/TransEnergy/Button");
                // The pill is spent and the source, back at level 1 with nothing to give, leaves the list.
                OnlineTests.RunUntil(() => Screens.Text("Window/ServantInfoWindow/TransEnergy/Types/Type0/Count") == "传功丹[FF3333] 1/0");
                Assert.False(Find("Window/ServantInfoWindow/TransEnergy/List/Item0").gameObject.activeSelf);
                // All of the transferred 1120 becomes servant 1's level experience.
                Assert.Equal(1120, World.Instance.RealLocalPlayer.GetServantData(1).level_expr_);
            });
        }

        [Fact]
        public void AnOpenedSkillOpIsSwitchedOnAndGoesToItsTraining()
        {
            Isolated.Run(() =>
            {
                StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
                FullPlayerInfo data = World.Instance.RealLocalPlayer.FullPlayerData;
                // The mask bit of the ULT_SKILL op, checked in both skills_switch_ and
                // skills_train_flag_.
                int bit = 1 << (int)SkillOpTypes.ULT_SKILL;
                Push(server, "OnEnableSkillOp", (sbyte)SkillOpTypes.ULT_SKILL, true);
                OnlineTests.RunUntil(() => (data.skills_switch_ & bit) != 0);
                // Skill op 5's training is scene 101 in the config, when the servant has a
                // skill for it.
                if (World.Instance.RealLocalPlayer.CurrServant.GetSkillByOpType((sbyte)SkillOpTypes.ULT_SKILL) != 0)
                    OnlineTests.RunUntil(() => World.Instance.GameScene.GetSceneNo() == 101);
                // A pushed completion sets the op's train flag, and a pushed disable clears its
                // switch bit.
                Push(server, "OnSkillTrainComplete", (sbyte)SkillOpTypes.ULT_SKILL);
                OnlineTests.RunUntil(() => (data.skills_train_flag_ & bit) != 0);
                Push(server, "OnEnableSkillOp", (sbyte)SkillOpTypes.ULT_SKILL, false);
                OnlineTests.RunUntil(() => (data.skills_switch_ & bit) == 0);
            });
        }

        [Fact]
        public void AFinishedEmperorTaskSubmittedIsDelivered()
        {
            Isolated.Run(() =>
            {
                StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
                TaskInfo tasks = World.Instance.RealLocalPlayer.FullPlayerData.emperor_task_datas_;
                // Task 1 starts in state 1. Submitting it moves it from task_states_ to
                // delivered_.
                Assert.Equal((sbyte)1, tasks.task_states_[1].state_);
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, 1);
                OnlineTests.RunUntil(() => tasks.delivered_.Contains(1));
                Assert.False(tasks.task_states_.ContainsKey(1));
                // Task 2 is still going: the stand-in doesn't deliver it.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, 2);
                // Set stores the value for key 7 as given.
                Push(server, "SetEmperorTaskTrackData", 7L, 3);
                OnlineTests.RunUntil(() => tasks.track_datas_.ContainsKey(7L));
                Assert.Equal(3, tasks.track_datas_[7L]);
                Assert.True(tasks.task_states_.ContainsKey(2));
                Assert.DoesNotContain((short)2, tasks.delivered_);
                // Update adds to the stored value, so 3 + 2 = 5.
                Push(server, "UpdateEmperorTaskTrackData", 7L, 2);
                OnlineTests.RunUntil(() => tasks.track_datas_[7L] == 5);
            });
        }

        [Fact]
        public void AFinishedEmperorTaskReachedThroughTheAtlasIsTakenWithItsRewardIntoTheBag()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // Zhao Yun's second way in the atlas is the emperor's tasks.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item1", "click Window/EnhanceWindow/Items/Item1",
                    "click Window/AtlasHandBookWindow/Tabs/Servant", "click Window/AtlasHandBookWindow/Items/Item0", "click Popup/AtlasPopUpWindow/Targets/Item1");
                // The finished task sorts first, its reward two of the five wound salves held.
                Assert.Equal("[ffffff]金创药", Screens.Text("Window/EmperorTaskWindow/Tasks/Item0/RewardName"));
                Assert.Equal("x2", Screens.Text("Window/EmperorTaskWindow/Tasks/Item0/RewardCount"));
                // Receiving marks the first row as taken. Once taken, the task sorts after the
                // others.
                Screens.Run("click Window/EmperorTaskWindow/Tasks/Item0/Receive");
                OnlineTests.RunUntil(() => Find("Window/EmperorTaskWindow/Tasks/Item1/Already").gameObject.activeSelf);
                // 5 wound salves held plus the reward of 2 = 7 of item 3001.
                Assert.Equal(7, World.Instance.RealLocalPlayer.GetItemCount(3001));
            });
        }

        [Fact]
        public void AServantsSkillsAreLeveledUpForTheTrainItemsTheSkillPopUpShows()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Skill", "click Window/ServantInfoWindow/Skills/List/Skill0");
                // Both skills at level 1, one train item a level each, of the 3 held.
                Assert.Equal("破军斩", Screens.Text("Popup/SkillPopUpWindow/Name"));
                Assert.Equal("Lv.1", Screens.Text("Popup/SkillPopUpWindow/Level"));
                // Level 1 to 2 costs 2 of the 3 train items held.
                Assert.Equal("训练符 2/3", Screens.Text("Popup/SkillPopUpWindow/Cost"));
                Screens.Run("click Popup/SkillPopUpWindow/LevelUp");
                OnlineTests.RunUntil(() => Screens.Text("Popup/SkillPopUpWindow/Level") == "Lv.2");
                // 3 - 2 = 1 left. Level 3 needs 4, shown in red.
                Assert.Equal("训练符 [FF3333]4/1", Screens.Text("Popup/SkillPopUpWindow/Cost"));
                // The servant window's skill list follows the new level.
                Assert.Equal("Lv.2", Screens.Text("Window/ServantInfoWindow/Skills/List/Skill1/Icon0/Num"));
                // The window shown again for a servant of one learned skill empties the other slot.
                UIManager.Show<ServantInfoWindow>(World.Instance.RealLocalPlayer.GetServantData(4), 1, 0);
                Assert.Equal("Lv.2", Screens.Text("Window/ServantInfoWindow/Skills/List/Skill0/Icon0/Num"));
                // The second slot's name label is emptied, not left showing the previous servant's
                // skill.
                Assert.Equal(string.Empty, Screens.Text("Window/ServantInfoWindow/Skills/List/Skill1/Icon0/Name"));
            });
        }

        [Fact]
        public void AServantsFatesShowWhichAreReachedAndOpenTheirIntroduction()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                ServantItemData servant = World.Instance.RealLocalPlayer.GetServantData(1);
                UIManager.Show<ServantInfoWindow>(servant, 2, 0);
                OnlineTests.RunUntil(() => UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow());
                Assert.True(Find("Window/ServantInfoWindow/Fates").gameObject.activeSelf);
                // Both partners of the first fate are in the bag; the second needs a sword the
                // servant doesn't wear.
                Assert.Equal("[33FF33]同袍之义", Find("Window/ServantInfoWindow/Fates/List/Fate0/Name").GetComponent<UILabel>().text);
                Assert.Equal("[808080]神兵之缘", Find("Window/ServantInfoWindow/Fates/List/Fate1/Name").GetComponent<UILabel>().text);
                // Only two fates are listed, so the third row is hidden.
                Assert.False(Find("Window/ServantInfoWindow/Fates/List/Fate2").gameObject.activeSelf);
                Assert.Equal("常山赵子龙，一身是胆。", Find("Window/ServantInfoWindow/Fates/Desc").GetComponent<UILabel>().text);
                Screens.Run("click Window/ServantInfoWindow/Fates/List/Fate1");
                OnlineTests.RunUntil(() => UIManager.Window<FateIntroductionPopUpWindow>() != null && UIManager.Window<FateIntroductionPopUpWindow>().IsShow());
                // The popup's first requested value is 2.
                Assert.Equal((short)2, UIManager.Window<FateIntroductionPopUpWindow>().requestDataArray[0]);
            });
        }

        [Fact]
        public void AServantsAttackIsTrainedForATrainItemAndItsResetGivesBackWhatItsConfirmShows()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Servant", "click Window/ServantInfoWindow/Tabs/Page3");
                // Attack: 3 ordinary and 1 strengthened point of the level's 10; one train item of the 3 held.
                Assert.Equal("4/10", Screens.Text("Window/ServantInfoWindow/Train/Attack/Count"));
                Assert.Equal("1/3", Screens.Text("Window/ServantInfoWindow/Train/Attack/Cost"));
                Screens.Run("click Window/ServantInfoWindow/Train/Attack/Train");
                OnlineTests.RunUntil(() => Screens.Text("Window/ServantInfoWindow/Train/Attack/Count") == "5/10");
                // One train item is spent, leaving 2.
                Assert.Equal("1/2", Screens.Text("Window/ServantInfoWindow/Train/Attack/Cost"));
                // The reset item held: the reset gives back the strengthened point's 10 gold and a train item a point.
                Screens.Run("click Window/ServantInfoWindow/Train/Attack/Reset");
                Assert.Equal("元宝x10", Screens.Text("Popup/TrainConfirmWindow/ResetTrain/ReturnMoney"));
                // One train item comes back for each of the 5 trained points.
                Assert.Equal("训练符x5", Screens.Text("Popup/TrainConfirmWindow/ResetTrain/ReturnItemCount"));
                Screens.Run("click Popup/TrainConfirmWindow/ResetTrain/Reset");
                OnlineTests.RunUntil(() => Screens.Text("Window/ServantInfoWindow/Train/Attack/Count") == "0/10");
                // 2 + 5 = 7 train items after the reset.
                Assert.Equal("1/7", Screens.Text("Window/ServantInfoWindow/Train/Attack/Cost"));
                Assert.Equal(110, World.Instance.RealLocalPlayer.FullPlayerData.gold_money_);
                // The reset item is used up.
                Assert.Equal(0, World.Instance.RealLocalPlayer.GetItemCount(7002));
            });
        }

        [Fact]
        public void ATalentFromTheHubsTalentTabEatsABagTalentAndGainsALevel()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item2", "click Window/EnhanceWindow/Items/Item1");
                // The bag's talent, then the one servant 1 learned.
                Assert.Equal("铁壁", Screens.Text("Window/TalentWindow/Talents/Item0/Name"));
                Assert.Equal("鹰眼", Screens.Text("Window/TalentWindow/Talents/Item1/Name"));
                Screens.Run("click Window/TalentWindow/Talents/Item1", "click Window/TalentWindow/Talents/Item0/Feed");
                // Feeding one talent shows a feed count of 1 while the level is still 1.
                Assert.Equal("Lv.1", Screens.Text("Window/TalentWindow/Level"));
                Assert.Equal("1", Screens.Text("Window/TalentWindow/FeedCount"));
                Screens.Run("click Window/TalentWindow/LevelUp");
                OnlineTests.RunUntil(() => Screens.Text("Window/TalentWindow/Level") == "Lv.2");
                // The eaten talent left the bag.
                Assert.Equal("鹰眼", Screens.Text("Window/TalentWindow/Talents/Item0/Name"));
                // With the fed talent gone, the list has one row, and the second row is hidden.
                Assert.False(Find("Window/TalentWindow/Talents/Item1").gameObject.activeSelf);
            });
        }

        [Fact]
        public void ATalentLevelUpEatingNothingIsRefusedAndShown()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item2", "click Window/EnhanceWindow/Items/Item1",
                    "click Window/TalentWindow/Talents/Item1", "click Window/TalentWindow/LevelUp");
                OnlineTests.RunUntil(() => OnlineTests.Shown("天赋升级失败：ErrorCode = " + (int)ErrorNoDefs.eEN_ItemCntNotEnough));
                Assert.Equal("Lv.1", Screens.Text("Window/TalentWindow/Level"));
                Assert.Equal("铁壁", Screens.Text("Window/TalentWindow/Talents/Item0/Name"));
                lock (log)
                    Assert.Contains("talent level-up of 101 eating 0 refused", log.ToString());
            });
        }

    }
}
