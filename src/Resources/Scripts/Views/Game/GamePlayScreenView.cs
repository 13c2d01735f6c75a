/*
 * Shows the game-play screen's background for the current stage and the "draw to start" tip over
 * it. When a stage id arrives, StageIdChanged clears the background container, loads that stage's
 * chapter artwork, scales it to the camera and shifts it sideways by the stage's place in its
 * chapter. A particle effect is then attached to the artwork. Shake and black-hole commands act on
 * the same container, and the draw-tip command runs a small state machine whose flag and timer
 * handle are shared between its calls. OnEnable must run first, because it looks up the three
 * child transforms that the other handlers use.
 */
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UniRx;
using UnityEngine;
using Unity.Linq;
using UnityEngine.UI;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GamePlayScreenView : GamePlayScreenViewBase 
    {

        [uFrame.IOC.Inject]
		public MenuService MenuService;

        Transform BackgroundContainerTransform;
        Transform BackgroundTransform;


        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }



		protected override void OnEnable()
		{
            base.OnEnable();
            // These lookups depend on ScreenUIContainer having children with exactly these names;
            // any later use of a missing one throws.
            BackgroundContainerTransform = ScreenUIContainer.transform.FindChild("BackgroundContainer");
            GrayContainer = ScreenUIContainer.transform.FindChild("GrayContainer");
            DrawTip = ScreenUIContainer.transform.FindChild("DrawTip");
        }

		public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            
            base.AfterBind();
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
        }

        // Custom Code Below!
        static int StageIdToInt(string stageId)
        { return int.Parse(stageId.Split('_')[1]);}

        /// <summary>
        /// Every 30 stages share one chapter artwork: stage 45 gives (44 / 30) + 1 = 2, so
        /// "BG_Chap_2" is loaded and a new copy is returned.
        /// </summary>
        GameObject GetBackgroundByStageId(string stageId)
        {
            int stageIndex = StageIdToInt(stageId);
            string name = string.Format("BG_Chap_{0:0}", ((stageIndex - 1) / 30) + 1);
            GameObject bg_go = AssetBundleManager.GetAssetByType<GameObject>("stagebackground", name, "Artworks");
            return GameObject.Instantiate(bg_go);
        }

        void ClearBackgroundContainer()
        { for (var i = 0; i < BackgroundContainerTransform.childCount; ++i)
        {
                var trans = BackgroundContainerTransform.GetChild(i);
            GameObject.Destroy(trans.gameObject);
        }

            BackgroundTransform = null;
        }

        /// <summary>
        /// Gives the stage's place within its chapter, from 0 to 1: stage 1 gives 0, stage 45 gives
        /// (15 - 1) / 30 ≈ 0.47, and stage 30 gives -1/30, which is raised to 1 so the last stage
        /// sits at the far end.
        /// </summary>
        float GetXRate(string stageId)
        {
            int stage_num = StageIdToInt(stageId);
            var count = GamePlayScreenController.DataService.StageInfoList.Count;
            float rate = ((stage_num % 30 - 1)/ 30f);
            if (rate < 0f) rate = 1f;
            return rate;
        }

        public override void StageIdChanged(string arg1)
        {
            // The old background is cleared first, so a null or empty id leaves the screen with no
            // background.
            ClearBackgroundContainer();
            if (string.IsNullOrEmpty(arg1))
                return;
            var go = GetBackgroundByStageId(arg1);
            
                go.transform.SetParent(BackgroundContainerTransform);
                Sprite bg_sprite = go.GetComponent<SpriteRenderer>().sprite;
                float h = bg_sprite.bounds.size.y;
                float view_height = Camera.main.orthographicSize * 2f;
                float margin_length = .4f;
                // The sprite is scaled so its height covers the view plus the 0.4 margin; e.g.
                // orthographic size 5 gives a view height of 10, and a sprite 20 high is scaled by
                // 0.52.
                float scale = (view_height + margin_length) / h;
                float w = bg_sprite.bounds.size.x * scale;
                float view_width = view_height * Screen.width / Screen.height;
                // move_w is how much wider the scaled artwork is than the view plus margin, i.e.
                // the room it has for sideways scrolling.
                float move_w = w - (view_width + margin_length);
                float margin_rate = GetXRate(arg1);
                go.transform.localScale = Vector3.one * scale;
                // A rate of 0 moves the artwork right by move_w / 2, which shows its left end, and
                // a rate of 1 moves it left by the same amount; 0.5 centres it.
                go.transform.localPosition = new Vector3(-move_w * (margin_rate - 0.5f), 0, 0);
                // x is the camera's left edge in world units, so the particle effect starts at the
                // left side of the screen.
                var x = -Camera.main.orthographicSize * Camera.main.aspect;

                var g = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "stage_background_particle", "default");
                var h1 = GameObject.Instantiate(g);
                h1.transform.SetParent(go.transform);
                h1.transform.position = new Vector3(x, 0, 0);

        }

        public override void GamePlayScreen_ShockExecuted(GamePlayScreen_ShockCommand command)
        {
            // Shakes the whole background container for command.time_span seconds with a strength
            // of 0.4.
            BackgroundContainerTransform.DOShakePosition(command.time_span, 0.4f);
        }

        private Transform GrayContainer;
        private Transform DrawTip;
        public Transform Canvas;

        /// <summary>
        /// Set only once the delayed tip has actually been built; Out, Pause and Resume use it to
        /// tell a pending tip from a shown one.
        /// </summary>
        public bool TipIsActive = false;
        public System.IDisposable draw_tip_disposable;
        public Material BGNormal;
        public Material BGBlackHole;
        public ParticleSystem BGPS;

        public override void GamePlayScreen_DrawTipExecuted(GamePlayScreen_DrawTipCommand command)
        {
            if (command.Value == DrawTipMode.Init)
            {
                DrawTip.gameObject.SetActive(true);

                // The tip content is built 8 seconds after Init. The handle is kept so that Out
                // can cancel the timer if the tip has not appeared yet.
                draw_tip_disposable = Observable.Timer(TimeSpan.FromSeconds(8)).Subscribe((_) =>
                {
                    int len = DrawTip.childCount;
                    for (int i = 0; i < len; i++)
                    {
                        GameObject.Destroy(DrawTip.GetChild(i).gameObject);
                    }
                    var effect = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "draw_to_start_tip_2", "default");
                    var ob  = GameObject.Instantiate(effect);

                    // The effect prefab must have exactly one descendant named "BackPanel"; Single
                    // throws otherwise. It gets a 3 × 2 sliced background.
                    var Back = ob.Descendants("BackPanel").Single().AddComponent<SlicedSprite2>();
                    Sprite bg_sprite = AssetBundleManager.GetAssetByType<Sprite>("gameeffect", "course_bg2", "default");
                    Back.Sprite = bg_sprite;
                    Back.Size = new Vector2(3, 2);
                    Back.Build();
                    ob.transform.SetParent(DrawTip);
                    ob.transform.localPosition = Vector3.zero;
                    ob.transform.localRotation = Quaternion.identity;
                    TipIsActive = true;
                });
            }
            else if (command.Value == DrawTipMode.Out)
            {
                // Before the timer fires, Out only cancels it. After it fires, Out asks the first
                // child's Animator to play its close animation.
                if (!TipIsActive)
                {
                    if (draw_tip_disposable != null)
                    {
                        draw_tip_disposable.Dispose();
                    }
                }

                else
                {
                    if (DrawTip.childCount != 0)
                    {
                        var tip = DrawTip.GetChild(0).gameObject.GetComponent<Animator>();
                        tip.SetBool("StartTipClose", true);
                    }
                    TipIsActive = false;
                }
            }
            else if (command.Value == DrawTipMode.Pause)
            {
                if (TipIsActive)
                {
                    DrawTip.gameObject.SetActive(false);
                }
            }
            else if (command.Value == DrawTipMode.Resume)
            {
                if (TipIsActive)
                {
                    DrawTip.gameObject.SetActive(true);
                    TipIsActive = true;
                }
            }
            else if (command.Value == DrawTipMode.Disable)
            {
                DrawTip.gameObject.SetActive(false);
            }
            else
            {
                 // This branch removes the tip content but leaves the container's active state and
                 // TipIsActive as they are.
                 int len = DrawTip.childCount;
                 for (int i = 0; i < len; i++)
                {
                    GameObject.Destroy(DrawTip.GetChild(i).gameObject);
                }
            }
        }

        public override void BG_BlackHoleStyleExecuted(BG_BlackHoleStyleCommand command)
        {
            foreach (var item in BackgroundContainerTransform.GetComponentsInChildren<SpriteRenderer>())
            {
                // Every sprite under the container, particle effects' siblings included, swaps
                // between the two shared materials.
                item.sharedMaterial = command.enable ? BGBlackHole : BGNormal ;
            }
            if (command.enable )
            {
                // The black-hole particle system is created once and kept in BGPS; later calls
                // only show or hide it.
                if (BGPS == null)
                {
                    var ps_go = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "BlackHole_Bg_PAT", "GameDesign");
                    BGPS = GameObject.Instantiate(ps_go).GetComponent<ParticleSystem>();
                    BGPS.transform.SetParent(BackgroundContainerTransform);
                }
                BGPS.gameObject.SetActive(true);
            }
            else
            {
                BGPS.gameObject.SetActive(false);
            }
        }
    }
}
