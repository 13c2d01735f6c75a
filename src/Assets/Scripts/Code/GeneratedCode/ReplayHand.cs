/*
 * Replay hand object. SetEnable shows or hides the renderers on itself and its active children,
 * SetPosition moves it in x and y only, and mark4recording registers it with EZReplayManager.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class ReplayHand : MonoBehaviour
    {
        public bool IsReplay;
        public bool IsEnable;

        public void SetEnable(bool enable, bool immediately = false)
        {
            IsEnable = enable;
            foreach (Renderer r in GetComponentsInChildren<Renderer>())
            {
                r.enabled = enable;
            }
        }

        public void SetPosition(Vector3 pos)
        {
            // Keeps the current z, so the hand's depth does not change.
            transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        }

        public void mark4recording()
        {
            EZReplayManager.get.mark4Recording(gameObject, "{AB}|gameeffect|ig_replay_hand");
        }
    }
}
