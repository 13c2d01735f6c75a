/*
 * Shows a stage's video records as a grid of pooled item views inside a content panel, with a back
 * button and a localized stage name label. The collection hooks work together: the create hook
 * spawns an object from the "UIPool" pool and tracks it, the added hook places it in a four-column
 * grid by its view model's Index, and the removed hook returns it to the pool. Bind must run
 * before any item is created, because it is where the pool is looked up. Record count changes
 * resize the content panel so that every row fits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using System.Linq;
using System;
using UnityEngine.UI;
using I2.Loc;
using DarkTonic.MasterAudio;
using PathologicalGames;
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;
using Debug = UnityEngine.Debug;


namespace RenleDor.AEX
{
    public class VideoSubScreenView : VideoSubScreenViewBase
    {
        public GameObject RecordItemPrefab;
        public Transform RecordContent;
        public Button BackVideoButton;
        public Text NameText;
        SpawnPool spawnPool;
        Localize l;

        /// <summary>
        /// Spawned record objects currently in use; ActiveMinMap hides and reveals them through
        /// this list.
        /// </summary>
        List<GameObject> currentUseRecordItem = new List<GameObject>();
        public override ViewBase RecordCollectionItemCreateView(ViewModel viewModel) {
            // The pool can hand back an object it has used before, which is why the list is
            // checked for it before adding.
            Transform go  = spawnPool.Spawn(RecordItemPrefab);
            if (!currentUseRecordItem.Contains(go.gameObject))
            {
                currentUseRecordItem.Add(go.gameObject);
            }
            var view = go.gameObject.EnsureComponent<RecordItemView>();
            // Bindings left over from the object's previous use are disposed before the new view
            // model is attached.
            view.DisposeBindings();
            view.SetViewModelObjectSilently(viewModel);
            view.SetIdentifierSilently(view.Identifier);
            view.SetupBindings();

            return view;
        }

        public override void RecordCollectionItemAdded(ViewBase view) {
            
            view.transform.SetParent(RecordContent);
            view.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
            view.rectTransform().anchoredPosition3D = Vector3.zero;
            RecordItemViewModel viewModel = view.GetViewModel<RecordItemViewModel>();
            // For example, Index 5 gives column 5%4=1 and row 5/4=1, so the position is (15+230,
            // -20-265) = (245, -285).
            view.rectTransform().anchoredPosition = new Vector2(15+viewModel.Index%4*230,-20-265*(viewModel.Index/4));
        }

        public override void RecordCollectionItemRemoved(ViewBase view) {
            // Items that are inactive when removed are not despawned or taken off the tracking
            // list; only their bindings are disposed.
            if (view.gameObject.activeSelf)
            {
                spawnPool.Despawn(view.transform);
                if(currentUseRecordItem.Contains(view.gameObject))
                {
                    currentUseRecordItem.Remove(view.gameObject);
                }
            }

            view.DisposeBindings();
        }

        /// <summary>
        /// Called once the ViewModel has been set for this ViewBase
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // This method is where you can add event handlers for when properties change
            // BindingFactories are the recommended way to react to changes throughout the project
            // Removing a handler is as simple as subscribing but replacing += with -=
        }

        /// <summary>
        /// Used to attach events and perform other binding operations
        /// Called before BindingFactories and command bindings like BindCommand, and BindProperty
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The create hook spawns from this pool, so it has to be set before any item is
            // created.
            spawnPool = PoolManager.Pools[ "UIPool" ];
            this.BindButtonToCommand (BackVideoButton, VideoSubScreen.BackVideoScreenCmd); 
            // button bindings
            this.BindButtonToHandler(BackVideoButton,() =>
            {
                MasterAudio.PlaySound("SwitchButton");
            });
            
        }


        public override void StageNameChanged(string arg1) {
            base.StageNameChanged(arg1);
            if (NameText == null)
            {
                return;
            }
            // The Localize component is found or added only once, and its secondary term is set
            // only that first time.
            if (l == null)
            {
                l = NameText.GetComponent<Localize>();
                if (l == null)
                {
                    l = NameText.gameObject.AddComponent<Localize>();
                }
                l.SecondaryTerm = "LOC_FONT";
            }
            NameText.text = arg1;
        }

    public override void IsActiveChanged(bool arg1) {
            base.IsActiveChanged(arg1);
            if (arg1)
            {
            }
        }

        /// <summary>
        /// Hides every tracked item, waits 0.5 seconds, then shows the items one at a time at
        /// 0.05-second steps. If the screen becomes inactive partway, the items not yet shown stay
        /// hidden.
        /// </summary>
        public IEnumerator ActiveMinMap(bool active)
        {
            if (active)
            {
                for (int i = 0; i < currentUseRecordItem.Count; i++)
                {
                    currentUseRecordItem[i].SetActive(false);
                }
                yield return new WaitForSeconds(0.5f);
                for (int i = 0; i < currentUseRecordItem.Count; i++)
                {
                    if (VideoSubScreen.IsActive)
                    {
                        yield return new WaitForSeconds(0.05f);
                        currentUseRecordItem[i].SetActive(true);
                    }
                }
                    
            }
        }

        public override void ActiveMinMapCmdExecuted(ActiveMinMapCmdCommand command) {
            base.ActiveMinMapCmdExecuted(command);
            // Shows or hides the whole record panel according to the command's argument.
            RecordContent.gameObject.SetActive(command.Argument);
        }


        public void SetContent(int count)
        {
            // Count divided by four, plus one, gives the row count; for example 5 records give 2
            // rows and a height of 2*265+20 = 550.
            int num = count / 4 + 1;
            RecordContent.rectTransform().sizeDelta = new Vector2(RecordContent.rectTransform().sizeDelta.x,num*265+20);
        }

        public override void RecordCountChanged(int arg1) {
            SetContent(arg1);
        }
    }
}
