/*
 * Handles each ActiveBlackBGCmd published on the event aggregator once Setup has subscribed. Each
 * command adds or removes its screen type, either at once or, for a positive DelayTime, when a
 * UniRx timer fires. After every change, BlackBGController.Active is set to whether any type is
 * still registered.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// The black background behind the popup screens: each screen registers itself while it is open
    /// (ActiveBlackBGCmd), and the background shows while any screen is registered.
    /// </summary>
    public class BlackBGService : SystemServiceMonoBehavior
    {
        /// <summary>
        /// Set in Setup, so it is null until then, and the instance set up last wins.
        /// </summary>
        public static BlackBGService Instance;

        private readonly List<Type> registScreens = new List<Type>();

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            this.OnEvent<ActiveBlackBGCmd>().Subscribe(ActiveBlackBGCmdHandler);
        }

        public virtual void ActiveBlackBGCmdHandler(ActiveBlackBGCmd data)
        {
            // A zero or negative delay applies at once; a delayed command applies when its timer
            // fires, after any commands handled in between.
            if (data.DelayTime > 0f)
            {
                Observable.Timer(TimeSpan.FromSeconds(data.DelayTime)).Subscribe(_ => SetRegist(data.ScreenType, data.IsActive));
            }
            else
            {
                SetRegist(data.ScreenType, data.IsActive);
            }
        }

        public bool HaveBlackBgRegistScreen()
        {
            return registScreens.Count > 0;
        }

        private void SetRegist(Type screenType, bool active)
        {
            if (screenType == null)
            {
                return;
            }
            if (active)
            {
                // Duplicate registrations are ignored, so a single unregister removes a screen
                // however many times it registered.
                if (!registScreens.Contains(screenType))
                {
                    registScreens.Add(screenType);
                }
            }
            else
            {
                registScreens.Remove(screenType);
            }

            // Without a controller the set still changes, and the next change pushes the state
            // once a controller exists.
            if (BlackBGController.Instance != null)
            {
                BlackBGController.Instance.Active = HaveBlackBgRegistScreen();
            }
        }
    }
}
