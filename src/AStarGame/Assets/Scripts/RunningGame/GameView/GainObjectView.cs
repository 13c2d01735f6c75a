/*
 * Animates a collectible stone through its state machine and counts it toward the end of the
 * current batch. The stone begins invisible, then waits DelayTime before it can be clicked. When
 * BeGained arrives in the wait state, the stone gets a random multiplier and flies to the main
 * object. Arrival leads to the Over state after one second. Both Over and a fall below y = -20
 * lower the game's spray_remain_count. The one that brings it to zero ends the batch: it goes to
 * the tutorial tip, reloads the level in the debug loop, or runs CollectOver.
 */
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using Invert.StateMachine;

namespace RenleDor.AEX
{
    public class GainObjectView : GainObjectViewBase
    {
        public GameObject NormalGO;
        public GameObject ClickGO;
        public GameObject FinishGO;

        /// <summary>
        /// While this stays false, Update destroys the stone once it falls below y = -20.
        /// </summary>
        public bool be_clicked = false;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();
            transform.position = GainObject.Position;
            // The stone slides from its spawn position to the first point in v2s over 0.4 s.
            transform.DOMove(GainObject.v2s[0], 0.4f).SetEase(Ease.InOutBack);
            transform.localScale = Vector3.one * 0.8f;
            // Turning off trigger mode makes the collider solid.
            GetComponent<Collider2D>().isTrigger = false;
        }

        public override void BeGainedExecuted(BeGainedCommand command)
        {
            // Do not fly to the target when being clicked at the beginning.
            var vm = GameController.GetGame();

            // During the tutorial, stones ignore clicks until the game sets
            // gainobjects_begin_auto_fly.
            if (DataService.instance.collect_game_tutorial_passed == 0 && vm.gainobjects_begin_auto_fly == false)
            {
                return;
            }

            if (GainObject.Status is GainObject_WaitForClick)
            {
                // Flight time grows with distance at 10 units per second, so a stone 5 units away
                // flies for 0.5 s.
                float time = Vector3.Distance(vm.MainObject.Position, transform.position) / 10;
                GainObject.FlyDuration = time;

                GainObject.TargetPosition = vm.MainObject.Position;
                // This multiplier scales the gain shown in the popup text.
                GainObject.Multiple = Random.Range(1.2f, 2f);

                // Turning off the collider stops a second BeGained from reaching this stone.
                GetComponent<CircleCollider2D>().enabled = false;
                vm.gain_collected_count++;

                // Each collected stone raises the pitch by 0.08: the first plays at 0.88, the
                // fifth at 1.2.
                var pitch = 0.8f + vm.gain_collected_count * 0.08f;
                MasterAudio.PlaySound("LifeAdded_2", 1f, pitch, 0);

                GainObject.StatusProperty.GainObject_Click.OnNext(true);
                // Only the first stone to fly sends BH_FlyToTarget_Began, as long as the game's
                // fly_to_target_began flag stays unset.
                if (!vm.fly_to_target_began)
                {
                    vm.ExecuteGameMiscCMD("BH_FlyToTarget_Began");
                }
            }
        }


        public override void StatusChanged(State arg1)
        {
            base.StatusChanged(arg1);
        }

        public override void OnGainObject_Invisibly()
        {
            base.OnGainObject_Invisibly();
            // The three child sprites are cached here because the later state handlers switch them
            // on and off. FinishGO is taken as the fourth child by index.
            NormalGO = transform.FindChild("Sprite_Stone_Noraml").gameObject;
            ClickGO = transform.FindChild("Sprite_Stone_Click").gameObject;
            FinishGO = transform.GetChild(3).gameObject;
            
            Rigidbody2D rigid = gameObject.GetComponent<Rigidbody2D>();
            // Kinematic keeps physics from moving the stone while it is hidden.
            rigid.isKinematic = true;

            // After DelayTime seconds, the stone moves to the clickable state.
            Observable.Timer(System.TimeSpan.FromSeconds(GainObject.DelayTime)).Subscribe(_ =>
            {
                GainObject.StatusProperty.GainObject_To_WaitForClick.OnNext(true);
            });
        }

        public override void OnGainObject_WaitForClick()
        {
            base.OnGainObject_WaitForClick();
            NormalGO.SetActive(true);
            ClickGO.SetActive(false);
            FinishGO.SetActive(false);

            Rigidbody2D rigid = gameObject.GetComponent<Rigidbody2D>();
            rigid.isKinematic = true;
        }

        public override void OnGainObject_BeClicking()
        {
            base.OnGainObject_BeClicking();
            ClickGO.SetActive(true);
            // The click sprite grows to twice its size over 0.5 s.
            ClickGO.transform.DOScale(Vector3.one * 2.0f, 0.5f).SetEase(Ease.OutExpo);
            Publish(new TII_UploadData());
        }

