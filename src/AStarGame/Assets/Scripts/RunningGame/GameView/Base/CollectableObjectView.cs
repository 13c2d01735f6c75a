/*
 * Drives the on-screen life of a collectable star. Bind wires a 2D trigger so that a
 * MainObjectView entering it fires the pick-up on both views. AfterBind prepares a hidden
 * explosion effect, which OnDestroy cleans up. PickUpExecuted plays the collection: in normal play
 * the star bursts, lifts, flies to the HUD slot chosen by GetTargetPosition, updates the HUD star
 * count and fades out; in tutorial or standalone mode it just bursts and hides. Fever and magnet
 * tweens are tagged with this object as id, so PickUpExecuted and FeverTimeEffectExecuted can kill
 * them before starting their own.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;
using DG.Tweening;
using sylalia;
using Unity.Linq;

namespace RenleDor.AEX
{
    public class CollectableObjectView : CollectableObjectViewBase
    {
        public const string LogTag = "Collectable Object View";

        /// <summary>
        /// Reset to false on every bind and set true at the start of PickUpExecuted, whichever mode
        /// it then takes.
        /// </summary>
        public bool BeCollected = false;
        /// <summary>
        /// Explosion effect instantiated once per bind and kept inactive; only the normal-mode
        /// pick-up moves and activates it.
        /// </summary>
        GameObject go_particle;

        /// <summary>
        /// Start point of the magnet glide, captured from the rigidbody when magnet mode switches
        /// on.
        /// </summary>
        public Vector2 ori_pos;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        protected override System.Collections.IEnumerator Start()
        {
            // Registers this star with the replay system only in full game mode, and only while
            // the replay manager is in PLAY mode.
            if (TutorialService.StandaloneMode == false &&
                TIIService.StandaloneMode == false &&
                EZReplayManager.get.getCurrentMode() == EZReplayManager.ActionMode.PLAY)
            {
                EZReplayManager.get.mark4Recording(this.gameObject, "{AB}|gameeffect|ig_star");
            }

            return base.Start();
        }

        public override void Bind()
        {
            base.Bind();
            // Each trigger enter by a MainObjectView runs that view's pickup command first, then
            // this star's own; BeCollected is not consulted here.
            this.BindViewTrigger2DWith<MainObjectView>(CollisionEventType.Enter, mainObjectView =>
            {
                mainObjectView.ExecutePickUpCollectable();
                ExecutePickUp();
            });
        }

        public override void AfterBind()
        {
            base.AfterBind();
            BeCollected = false;
            // Flags the view model as a star on every bind.
            this.CollectableObject.IsStar = true;
            var particle_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_star_bubble_explode");
            go_particle = GameObject.Instantiate(particle_prefab);
            go_particle.SetActive(false);
        }

        void OnDestroy()
        {
            if (go_particle != null)
            {
                GameObject.Destroy(go_particle);
            }
        }
        public Vector3 GetTargetPosition()
        {
            // Star count comes from the GameView found under GameWorld/LevelContainer.
            int current_star = GameObject.Find("GameWorld").Child("LevelContainer").GetComponentInChildren<GameView>().GetViewModel<GameViewModel>().CurrentStar;
            
            Vector3 target_pos = Vector3.zero;

            if (GameController.GetGame().IsFromRestart)
            {
                // A restart run counts one lower, so CurrentStar 2 after a restart targets slot
                // Star2 instead of Star3.
                current_star -= 1;
            }

            var tf_game_hud_star_pos = GameObject.Find("GameHudStarPos");

            // Counts 0, 1 and 2 map to HUD slots Star1 to Star3; any other count leaves the target
            // at Vector3.zero.
            if (current_star == 0)
            {
                target_pos = tf_game_hud_star_pos.transform.FindChild("Star1").position;
            }
            else if (current_star == 1)
            {
                target_pos = tf_game_hud_star_pos.transform.FindChild("Star2").position;
            }
            else if (current_star == 2)
            {
                target_pos = tf_game_hud_star_pos.transform.FindChild("Star3").position;
            }

            return target_pos;
        }

        public override void PickUpExecuted(PickUpCommand command)
        {
            BeCollected = true;

            sylalia.E.print("PickUpExecuted", LogTag);

            DG.Tweening.DOTween.Kill(this, false);

            if (TutorialService.StandaloneMode == false &&
                TIIService.StandaloneMode == false)
            {
                var current_star = GameController.GetGame().CurrentStar;
                // HUD count to show once the star lands: one more than the current count, or equal
                // to it on a restart run, e.g. 1 becomes 2 normally and stays 1 after a restart.
                var starIdx = current_star + 1;

                if (GameController.GetGame().IsFromRestart)
                {
                    starIdx -= 1;
                }
                var target_pos = GetTargetPosition();
                var from_pos = transform.position;

                float duration = 0.3f;

                // Disabling the collider keeps the trigger from firing the pick-up again during
                // the animation; the raised sorting order draws the star above lower-ordered
                // sprites while it flies.
                GetComponent<CircleCollider2D>().enabled = false;
                GetComponentInChildren<SpriteRenderer>().sortingOrder = 30;

                // 吃到后，首先展示特效.
                go_particle.transform.position = from_pos + Vector3.up*0.5f;
                go_particle.AddComponent<CFX_AutoDestructShuriken>();
                go_particle.SetActive(true);
                go_particle.GetComponent<ParticleSystem>().Play();

                // After 0.3 s a fly trail is parented at the star's center and named fly_part, so
                // it follows the flight and can be found again at landing.
                Observable.Timer(System.TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                {
                    var particle_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_star_bubble_fly_particle");
                    var go_ball_fly_particle = Instantiate(particle_prefab, Vector3.zero, Quaternion.identity) as GameObject;

                    go_ball_fly_particle.AddComponent<CFX_AutoDestructShuriken>();
                    go_ball_fly_particle.transform.SetParent(this.gameObject.transform);
                    go_ball_fly_particle.name = "fly_part";
                    go_ball_fly_particle.transform.localPosition = Vector3.zero;

                }).DisposeWith(this.gameObject);

                // 然后闪亮了!
                var animator = GetComponentInChildren<Animator>();
                animator.SetBool("BeGained", true);
                transform.DOScale(Vector3.one * 1.2f, 0.4f).SetEase(Ease.OutElastic);

                // Steps run in order: 0.5 s hop up, 0.1 s pause, 0.3 s flight to the HUD slot,
                // then a 1 s fade before the object is deactivated, about 1.9 s in total.
                var seq_star_collect = DOTween.Sequence();

                // 戳泡泡到飞到左上角的一小段拖尾路径
                seq_star_collect.Append(transform.DOMove(transform.position + Vector3.up * 0.5f, 0.5f).SetEase(Ease.OutBack));
                seq_star_collect.AppendInterval(0.1f);
                // 然后飞到左上角
                seq_star_collect.Append(transform.DOMove(target_pos, duration).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    // On landing, pushes starIdx to the HUD view model, then turns off looping on
                    // the trail's particle systems so they stop emitting after their current
                    // cycle.
                    GameObject.Find("GameHudScreen").GetComponent<GameHudScreenView>().GetViewModel<GameHudScreenViewModel>().StarCount = starIdx;
                    // 飞到左上角的时候，把子弟里的世家魔法组建取消loop.
                    var fly_parts = transform.FindChild("fly_part").GetComponentsInChildren<ParticleSystem>();
                    foreach (var one_part in fly_parts)
                    {
                        one_part.loop = false;
                    }

                    // 别引用到的时候，需要展示到达特效.
                    var arrived_part_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_star_bubble_arrived_particle");
                    GameObject arrived_part_go = Instantiate(arrived_part_prefab, transform.position, Quaternion.identity) as GameObject;
                    // The arrival effect is destroyed 1 s after it spawns.
                    Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ => 
                    {
                        GameObject.Destroy(arrived_part_go);
                    }).DisposeWith(this.gameObject);
                }));
                //自己销毁.
                seq_star_collect.Append(GetComponentInChildren<SpriteRenderer>().DOFade(0, 1).OnComplete(() =>
                {
                    this.gameObject.SetActive(false);
                }));

                seq_star_collect.Play();
            }
            //教学情况一下，不再有元素特效, 所以现在直接显示黑球动画
            else
            {
                // Tutorial or standalone path: no flight and no HUD update; a new explosion is
                // spawned at the star's position and the star is hidden at once, leaving
                // go_particle from AfterBind inactive.
                GetComponent<CircleCollider2D>().enabled = false;

                var from_pos = transform.position;

                var particle_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_star_bubble_explode");
                var go_particle = Instantiate(particle_prefab, from_pos, Quaternion.identity) as GameObject;

                go_particle.AddComponent<CFX_AutoDestructShuriken>();

                //销毁黑球
                this.gameObject.SetActive(false);
            }

            //根据当前收集的黑球数量播放不同的effect
            if (GameController.GetGame().CurrentStar == 1)
            {
                // The sound follows the controller's current count: 1 plays StarCollected1, 2
                // plays StarCollected2, and any other value, including 0, plays StarCollected3.
                DarkTonic.MasterAudio.MasterAudio.PlaySound("StarCollected1");
            }
            else if (GameController.GetGame().CurrentStar == 2)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("StarCollected2");
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("StarCollected3");
            }
        }

        /// <summary>
        /// Spawns a particle system prefab at a position and schedules its GameObject for
        /// destruction after the system's start lifetime.
        /// </summary>
        ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
        {
            ParticleSystem newPS = Instantiate(
                prefab,
                position,
                Quaternion.identity) as ParticleSystem;
            Destroy(newPS.gameObject, newPS.startLifetime);
            return newPS;
        }
        /// <summary>
        /// Kills this object's tagged tweens, scales the inner sprite up to full size over 0.2 s,
        /// then shrinks it to 0.4 over command.Argument seconds; the sequence is tagged so later
        /// kills reach it.
        /// </summary>
        public override void FeverTimeEffectExecuted(FeverTimeEffectCommand command)
        {
            var tf_star_sprite = transform.FindChild("sprite/1");

            DG.Tweening.DOTween.Kill(this, false);

            DG.Tweening.Sequence seq_feverTimeStarEffect = DOTween.Sequence();
            //原地缩放
            seq_feverTimeStarEffect.Append(tf_star_sprite.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack));

            seq_feverTimeStarEffect.Append(tf_star_sprite.DOScale(Vector3.one * 0.4f, command.Argument));

            seq_feverTimeStarEffect.SetId(this);
        }

        /// <summary>
        /// Only a true value starts the magnet; false does nothing, so a running glide ends only
        /// when it finishes or is killed by id.
        /// </summary>
        public override void MagnetByMainObjectChanged(bool arg1)
        {
            if (arg1 == true)
            {
                Rigidbody2D rigid = GetComponent<Rigidbody2D>();

                ori_pos = rigid.position;

                // Over 0.8 s, moves the star from ori_pos toward the main object's position read
                // anew on each update, so at f = 0.5 it sits halfway to where the main object is
                // at that moment.
                DOVirtual.Float(0, 1, 0.8f, (float f) =>
                {
                    Vector2 lerpdPos = Vector2.Lerp(ori_pos, GameController.GetGame().MainObject.Position, f);
                    transform.position = lerpdPos;
                }).SetId(this);               
            }
        }
    }
}
