namespace RenleDor.AEX
{
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public partial class ProhibitedZoneView : ProhibitedZoneViewBase
    {
        /// <summary>
        /// Every override only defers to the base, so ProhibitedZoneViewBase alone decides the
        /// behaviour.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }
        public override void AfterBind()
        {
            base.AfterBind();
        }
    }
}
