using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class TIINicknamePanelView : TIINicknamePanelViewBase {

        public TIINicknamePanelView() {
        }

        /// <summary>
        /// This method will initialize the view model, this is done when
        /// the view is first loaded.
        /// </summary>
        /// <param name='model'>The model.</param>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// This method will bind the view to the view model, this is done when
        /// the view is loaded and after the view model is initialized.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
