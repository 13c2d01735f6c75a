/*
 * Runs a tutorial scene by reacting to each flow state of a state machine (the OnTFS_ overrides)
 * and pushing the next transition through TutorialRoot.FlowStatusProperty. Stage 001 uses the
 * unsuffixed handlers and stages 002 to 009 the _sN ones, in one cycle: a Stage state rebuilds the
 * level through SetStage, a hint state shows a hint prefab and an opening bubble that follows the
 * snail, a GameStart state shows a spline mask and lifts the drawing limit, and a GameEnd state
 * shows a closing bubble. TipContainer holds every transient hint and bubble and is emptied by
 * CleanContainer before new content appears. SetStage needs AfterBind to have run, since it reads
 * StageOrderTable and TutorialRoot.TitleVM set there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using sylalia;
using System;
using UnityEngine.SceneManagement;
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using UniRx;

namespace RenleDor.AEX
{
    public class TutorialRootView : TutorialRootViewBase
    {
        /// <summary>
        /// When true, AfterBind skips the "GameScene" playlist clip, and OnTFS_Assets publishes
        /// SFS_SetStandaloneMode and loads "AudioScene"; when false, neither happens.
        /// </summary>
        public bool DirectPlayOnThisScene = false;

        /// <summary>
        /// Copied into the static TutorialService.EnterTestStage in AfterBind, so changing it after
        /// AfterBind does not reach the service.
        /// </summary>
        [UFGroup("Tutorial")]
        public bool EnterTestStage;

        /// <summary>
        /// Parent of the current stage's GameView, created by SetStage and emptied by
        /// CleanLevelContainer; the hint handlers search its children for the first MainObjectView
        /// to animate the snail.
        /// </summary>
        [UFGroup("Tutorial")]
        public Transform LevelContainer;

        /// <summary>
        /// Holds every transient hint prefab, spline mask and dialogue bubble. Each state handler
        /// calls CleanContainer on it before adding new content, so content from the previous state
        /// is removed, apart from bubbles still playing their one-second exit animation.
        /// </summary>
        [UFGroup("Tutorial")]
        public Transform TipContainer;

        /// <summary>
        /// AddStartTip instantiates under it and then deactivates it; nothing in this class
        /// activates it again.
        /// </summary>
        [UFGroup("Tutorial")]
        public Transform StartTipContainer;

        /// <summary>
        /// Shown in each GameStart handler and hidden in each GameEnd handler, so within this class
        /// it is visible only during the drawing phase.
        /// </summary>
        [UFGroup("Tutorial")]
        public Button ReplayButton;

        /// <summary>
        /// Parent for the title view created in AfterBind and for the login mode window; both get
        /// fixed anchored offsets relative to it.
        /// </summary>
        [UFGroup("Tutorial")]
        public Transform Canvas;

        /// <summary>
        /// Maps a stage id to the number shown in the title; Stage_007 is shown as 2, and Stage_002
        /// to Stage_006 are shifted up by one. Anything assigned before AfterBind is replaced
        /// there, and SetStage throws KeyNotFoundException for an id not in the table.
        /// </summary>
        [UFGroup("Tutorial")]
        public Dictionary<string, int> StageOrderTable;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }
        /// <summary>
        /// Sets up state the later handlers depend on: the title view model, the assets-loaded flag
        /// and StageOrderTable. SetStage reads TutorialRoot.TitleVM and StageOrderTable, so no
        /// stage may be built before this runs.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();

            if (!DirectPlayOnThisScene)
            {
                MasterAudio.TriggerPlaylistClip("GameScene");
            }

            TutorialService.EnterTestStage = this.EnterTestStage;

            // Loaded from the "guiimages" bundle; its view model is kept in TutorialRoot.TitleVM
            // so that SetStage can rewrite title_text for each stage.
            TitleInTutorialView titleInTutorialView = AssetBundleManager.GetAssetsWithView<TitleInTutorialView>("guiimages", "title_in_tutorial");
            TutorialRoot.TitleVM = titleInTutorialView.TitleInTutorial;
            titleInTutorialView.transform.SetParent(Canvas);
            // SetParent keeps the world position and scale by default, so the anchored position
            // and local scale are reset after parenting.
            RectTransform trans = titleInTutorialView.GetComponent<RectTransform>();
            trans.anchoredPosition = new Vector3(0, -30, 0);
            trans.localScale = Vector3.one;

            // Only sets AssetsBundleLoaded when the service already reports assets ready;
            // otherwise the flag is left as it was, and OnTFS_Assets loads LoadingScene instead.
            if (TutorialService.AssetsReady)
            {
                TutorialRoot.AssetsBundleLoaded = true;
            }

            // Example: SetStage("Stage_007") reads 2 here and writes "Tutorial stage 2 of 9" to
            // the title; Stage_000 would read 0.
            StageOrderTable = new Dictionary<string, int>()
            {
                {"Stage_000",0},
                {"Stage_001",1},
                {"Stage_007",2},
                {"Stage_002",3},
                {"Stage_003",4},
                {"Stage_004",5},
                {"Stage_005",6},
                {"Stage_006",7},
                {"Stage_008",8},
                {"Stage_009",9}
            };
        }
        public override void FlowStatusChanged(State arg1)
        {
            base.FlowStatusChanged(arg1);
        }

        /// <summary>
        /// Entry handler for the assets state. It clears reset_tutorial_status in PlayerPrefs, so a
        /// flag left by OnTFS_TutorialEnd does not make the next OnTFS_Stage skip loading. It then
        /// switches to standalone mode and either advances the flow or loads LoadingScene.
        /// </summary>
        public override void OnTFS_Assets()
        {
            base.OnTFS_Assets();

            PlayerPrefs.SetInt("reset_tutorial_status", 0);

            TutorialService.StandaloneMode = true;
            ModeSwitcher.InitMode();

            // Only when the scene is played directly: publishes the standalone command and loads
            // AudioScene, which the normal entry path leaves alone.
            if(DirectPlayOnThisScene)
            {
                var command1 = new SFS_SetStandaloneMode();
                command1.value = true;
                Publish(command1);

                var command_load = new LoadSceneCommand();
                command_load.SceneName = "AudioScene";
                Publish(command_load);
            }

            // When assets are ready, TFST_AssetsReady is pushed from a 10 ms timer rather than
            // inline, so the transition happens after this entry handler has returned. Otherwise
            // LoadingScene is loaded and no transition is pushed here.
            if (TutorialService.AssetsReady)
            {
                Observable.Timer(TimeSpan.FromMilliseconds(10)).Subscribe(_ =>
                {
                    TutorialRoot.FlowStatusProperty.TFST_AssetsReady.OnNext(true);
                });
            }
            else
            {
                var command_load = new LoadSceneCommand();
                command_load.SceneName = "LoadingScene";
                Publish(command_load);
            }
        }
        /// <summary>
        /// Instantiates "draw_to_start_tip_2" from the "gameeffect" bundle under StartTipContainer
        /// and hides the container. Each call adds another tip; earlier ones are not removed.
        /// </summary>
        public void AddStartTip()
        {
            var tipBudle = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "draw_to_start_tip_2");
            var tip = GameObject.Instantiate(tipBudle);
            tip.transform.SetParent(StartTipContainer);
            StartTipContainer.gameObject.SetActive(false);
        }
        /// <summary>
        /// Test entry: loads Stage_000, the entry with order 0 in StageOrderTable, then adds the
        /// start tip.
        /// </summary>
        public override void OnTFS_TestStage()
        {
            base.OnTFS_TestStage();
            TutorialRoot.StageId = "Stage_000";
            SetStage(TutorialRoot.StageId);
            TutorialRootController.LevelManagerRoot.CurrentGame = TutorialRoot.Game;
            AddStartTip();
		}
        /// <summary>
        /// Loads Stage_001 unless reset_tutorial_status is 1. That value is written by
        /// OnTFS_TutorialEnd; on the next entry here it is cleared and no stage is loaded, so
        /// LevelContainer keeps whatever it holds.
        /// </summary>
        public override void OnTFS_Stage()
        {
            base.OnTFS_Stage();
            Debug.Log("OnTFS_Stage");
            // 如果这个标签为1 表明现在是重置 不应该继续走在教程里  空场景 走石头以后就回到空场景 
            if (PlayerPrefs.GetInt("reset_tutorial_status", 0) == 1)
            {
                PlayerPrefs.SetInt("reset_tutorial_status", 0);
                // 什么操作都不要
            }
            else
            {
                TutorialRoot.StageId = "Stage_001";
                SetStage(TutorialRoot.StageId);

                TutorialRootController.LevelManagerRoot.CurrentGame = TutorialRoot.Game;
                AddStartTip();
            }
        }
        /// <summary>
        /// Stage 1 hint state: blocks drawing through FullLimit, swaps the tips for the stage_001
        /// hint, plays its finger animation and shows the opening bubble. FullLimit stays true
        /// until OnTFS_GameStart sends false.
        /// </summary>
        public override void OnTFS_ShowHint()
        {
            base.OnTFS_ShowHint();

            // 限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = true });

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示新的引导
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_001_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);

            // Hint sprites get sorting order 5, the same as the dialogue box in
            // ShowDialogueFollowSnail; the bubble's mesh renderers use 6 and draw above both.
            SetAllChildrenSpriteRenderOrder(hint.transform);


            // 播放一个引导动作
            var animator = hint.transform.FindChild("FingerDraw/ControllScale").GetComponentInChildren<Animator>();
            animator.Play("Level_1");

            // Added after CleanContainer, so this bubble survives until the next clean-up of
            // TipContainer.
            ShowDialogueFollowSnail("stage_001_dialogue_start");


            // Plays the birth animation on the first MainObjectView under LevelContainer, the one
            // SetStage placed there.
            LevelContainer.GetComponentInChildren<MainObjectView>()
            .SnailInGameVC
                .Anim_Born();
        }
        /// <summary>
        /// Replaces the hint with the CRSplineMask_001 prefab from Resources, lifts the limit set
        /// in OnTFS_ShowHint and shows the replay button for the drawing phase.
        /// </summary>
        public override void OnTFS_GameStart()
        {
            base.OnTFS_GameStart();

            //清理之前的 画线引导
            CleanContainer(TipContainer);

            // 显示画线引导
            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_001") as GameObject;
            // If Resources.Load finds no CRSplineMask_001, Instantiate throws here, before
            // FullLimit is set back to false.
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);

            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        /// <summary>
        /// Runs when drawing ends and only clears TipContainer, removing the spline mask; FullLimit
        /// and the replay button stay as they are.
        /// </summary>
        public override void OnTFS_AfterDrawEnd()
        {
            base.OnTFS_AfterDrawEnd();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        /// <summary>
        /// The spline mask is cleared before the closing bubble is added, so the clean-up does not
        /// catch the new bubble; the replay button is hidden again.
        /// </summary>
        public override void OnTFS_GameEnd()
        {
            base.OnTFS_GameEnd();
            // so some ending show on here

            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_001_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stages 2 to 9 enter through these _sN Stage handlers, each of which only sets its stage
        /// id and calls SetStage; the number in the title comes from StageOrderTable.
        /// </summary>
        public override void OnTFS_Stage_s2()
        {
            base.OnTFS_Stage_s2();

            TutorialRoot.StageId = "Stage_002";
            SetStage(TutorialRoot.StageId);
        }

        /// <summary>
        /// Same as stage 1's hint state but without a finger animation; the snail still plays
        /// Anim_Born.
        /// </summary>
        public override void OnTFS_ShowHint_s2()
        {
            base.OnTFS_ShowHint_s2();

            // 限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = true });

            // 清掉引导
            CleanContainer(TipContainer);

            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_002_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_002_dialogue_start");



            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }
        /// <summary>
        /// Same steps as OnTFS_GameStart with the CRSplineMask_002 prefab.
        /// </summary>
        public override void OnTFS_GameStart_s2()
        {
            base.OnTFS_GameStart_s2();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_002") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);


            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s2()
        {
            base.OnTFS_AfterDrawEnd_s2();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s2()
        {
            base.OnTFS_GameEnd_s2();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_002_dialogue_end");

            ReplayButton.gameObject.SetActive(false);
        }


        public override void OnTFS_Stage_s3()
        {
            base.OnTFS_Stage_s3();

            TutorialRoot.StageId = "Stage_003";
            SetStage(TutorialRoot.StageId);
        }
        /// <summary>
        /// Stage 3 has a pre-start state: drawing is limited and tips cleared here instead of in
        /// the hint state, and after 3 seconds TFST_PreStartOver is pushed to move the flow on.
        /// </summary>
        public override void OnTFS_PreStart_s3()
        {
            base.OnTFS_PreStart_s3();

            // 限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = true });

            // 清掉引导
            CleanContainer(TipContainer);


            // 延时3s
            Observable.Timer(TimeSpan.FromSeconds(3))
            .Subscribe(l =>
            {

                // The timer subscription is passed to DisposeWhenChanged with FlowStatusProperty,
                // tying its lifetime to the flow status.
                TutorialRoot.FlowStatusProperty.TFST_PreStartOver.OnNext(true);

            })
            .DisposeWhenChanged(TutorialRoot.FlowStatusProperty)
            ;
        }
        /// <summary>
        /// Sends no FullLimit command; the limit was set in OnTFS_PreStart_s3 and is lifted in
        /// OnTFS_GameStart_s3. Plays the "Level_3" finger clip.
        /// </summary>
        public override void OnTFS_ShowHint_s3()
        {
            base.OnTFS_ShowHint_s3();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示新的引导
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_003_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);

            SetAllChildrenSpriteRenderOrder(hint.transform);




            var animator = hint.transform.FindChild("FingerDraw/ControllScale").GetComponentInChildren<Animator>();
            animator.Play("Level_3");

            ShowDialogueFollowSnail("stage_003_dialogue_start");



            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }
        public override void OnTFS_GameStart_s3()
        {
            base.OnTFS_GameStart_s3();

            //清理之前的
            CleanContainer(TipContainer);

            // 显示画线引导
            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_003") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);

            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s3()
        {
            base.OnTFS_AfterDrawEnd_s3();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s3()
        {
            base.OnTFS_GameEnd_s3();

            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_003_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s4()
        {
            base.OnTFS_Stage_s4();

            TutorialRoot.StageId = "Stage_004";
            SetStage(TutorialRoot.StageId);
        }

        /// <summary>
        /// Stage 4 hint state: limits drawing like stages 1 and 2, with no finger animation.
        /// </summary>
        public override void OnTFS_ShowHint_s4()
        {
            base.OnTFS_ShowHint_s4();

            // 限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = true });

            // 清掉引导
            CleanContainer(TipContainer);

            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_004_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_004_dialogue_start");



            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }
        public override void OnTFS_GameStart_s4()
        {
            base.OnTFS_GameStart_s4();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_004") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);


            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s4()
        {
            base.OnTFS_AfterDrawEnd_s4();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s4()
        {
            base.OnTFS_GameEnd_s4();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_004_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s5()
        {
            base.OnTFS_Stage_s5();

            TutorialRoot.StageId = "Stage_005";
            SetStage(TutorialRoot.StageId);
        }

        /// <summary>
        /// Unlike stages 1, 2 and 4, this hint state sends no FullLimit command, and the stage 6 to
        /// 9 hint states do the same; their GameStart handlers still send false.
        /// </summary>
        public override void OnTFS_ShowHint_s5()
        {
            base.OnTFS_ShowHint_s5();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_005_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_005_dialogue_start");


            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }

        public override void OnTFS_GameStart_s5()
        {
            base.OnTFS_GameStart_s5();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_005") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);

            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s5()
        {
            base.OnTFS_AfterDrawEnd_s5();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s5()
        {
            base.OnTFS_GameEnd_s5();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_005_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s6()
        {
            base.OnTFS_Stage_s6();

            TutorialRoot.StageId = "Stage_006";
            SetStage(TutorialRoot.StageId);
        }

        public override void OnTFS_ShowHint_s6()
        {
            base.OnTFS_ShowHint_s6();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_006_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_006_dialogue_start");


            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }

        public override void OnTFS_GameStart_s6()
        {
            base.OnTFS_GameStart_s6();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_006") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);

            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s6()
        {
            base.OnTFS_AfterDrawEnd_s6();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s6()
        {
            base.OnTFS_GameEnd_s6();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_006_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s7()
        {
            base.OnTFS_Stage_s7();

            TutorialRoot.StageId = "Stage_007";
            SetStage(TutorialRoot.StageId);
        }

        public override void OnTFS_ShowHint_s7()
        {
            base.OnTFS_ShowHint_s7();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_007_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_007_dialogue_start");


            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Born();
        }

        public override void OnTFS_GameStart_s7()
        {
            base.OnTFS_GameStart_s7();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_007") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);


            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s7()
        {
            base.OnTFS_AfterDrawEnd_s7();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s7()
        {
            base.OnTFS_GameEnd_s7();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_007_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s8()
        {
            base.OnTFS_Stage_s8();

            TutorialRoot.StageId = "Stage_008";
            SetStage(TutorialRoot.StageId);
        }

        /// <summary>
        /// Stages 8 and 9 make the snail's Rigidbody2D kinematic again after ReplaceSnail turned it
        /// off, and play Anim_Fly instead of Anim_Born.
        /// </summary>
        public override void OnTFS_ShowHint_s8()
        {
            base.OnTFS_ShowHint_s8();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_008_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_008_dialogue_start");


            LevelContainer.GetComponentInChildren<MainObjectView>()
                .GetComponentInChildren<Rigidbody2D>().isKinematic = true;



            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Fly();
        }

        public override void OnTFS_GameStart_s8()
        {
            base.OnTFS_GameStart_s8();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_008") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);


            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s8()
        {
            base.OnTFS_AfterDrawEnd_s8();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        public override void OnTFS_GameEnd_s8()
        {
            base.OnTFS_GameEnd_s8();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_008_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        public override void OnTFS_Stage_s9()
        {
            base.OnTFS_Stage_s9();

            TutorialRoot.StageId = "Stage_009";
            SetStage(TutorialRoot.StageId);
        }

        /// <summary>
        /// Same as stage 8's hint state with the stage_009 assets.
        /// </summary>
        public override void OnTFS_ShowHint_s9()
        {
            base.OnTFS_ShowHint_s9();

            // 清掉引导
            CleanContainer(TipContainer);


            // 显示
            var hintBundle = AssetBundleManager.GetAssetByType<GameObject>("guiimages", "stage_009_hint");
            GameObject hint = GameObject.Instantiate(hintBundle);
            hint.transform.SetParent(TipContainer);
            SetAllChildrenSpriteRenderOrder(hint.transform);

            ShowDialogueFollowSnail("stage_009_dialogue_start");


            LevelContainer.GetComponentInChildren<MainObjectView>()
                .GetComponentInChildren<Rigidbody2D>().isKinematic = true;
            LevelContainer.GetComponentInChildren<MainObjectView>()
                .SnailInGameVC
                .Anim_Fly();
        }

        public override void OnTFS_GameStart_s9()
        {
            base.OnTFS_GameStart_s9();

            //清理之前的
            CleanContainer(TipContainer);

            // CRSplineMask 
            var crSpMask = Resources.Load("CRSplineMask_009") as GameObject;
            var crspObj = GameObject.Instantiate(crSpMask);
            crspObj.transform.SetParent(TipContainer);

            // 取消限制划线
            TutorialRoot.Game.FullLimit.OnNext(new FullLimitCommand { Argument = false });

            ReplayButton.gameObject.SetActive(true);
        }
        public override void OnTFS_AfterDrawEnd_s9()
        {
            base.OnTFS_AfterDrawEnd_s9();

            // 清理所有的引导
            CleanContainer(TipContainer);
        }
        /// <summary>
        /// Like the other GameEnd handlers; the closing bubble stays until a later CleanContainer
        /// on TipContainer, such as the one in OnTFS_LoginModeChoose.
        /// </summary>
        public override void OnTFS_GameEnd_s9()
        {
            base.OnTFS_GameEnd_s9();
            // clean draw path hint
            CleanContainer(TipContainer);

            // show dialogue bubble
            ShowDialogueFollowSnail("stage_009_dialogue_end");


            ReplayButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears the tips and the stage. With TutorialService.SkipLoginModeChoose set, it pushes
        /// TFST_LoginModeEnter at once and leaves tutorial_passed unchanged; otherwise it writes
        /// tutorial_passed = 1 and opens the login mode window under Canvas.
        /// </summary>
        public override void OnTFS_LoginModeChoose()
        {
            base.OnTFS_LoginModeChoose();

            CleanContainer(TipContainer);

            CleanLevelContainer();


            if (TutorialService.SkipLoginModeChoose)
            {
                TutorialRoot.FlowStatusProperty.TFST_LoginModeEnter.OnNext(true);
            }
            else
            {
                PlayerPrefs.SetInt("tutorial_passed", 1); // 不论登录只要到了这里 就可以直接跳过教程
                var loginModeChooseWindow = AssetBundleManager.GetAssetsWithView<ModeChooseWindowView>("guiimages", "LoginModeChooseWindow");
                // As with the title view, local scale and anchored position are set after
                // SetParent because parenting keeps world values.
                loginModeChooseWindow.transform.SetParent(Canvas);
                loginModeChooseWindow.transform.localScale = Vector3.one;
                loginModeChooseWindow.GetComponent<RectTransform>().anchoredPosition 
                    = new Vector3(0, -50, 0);
            }
        }
        /// <summary>
        /// Writes reset_tutorial_status = 1 before pushing TFST_ResetStage, so a later entry into
        /// OnTFS_Stage finds the flag and skips loading Stage_001; OnTFS_Assets clears it again.
        /// TS_FinishTutorial is published last.
        /// </summary>
        public override void OnTFS_TutorialEnd()
        {
            base.OnTFS_TutorialEnd();

            PlayerPrefs.SetInt("reset_tutorial_status", 1);

            TutorialRoot.FlowStatusProperty.TFST_ResetStage.OnNext(true);

            Publish(new TS_FinishTutorial());
        }


        /// <summary>
        /// Both command handlers are empty, so executing these commands changes nothing in this
        /// view.
        /// </summary>
        public override void ResetStageExecuted(ResetStageCommand command)
        {
        }

        public override void FinishTutorialExecuted(FinishTutorialCommand command)
        {
        }

        #region 逗比方法
        /// <summary>
        /// 逗比方法
        /// </summary>
        public void CreateNewEasyTouch()
        {
            // Removes any object named EasyTouch_TutorialUse with DestroyImmediate, so it is gone
            // before the replacement is created in the same frame, then instantiates the prefab of
            // that name from Resources under this view's parent.
            GameObject oldEasyTouch = GameObject.Find("EasyTouch_TutorialUse");

            if (oldEasyTouch != null)
            {
                GameObject.DestroyImmediate(oldEasyTouch);
            }

            GameObject et = Instantiate(Resources.Load("EasyTouch_TutorialUse")) as GameObject;
            et.transform.SetParent(transform.parent);
        }

        public void CleanLevelContainer()
        {
            // Snapshots all children first, then destroys them. Destroy takes effect at the end of
            // the frame, so the children still exist until then; SetStage waits half a second
            // before adding the new stage.
            GameObject[] all_gos = new GameObject[LevelContainer.childCount];

            for (int i = 0; i < LevelContainer.childCount; i++)
            {
                all_gos[i] = LevelContainer.GetChild(i).gameObject;

            }

            foreach (var go in all_gos)
            {
                Destroy(go);
            }
        }


        public void CleanContainer(Transform container)
        {
            // One slot per child. Children given a timed exit below keep a null slot; all others
            // are destroyed in the final loop, at the end of the frame.
            GameObject[] all_gos = new GameObject[container.childCount];

            for (int i = 0; i < container.childCount; i++)
            {
                var t = container.GetChild(i);
                var animator = t.GetComponent<Animator>();

                // A child without an Animator is destroyed without any exit animation.
                if (animator == null)
                {
                    all_gos[i] = t.gameObject;
                    continue;
                }

                // The match is on the runtime controller's name, not the GameObject's. A child
                // whose controller is named stage_001_dialogue_start plays "Out" and is destroyed
                // one second later; AddTo ties the timer to that child, so the timer is dropped if
                // the child is destroyed first.
                if (animator.runtimeAnimatorController.name == "stage_001_dialogue_start")
                {
                    animator.Play("Out");
                    Observable.Timer(TimeSpan.FromSeconds(1))
                    .Subscribe(_ => GameObject.Destroy(t.gameObject))
                    .AddTo(t.gameObject)
                    ;
                }
                else if (animator.runtimeAnimatorController.name == "stage_001_dialogue_end")
                {
                    animator.Play("Out01");
                    Observable.Timer(TimeSpan.FromSeconds(1))
                    .Subscribe(_ => GameObject.Destroy(t.gameObject))
                    .AddTo(t.gameObject)
                    ;
                }
                else
                {
                    // Any other animated child, including bubbles for stages 2 to 9 unless their
                    // controllers carry one of the two names above, is destroyed without an exit
                    // animation.
                    all_gos[i] = t.gameObject;
                }
            }

            foreach (GameObject go in all_gos)
            {
                Destroy(go);
            }
        }


        public void SetStage(string stage_id)
        {
            // 删除之前的
            CleanLevelContainer();
            // Tips are cleared as well; the old stage objects are destroyed at the end of this
            // frame, well before the 0.5 s timer below builds the new stage.
            CleanContainer(TipContainer);

            // Everything that builds the stage runs in this callback, 0.5 s after the call, so
            // TutorialRoot.Game and the title change only then. Example: SetStage("Stage_003")
            // writes "Tutorial stage 4 of 9" and loads the Resources path _Tutorial/Stage_003.
            Observable.Timer(TimeSpan.FromSeconds(0.5))
            .Subscribe(_ =>
            {
                // An id missing from StageOrderTable throws here, before anything is built, so
                // TFST_StageReady is never pushed for it.
                TutorialRoot.TitleVM.title_text = string.Format("Tutorial stage {0} of {1}", StageOrderTable[stage_id], 9);

                // 在这里显示新建
                var superStage = Resources.Load<GameObject>(string.Format("_Tutorial/" + stage_id));

                // Every tutorial stage gets MaxStep and AvgTime of 999 and IsAliveAtStart set to
                // true.
                var gameVm = MVVMKernelExtensions.CreateViewModel<GameViewModel>();
                gameVm.StageInfo = new StageInfo
                {
                    StageId = stage_id,
                    MaxStep = 999,
                    AvgTime = 999,
                    IsAliveAtStart = true
                };

                // InstantiateView builds the stage prefab around gameVm; the result must be a
                // GameView, since it is cast and then used without a null check.
                var _stageObjects = (InstantiateView(superStage, gameVm) as GameView);
                _stageObjects.IsBound = false;
                _stageObjects.transform.SetParent(LevelContainer);

                // Set before the Replace steps, so ShowDialogueFollowSnail and later states see
                // the new game. ReplaceTarget must run before ReplaceSnail, which reads the
                // target_position it records.
                TutorialRoot.Game = gameVm;
                // 石头处理
                ReplaceTarget(_stageObjects);
                // 星星处理
                ReplaceStar(_stageObjects);
                // Snail处理
                ReplaceSnail(_stageObjects);
                // 地板处理
                RenderPathObject(_stageObjects);
                // 艺术板处理
                HandleGizmoWood(_stageObjects);

                // TFST_StageReady is pushed last, so the flow moves on only after targets, stars,
                // snail, paths and GizmoWood objects are set up.
                gameVm.CreatePathObject.OnNext(new CreatePathObjectCommand());

                TutorialRoot.FlowStatusProperty.TFST_StageReady.OnNext(true);
            });
        }

        public void HandleGizmoWood(GameView gameV)
        {
            // Every GizmoWood under WorldObjectsContainer gets a GizmoWoodView added at runtime,
            // and its view model's CanCheckEdge is set to true. The container must exist, since
            // FindChild's result is used unchecked.
            var gizmoWoodContaner = gameV.transform.FindChild("WorldObjectsContainer");
            var gizmoWoods = gizmoWoodContaner.GetComponentsInChildren<GizmoWood>();
            foreach (var gw in gizmoWoods)
            {
                var gizmoWoodView = gw.gameObject.AddComponent<GizmoWoodView>();
                var gizmoWoodVM =  gizmoWoodView.FetchViewModel() as GizmoWoodViewModel;
                gizmoWoodVM.CanCheckEdge = true;
            }
        }


        public void ReplaceTarget(GameView gameV)
        {
            // Swaps each placeholder child of TargetsContainer for an "ig_stone" TargetObjectView
            // with the same position and rotation and unit scale.
            var targetContainer = gameV.transform.FindChild("TargetsContainer");

            List<GameObject> new_gos = new List<GameObject>();

            for (int i = 0; i < targetContainer.childCount; i++)
            {
                var t = targetContainer.GetChild(i);

                var target = AssetBundleManager.GetAssetsWithView<TargetObjectView>("gameeffect", "ig_stone");
                target.transform.position = t.position;
                target.transform.rotation = t.rotation;
                target.transform.localScale = Vector3.one;

                // target_position ends as the position of the last child in order: with children
                // at x = 1 then x = 4, it holds the one at x = 4. With no children it keeps its
                // earlier value.
                new_gos.Add(target.gameObject);

                // 记录下来
                target_position = t.position;
            }

            // Old children are removed first; the new objects are parented only afterwards, so
            // this clean-up, which walks the container's current children, does not reach them.
            CleanContainer(targetContainer);

            foreach (GameObject go in new_gos)
            {
                go.transform.SetParent(targetContainer);
            }
        }

        /// <summary>
        /// Written by ReplaceTarget and read by ReplaceSnail to choose which way the snail faces;
        /// starts as Vector3.zero.
        /// </summary>
        private Vector3 target_position;

        public void ReplaceStar(GameView gameV)
        {
            // Same replacement as ReplaceTarget, using "ig_star" CollectableObjectView objects in
            // CollectablesContainer and recording no position.
            var collectContainer = gameV.transform.FindChild("CollectablesContainer");

            List<GameObject> new_gos = new List<GameObject>();

            for (int i = 0; i < collectContainer.childCount; i++)
            {
                var t = collectContainer.GetChild(i);

                var star = AssetBundleManager.GetAssetsWithView<CollectableObjectView>("gameeffect", "ig_star");
                star.transform.position = t.position;
                star.transform.rotation = t.rotation;
                star.transform.localScale = Vector3.one;

                new_gos.Add(star.gameObject);

            }


            CleanContainer(collectContainer);

            foreach (GameObject go in new_gos)
            {
                go.transform.SetParent(collectContainer);
            }
        }

        public void ReplaceSnail(GameView gameV)
        {
            // Ball_Normal/Ball_GD marks the start spot; its position becomes
            // LevelManagerController.MainObjectStartPosition. If the marker is missing, the method
            // returns and the snail's view model, physics and facing are left unset.
            var ballContainer = gameV.transform.FindChild("Ball_Normal/Ball_GD");

            if (ballContainer != null)
            {
                LevelManagerController.MainObjectStartPosition = ballContainer.position; // 重置一个MainObject的位置
                // Destroy is deferred to the end of the frame, so ballContainer.position is still
                // readable below.
                GameObject.Destroy(ballContainer.gameObject);
            }
            else
            {
                return;
            }

            // Takes the first MainObjectView in the stage and stores its view model as the game's
            // MainObject, which ShowDialogueFollowSnail follows.
            var snail = gameV.GetComponentInChildren<MainObjectView>();

            gameV.Game.MainObject = snail.FetchViewModel() as MainObjectViewModel;

            var rg = snail.GetComponentInChildren<Rigidbody2D>();
            // Physics is enabled here; the stage 8 and 9 hint states make the body kinematic
            // again.
            rg.isKinematic = false;

            FaceToEnum faceTo;

            // Faces the snail toward the recorded target. Example: target at x = 3 and start at x
            // = 1 gives 2 > 0, so Right; an equal x or a target to the left gives Left.
            if ((target_position - ballContainer.position).x > 0)
            {
                faceTo = FaceToEnum.Right;
            }
            else
            {
                faceTo = FaceToEnum.Left;
            }

            gameV.Game.MainObject.ExecuteAnim_ToFly();
            gameV.Game.MainObject.Execute(new SnailFaceToCommand { FaceTo = faceTo });
        }

        public void RenderPathObject(GameView gameV)
        {
            // Redraws each player-generated path object from its stored EZR_CurrentPath; with no
            // PlayergenObjectsContainer nothing happens.
            var playerObjectContainer = gameV.transform.FindChild("PlayergenObjectsContainer");

            if (playerObjectContainer != null)
            {
                for (int i = 0; i < playerObjectContainer.childCount; i++)
                {
                    var pathObject = playerObjectContainer.GetChild(i);
                    PathObjectView pathObjView = pathObject.GetComponent<PathObjectView>();
                    pathObject.GetComponent<PathObjectView>().trailReference.fullTransformEnabled = false;
                    Debug.Log("Need Render. >>>>>>>>>>" + pathObject.GetInstanceID() + " , " + pathObject.name);
                    // fullTransformEnabled is turned off and the trail cleared before
                    // PathRenderMesh draws the stored points.
                    pathObject.GetComponent<PathObjectView>().trailReference.Clear();
                    pathObject.GetComponent<PathObjectView>().trailReference.PathRenderMesh(pathObject.GetComponent<PathObjectView>().EZR_CurrentPath);

                    pathObjView.PathObject.CanBreak = true;
                    pathObjView.PathObject.CurrentPath.Clear();
                    pathObjView.PathObject.CurrentPath.AddRange(pathObject.GetComponent<PathObjectView>().EZR_CurrentPath);
                    var pos = pathObjView.PathObject.CurrentPath.ToArray();

                    pathObjView.EZR_IsAutoGenerated = true;
                    pathObjView.EZR_CurrentPath = pos;
                    pathObjView.do_not_refresh_current_path = true; 

                    // Only Solid path objects get their infill regenerated, from the same points
                    // cast to Vector2, which drops z.
                    if(pathObjView.PathObject.PathObjectType == PathObjectType.Solid)
                    {
                        pathObjView.RegenerateInfilling(pathObject.GetComponent<PathObjectView>().EZR_CurrentPath.Select(a => (Vector2)a).ToList());
                    }
                }
            }
        }

        public void ShowDialogueFollowSnail(string asset_name)
        {
            // Creates the named bubble from the "guiimages" bundle under TipContainer, so the next
            // CleanContainer call removes it.
            var dialogue_bubble = AssetBundleManager.GetAssetByType<GameObject>("guiimages", asset_name);
            var dialogue_go = GameObject.Instantiate(dialogue_bubble);
            dialogue_go.transform.SetParent(TipContainer);
            var meshes = dialogue_go.GetComponentsInChildren<MeshRenderer>();

            // Mesh renderers get order 6 and the DialogueBox sprite 5, so the meshes draw over the
            // box. The prefab must have a DialogueBox child with a SpriteRenderer.
            foreach (var mesh in meshes)
            {
                mesh.sortingOrder = 6;
            }

            {
                var diabox = dialogue_go.transform.FindChild("DialogueBox").GetComponent<SpriteRenderer>();
                diabox.sortingOrder = 5;

                // Every Update frame the bubble moves to TutorialRoot.Game.MainObject.Position
                // while a game exists; AddTo disposes the subscription when the bubble is
                // destroyed, so removed bubbles stop being moved.
                Observable.IntervalFrame(0, FrameCountType.Update)
                .Subscribe(_ =>
                {
                    if (TutorialRoot.Game != null)
                    {
                        dialogue_go.transform.position = TutorialRoot.Game.MainObject.Position;
                    }
                })
                .AddTo(dialogue_go);
            }
        }

        /// <summary>
        /// Walks the whole subtree depth first and sets each SpriteRenderer's order to 5; the
        /// transform passed in is not changed itself, only its descendants.
        /// </summary>
        public void SetAllChildrenSpriteRenderOrder(Transform transform)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                var t = transform.GetChild(i);

                var s = t.GetComponent<SpriteRenderer>();

                if (s != null) { s.sortingOrder = 5; }

                SetAllChildrenSpriteRenderOrder(t);
            }
        }
        #endregion
    }
}
