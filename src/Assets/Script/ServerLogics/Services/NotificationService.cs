/*
 * Schedules and animates one on-screen notification panel with UniRx timers and DOTween tweens.
 * Each post cancels the pending timer, waits the start delay, then reuses the panel still on
 * screen or builds a canvas and panel, slides it in, and arms a second timer that slides it out
 * and destroys it. Both stages share the timer field, so a new post cancels whichever stage is
 * pending.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
	/// <summary>
	/// 游戏内通知: 把 Noti_PostNotification 的内容显示在通知面板 (NotificationPanel) 上.
	/// StartDelayTime 秒后滑入, 停留 LastTime 秒 (未设定时 DefaultLastTime 秒) 后滑出并销毁; 新的通知替换正在显示的通知
	/// </summary>
	public class NotificationService : NotificationServiceBase
	{
		/// <summary>
		/// 已经提示过网络错误
		/// </summary>
		public static bool error_already;

		private const string CanvasName = "NotificationCanvas";
		private const string PanelName = "NotificationPanel";
		private const float DefaultLastTime = 3;

		/// <summary>
		/// The panel sits at OutPosition when hidden and slides to InPosition when shown, 100 units
		/// lower in anchored position.
		/// </summary>
		private readonly Vector2 OutPosition = new Vector2(0, 50);
		private readonly Vector2 InPosition = new Vector2(0, -50);

		public Transform NotificationCanvasTransform;
		public GameObject LastNotificationPanel;

		/// <summary>
		/// 正在显示或等待显示的通知
		/// </summary>
		public Noti_PostNotification CurrentNotification;

		private IDisposable timer;

		public override void Noti_PostNotificationHandler(Noti_PostNotification data)
		{
			base.Noti_PostNotificationHandler(data);
			CurrentNotification = data;
			// Without this, an earlier post's pending Show or Hide would still fire and could hide
			// the new notification early.
			if (timer != null)
			{
				timer.Dispose();
			}
			// AddTo(this) disposes the timer when this component's GameObject is destroyed, so no
			// callback runs on a destroyed service.
			timer = Observable.Timer(TimeSpan.FromSeconds(data.StartDelayTime)).Subscribe(_ => Show(data)).AddTo(this);
		}

		void Show(Noti_PostNotification data)
		{
			// Reusing the live panel lets a replacing notification change the text in place
			// instead of stacking a second panel.
			GameObject panelObject = LastNotificationPanel != null ? LastNotificationPanel : CreateNotificationPanel();
			NotificationPanel panel = panelObject.GetComponent<NotificationPanel>();
			// Kill(false) stops a running slide-out without completing it, so its Destroy callback
			// never runs on the panel being reused.
			panel.sequence.Kill(false);
			// The label is the first Text found under the panel, which is the child
			// CreateNotificationPanel adds.
			panelObject.GetComponentInChildren<Text>().text = data.Content;

			panel.sequence = DOTween.Sequence();
			panel.sequence.Append(panelObject.GetComponent<RectTransform>().DOAnchorPos(InPosition, 0.3f).SetEase(Ease.OutCubic));
			LastNotificationPanel = panelObject;

			// A LastTime of zero or less falls back to the default: LastTime 0 stays 3 seconds,
			// LastTime 5 stays 5.
			float lastTime = data.LastTime > 0 ? data.LastTime : DefaultLastTime;
			// The start-delay timer has already fired by now, so this replaces it and a later post
			// disposes the display timer instead.
			timer = Observable.Timer(TimeSpan.FromSeconds(lastTime)).Subscribe(_ => Hide()).AddTo(this);
		}

		void Hide()
		{
			// The panel is held in a local so the delayed Destroy still targets it after
			// LastNotificationPanel is cleared below.
			GameObject panelObject = LastNotificationPanel;
			NotificationPanel panel = panelObject.GetComponent<NotificationPanel>();
			panel.sequence = DOTween.Sequence();
			panel.sequence.Append(panelObject.GetComponent<RectTransform>().DOAnchorPos(OutPosition, 0.4f).SetEase(Ease.InCubic));
			panel.sequence.AppendCallback(() => Destroy(panelObject));
			// Clearing right away means a post during the 0.4 second slide-out builds a fresh
			// panel rather than reviving the one about to be destroyed.
			LastNotificationPanel = null;
			CurrentNotification = null;
		}

		/// <summary>
		/// 通知面板: 画布上一块带文字的面板, 从画面上方外侧滑入
		/// </summary>
		GameObject CreateNotificationPanel()
		{
			// The canvas is created once, on first need, under this service with its local
			// transform kept; later panels reuse it.
			if (NotificationCanvasTransform == null)
			{
				NotificationCanvasTransform = new GameObject(CanvasName, typeof(RectTransform), typeof(Canvas)).transform;
				NotificationCanvasTransform.SetParent(transform, false);
			}
			GameObject panelObject = new GameObject(PanelName, typeof(RectTransform), typeof(Image), typeof(NotificationPanel));
			panelObject.transform.SetParent(NotificationCanvasTransform, false);
			panelObject.GetComponent<RectTransform>().anchoredPosition = OutPosition;
			new GameObject("Text", typeof(RectTransform), typeof(Text)).transform.SetParent(panelObject.transform, false);
			return panelObject;
		}
	}
}