        public override void OnGainObject_FlyToTarget()
        {
            base.OnGainObject_FlyToTarget();
            // A single jump of height 1 lasts FlyDuration; when it lands, the stone moves to
            // ArrivedTarget.
            transform.DOJump(GainObject.TargetPosition, 1.0f, 1, GainObject.FlyDuration).SetEase(Ease.InOutSine).OnComplete(
                () =>
                    {
                        GainObject.StatusProperty.GainObject_To_ArrivedTarget.OnNext(true);
                    });

            // 加个动画，显示加了多少
            if (!DataService.instance.debugParams.no001)
            {
                var prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "PowerStoneText");
                GameObject go = GameObject.Instantiate(prefab);
                go.transform.position = transform.position;
                var tm = go.GetComponentInChildren<TextMesh>();

                // A gold gain shows value and multiplier apart, so 10 at 1.5 reads "+10x1.5".
                if (GainObject.GainsType == "_gold" && GainObject.Multiple > 1)
                {
                    go.GetComponentInChildren<TextMesh>().text = string.Format("+{0}x{1}", GainObject.ComputeValueByGainsType(), GainObject.Multiple);
                }
                else
                {
                    var tt = go.GetComponentInChildren<TextMesh>();
                    if (GainObject.Multiple > 1)
                    {
                        // Yellow marks a multiplied gain and white a plain one; both start at
                        // alpha 0 so the fade below brings them in.
                        tt.color = new Color(1f, 1f, 0.4f, 0.0f);
                    }
                    else
                    {
                        tt.color = new Color(1f, 1f, 1f, 0.0f);
                    }

                    // Other gains show the product rounded up, so 10 at 1.37 reads "+14".
                    tt.text = string.Format("+{0}", Mathf.CeilToInt(GainObject.ComputeValueByGainsType() * GainObject.Multiple));
                }


                DOTween.To(() => tm.color.a, (setter) =>
                {
                    tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, setter);
                }, 1, 0.1f);

                go.transform.DOLocalMoveY(transform.localPosition.y + 0.2f, 0.3f);
                
                var go_container = GameObject.Find("GainsContainer");
                
                // When GainsContainer exists, the popup is parented under it; otherwise it stays
                // at the scene root.
                if (go_container != null)
                {
                    go.transform.SetParent(go_container.transform);
                }

                // Tying these timers to the popup with AddTo disposes them if the popup is
                // destroyed first. It fades out after 0.5 s and is destroyed after 3 s.
                Observable.Timer(System.TimeSpan.FromSeconds(0.5)).Subscribe(_1 =>
                {
                    DOTween.To(() => tm.color.a, (setter) =>
                    {
                        tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, setter);
                    }, 0, 0.4f);
                }).AddTo(go);

                Observable.Timer(System.TimeSpan.FromSeconds(3)).Subscribe(_2 =>
                {
                    Destroy(go);
                }).AddTo(go);
            }
        }

        public override void OnGainObject_ArrivedTarget()
        {
            base.OnGainObject_ArrivedTarget();
            FinishGO.SetActive(true);
            NormalGO.SetActive(false);
            ClickGO.SetActive(false);
            // The finish sprite stays on screen for one second before Over.
            Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                GainObject.StatusProperty.GainObject_To_Over.OnNext(true);
            });
        }

        public override void OnGainObject_Over()
        {
            base.OnGainObject_Over();
            GameController.GetGame().GainObjects.Remove(GainObject);

            var vm = GameController.GetGame();

            if (vm != null)
            {
                // Each stone that ends lowers the batch count by one; only the stone that reaches
                // zero ends the batch.
                vm.spray_remain_count -= 1;
                if (vm.spray_remain_count == 0)
                {
                    // The 0.8 s delay is tied to the game view model with DisposeWith.
                    Observable.Timer(System.TimeSpan.FromSeconds(0.8f)).Subscribe(_ =>
                    {
                        if (DataService.instance.debugParams.debug_loop_collecting_game)
                        {
                            var level_go = GameObject.Find("Level_000(Clone)");
                            level_go.GetComponent<GameView>().ReCollectingGame();
                        }
                        else
                        {
                            // 当采集完这一批时, 如果是在引导阶段，先判断是否是引导阶段需要从tip->gain，否则正常触发collectover

                            if (DataService.instance.collect_count_for_tutorial_hand >= 3 && DataService.instance.collect_game_tutorial_passed == 0)
                            {
                                DataService.instance.collect_game_tutorial_passed += 1;
                                vm.ExecuteCollectOverToTip();
                            }
                            else
                            {
                                vm.ExecuteCollectOver();
                            }
                        }
                    }).DisposeWith(vm);
                }
            }
        }

        public void Update()
        {
            if (be_clicked == false)
            {
                if (transform.position.y < -20.0f)
                {
                    // Unity destroys the object at the end of the frame, so the counting below
                    // still runs.
                    Destroy(this.gameObject);
                    var vm = GameController.GetGame();

                    if (vm != null)
                    {
                        vm.spray_remain_count -= 1;
                        if (vm.spray_remain_count == 0)
                        {
                            // Unlike Over, this path ends the batch at once and checks the
                            // tutorial before the debug loop.
                            if (DataService.instance.collect_count_for_tutorial_hand >= 3 && DataService.instance.collect_game_tutorial_passed == 0)
                            {
                                DataService.instance.collect_game_tutorial_passed += 1;
                                vm.ExecuteCollectOverToTip();
                            }
                            else if (DataService.instance.debugParams.debug_loop_collecting_game)
                            {
                                var level_go = GameObject.Find("Level_000(Clone)");
                                level_go.GetComponent<GameView>().ReCollectingGame();
                            }
                            else
                            {
                                vm.ExecuteCollectOver();
                            }
                        }
                    }
                }
            }
        }

        public override void ShineExecuted(ShineCommand command)
        {
            ClickGO.SetActive(true);
            // The click sprite flashes for 0.5 s. It is hidden again only if the stone is still
            // waiting, so a stone clicked in the meantime keeps it shown.
            Observable.Timer(System.TimeSpan.FromSeconds(0.5)).Subscribe(_ =>
            {
                if (GainObject.Status is GainObject_WaitForClick)
                {
                    ClickGO.SetActive(false);
                }
            });
        }
    }
}
