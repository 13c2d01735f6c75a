// Stands in for uFrame.MVVM.Services.ViewService: the view model a view holds, fetched or made on demand, the view bound to it.
using uFrame.Kernel;

namespace uFrame.MVVM.Services
{
    public class ViewService : SystemServiceMonoBehavior
    {
        public static ViewModel FetchViewModel(ViewBase view)
        {
            var model = view == null ? null : view.FetchViewModel();
            if (model != null && !view.IsBound) view.SetupBindings();
            return model;
        }
    }
}
