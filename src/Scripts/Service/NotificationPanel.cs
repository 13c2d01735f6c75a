using UnityEngine;
using DG.Tweening;

namespace RenleDor.AEX
{
    /// <summary>
    /// 通知面板 (NotificationService) 与开发者指令面板 (DeveloperCodePanel) 上的组件, 记录面板当前的进出动画
    /// </summary>
    public class NotificationPanel : MonoBehaviour
    {
        public Sequence sequence;
    }
}
