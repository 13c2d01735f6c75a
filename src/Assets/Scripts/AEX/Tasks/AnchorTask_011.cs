/*
 * Two-step tutorial task. Step 1 points at the prop image on the main screen with PropButton
 * enabled. Step 2 disables the center screen and, after 0.8 seconds, enables and points at one of
 * three CreateButtons, chosen by the first prop of SnailBubbleManager.Instance.LastItem. OutStep
 * restores the screens, CanBack and the finger for the step being left.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
    public class AnchorTask_task_011 : AnchorTaskBase
    {
        public AnchorTask_task_011( string task_id )
        {
            TaskId = task_id;
        }

        public override int GetMaxStep()
        {
            return 2;
        }

        public override void InStep( int step )
        {
            base.InStep( step );
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, InStep: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
			switch (step)
			{
				case 1:
				{
					TaskUIManager.Instance.EnableLevelSelectScreen (false);
					TaskUIManager.Instance.EnableMainScreen (false);
					TaskUIManager.Instance.MainScreen.PropButton.enabled = true;
					SetFingerPosition (TaskUIManager.Instance.MainScreen.GBProp.PropImage.transform.position, true);
				}
					break;
				case 2:
				{
					TaskUIManager.Instance.EnableCenterScreen (false);
					Observable.Timer (TimeSpan.FromSeconds (0.8)).Subscribe (_ => 
					{
						// The step check guards the button choice and the wait registration, but
						// the CanBack assignment after this block runs whenever the timer fires.
						if(this.CurrentStep == 2)
						{
							// Only the first entry of PropsList decides which button is used;
							// indexing an empty list throws inside the callback.
							PropsType firstProp = SnailBubbleManager.Instance.LastItem.PropsList [0];
							// MOVIE_TICKET maps to CompoundAItem, INFINITE_HEARTS to CompoundBItem
							// and EXPLORER_TOOLS to CompoundCItem; any other value enables no
							// button and leaves the finger where it was, yet the wait is still
							// registered.
							switch(firstProp)
							{
								case PropsType.MOVIE_TICKET:
								{
									TaskUIManager.Instance.CompoundAItem.CreateButton.enabled = true;
									SetFingerPosition (TaskUIManager.Instance.CompoundAItem.CreateButton.transform.position, true);
								}
									break;
								case PropsType.INFINITE_HEARTS:
								{
									TaskUIManager.Instance.CompoundBItem.CreateButton.enabled = true;
									SetFingerPosition (TaskUIManager.Instance.CompoundBItem.CreateButton.transform.position, true);
								}
									break;
								case PropsType.EXPLORER_TOOLS:
								{
									TaskUIManager.Instance.CompoundCItem.CreateButton.enabled = true;
									SetFingerPosition (TaskUIManager.Instance.CompoundCItem.CreateButton.transform.position, true);
								}
									break;
							}
							TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
						}
						CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel (typeof(CenterScreenViewModel)) as CenterScreenViewModel;
						centerScreen.CanBack = false;
					});
				}
					break;
			}
		}

		public override void OutStep( int step )
		{
			base.OutStep( step );
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, OutStep: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
			switch (step)
			{
				case 1:
				{
					TaskUIManager.Instance.EnableLevelSelectScreen (true);
					TaskUIManager.Instance.EnableMainScreen (true);
					AnchorTaskBase.UIFinger.SetActive (false);
				}
				break;
				case 2:
				{
					CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
					// CanBack is set to true whether or not the timer had already set it to false.
					centerScreen.CanBack = true;
					TaskUIManager.Instance.EnableCenterScreen (true);
					TaskUIManager.Instance.CancelWaitToQuitState ();
					AnchorTaskBase.UIFinger.SetActive (false);
				}
					break;
			}
		}

		public override void Skip()
		{
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, Skip: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
		}
    }
}
