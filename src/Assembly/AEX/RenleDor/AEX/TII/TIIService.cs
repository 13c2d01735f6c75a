/*
 * A uFrame service that runs the TII flow and keeps the TIIRoot view model in step with it. It
 * listens for TII events and walks each section's nodes, as read from TIISettings. For the current
 * node it sets the view model's ids and state and raises its dialog, mask and demo commands.
 * Progress runs through GotoSection, ProcSuccess, ProcFail and EndSection. Success moves to the
 * recorded next node or finishes the section, and failure returns to the section's first node.
 * Done keys live in dynamicData. Keys set by the flow publish TII_UploadData, which writes them as
 * JSON into UserCommonInfo.TIIData, and the download handler reads them back. Setup must run
 * first, since it sets instance, loads the saved animation counts and subscribes every handler.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TIIService : SystemServiceMonoBehavior
    {
        // TII keys of the in-game operations, opened level by level.
        public const string user_can_draw_line = "user_can_draw_line";
        public const string user_can_make_custom = "user_can_make_custom";
        public const string user_can_longtap_circle = "user_can_longtap_circle";
        public const string user_can_make_rect = "user_can_make_rect";
        public const string user_can_cut = "user_can_cut";
        public const string user_can_del = "user_can_del";

        // TII keys of the menu parts shown once their section is done.
        public const string user_center_on = "user_center_on";
        public const string user_currency_panel_on = "user_currency_panel_on";
        public const string user_heart_panel_on = "user_heart_panel_on";
        public const string user_item_and_detail_on = "user_item_and_detail_on";
        public const string user_leaderboard_replay_button_on = "user_leaderboard_replay_button_on";
        public const string user_tutorial_collect_hand = "user_tutorial_collect_hand";

        /// <summary>
        /// ES2 file that holds tii_anim_passed_count. It is loaded in Setup and rewritten on each
        /// increment.
        /// </summary>
        private const string AnimPassedCountFile = "tii_anim_passed_count.txt";

        /// <summary>
        /// Assigned in Setup, so it is null before that runs.
        /// </summary>
        public static TIIService instance;

        // True while a TII stage is played on its own (not a level of the map).
        public static bool StandaloneMode;

        // True while the TII stage lets the player touch the collectables.
        public static bool CollectTouchEnable;

        [Inject("TIIRoot")]
        public TIIRootViewModel TIIRoot;

        // The TII keys of the user (done sections, opened operations), kept in UserCommonInfo.TIIData.
        public Dictionary<string, bool> dynamicData = new Dictionary<string, bool>();

        // How many times the player went through each in-level TII animation, by stage index.
        public List<int> tii_anim_passed_count;

        public event Action<string> On_TiiSectionBegin;
        public event Action<string> On_TiiSectionEnd;

        /// <summary>
        /// Stage index from the latest TII_AddStageAnim. It stays -1 until one arrives, and while
        /// it does AddTIIAnimPassedCount does nothing.
        /// </summary>
        private int currentAnimStageIdx = -1;

        public GameViewModel GameVM
        {
            get
            {
                return TIIRoot == null ? null : TIIRoot.Game;
            }
        }

        protected string CurrentTSNid
        {
            get
            {
                // The node being shown. Null or empty means no node is active, which several
                // handlers check before acting.
                return TIIRoot == null ? null : TIIRoot.tsn_id;
            }
        }

        public override void Setup()
        {
            base.Setup();
            instance = this;
            LoadAnimPassedCount();

            this.OnEvent<TII_TryStartTutorial>().Subscribe(TII_TryStartTutorialHandler);
            this.OnEvent<TII_TryStart_MainScreen>().Subscribe(TII_TryStart_MainScreenHandler);
            this.OnEvent<TII_GotoSection>().Subscribe(TII_GotoSectionHandler);
            this.OnEvent<TII_EndSection>().Subscribe(TII_EndSectionHandler);
            this.OnEvent<TII_ProcSuccess>().Subscribe(TII_ProcSuccessHandler);
            this.OnEvent<TII_ProcFail>().Subscribe(TII_ProcFailHandler);
            this.OnEvent<TII_SpecialCmdSuccess>().Subscribe(TII_SpecialCmdSuccessHandler);
            this.OnEvent<TII_SpecialCmdFail>().Subscribe(TII_SpecialCmdFailHandler);
            this.OnEvent<TII_WinStage>().Subscribe(TII_WinStageHandler);
            this.OnEvent<TII_LoseStage>().Subscribe(TII_LoseStageHandler);
            this.OnEvent<TII_AddStageAnim>().Subscribe(TII_AddStageAnimHandler);
            this.OnEvent<TII_ClearStageAnim>().Subscribe(TII_ClearStageAnimHandler);
            this.OnEvent<TII_UploadData>().Subscribe(TII_UploadDataHandler);
            this.OnEvent<TII_DownloadData>().Subscribe(TII_DownloadDataHandler);
        }

        public bool DoesDDExistAndTrue(string key)
        {
            bool value;
            // A missing key, a false value, a null key and a null dictionary all read as false.
            return dynamicData != null && key != null && dynamicData.TryGetValue(key, out value) && value;
        }

        public void SetKeyValue(string key, bool value)
        {
            if (dynamicData == null)
            {
                // A null dictionary is rebuilt before the write.
                dynamicData = new Dictionary<string, bool>();
            }
            dynamicData[key] = value;
        }

        // The section key of a node id: "ts1ex-6.selectfinger" belongs to "ts1ex".
        public static string SectionKeyOf(string tsn_id)
        {
            // A null or empty id comes back as it is, and an id without a dash is its own section
            // key.
            if (string.IsNullOrEmpty(tsn_id))
            {
                return tsn_id;
            }
            // Only the first dash counts, so "a-b-c" gives "a".
            int dash = tsn_id.IndexOf('-');
            return dash < 0 ? tsn_id : tsn_id.Substring(0, dash);
        }

        public void AddTIIAnimPassedCount()
        {
            // Nothing is counted before a stage index is known.
            if (currentAnimStageIdx < 0)
            {
                return;
            }
            if (tii_anim_passed_count == null)
            {
                tii_anim_passed_count = new List<int>();
            }
            // Pads with zeros so the list can be indexed by stage. For index 3 on an empty list,
            // four zeros are added and entry 3 becomes 1.
            while (tii_anim_passed_count.Count <= currentAnimStageIdx)
            {
                tii_anim_passed_count.Add(0);
            }
            tii_anim_passed_count[currentAnimStageIdx]++;
            // Saved on every increment, so the counts persist between runs.
            ES2.Save(tii_anim_passed_count, AnimPassedCountFile);
        }

        public void CancelTIIAnimBlackMask()
        {
            if (TIIRoot != null)
            {
                // Sender must be TIIRoot, because the controller's handler casts Sender to find
                // the view model.
                TIIRoot.TIIClearBlackMask.OnNext(new TIIClearBlackMaskCommand() { Sender = TIIRoot });
            }
        }

        public virtual void TII_TryStartTutorialHandler(TII_TryStartTutorial data)
        {
            if (string.IsNullOrEmpty(data.key))
            {
                return;
            }
            // Unless forced, a section already marked done is not replayed. The node id is reduced
            // to its section key before the check.
            if (!data.force && DoesDDExistAndTrue(SectionKeyOf(data.key)))
            {
                return;
            }
            GotoSection(data.key);
        }

        // Starts the first section of the menus whose level is reached and that the user has not done yet.
        public virtual void TII_TryStart_MainScreenHandler(TII_TryStart_MainScreen data)
        {
            // Does nothing while a node is active or while user data is not loaded.
            if (!string.IsNullOrEmpty(CurrentTSNid) || DataService.instance == null || DataService.instance.UserCommonInfo == null)
            {
                return;
            }
            int currentStageId = DataService.instance.UserCommonInfo.pCurrentStageId;
            foreach (var limit in TIISettings.Instance.level_limit)
            {
                // Keys starting with "user_" are skipped, as are keys already true in dynamicData.
                if (limit.Key.StartsWith("user_") || DoesDDExistAndTrue(limit.Key))
                {
                    continue;
                }
                // The first remaining entry whose level is reached starts, in the dictionary's
                // enumeration order, and the rest wait for a later call.
                if (currentStageId >= limit.Value)
                {
                    GotoSection(limit.Key);
                    break;
                }
            }
        }

        public virtual void TII_GotoSectionHandler(TII_GotoSection data)
        {
            GotoSection(data.id);
        }

        public virtual void TII_EndSectionHandler(TII_EndSection data)
        {
            // An explicit end counts as finished, so the section is marked done and uploaded.
            EndSection(true);
        }

        public virtual void TII_ProcSuccessHandler(TII_ProcSuccess data)
        {
            ProcSuccess();
        }

        public virtual void TII_ProcFailHandler(TII_ProcFail data)
        {
            ProcFail();
        }

        public virtual void TII_SpecialCmdSuccessHandler(TII_SpecialCmdSuccess data)
        {
            // Only a special-command result for the node now shown advances the flow, so results
            // for any other node are ignored.
            if (!string.IsNullOrEmpty(data.tsn_id) && data.tsn_id == CurrentTSNid)
            {
                ProcSuccess();
            }
        }

        public virtual void TII_SpecialCmdFailHandler(TII_SpecialCmdFail data)
        {
            if (!string.IsNullOrEmpty(data.tsn_id) && data.tsn_id == CurrentTSNid)
            {
                ProcFail();
            }
        }

        public virtual void TII_WinStageHandler(TII_WinStage data)
        {
            // Stage wins and losses only affect the flow while a TII stage is played standalone.
            if (!StandaloneMode || TIIRoot == null)
            {
                return;
            }
            // The stage is cleared before ProcSuccess moves on.
            TIIRoot.TIIClearStage.OnNext(new TIIClearStageCommand() { Sender = TIIRoot });
            ProcSuccess();
        }

        public virtual void TII_LoseStageHandler(TII_LoseStage data)
        {
            if (!StandaloneMode || TIIRoot == null)
            {
                return;
            }
            // The failed state is set first. ProcFail may then replace it when it jumps back to
            // the first node.
            TIIRoot.TiiStatusProperty.SetState(TIIRoot.TiiStatusProperty.TiiFailedCompleted);
            ProcFail();
        }

        public virtual void TII_AddStageAnimHandler(TII_AddStageAnim data)
        {
            // The index is stored even without a view model, so the passed count still works.
            currentAnimStageIdx = data.stage_idx;
            if (TIIRoot == null)
            {
                return;
            }
            // Entering TiiStageStart lets the clear handler know it may return to standby.
            TIIRoot.TiiStatusProperty.SetState(TIIRoot.TiiStatusProperty.TiiStageStart);
            TIIRoot.TIIAddBlackMask.OnNext(new TIIAddBlackMaskCommand() { Sender = TIIRoot });
            TIIRoot.TiiAddDemo.OnNext(new TiiAddDemoCommand() { Sender = TIIRoot });
        }

        public virtual void TII_ClearStageAnimHandler(TII_ClearStageAnim data)
        {
            if (TIIRoot == null)
            {
                return;
            }
            TIIRoot.TiiClearDemo.OnNext(new TiiClearDemoCommand() { Sender = TIIRoot });
            TIIRoot.TIIClearBlackMask.OnNext(new TIIClearBlackMaskCommand() { Sender = TIIRoot });
            // Standby is restored only if the state is still TiiStageStart, so a state set in the
            // meantime is kept.
            if (TIIRoot.TiiStatus is TiiStageStart)
            {
                TIIRoot.TiiStatusProperty.SetState(TIIRoot.TiiStatusProperty.TiiStandby);
            }
        }

        // Keeps the TII keys in the user's common info, sent to PlayFab with the next user data upload (at once if asked).
        public virtual void TII_UploadDataHandler(TII_UploadData data)
        {
            if (DataService.instance == null || DataService.instance.UserCommonInfo == null)
            {
                return;
            }
            // A null dictionary is stored as an empty JSON object.
            DataService.instance.UserCommonInfo.TIIData = JsonConvert.SerializeObject(dynamicData ?? new Dictionary<string, bool>());
            if (data.UploadImmediately)
            {
                // D_Save is published only when UploadImmediately is set.
                Publish(new D_Save());
            }
        }

        public virtual void TII_DownloadDataHandler(TII_DownloadData data)
        {
            Dictionary<string, bool> downloaded = null;
            if (DataService.instance != null && DataService.instance.UserCommonInfo != null
                && !string.IsNullOrEmpty(DataService.instance.UserCommonInfo.TIIData))
            {
                try
                {
                    downloaded = JsonConvert.DeserializeObject<Dictionary<string, bool>>(DataService.instance.UserCommonInfo.TIIData);
                }
                catch (JsonException e)
                {
                    // Unreadable JSON is logged and treated as no data.
                    Debug.LogWarning("TII data can not be read: " + e.Message);
                }
            }
            // dynamicData is replaced entirely, not merged, and is never null after this.
            dynamicData = downloaded ?? new Dictionary<string, bool>();
        }

        // A node, or a section's key for its first node (TIISettings.sections): the node after it comes next, a failure
        // starts its section again; the key it opens is set as it begins.
        protected void GotoSection(string tsn_id)
        {
            List<TIISettings.Node> nodes;
            if (TIISettings.Instance.sections.TryGetValue(tsn_id, out nodes))
            {
                // A section key is redirected to its section's first node, so a section's key
                // alone starts it from the beginning.
                tsn_id = nodes[0].id;
            }
            else if (!TIISettings.Instance.sections.TryGetValue(SectionKeyOf(tsn_id), out nodes))
            {
                // Otherwise the id is treated as a node of the section named by SectionKeyOf. An
                // unknown section gives an empty list.
                nodes = new List<TIISettings.Node>();
            }
            int at = nodes.FindIndex(n => n.id == tsn_id);
            // An id not found in the list gives at = -1 and a blank node. No key is then set, and
            // there is neither a next nor a rollback node.
            TIISettings.Node node = at < 0 ? new TIISettings.Node() : nodes[at];
            if (!string.IsNullOrEmpty(CurrentTSNid) && CurrentTSNid != tsn_id)
            {
                // Moving to a different node first ends the current one unfinished, clearing its
                // dialog and mask. Re-entering the same node skips this step.
                EndSection(false);
            }
            if (!string.IsNullOrEmpty(node.key))
            {
                // The node's key is set as the node begins, before the player has done anything
                // there.
                SetKeyValue(node.key, true);
                Publish(new TII_UploadData());
            }
            if (TIIRoot != null)
            {
                TIIRoot.tsn_id = tsn_id;
                // With nodes A, B, C and tsn_id B, at is 1, next is C and rollback is A. At C the
                // next node is null, so success ends the section. At A the rollback is null, so
                // failure only sets the failed state.
                TIIRoot.NextTSNid = at >= 0 && at + 1 < nodes.Count ? nodes[at + 1].id : null;
                TIIRoot.RollbackTSNid = at > 0 ? nodes[0].id : null;
                // Special nodes wait for a game command, reported through TII_SpecialCmdSuccess or
                // TII_SpecialCmdFail, rather than a tap.
                TIIRoot.TiiStatusProperty.SetState(node.special ? (Invert.StateMachine.State)TIIRoot.TiiStatusProperty.TiiSpecialCmdWait : TIIRoot.TiiStatusProperty.TiiTapNextWait);
                TIIRoot.TIIAddDialogBox.OnNext(new TIIAddDialogBoxCommand() { Sender = TIIRoot });
            }
            if (On_TiiSectionBegin != null)
            {
                // Listeners get the node id, not the section key.
                On_TiiSectionBegin(tsn_id);
            }
        }

        // Leaves the current node; a finished section is kept as done and uploaded.
        protected void EndSection(bool finished)
        {
            // Read before tsn_id is cleared below, so the done key and the end event use the node
            // that was shown.
            string tsn_id = CurrentTSNid;
            if (TIIRoot != null)
            {
                TIIRoot.TIIClearDialogBox.OnNext(new TIIClearDialogBoxCommand() { Sender = TIIRoot });
                TIIRoot.TIIClearBlackMask.OnNext(new TIIClearBlackMaskCommand() { Sender = TIIRoot });
                TIIRoot.tsn_id = null;
                // TiiCompleted on a finish, TiiStandby when the node is left for another one.
                TIIRoot.TiiStatusProperty.SetState(finished ? (Invert.StateMachine.State)TIIRoot.TiiStatusProperty.TiiCompleted : TIIRoot.TiiStatusProperty.TiiStandby);
            }
            if (finished && !string.IsNullOrEmpty(tsn_id))
            {
                // The whole section is marked done, so TII_TryStartTutorial will not start it
                // again unless forced.
                SetKeyValue(SectionKeyOf(tsn_id), true);
                Publish(new TII_UploadData());
            }
            if (On_TiiSectionEnd != null && !string.IsNullOrEmpty(tsn_id))
            {
                On_TiiSectionEnd(tsn_id);
            }
        }

        protected void ProcSuccess()
        {
            string next = TIIRoot == null ? null : TIIRoot.NextTSNid;
            if (!string.IsNullOrEmpty(next))
            {
                // Going to the next node through GotoSection ends the current one unfinished
                // first.
                GotoSection(next);
            }
            else if (!string.IsNullOrEmpty(CurrentTSNid))
            {
                // With no next node the section is finished. With no current node nothing happens.
                EndSection(true);
            }
        }

        protected void ProcFail()
        {
            string rollback = TIIRoot == null ? null : TIIRoot.RollbackTSNid;
            if (!string.IsNullOrEmpty(rollback))
            {
                // Failure restarts the section from its first node.
                GotoSection(rollback);
            }
            else if (TIIRoot != null && !string.IsNullOrEmpty(CurrentTSNid))
            {
                // On a section's first node, where there is no rollback, failure only sets the
                // failed state.
                TIIRoot.TiiStatusProperty.SetState(TIIRoot.TiiStatusProperty.TiiFailedCompleted);
            }
        }

        private void LoadAnimPassedCount()
        {
            // Without the file the list starts empty, so every count begins at zero.
            if (ES2.Exists(AnimPassedCountFile))
            {
                tii_anim_passed_count = ES2.LoadList<int>(AnimPassedCountFile);
            }
            else
            {
                tii_anim_passed_count = new List<int>();
            }
        }
    }
}
