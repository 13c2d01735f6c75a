/*
 * Overrides the base controller's empty hooks with achievement behavior. Most hooks work the same
 * way: after the base hook, if the incoming command's key field (Json or AchievementID) is null, a
 * new command is built from the view model's current properties and published. A command that
 * already carries the field gets no further handling here. Achievement_GetItems instead queries
 * the injected AchievementService and logs the result, and Achievement_Upload publishes a new
 * upload command on every call.
 */
namespace RenleDor.AEX
{
    using Newtonsoft.Json;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;

    public class AchievementRootController : AchievementRootControllerBase
    {
        // Base Dependencies: AchievementRootViewModel
        [Inject]
        public AchievementService AchievementService;

        public override void InitializeAchievementRoot(AchievementRootViewModel viewModel)
        {
            base.InitializeAchievementRoot(viewModel);
        }

        public override void Achievement_StaticInfoLoadFromJson(AchievementRootViewModel viewModel, Achievement_StaticInfoLoadFromJsonCommand arg)
        {
            base.Achievement_StaticInfoLoadFromJson(viewModel, arg);

            var json = arg.Json;
            // A null Json is replaced by the view model's Json on a republished command; for
            // example, arg.Json == null with viewModel.Json set publishes a command carrying that
            // text.
            if (json == null)
            {
                var cmd = new Achievement_StaticInfoLoadFromJsonCommand();
                cmd.Json = viewModel.Json;
                Publish(cmd);
            }
        }

        public override void Achievement_DynamicInfoLoadfromJson(AchievementRootViewModel viewModel, Achievement_DynamicInfoLoadfromJsonCommand arg)
        {
            base.Achievement_DynamicInfoLoadfromJson(viewModel, arg);

            var json = arg.Json;
            if (json == null)
            {
                var cmd = new Achievement_DynamicInfoLoadfromJsonCommand();
                cmd.Json = viewModel.Json;
                Publish(cmd);
            }
        }
        
        public override void Achievement_GetItems(AchievementRootViewModel viewModel, Achievement_GetItemsCommand arg)
        {
            base.Achievement_GetItems(viewModel, arg);

            var achievementId = arg.AchievementID;
            // The lookup uses the view model's AchievementID; the result is only serialized with
            // indented formatting and written to the Unity log, not stored or returned.
            if (achievementId == null)
            {
                var result = AchievementService.GetAchievementItemGroupByID(viewModel.AchievementID);
                var str = JsonConvert.SerializeObject(result, Formatting.Indented);
                Debug.LogFormat("aig: {0}", str);
            }
        }
        
        public override void Achievement_Upload(AchievementRootViewModel viewModel, Achievement_UploadCommand arg)
        {
            base.Achievement_Upload(viewModel, arg);
            {
                var cmd = new Achievement_UploadCommand();
                Publish(cmd);
            }
        }

        public override void Achievement_SetValue(AchievementRootViewModel viewModel, Achievement_SetValueCommand arg)
        {
            base.Achievement_SetValue(viewModel, arg);

            var achievementId = arg.AchievementID;
            if (achievementId == null)
            {
                var cmd = new Achievement_SetValueCommand();
                cmd.AchievementID = viewModel.AchievementID;
                cmd.Value = viewModel.Value;
                // Fixed flags on the republished command; IsGetMax is never assigned and stays
                // false.
                cmd.IsIncrease = false;
                cmd.DoUpload = true;
                Publish(cmd);
            }
        }

        public override void Achievement_GetReward(AchievementRootViewModel viewModel, Achievement_GetRewardCommand arg)
        {
            base.Achievement_GetReward(viewModel, arg);

            var achievementId = arg.AchievementID;
            if (achievementId == null)
            {
                var cmd = new Achievement_GetRewardCommand();
                cmd.AchievementID = viewModel.AchievementID;
                cmd.DoUpload = true;
                Publish(cmd);
            }
        }

        public override void Achievement_OnNewItemCompleted(AchievementRootViewModel viewModel, Achievement_OnNewItemCompletedCommand arg)
        {
            // Nothing beyond the base hook, which is empty.
            base.Achievement_OnNewItemCompleted(viewModel, arg);
        }
    }
}
