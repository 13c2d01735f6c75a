/*
 * Routes menu events to overridable methods: Setup subscribes each of twenty-eight event types to
 * a virtual handler, and every handler is empty here. An event therefore does nothing until a
 * subclass overrides its handler. Because the subscriptions bind to virtual methods, an override
 * takes effect with no new subscription.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class MenuServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            // Base setup runs first; the subscriptions are made only afterwards, so none of these
            // events reach a handler before Setup.
            base.Setup();
            OnEvent<RequestSetScreenFixedCommand>().Subscribe(RequestSetScreenFixedCommandHandler);
            // GetStageSkinScreenController publishes this with ScreenType set to the screen it
            // came over, and only when that type is not null.
            OnEvent<RequestMenuScreenCommand>().Subscribe(RequestMenuScreenCommandHandler);
            OnEvent<GameHudStarToWinCommand>().Subscribe(GameHudStarToWinCommandHandler);
            OnEvent<RequestCloseCommand>().Subscribe(RequestCloseCommandHandler);
            OnEvent<RequestCloseMenuScreenCommand>().Subscribe(RequestCloseMenuScreenCommandHandler);
            OnEvent<RequestLeaderBoardRightScreenCommand>().Subscribe(RequestLeaderBoardRightScreenCommandHandler);
            OnEvent<RequestPopupScreenCommand>().Subscribe(RequestPopupScreenCommandHandler);
            OnEvent<RefreshScreenCommand>().Subscribe(RefreshScreenCommandHandler);
            OnEvent<RequestSetMenuScreenCanReceiveCommand>().Subscribe(RequestSetMenuScreenCanReceiveCommandHandler);
            OnEvent<RequestShopScreenCommand>().Subscribe(RequestShopScreenCommandHandler);
            OnEvent<RequestCompleteUploadingRecordCommand>().Subscribe(RequestCompleteUploadingRecordCommandHandler);
            OnEvent<RequestStepScreenCommand>().Subscribe(RequestStepScreenCommandHandler);
            OnEvent<RequestCpCountChangeCommand>().Subscribe(RequestCpCountChangeCommandHandler);
            OnEvent<RequestSetGameHudPropCommand>().Subscribe(RequestSetGameHudPropCommandHandler);
            OnEvent<RequestCloseRecordScreenCommand>().Subscribe(RequestCloseRecordScreenCommandHandler);
            OnEvent<RequestRefreshAchievementHaveNewCommand>().Subscribe(RequestRefreshAchievementHaveNewCommandHandler);
            OnEvent<RefreshMainScreenCTypeCommand>().Subscribe(RefreshMainScreenCTypeCommandHandler);
            OnEvent<LevelUpCommand>().Subscribe(LevelUpCommandHandler);
            OnEvent<RequestResetMenuCommand>().Subscribe(RequestResetMenuCommandHandler);
            OnEvent<RequestOpenBuyTipScreenCommand>().Subscribe(RequestOpenBuyTipScreenCommandHandler);
            OnEvent<RequestBeganUploadingRecordCommand>().Subscribe(RequestBeganUploadingRecordCommandHandler);
            // Three handlers here end in Handler rather than CommandHandler; an override must use
            // those exact names.
            OnEvent<SetTiiTextCommand>().Subscribe(SetTiiTextHandler);
            OnEvent<ShowReplayButtonCommand>().Subscribe(ShowReplayButtonHandler);
            OnEvent<ShowTiiTextCommand>().Subscribe(ShowTiiTextHandler);
            OnEvent<TestButtonToggleCommand>().Subscribe(TestButtonToggleCommandHandler);
            OnEvent<ChangeCurrentLanguageCommand>().Subscribe(ChangeCurrentLanguageCommandHandler);
            OnEvent<RequestAddLoseTimeCommand>().Subscribe(RequestAddLoseTimeCommandHandler);
            // Adding an event takes one subscription here plus one empty virtual handler; each
            // pair is named after its event type.
            OnEvent<RequestCollectingGameTipCommand>().Subscribe(RequestCollectingGameTipCommandHandler);
        }

        /// <summary>
        /// Like every handler below, it is empty: the event is received and dropped unless
        /// overridden.
        /// </summary>
        public virtual void RequestSetScreenFixedCommandHandler(RequestSetScreenFixedCommand data) {
        }

        /// <summary>
        /// Receives the RequestMenuScreenCommand; ScreenType is the one field its shown publisher
        /// sets.
        /// </summary>
        public virtual void RequestMenuScreenCommandHandler(RequestMenuScreenCommand data) {
        }

        public virtual void GameHudStarToWinCommandHandler(GameHudStarToWinCommand data) {
        }

        public virtual void RequestCloseCommandHandler(RequestCloseCommand data) {
        }

        public virtual void RequestCloseMenuScreenCommandHandler(RequestCloseMenuScreenCommand data) {
        }

        public virtual void RequestLeaderBoardRightScreenCommandHandler(RequestLeaderBoardRightScreenCommand data) {
        }

        public virtual void RequestPopupScreenCommandHandler(RequestPopupScreenCommand data) {
        }

        public virtual void RefreshScreenCommandHandler(RefreshScreenCommand data) {
        }

        public virtual void RequestSetMenuScreenCanReceiveCommandHandler(RequestSetMenuScreenCanReceiveCommand data) {
        }

        public virtual void RequestShopScreenCommandHandler(RequestShopScreenCommand data) {
        }

        public virtual void RequestCompleteUploadingRecordCommandHandler(RequestCompleteUploadingRecordCommand data) {
        }

        public virtual void RequestStepScreenCommandHandler(RequestStepScreenCommand data) {
        }

        public virtual void RequestCpCountChangeCommandHandler(RequestCpCountChangeCommand data) {
        }

        public virtual void RequestSetGameHudPropCommandHandler(RequestSetGameHudPropCommand data) {
        }

        public virtual void RequestCloseRecordScreenCommandHandler(RequestCloseRecordScreenCommand data) {
        }

        public virtual void RequestRefreshAchievementHaveNewCommandHandler(RequestRefreshAchievementHaveNewCommand data) {
        }

        public virtual void RefreshMainScreenCTypeCommandHandler(RefreshMainScreenCTypeCommand data) {
        }

        public virtual void LevelUpCommandHandler(LevelUpCommand data) {
        }

        public virtual void RequestResetMenuCommandHandler(RequestResetMenuCommand data) {
        }

        public virtual void RequestOpenBuyTipScreenCommandHandler(RequestOpenBuyTipScreenCommand data) {
        }

        public virtual void RequestBeganUploadingRecordCommandHandler(RequestBeganUploadingRecordCommand data) {
        }

        public virtual void SetTiiTextHandler(SetTiiTextCommand data) {
        }

        public virtual void ShowReplayButtonHandler(ShowReplayButtonCommand data) {
        }

        public virtual void ShowTiiTextHandler(ShowTiiTextCommand data) {
        }

        public virtual void TestButtonToggleCommandHandler(TestButtonToggleCommand data) {
        }

        public virtual void ChangeCurrentLanguageCommandHandler(ChangeCurrentLanguageCommand data) {
        }

        public virtual void RequestAddLoseTimeCommandHandler(RequestAddLoseTimeCommand data) {
        }

        public virtual void RequestCollectingGameTipCommandHandler(RequestCollectingGameTipCommand data) {
        }
    }
}
