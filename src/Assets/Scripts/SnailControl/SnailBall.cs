/*
 * Handles the snail ball's physics callbacks. Trigger contacts collect reward pickups during a
 * black-hole stage, draw the ball into a black hole with tweens, and play voice lines. Collision
 * contacts mark the view model as touching ground and spawn hit effects and sounds based on impact
 * speed. Start must run before the first collision, since the collision handlers write through the
 * cached mainObjectViewModel. Collected rewards accumulate in the shared game object's
 * bh_reward_getted list.
 */
using UnityEngine;
using DG.Tweening;
using System;
using DarkTonic.MasterAudio;

namespace RenleDor.AEX
{
    public class SnailBall : MonoBehaviour
    {
        public MainObjectView mainObjectView;
        public MainObjectViewModel mainObjectViewModel;
        // Use this for initialization
        void Start()
        {
            // GetComponentInParent checks this object first and then its ancestors, so the view is
            // found even when the ball sits deeper in the hierarchy.
            mainObjectView = GetComponentInParent<MainObjectView>();
            mainObjectViewModel = mainObjectView.MainObject;
        }

        /// <summary>
        /// Pickups are matched by their exact instance name, so only objects whose names end in
        /// "(Clone)" count, and any other name falls through without effect.
        /// </summary>
        void Reward(Collider2D other)
        {
            
            bool switcher = false;
            switch(other.gameObject.name){
                case "Reward_Diamond(Clone)":
                    switcher = true;
                    GameController.GetGame().bh_reward_getted.Add(BHRewardType.Reward_Diamond);
                    break;
                case "Reward_Heart(Clone)":
                    switcher = true;
                    GameController.GetGame().bh_reward_getted.Add(BHRewardType.Reward_Heart);
                    break;
                case "Reward_Lives(Clone)":
                    switcher = true;
                    GameController.GetGame().bh_reward_getted.Add(BHRewardType.Reward_Lives);
                    break;
                case "Reward_Ticket(Clone)":
                    switcher = true;
                    GameController.GetGame().bh_reward_getted.Add(BHRewardType.Reward_Ticket);
                    break;
                case "Reward_Tower(Clone)":
                    switcher = true;
                    GameController.GetGame().bh_reward_getted.Add(BHRewardType.Reward_Tower);
                    break;
                default:
                    break;
            };

            if(switcher){
                MasterAudio.PlaySound("NewRecord_2");
                // Disabling the pickup's collider below stops the same pickup from entering again
                // and being added to the list twice.
                other.gameObject.GetComponentInChildren<Animator>().SetTrigger("EatOut");
                other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                other.gameObject.GetComponent<Collider2D>().enabled = false;
                // Once the number collected reaches bh_reward_count, BHRemainTime is set to 2;
                // with a count of 5, the fifth pickup triggers it.
                if (GameController.GetGame().bh_reward_getted.Count >= GameController.GetGame().bh_reward_count)
                {
                    GameController.GetGame().BHRemainTime = 2;
                }
            }
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
             
            // The as cast yields null in any other flow state, so rewards are only collected in
            // BlackHoleStage, while the black-hole check below runs in every state.
            if ((GameController.GetGame().GameFlowState as BlackHoleStage) != null)
            {
                Reward(other);
            }

            BlackHoleController blackHoleCtrl = other.gameObject.GetComponent<BlackHoleController>();
            if (blackHoleCtrl != null)
            {
                GameController.GetGame().CenterOfBlackHole = blackHoleCtrl.transform.position;
                MasterAudio.PlaySound("into_blackhole");
                GameController.GetGame().ExecuteGotoBlackHole();

                var rb2d = this.GetComponent<Rigidbody2D>();
                Vector2 currVelocity = rb2d.velocity;
                // Making the body kinematic stops physics from fighting the tweens that move the
                // ball.
                rb2d.isKinematic = true;

                // All four tweens last 0.4 s, so the ball reaches the centre, turns half a
                // revolution, shrinks to 0.2 scale and fades out together.
                transform.DOMove(blackHoleCtrl.transform.position, 0.4f)
                    .SetId("move_before_enter_portal");
                transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 180), 0.4f)
                    .SetEase(Ease.OutCubic);
                transform.DOScale(new Vector3(0.2f, 0.2f, 1), 0.4f)
                    .SetEase(Ease.OutCubic);

                var spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.DOFade(0, 0.4f);
            }
            if(other.gameObject.name == "SnailVoiceEdge")
            {
                MasterAudio.PlaySound((UnityEngine.Random.value < 0.5f) ? "lf_snail_voice_4" : "lf_snail_voice_5");
            }
        }

        void OnCollisionEnter2D(Collision2D coll)
        {
            mainObjectViewModel.flying_touch_ground = true;

            #region Hit Wood Effect
            // Only the first contact is used. contact_k is the speed along its normal: a relative
            // velocity of (3,-4) against a normal of (0,1) projects to (0,-4), giving 4.
            var contactPoint = coll.contacts[0];
            var contact_k = Vector3.Project(coll.relativeVelocity, contactPoint.normal).magnitude;
            if (contactPoint.normal.y < 0 && contact_k>3) {
                Debug.Log("contact_k: " + contact_k);
                MasterAudio.PlaySound((UnityEngine.Random.value < 0.5f) ? "lf_snail_voice_6" : "lf_snail_voice_3");
            }
            // PathObject hits need a speed above 1, while other objects take the branch below,
            // which needs above 0.1 and CurrentTime above 2. The z offset of -5 places the effect
            // nearer the camera.
            if (contact_k > 1 && coll.gameObject.name == "PathObject")
            {
                var tmpGo = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "cfxm_hit_a_white", "Artworks");
                var go = UnityEngine.Object.Instantiate(tmpGo) as GameObject;
                go.transform.position = (Vector3)contactPoint.point + new Vector3(0, 0, -5);
                go.AddComponent<CFX_AutoDestructShuriken>();
                MasterAudio.PlaySound("hit_wood");
            }

            var viewModel = GameController.GetGame();
            if (viewModel.CurrentTime > 2 && contact_k > 0.1f && coll.gameObject.name != "PathObject")
            {
                var tmpGo = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "cfxm_hit_a_white", "Artworks");
                var go = UnityEngine.Object.Instantiate(tmpGo) as GameObject;
                go.transform.position = (Vector3)contactPoint.point + new Vector3(0, 0, -5);
                go.AddComponent<CFX_AutoDestructShuriken>();
                MasterAudio.PlaySound("hit_wood");
            }
            
            #endregion
        }
        /// <summary>
        /// This re-asserts the flag on every physics step while contact lasts; the empty exit
        /// handler below never clears it.
        /// </summary>
        void OnCollisionStay2D(Collision2D coll)
        {
            mainObjectViewModel.flying_touch_ground = true;
        }

        void OnCollisionExit2D(Collision2D coll)
        {
        }
    }
}
