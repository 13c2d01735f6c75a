/*
 * Drives the game HUD's time, target time and step counters from the game view model. The step
 * text always shows RemainStep plus RemainExtraStep. Updates are held back while
 * StopChangeStepText is true. Setting that flag starts a 1.1-second timer that runs on real time
 * rather than game time. When the timer fires, it clears the flag and refreshes the text.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM;


namespace RenleDor.AEX
{
    public class GameHudDataView : GameHudDataViewBase
    {
        public int ShowBuyStepButtonRemainStep = 3;
        public Text TimeInfoText;

        public Text TimeTotalInfoText;

        public Text StepInfoText;

        public Text ComboText;
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {          
            base.Bind();
        }

        /// <summary>
        /// Holds the pending unfreeze timer so that a new freeze can cancel it.
        /// </summary>
        System.IDisposable id;
        public override void AfterBind()
        {
            base.AfterBind();
            Game.StopChangeStepTextProperty.Subscribe(_ =>
            {
                if (Game.StopChangeStepText)
                {
                    if (id != null)
                    {
                        // Disposing the old timer restarts the 1.1-second wait from the latest
                        // freeze.
                        id.Dispose();
                    }
                     id = Observable.Timer(TimeSpan.FromSeconds(1.1), Scheduler.MainThreadIgnoreTimeScale).Subscribe(l =>
                    {
                        Game.StopChangeStepText = false;
                        SetStepInfoText();
                    });
                }
            });
        }


        public override void RemainStepChanged(int arg1)
        {
            base.RemainStepChanged(arg1);
            if (!Game.StopChangeStepText)
            {
                SetStepInfoText();
            }
        }


        public override void CurrentTimeChanged(int arg1)
        {
            // Seconds become mm:ss; for example, 125 gives "02:05".
            TimeInfoText.text = string.Format("{0:00}:{1:00}", arg1 / 60, arg1 % 60);
            if (Game != null && Game.StageInfo != null)
            {
                // The stage's AvgTime is shown in the same format and is skipped until the game
                // and stage info exist.
                TimeTotalInfoText.text = string.Format("{0:00}:{1:00}", Game.StageInfo.AvgTime / 60, Game.StageInfo.AvgTime % 60);
              }
        }


        public override void RemainExtraStepChanged(int arg1)
        {
            base.RemainExtraStepChanged(arg1);
            if (!Game.StopChangeStepText)
            {
                SetStepInfoText();
            }
        }

         public void SetStepInfoText()
        {
            // For example, 5 remaining plus 3 extra steps shows "8".
            int num = Game.RemainStep + Game.RemainExtraStep;
              StepInfoText.text = num.ToString();
        }



         public override void FeverLevelChanged(int arg1)
         {
         }
    }
}
