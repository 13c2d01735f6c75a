/*
 * Handles game-flow events by forwarding commands to the current game view model, which it reaches
 * through the injected LevelManagerRoot. GameServiceBase.Setup subscribes each event type to a
 * virtual handler here, and each override calls the base handler before acting. The three BuyStep
 * handlers all read CurrentGame.LastPathObjectNeedPay. The resume and cancel handlers then set it
 * to null, so it must be assigned again before the next of those events. SetPropsWhenStartGame
 * also caches its values in PropA, PropB, PropC and SkillType.
 */
using UnityEngine;

namespace RenleDor.AEX
{
	public class GameService : GameServiceBase
	{
		/// <summary>
		/// Passed as the tag argument of the sylalia.C.print calls in this class.
		/// </summary>
		public const string LogTag = "GameService";

		/// <summary>
		/// Filled in by the uFrame injection attribute and never assigned in this class.
		/// </summary>
		[uFrame.IOC.Inject]
		public static GameService Instance;

		/// <summary>
		/// Resolved by the name "LevelManagerRoot"; every handler below reaches CurrentGame through
		/// this field.
		/// </summary>
		[uFrame.IOC.Inject("LevelManagerRoot")]
		public LevelManagerViewModel LevelManagerRoot;

		/// <summary>
		/// PropA, PropB, PropC and SkillType only change in SetPropsWhenStartGameHandler, which
		/// copies them from the event.
		/// </summary>
		public int PropA;
		public int PropB;
		public int PropC;
		public MainObjectSkillType SkillType;

		public override void RequestPauseGameCommandHandler(RequestPauseGameCommand data)
		{
			base.RequestPauseGameCommandHandler(data);
			LevelManagerRoot.CurrentGame.PauseGame.OnNext(new PauseGameCommand());
		}

		public override void RequestResumeGameCommandHandler(RequestResumeGameCommand data)
		{
			base.RequestResumeGameCommandHandler(data);
			LevelManagerRoot.CurrentGame.ResumeGame.OnNext(new ResumeGameCommand());
		}

		public override void RequestEndGameCommandHandler(RequestEndGameCommand data)
		{
			base.RequestEndGameCommandHandler(data);
			LevelManagerRoot.CurrentGame.EndGame.OnNext(new EndGameCommand());
			// Runs after the EndGame command has been pushed to the current game.
			EZReplayManager.Instance.stop();
		}

		public override void RequestPlaybackStartCommandHandler(RequestPlaybackStartCommand data)
		{
			base.RequestPlaybackStartCommandHandler(data);
			LevelManagerRoot.CurrentGame.PlaybackStart.OnNext(new PlaybackStartCommand());
		}

		public override void BuyStep_ResumeHandler(BuyStep_Resume data)
		{
			base.BuyStep_ResumeHandler(data);
			sylalia.C.print("BuyStep_ResumeHandler Called", LogTag, null, null, null, string.Empty);
			// The game is resumed before the purchased steps are added and the pending path object
			// is changed.
			LevelManagerRoot.CurrentGame.ExecuteResumeGame();
			LevelManagerRoot.CurrentGame.StopChangeStepText = true;
			// ExtraStep is added to both counters. For example, ExtraStep 5 with RemainExtraStep 0
			// and total_buy_step 3 gives 5 and 8.
			LevelManagerRoot.CurrentGame.RemainExtraStep += data.ExtraStep;
			LevelManagerRoot.CurrentGame.total_buy_step += data.ExtraStep;
			// Clears the step limit on the pending object before its physics is generated again.
			LevelManagerRoot.CurrentGame.LastPathObjectNeedPay.BeStepLimit = false;
			LevelManagerRoot.CurrentGame.LastPathObjectNeedPay.ExecuteGeneratePhysics();
			// A ForceCircle object ends the game through the long-tap path; any other object is
			// followed by a request for a new path object.
			if (LevelManagerRoot.CurrentGame.LastPathObjectNeedPay.ForceCircle)
			{
				LevelManagerRoot.CurrentGame.ExecuteGameEndLongTap();
			}
			else
			{
				LevelManagerRoot.CurrentGame.CreatePathObject.OnNext(new CreatePathObjectCommand());
			}
			// Cleared only after the branch above has read ForceCircle, so this line must stay
			// last among the uses of the object.
			LevelManagerRoot.CurrentGame.LastPathObjectNeedPay = null;
			SetLimitTrailRedCrossDisable();
		}

		/// <summary>
		/// Visits each direct child of the object named "PlayergenObjectsContainer" and turns off
		/// the Animator and SpriteRenderer of that child's "LimitTrailEndRedCross" object.
		/// </summary>
		public void SetLimitTrailRedCrossDisable()
		{
			Transform container = GameObject.Find("PlayergenObjectsContainer").transform;
			for (int i = 0; i < container.childCount; i++)
			{
				Transform child = container.GetChild(i);
				GameObject redCross = child.FindChild("LimitTrailEndRedCross").gameObject;
				redCross.GetComponent<Animator>().enabled = false;
				redCross.GetComponent<SpriteRenderer>().enabled = false;
			}
		}

		public override void BuyStep_GiveupHandler(BuyStep_Giveup data)
		{
			base.BuyStep_GiveupHandler(data);
			sylalia.C.print("BuyStep_GiveupHandler Called", LogTag, null, null, null, string.Empty);
			// Giving up goes straight to ExecuteLoseGame and leaves LastPathObjectNeedPay as it
			// is.
			LevelManagerRoot.CurrentGame.ExecuteLoseGame();
		}

		public override void BuyStep_CancelHandler(BuyStep_Cancel data)
		{
			base.BuyStep_CancelHandler(data);
			LevelManagerRoot.CurrentGame.ExecuteResumeGame();
			// Unlike resume, cancel aborts the pending design and does not change any step
			// counter; the ForceCircle branch after it is the same.
			LevelManagerRoot.CurrentGame.LastPathObjectNeedPay.ExecuteAbortDesign();
			if (LevelManagerRoot.CurrentGame.LastPathObjectNeedPay.ForceCircle)
			{
				LevelManagerRoot.CurrentGame.ExecuteGameEndLongTap();
			}
			else
			{
				LevelManagerRoot.CurrentGame.CreatePathObject.OnNext(new CreatePathObjectCommand());
			}
			LevelManagerRoot.CurrentGame.LastPathObjectNeedPay = null;
		}

		public override void SetPropsWhenStartGameHandler(SetPropsWhenStartGame data)
		{
			base.SetPropsWhenStartGameHandler(data);
			PropA = data.PropA;
			PropB = data.PropB;
			PropC = data.PropC;
			SkillType = data.SkillType;
			// The props are stored even when no game is running; mechanism initialisation needs
			// both CurrentGame and its Mechanism.
			if (LevelManagerRoot.CurrentGame != null && LevelManagerRoot.CurrentGame.Mechanism != null)
			{
				LevelManagerRoot.CurrentGame.Mechanism.ExecuteMechanism_Init();
			}
		}

		public override void MainObject_BlinkHighlightHandler(MainObject_BlinkHighlightCommand data)
		{
			base.MainObject_BlinkHighlightHandler(data);
			if (LevelManagerRoot.CurrentGame != null)
			{
				LevelManagerRoot.CurrentGame.MainObject.MainObject_BlinkHighlight.OnNext(new MainObject_BlinkHighlightCommand());
			}
		}
	}
}
