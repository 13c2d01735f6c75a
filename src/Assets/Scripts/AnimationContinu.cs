/*
 * Runs callbacks one after another in named queues, held by a lazily created singleton. AddAction
 * enqueues on the queue for an id, creating its controller if needed, and starts playback if that
 * queue is idle. A time-controlled head action runs after its delay in seconds on the main thread,
 * ignoring time scale. Playback then moves on to the next action. A head that is not
 * time-controlled halts the queue until PlayNextQueue is called. A drained queue removes its own
 * controller from the dictionary through the static Instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;

public class AnimationContinu:MonoBehaviour
{
	private static AnimationContinu Instance;
	private Dictionary<string,AnimActionQueueController> AnimActionQueueControllerDic = new Dictionary<string, AnimActionQueueController> ();
	/// <summary>
	/// Instance is only assigned here, and controllers reach ExitAnimActionQueueController through
	/// it. Queues should therefore be used via the object this returns.
	/// </summary>
	public static AnimationContinu GetInstance ()
	{
		if (Instance == null) {
			GameObject go = new GameObject ("AnimationContinu");
			Instance = go.AddComponent<AnimationContinu> ();
		}

		return Instance;
	}

	/// <summary>
	/// Example on the default queue: AddAction(a, 0.5f) then AddAction(b, 1f) runs a at 0.5s and b
	/// at 1.5s. The second call only enqueues, because the first call left the queue playing.
	/// </summary>
	public void AddAction (Action action, float time = 0f, bool timeContral = true, string AnimActionQueueId = "default")
	{

		if (!AnimActionQueueControllerDic.ContainsKey (AnimActionQueueId)) {
			AnimActionQueueControllerDic.Add (AnimActionQueueId, new AnimActionQueueController (){ AnimActionQueueControllerId = AnimActionQueueId});
		}


		AnimActionQueueControllerDic [AnimActionQueueId].AddAction (action, time, timeContral);

	}

	private void PlayQueue (string AnimActionQueueId = "default")
	{

		if (!AnimActionQueueControllerDic.ContainsKey (AnimActionQueueId)) {
			return;
		}

		AnimActionQueueControllerDic [AnimActionQueueId].PlayQueue ();
	}

	public void PlayNextQueue (string AnimActionQueueId = "default")
	{
		
		if (!AnimActionQueueControllerDic.ContainsKey (AnimActionQueueId)) {
			return;
		}

		AnimActionQueueControllerDic [AnimActionQueueId].PlayNextQueue ();
	}

	/// <summary>
	/// Returns false once a drained queue has removed its controller. It can also return false
	/// while the last action's timer is still pending, since that action is already dequeued.
	/// </summary>
	public bool HaveAnim (string AnimActionQueueId = "default")
	{
		
		if (!AnimActionQueueControllerDic.ContainsKey (AnimActionQueueId)) {
			return false;
		}

		return AnimActionQueueControllerDic [AnimActionQueueId].HaveAnim ();
	}

	private void ExitAnimActionQueueController(string AnimActionQueueId = "default"){
		
		if (AnimActionQueueControllerDic.ContainsKey (AnimActionQueueId)) {

			AnimActionQueueControllerDic.Remove (AnimActionQueueId);
		}
	}

	public class AnimActionQueueController
	{

		public string AnimActionQueueControllerId;
		private Queue<AnimAction> queue = new Queue<AnimAction> ();
		/// <summary>
		/// Guards AddAction from starting a second timer chain while one is already running.
		/// </summary>
		private bool IsPlaying = false;

		public bool HaveAnim ()
		{
		
			return queue.Count > 0;
		}

		public void AddAction (Action action, float time, bool timeContral)
		{

			queue.Enqueue (new AnimAction (action, time, timeContral));

			if (!IsPlaying) {
				PlayQueue ();
			}
		
		}

		public void PlayQueue ()
		{
		
			IsPlaying = true;

			if (queue.Count > 0) {

				// The action is dequeued before its timer starts, and the timer callback re-enters
				// PlayQueue to chain the next one.
				if (queue.Peek ().TimeControl) {
					AnimAction animAction = queue.Dequeue ();
					Observable.Timer (TimeSpan.FromSeconds (animAction.Detail), Scheduler.MainThreadIgnoreTimeScale).Subscribe (_ => {
					
						animAction.Action.Invoke ();
						PlayQueue ();
					});	

				} else {
				
					// A manual action at the head stays queued, so later AddAction calls also stop
					// here until PlayNextQueue runs it.
					IsPlaying = false;
				}

			} else {

				IsPlaying = false;
				// Removing the controller means the next AddAction for this id creates a fresh
				// one.
				AnimationContinu.Instance.ExitAnimActionQueueController (AnimActionQueueControllerId);
			}

		}

		/// <summary>
		/// Runs the head action at once, whatever its delay or flag, and then resumes normal
		/// playback.
		/// </summary>
		public void PlayNextQueue ()
		{

			if (queue.Count <= 0) {
				return;
			}
				
			AnimAction animAction = queue.Dequeue ();


			animAction.Action.Invoke ();
		
			PlayQueue ();
		}
	}

	public class AnimAction
	{
		private Action action;
		private float detail;
		private bool timeControl;

		public AnimAction (Action action, float detail, bool timeContral)
		{
			this.Action = action;
			this.Detail = detail;
			this.TimeControl = timeContral;
		}

		public bool TimeControl {
			get {
				return timeControl;
			}
			set {
				timeControl = value;
			}
		}

		public float Detail {
			get {
				return detail;
			}
			set {
				detail = value;
			}
		}

		public Action Action {
			get {
				return action;
			}
			set {
				action = value;
			}
		}
	}

}
