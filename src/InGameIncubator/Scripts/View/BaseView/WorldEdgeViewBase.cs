namespace RenleDor.AEX
{
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public partial class WorldEdgeView : WorldEdgeViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
            // This fires on trigger exit, when a MainObjectView leaves this edge's collider. This
            // view's OutOf runs before the main object's handler.
            uFrame.MVVM.Bindings.ExtendedCollisionBinding.BindViewTrigger2DWith<MainObjectView>(this, uFrame.MVVM.Bindings.CollisionEventType.Exit, mainObjectView =>
            {
                ExecuteOutOf();
                mainObjectView.ExecuteOutOfWorldEdge();
            });
        }
    }
}
