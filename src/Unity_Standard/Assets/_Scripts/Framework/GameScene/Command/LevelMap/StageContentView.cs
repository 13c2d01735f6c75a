/*
 * Lays out a stage's level entries on a map. After binding, it sends LoadStageLevels. Each entry
 * added to the LevelEntrys collection gets a view created from the "MapItem1" asset in the
 * "guicanvas" bundle, and that view is then placed in the first free slot among the children of
 * the "Nodes" transform. The slot array is filled on the first add, and a slot counts as free
 * while it has no children, so entries take slots in child order.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace RenleDor.AEX
{
    public class StageContentView : StageContentViewBase
    {
        public UnityEngine.GameObject[] Nodes;

        protected override void InitializeViewModel(ViewModel model)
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
            // Sends the load command once the base bindings have been set up.
            StageContent.LoadStageLevels.OnNext(new LoadStageLevelsCommand());
        }

        public override ViewBase LevelEntrysCreateView(ViewModel viewModel)
        {
            LevelEntryViewModel _viewModel = viewModel as LevelEntryViewModel;

            // The prefab comes from the "default" variant of the "guicanvas" bundle, and each
            // entry gets its own instance.
            GameObject tempinst = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "MapItem1", typeof(GameObject), "default");

            GameObject go = GameObject.Instantiate(tempinst);
            // Adds a LevelEntryView to the instance when the prefab does not already carry one.
            LevelEntryView _viewBase = ViewBindings.EnsureComponent<LevelEntryView>(go);
            // The view model is attached silently first, and the bindings are then set up
            // explicitly on the next line.
            _viewBase.SetViewModelObjectSilently(viewModel);
            _viewBase.SetupBindings();
            return _viewBase;
        }

        public override void LevelEntrysAdded(ViewBase view)
        {
            if (Nodes == null) {

                // Slots are copied in child order into a 30-element array, and any element beyond
                // the child count stays null.
                Nodes = new UnityEngine.GameObject[30];
                Transform NodeParent = this.transform.FindChild("Nodes");
                // This runs only while Nodes is null, so slots added to "Nodes" after the first
                // entry are not picked up.
                for (int i = 0; i < NodeParent.childCount; i++) {
                     Nodes[i] = (NodeParent.GetChild(i).gameObject);
                }
            
            }

            // Null elements are skipped. For example, if children 0 and 1 already hold entries,
            // the third entry goes under child 2. If no slot is free, the view keeps its current
            // parent.
            foreach (var item in Nodes)
            {
                if (item != null) {
                    if (item.transform.childCount < 1)
                    {
                        view.transform.SetParent(item.transform);
                        // Resets the local transform so the entry sits at the slot's origin at
                        // unit scale.
                        view.transform.localPosition = Vector3.zero;
                        view.transform.localScale = Vector3.one;
                        break;
                    
                    }
                
                }
            
            }



        }

        public override void LevelEntrysRemoved(ViewBase view)
        {

        }
    }
}
