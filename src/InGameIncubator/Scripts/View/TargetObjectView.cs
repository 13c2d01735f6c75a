/*
 * Target stone view. When a MainObjectView enters its 2D trigger, the main object and this target
 * each fire their reach commands. ReachExecuted reacts once per stage, guarded by
 * ReachedThisStage: it raises the fever level, lifts and animates the stone, spawns a short-lived
 * particle and publishes stage-win events, or only hides the stone under a debug flag. ResetSelf
 * clears the guard, ReachAtReplay plays just the visuals, and SprayCollectingGameObject scatters
 * rewards that home on the ball.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using sylalia;
using System.Collections;
using UniRx;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    public partial class TargetObjectView
    {
        /// <summary>
        /// Set only by the normal reach path and by ReachAtReplay; while it is true, ReachExecuted
        /// returns at once.
        /// </summary>
        public bool ReachedThisStage = false;

        public const string LogTag = "TargetObjectView";

        protected override IEnumerator Start()
        {
            // Registers the object for replay recording only when neither service is in standalone
            // mode and the replay manager reports PLAY mode.
            if (!TutorialService.StandaloneMode &&
                !TIIService.StandaloneMode &&
                EZReplayManager.get.getCurrentMode() == EZReplayManager.eRecordModes.PLAY)
            {
                EZReplayManager.get.mark4Recording(gameObject, "{AB}|gameeffect|ig_stone");
            }
            ReachedThisStage = false;
            // Returns the base coroutine so Unity still runs the base startup.
            return base.Start();
        }
        
        public override void Bind()
        {
            base.Bind();
            // Reacts on Enter only; the main object's reach runs before this target's own.
            this.BindViewTrigger2DWith<MainObjectView>(CollisionEventType.Enter, mainObjectView =>
            {
                mainObjectView.ExecuteReachTarget();
                ExecuteReach();
            });
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // Marks the bound TargetObject view model as a stone once binding has finished.
            TargetObject.IsStone = true;
        }

        public override void ReachExecuted(ReachCommand command)
        {
            // Returns before the sound, so a repeated reach in the same stage is silent as well.
            if (ReachedThisStage) return;
            // With this debug flag the target only deactivates. ReachedThisStage stays false, so
            // later reaches take this branch again, and the sound below still plays.
            if (DataService.instance.debugParams.no001)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                sylalia.E.print("ReachExecuted", TargetObjectView.LogTag);
                GameController.GetGame().FeverLevelIncrease();
                // Rises 0.5 units over 0.5 seconds with an overshooting ease.
                this.transform.DOMove(this.transform.position + Vector3.up * 0.5f, 0.5f).SetEase(Ease.OutBack);
                var anim = GetComponentInChildren<Animator>();
                anim.SetBool("TargetSwitcher", true);
                var particlePrefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_stone_particle", "default");
                GameObject go_particle = Instantiate(particlePrefab, transform.position, Quaternion.identity) as GameObject;
                // Destroys the particle after one second; DisposeWith ties the subscription to the
                // particle object, so destroying it early ends the timer.
                Observable.Timer(System.TimeSpan.FromSeconds(1d)).Subscribe(_ =>
                {
                    Destroy(go_particle);
                }).DisposeWith(go_particle);
                Publish(new TS_GetATargetStone());
                Publish(new TII_WinStage());
                // Set last, after both events are published.
                ReachedThisStage = true;
            }
            MasterAudio.PlaySound("TargetArrived");

        }

        /// <summary>
        /// Also restores every child SpriteRenderer, inactive ones included, to opaque white.
        /// </summary>
        public void ResetSelf()
        {
            ReachedThisStage = false;
            foreach (var sprite in transform.GetComponentsInChildren<SpriteRenderer>(true))
            {
                sprite.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        /// <summary>
        /// Replays the animator switch and the particle without the tween, fever increase, events
        /// or sound. It then sets the guard so a live reach is ignored.
        /// </summary>
        public void ReachAtReplay()
        {
            var anim = GetComponentInChildren<Animator>();
            anim.SetBool("TargetSwitcher", true);
            var particlePrefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_stone_particle", "default");
            GameObject go_particle = Instantiate(particlePrefab, transform.position, Quaternion.identity) as GameObject;
            Observable.Timer(System.TimeSpan.FromSeconds(1d)).Subscribe(_ =>
            {
                Destroy(go_particle);
            }).DisposeWith(go_particle);
            ReachedThisStage = true;
        }

        public GameObject GetRewardPrefab()
        {
            return AssetBundleManager.GetAssetByType("customprefab", "pa1_prefab", typeof(GameObject), "default") as GameObject;
        }

        /// <summary>
        /// Spawns 10 rewards. Each gets a random impulse inside a circle of radius 5, with y made
        /// non-negative so the spray goes upward or sideways. Each starts one fifth of that vector
        /// away from the target, gets a random torque between -2.5 and 2.5, and is told to head for
        /// the ball.
        /// </summary>
        public void SprayCollectingGameObject()
        {
            int count = 10;
            Vector3 startPos = transform.position;
            // Found by name once before the loop; every reward shares this target.
            GameObject ball = GameObject.Find("Ball(Clone)");
            for (int i = 0; i < count; i++)
            {
                // The lookup repeats on each iteration. The first pass creates
                // CollectingGameContainer under the GameView if it is absent, and later passes
                // find it.
                var gameView = GameObject.Find("LevelContainer").GetComponentInChildren<GameView>();
                Transform sprayContainer = gameView.transform.Find("CollectingGameContainer");
                if (sprayContainer == null)
                {
                    sprayContainer = new GameObject("CollectingGameContainer").transform;
                    sprayContainer.SetParent(gameView.transform);
                }
                var rewardPrefab = GetRewardPrefab();
                var rewardGameObject = GameObject.Instantiate(rewardPrefab);
                rewardGameObject.transform.SetParent(sprayContainer);
                var force2D = UnityEngine.Random.insideUnitCircle * 5.0f;
                force2D = new Vector2(force2D.x, Mathf.Abs(force2D.y));
                sylalia.E.print(force2D.ToString(), TargetObjectView.LogTag);
                // E.g. a force of (3, 4) places the reward at startPos + (0.6, 0.8) and pushes it
                // with an impulse of (3, 4).
                rewardGameObject.transform.position = startPos + (Vector3)force2D / 5.0f;
                var rewardRigid2D = rewardGameObject.GetComponentInChildren<Rigidbody2D>();
                rewardRigid2D.AddForce(force2D, ForceMode2D.Impulse);
                rewardRigid2D.AddTorque(5.0f * (UnityEngine.Random.value - 0.5f));
                var rewardObj = rewardGameObject.GetComponentInChildren<CollectingGameObject>();
                rewardObj.TargetTransform = ball.transform;
            }
        }
    }
}
