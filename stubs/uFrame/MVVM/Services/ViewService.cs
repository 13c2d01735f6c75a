// Stands in for uFrame.MVVM.Services.ViewService: the view model a view holds, fetched or made on demand.
using uFrame.Kernel;

namespace uFrame.MVVM.Services
{
    public class ViewService : SystemServiceMonoBehavior
    {
        public static ViewModel FetchViewModel(ViewBase view)
        {
            return view == null ? null : view.FetchViewModel();
        }
    }
}
