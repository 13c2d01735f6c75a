// Stands in for uFrame.MVVM's view model managers: the live view models of one type, registered by that type's name.
using System.Collections;
using System.Collections.Generic;

namespace uFrame.MVVM
{
    public interface IViewModelManager : IEnumerable<ViewModel>
    {
        IEnumerable<ViewModel> ViewModels { get; }
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public class ViewModelManager<T> : IViewModelManager where T : ViewModel
    {
        readonly List<T> viewModels = new List<T>();

        public IEnumerable<ViewModel> ViewModels { get { return viewModels; } }

        public void Add(ViewModel viewModel)
        {
            var vm = viewModel as T;
            if (vm != null && !viewModels.Contains(vm)) viewModels.Add(vm);
        }

        public void Remove(ViewModel viewModel)
        {
            var vm = viewModel as T;
            if (vm != null) viewModels.Remove(vm);
        }

        public IEnumerator<ViewModel> GetEnumerator() { return ((IEnumerable<ViewModel>)viewModels.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
