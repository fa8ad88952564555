/*
 * Animates a climb through numbered floors on four reusable tiles, stopping at a target floor.
 * OnRefresh reads the target and fills the tiles with floors 1–4. OnPreShow starts the first
 * tile's tween, and each call to OnNextAnimation moves on one tile. When all four tiles have
 * played, the next four floors are loaded into them. On reaching a tile at or past the target, the
 * window lights that tile's effect, and OnUpdate waits two seconds before opening the reward
 * window and closing itself.
 */
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows.Popup
{
    public class AnimationItem : MonoBehaviour
    {
        public UIPlayTween playTween = null;

        public UILabel layer = null;

        public UITexture texture = null;

        /// <summary>
        /// The window sets this while filling the tiles. It is true when this tile's floor is at or
        /// past the target floor, which is where the climb stops.
        /// </summary>
        [HideInInspector]
        public bool isLastLayer = false;

        /// <summary>
        /// Rewinds every tween under the tile, including those on inactive children, so a reused
        /// tile replays from its start pose. Each tween is reset to the beginning and then has its
        /// value set to its from value.
        /// </summary>
        public void ResetStatus()
        {
            var scales = this.GetComponentsInChildren<TweenScale>(true);
            for (int index = 0; index < scales.Length; ++index)
            {
                scales[index].ResetToBeginning();
                scales[index].value = new Vector3(scales[index].from.x, scales[index].from.y, scales[index].from.z);
            }

            var alphas = this.GetComponentsInChildren<TweenAlpha>(true);
            for (int index = 0; index < alphas.Length; ++index)
            {
                alphas[index].ResetToBeginning();
                alphas[index].value = alphas[index].from;
            }

            var position = this.GetComponentsInChildren<TweenPosition>(true);
            for (int index = 0; index < position.Length; ++index)
            {
                position[index].ResetToBeginning();
                position[index].value = new Vector3(position[index].from.x, position[index].from.y, position[index].from.z);
            }

            var rotation = this.GetComponentsInChildren<TweenRotation>(true);
            for (int index = 0; index < rotation.Length; ++index)
            {
                rotation[index].ResetToBeginning();
                rotation[index].value = Quaternion.Euler(rotation[index].from);
            }

            var color = this.GetComponentsInChildren<TweenColor>(true);
            for (int index = 0; index < color.Length; ++index)
            {
                color[index].ResetToBeginning();
                // The three-argument Color constructor sets alpha to 1, so an alpha stored in from
                // is not restored here.
                color[index].value = new Color(color[index].from.r, color[index].from.g, color[index].from.b);
            }
        }
    }

    /// <summary>
    /// 兵临城下 动画 窗口
    /// </summary>
    public class DFActivityMarchWindow : UIWindow
    {
        /// <summary>
        /// Tiles in hierarchy order. The code indexes 0–3, so at least four are required.
        /// </summary>
        private AnimationItem[] items = null;

        /// <summary>
        /// Position of the current tile, 0–3. Reaching 4 triggers loading the next four floors.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// Target floor from the request data. Tiles whose floor is at or above it show the reward
        /// icon.
        /// </summary>
        private int tLayer = 0;

        /// <summary>
        /// Floor number shown on the tile at index. It starts at 1 and rises by one on each step,
        /// together with index.
        /// </summary>
        private int cLayer = 1;

        public GameObject target_effects = null;

        /// <summary>
        /// Random icon choices already used in the current set of four, so the non-boss tiles get
        /// different icons.
        /// </summary>
        System.Collections.Generic.List<int> ranges = new System.Collections.Generic.List<int>();

        bool isElapseRun = false;

        float elapse = 0.0f;

        protected override bool OnInitialized()
        {
            items = this.GetComponentsInChildren<AnimationItem>(true);
            return base.OnInitialized();
        }

        /// <summary>
        /// Labels the four tiles with floors layer to layer+3. Sets start at 1, 5, 9 and so on, so
        /// each set's fourth floor is a multiple of 4 and gets Boss_01. That leaves at most three
        /// tiles to draw from three random values. Example: layer 5 gives floors 5–8, and floor 8
        /// gets Boss_01 unless it is at or past the target.
        /// </summary>
        void UpdateLayerView(int layer)
        {
            this.ranges.Clear();

            string path = "Textures/UI/Icon/";

            for (int i = 0; i < 4; ++i)
            {
                AnimationItem item = this.items[i];
                item.isLastLayer = false;

                if (layer >= tLayer)
                {
                    // isLastLayer is cleared above, so a tile shows the reward icon only while
                    // its floor reaches the current target.
                    item.isLastLayer = true;
                    this.RequestLoad(path + "UI_ItemIcon_137.png", item.texture);
                }

                if (item.isLastLayer == false)
                {
                    if ((layer % 4) == 0)
                    {
                        this.RequestLoad(path + "UI_ActivityIcon_Boss_01.png", item.texture);
                    }
                    else
                    {
                        int ranValue = 0;

                        while (true)
                        {
                            // The integer Random.Range excludes its upper bound, so this gives 0,
                            // 1 or 2. The loop redraws until it gets a value not already in
                            // ranges.
                            ranValue = UnityEngine.Random.Range(0, 3);
                            bool bRet = false;
                            for( int j = 0; j != ranges.Count; j++ )
                            {
                                if( ranValue == ranges[j])
                                {
                                    bRet = true;
                                    break;
                                }
                            }
                            if( bRet )
                            {
                                continue;
                            }

                            break;
                        }

                        switch (ranValue)
                        {
                            case 0:
                                this.RequestLoad(path + "UI_ActivityIcon_Boss_02.png", item.texture);
                                break;
                            case 1:
                                this.RequestLoad(path + "UI_ActivityIcon_Boss_03.png", item.texture);
                                break;
                            case 2:
                                this.RequestLoad(path + "UI_ActivityIcon_Boss_04.png", item.texture);
                                break;
                            case 3:
                                this.RequestLoad(path + "UI_ItemIcon_137.png", item.texture);
                                break;
                        }

                        this.ranges.Add(ranValue);

                    }
                }

                item.layer.text = "第 " + layer.ToString() + "层";
                item.ResetStatus();

                // Each tile gets the next consecutive floor.
                layer = layer + 1;
            }

            this.BeginLoad();

            // Resets index so OnNextAnimation, which calls this when index reaches 4, continues
            // with items[0].
            this.index = 0;
        }

        protected override void OnRefresh()
        {
            // The first request value is the target floor.
            tLayer = (int)this.requestDataArray[0];


            // Reset Effect
            UITexture[] target_effectList = this.target_effects.GetComponentsInChildren<UITexture>(true);
            for (int j = 0; j < target_effectList.Length; ++j)
            {
                target_effectList[j].gameObject.SetActive(false);
            }

            this.isElapseRun = false;
            this.elapse = 0.0f;
            this.cLayer = 1;
            // Every refresh restarts the climb from floor 1, with the effects hidden and the timer
            // stopped.
            this.UpdateLayerView(1);

            base.OnRefresh();
        }

        protected override void OnPreShow()
        {
            // Plays the first tile. Later tiles are started by OnNextAnimation.
            items[0].playTween.Play(true);

            base.OnPreShow();
        }

        protected override void OnUpdate()
        {
            if( isElapseRun )
            {
                elapse += Time.deltaTime;
                // Two seconds after the target tile is reached, opens the reward window with the
                // floor below that tile's floor. Example: the climb stops on floor 6, so the
                // window receives 5.
                if( elapse >= 2.0f )
                {
                    UIManager.Show<HegemonyMatchRewardWindow>((short)(cLayer - 1) );
                    this.Shutdown();
                }
            }

            base.OnUpdate();
        }

        /// <summary>
        /// Advances one tile. On a target tile it shows the effect child with the same index, so
        /// effect children must line up with the tiles, and starts the timer. Otherwise it plays
        /// the tile's tween. Example with target 6: floors 1–4 play, then index reaches 4 and
        /// floors 5–8 are loaded. Floor 5 plays, and the next call stops on floor 6.
        /// </summary>
        public void OnNextAnimation()
        {
            index = index + 1;
            cLayer = cLayer + 1;

            // Checking index != 4 keeps items[index] in range. At 4 the else branch loads the next
            // four floors first.
            if ( (index != 4) && (items[index].isLastLayer))
            {
                // Disable the last Effect
                UITexture[] target_effectList = this.target_effects.GetComponentsInChildren<UITexture>(true);
                for ( int j = 0; j < target_effectList.Length; ++j)
                {
                    target_effectList[j].gameObject.SetActive(false);
                }
                // Enable the Current Effect
                target_effectList[index].gameObject.SetActive(true);

                isElapseRun = true;
            }
            else
            {
                if ( index == 4 )
                {
                    // This resets index to 0, so the check below looks at the first tile of the
                    // new set.
                    this.UpdateLayerView(cLayer);
                }

                if (items[index].isLastLayer)
                {
                    // Disable the last Effect
                    UITexture[] target_effectList = this.target_effects.GetComponentsInChildren<UITexture>(true);
                    for (int j = 0; j < target_effectList.Length; ++j)
                    {
                        target_effectList[j].gameObject.SetActive(false);
                    }
                    // Enable the Current Effect
                    target_effectList[index].gameObject.SetActive(true);
                    
                    isElapseRun = true;
                }
                else
                    items[index].playTween.Play(true);
            }
        }
    }
}
