namespace RenleDor.AEX
{
    public class RecordItemController : RecordItemControllerBase
    {
        public RecordItemController()
        {
        }

        // The gallery item shows the player's best run of its stage: the level, its likes and its time.
        public override void InitRecordItemCmd(RecordItemViewModel viewModel)
        {
            base.InitRecordItemCmd(viewModel);
            var best = viewModel.StageInfo.UserStatInfoList[0];
            viewModel.Praise = best.like;
            viewModel.Time = best.CurrentTime;
            viewModel.LevelName = string.Format("{0} {1}", I2.Loc.ScriptLocalization.Get("LOC_General_Level"), viewModel.StageInfo.LevelNumber);
        }

        // Clicked, it plays the player's own record of the stage, and the replay goes back to the gallery.
        public override void ClickRecordItemCmd(RecordItemViewModel viewModel)
        {
            base.ClickRecordItemCmd(viewModel);
            RecordUIManager.Instance.PlaySelfRecord(viewModel.StageInfo.StageId, typeof(LevelSelectScreenViewModel),
                typeof(CenterScreenViewModel), viewModel.StageInfo.UserStatInfoList[0]);
        }
    }
}
