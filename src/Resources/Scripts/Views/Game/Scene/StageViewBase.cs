/*
 * A view base that adds nothing of its own: the identifier, the view model setup and the binding
 * each pass straight through to ViewBase.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;

    /// <summary>
    /// Base class for StageView    /// </summary>
    public class StageViewBase : ViewBase
    {

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
