/*
 * Fills one training row of a servant's panel. For type 0, 1 or 2 (attack, defence and HP growth),
 * FillData reads the servant's training record and config. It computes the estimated effect, the
 * growth per training, the trainings used against the level cap and the item cost, then decides
 * whether the button is enabled. The results go into protected string, color and bool fields
 * before RefreshDataBinders is called. PlayEffect triggers the effect tween by sending it OnClick.
 */
using UnityEngine;
using UserInterface.Basis;

using GameObj.Configs;

using UserInterface.Events;
using UserInterface.Data;
using UserInterface;
namespace UserInterface.Windows
{

    [AddComponentMenu("SylaNo/UIElement/TrainTemplate")]
    public class TrainTemplate : UIDataSource
    {
        [SerializeField]
        protected UIPlayTween effectObject = null;

        [SerializeField, HideInInspector]
        protected string trainCount = string.Empty;            //训练次数-0/12234

        [SerializeField, HideInInspector]
        protected string trainGrowUp = string.Empty;           //每次训练增加的成长

        [SerializeField, HideInInspector]
        protected string trainEffect = string.Empty;           //每次通补预估效果-120

        [SerializeField, HideInInspector]
        protected string trainCost = string.Empty;             //训练消耗 有上限 120

        [SerializeField, HideInInspector]
        protected Color btnColor = Color.white;                //按钮颜色

        [SerializeField, HideInInspector]
        protected bool isTrigger = true;                       //是否可以触发点击

        /// <summary>
        /// 填充数据
        /// </summary>
        public void FillData(ServantItemData servantItemData, int type, bool isDoubleTrain)
        {
            ServantAttrCfg servantAttrCfg = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            TrainRecord record = null;

            // All three stay zero when the record for this type is missing, or when type is not 0,
            // 1 or 2, so the effect then shows 0.
            short _commonPoint = 0;
            short _strengthenPoint = 0;
            short _normalPoint = 0;

            var item_count = GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_.train_item_count_;

            int effect = 0;                 //预估效果                     
            double grow = 0;                //每次根骨成长 
            double currentGrow = 0;         //当前成长

            sbyte tpc = GameObj.Configs.GlobalConstCfgHelper.Instance.level_train_point_;

            int playerItemCount = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_.train_item_classid_);

            ServantMiscCfg servantMisc = GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_;

            if (type == 0)
            {
                grow = servantAttrCfg.train_growing_atk_;

                if (servantItemData.train_record_.ContainsKey(0))
                {
                    record = servantItemData.train_record_[0];

                    // A strengthened point weighs strengthen_train_rate_ ordinary points: 3
                    // ordinary and 2 strengthened with rate 2 give 3 + 4 = 7. The sum is truncated
                    // to short.
                    _commonPoint = (short)(record.ordinary_point_ + record.strengthen_point_ * servantMisc.strengthen_train_rate_);
                    _strengthenPoint = record.strengthen_point_;
                    _normalPoint = record.ordinary_point_;
                }
                // currentGrow is the growth of one strengthened training, used in place of grow
                // when isDoubleTrain is set.
                currentGrow = grow * servantMisc.strengthen_train_rate_;

                // The cast truncates: growth 1.5 over 7 points gives 10.5, shown as 10.
                effect = (int)(grow * _commonPoint);
            }
            else if (type == 1)
            {
                grow = servantAttrCfg.train_growing_def_;

                if (servantItemData.train_record_.ContainsKey(1))
                {
                    record = servantItemData.train_record_[1];

                    _commonPoint = (short)(record.ordinary_point_ + record.strengthen_point_ * servantMisc.strengthen_train_rate_);
                    _strengthenPoint = record.strengthen_point_;
                    _normalPoint = record.ordinary_point_;
                }
                currentGrow = grow * servantMisc.strengthen_train_rate_;

                effect = (int)(grow * _commonPoint);
            }
            else if (type == 2)
            {
                grow = servantAttrCfg.train_growing_hp_;

                if (servantItemData.train_record_.ContainsKey(2))
                {
                    record = servantItemData.train_record_[2];

                    _commonPoint = (short)(record.ordinary_point_ + record.strengthen_point_ * servantMisc.strengthen_train_rate_);
                    _strengthenPoint = record.strengthen_point_;
                    _normalPoint = record.ordinary_point_;
                }
                currentGrow = grow * servantMisc.strengthen_train_rate_;

                effect = (int)(grow * _commonPoint);
            }

            //训练成长
            if (isDoubleTrain)
            {
                grow = currentGrow;
            }

            bool isValid = true;
            trainCost = item_count + "/" + playerItemCount;
            // Too few items disables the button and prefixes the cost text with whatever
            // ColorCfgHelper returns for that key.
            if (item_count > playerItemCount)
            {
                isValid = false;
                trainCost = GameObj.Configs.ColorCfgHelper.Instance.Get("条件不足") + trainCost;
            }

            // The cap is level × level_train_point_: level 10 with 5 points per level allows 50
            // trainings, and reaching the cap disables the button.
            if((_strengthenPoint + _normalPoint >= servantItemData.level_ * tpc))
            {
                isValid = false;
            }

            if (isValid)
            {
                btnColor = Color.white;
            }
            else
            {
                btnColor = Color.gray;
            }

            // isTrigger and btnColor always agree: the button is white and clickable only when
            // both checks pass.
            isTrigger = isValid;
            trainCount = (_strengthenPoint + _normalPoint) + "/" + (servantItemData.level_ * tpc);
            trainEffect = effect.ToString();
            trainGrowUp = string.Format("{0:f2}", grow);

            // Called last so the refresh sees every field set above.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        public void PlayEffect()
        {
            // DontRequireReceiver keeps Unity from logging an error when nothing on the effect
            // object handles OnClick.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
