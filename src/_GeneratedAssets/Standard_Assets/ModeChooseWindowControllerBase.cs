/*
 * Connects each ModeChooseWindowViewModel to this controller. Initialize casts the view model, and
 * InitializeModeChooseWindow sets its EnterName and SignInWithFacebook signal actions to the
 * handlers and then adds it to the injected manager; DisposingViewModel removes it. The handlers
 * recover the view model from the command's Sender and call the virtual EnterName or
 * SignInWithFacebook. Both are empty here, and a subclass overrides them.
 */
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ModeChooseWindowControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _ModeChooseWindowViewModelManager;

        [uFrame.IOC.Inject("ModeChooseWindow")]
        public IViewModelManager ModeChooseWindowViewModelManager
        {
            get
            {
                return this._ModeChooseWindowViewModelManager;
            }
            set
            {
                this._ModeChooseWindowViewModelManager = value;
            }
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeModeChooseWindow(((ModeChooseWindowViewModel)(viewModel)));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ModeChooseWindowViewModel(this.EventAggregator);
        }

        public virtual void InitializeModeChooseWindow(ModeChooseWindowViewModel viewModel)
        {
            viewModel.EnterName.Action = this.EnterNameHandler;
            viewModel.SignInWithFacebook.Action = this.SignInWithFacebookHandler;
            // Registration follows the action assignments, so a view model in the manager already
            // has its handlers attached.
            this.ModeChooseWindowViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ModeChooseWindowViewModelManager.Remove(viewModel);
        }

        public virtual void EnterName(ModeChooseWindowViewModel viewModel)
        {
        }

        public virtual void SignInWithFacebook(ModeChooseWindowViewModel viewModel)
        {
        }

        public virtual void EnterNameHandler(EnterNameCommand command)
        {
            // Because of the as cast, a Sender of another type becomes null, and that null is what
            // the override then receives.
            this.EnterName((command.Sender as ModeChooseWindowViewModel));
        }

        public virtual void SignInWithFacebookHandler(SignInWithFacebookCommand command)
        {
            this.SignInWithFacebook((command.Sender as ModeChooseWindowViewModel));
        }
    }
}
