/*
 * Drives a single level button on the level-select map from its bound view-model properties.
 * AfterBind looks up the button, number label, gift icons and star image, and resets the rotation
 * of the whole subtree. It then wires the click to select the level and pushes the current
 * property values through the Changed handlers. Those handlers do the rest. Level status sets the
 * button's sprites and whether it can be clicked, star count sets the star image, and level id
 * sets the label and the button's spot on the map. Box state and box-level flag set the gift icon
 * and the button's size.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using I2.Loc;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;
using RenleDor.AEX;


namespace RenleDor.AEX
{
    public class LevelEntryView : LevelEntryViewBase
    {

        public Button levelEntryButton = null;
        public Text NoText;
        public Sprite NoGC_Normal;
        public Sprite NoGC_pressed;
        public Sprite GC_Normal;
        public Sprite GC_pressed;
        public Sprite disable;
        public Sprite Blue_Normal;
        public Sprite Blue_Pressed;


		public Transform Parent;
        public GameObject Image_GiftLogo_Grey;
        public GameObject Image_GiftLogo_Yellow;
        public Image StarsImage;

        public List<Transform> Nodes;


		public override void IniitLevelEntryExecuted(IniitLevelEntryCommand command)
        {
            // Names the GameObject after its stage id, so entries can be found by stage in the
            // hierarchy.
            this.gameObject.name = LevelEntry.StageInfo.StageId;
        }
       
		protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

		public override void Bind()
        {
            base.Bind();
        }

		/// <summary>
		/// Sets the world rotation to identity for this transform and, recursively, for every
		/// descendant, so icons stay upright even under a rotated parent.
		/// </summary>
		private void SetStarsRotation(Transform transform)
        {
            transform.rotation = Quaternion.Euler(Vector3.zero);
            if (transform.childCount > 0)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    SetStarsRotation(transform.GetChild(i));
                }
                
            }
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // The Changed handlers below check levelEntryButton for null, so nothing they set
            // takes effect until these lookups have run.
            levelEntryButton = base.transform.FindChild("Button").GetComponent<Button>();
            NoText = base.transform.FindChild("Text").GetComponent<Text>();
            Image_GiftLogo_Grey = levelEntryButton.transform.FindChild("Image_GiftLogo_Grey").gameObject;
            Image_GiftLogo_Yellow = levelEntryButton.transform.FindChild("Image_GiftLogo_Yellow").gameObject;

			SetStarsRotation(this.transform);
			 StarsImage = base.transform.FindChild("StarsImage").GetComponent<Image>();
            

            this.BindButtonToHandler(levelEntryButton, () =>
            {
                // Only the first stage publishes two tutorial step completions, and it does so
                // before the selection command.
                if (this.LevelEntry.StageInfo.StageId == "level_001")
                {
                    TII_SpecialCmdSuccess specialCmd = new TII_SpecialCmdSuccess();
                    specialCmd.tsn_id = "ts1ex-6.selectfinger";
                    Publish(specialCmd);
                    specialCmd = new TII_SpecialCmdSuccess();
                    specialCmd.tsn_id = "t3.ts1-1.selectfinger";
                    Publish(specialCmd);
                }
                this.ExecuteSelectLevel(this.LevelEntry.StageInfo);
                MasterAudio.PlaySound("NormalButton");
            });
            InitLevelEntryView();
        }

        /// <summary>
        /// Writes each property back to itself. AfterBind calls this only after the button, text
        /// and star image are found, since the Changed handlers these writes can reach use those
        /// references.
        /// </summary>
        private void InitLevelEntryView()
        {
            this.LevelEntry.LevelStatus = this.LevelEntry.LevelStatus;
            this.LevelEntry.StarCount = this.LevelEntry.StarCount;
            this.LevelEntry.LevelID = this.LevelEntry.LevelID;
            this.LevelEntry.IsBoxLevel = LevelEntry.IsBoxLevel;
            this.LevelEntry.BoxState = this.LevelEntry.BoxState;
        }
		
		public override void LevelStatusChanged(int arg1)
        {
            
            if (levelEntryButton != null)
            {
                SpriteState state;
                // Status 0 shows a disabled button with no stars. Status 1 is clickable without
                // stars, 2 is clickable with stars, 3 uses the GC sprites and 4 the blue ones. Any
                // other value leaves the button unchanged.
                switch (arg1)
                {
                    case 0:
                        state = new SpriteState();
                        state.pressedSprite = NoGC_pressed;
                        levelEntryButton.image.sprite = NoGC_Normal;
						state.disabledSprite = disable;
                        levelEntryButton.spriteState = state;
                        levelEntryButton.interactable = false;
                        // Stars are hidden by a zero scale here, apart from SetActive in
                        // SetStarsImageSprite, so both must allow it for the stars to show.
                        StarsImage.transform.localScale = Vector3.zero;
                        break;
                    case 1:
                        state = new SpriteState();
                        state.pressedSprite = NoGC_pressed;
                        levelEntryButton.image.sprite = NoGC_Normal;
						state.disabledSprite = disable;
                        levelEntryButton.spriteState = state;
                        levelEntryButton.interactable = true;
                        StarsImage.transform.localScale = Vector3.zero;
                        break;
                    case 2:
                        state = new SpriteState();
                        state.pressedSprite = NoGC_pressed;
                        levelEntryButton.image.sprite = NoGC_Normal;
						state.disabledSprite = disable;
                        levelEntryButton.spriteState = state;
                        levelEntryButton.interactable = true;
                        StarsImage.transform.localScale = Vector3.one;
                       
                        break;
                    case 3:
                        state = new SpriteState();
                        state.pressedSprite = GC_pressed;
                        levelEntryButton.image.sprite = GC_Normal;
                        // A fresh SpriteState with no disabledSprite is used, so in states 3 and 4
                        // the button has no disabled sprite.
                        levelEntryButton.spriteState = state;
                        levelEntryButton.interactable = true;
                        StarsImage.transform.localScale = Vector3.zero;
                        break;
                    case 4:
                        state = new SpriteState();
                        state.pressedSprite = Blue_Pressed;
                        levelEntryButton.image.sprite = Blue_Normal;
                        levelEntryButton.spriteState = state;
                        levelEntryButton.interactable = true;
                        StarsImage.transform.localScale = Vector3.zero;
                        break;
                }
            }

			
        }

        private void SetStarsImageSprite(int count)
        {
            if (StarsImage == null) return;
            // A count of 0 hides the image. Counts above 5 keep it visible with whatever sprite it
            // had before.
            if (count == 0 )
            {
                StarsImage.gameObject.SetActive(false);
            }else
            {
                StarsImage.gameObject.SetActive(true);
            }
            if (StarsImage != null)
            {
                switch (count)
                {
                    case 1:
                        StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-MapStar_Big", typeof(Sprite), "Artworks") as Sprite;
                        break;
                    case 2:
                        StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages","General-RateStarMap-Star_2",typeof (Sprite),"Artworks") as Sprite;
                        break;
                    case 3:
                        StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateStarMap-Star_3", typeof(Sprite), "Artworks") as Sprite;
                        break;
                    case 4:
                            StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateStarMap-Star_4", typeof(Sprite), "Artworks") as Sprite;
                        break;
                    case 5:
                        StarsImage.sprite =  AssetBundleManager.GetAssetByType("guiimages", "General-RateStarMap-Star_5", typeof(Sprite), "Artworks") as Sprite;
                        break;
					
                }
                // Resizes the image to the chosen sprite's own pixel size, since the star sprites
                // for 1 to 5 differ in size.
                StarsImage.SetNativeSize();
            }
        }
		
		public override void StarCountChanged(int arg1)
        {
            SetStarsImageSprite(arg1);
        }

        public override void LevelIDChanged(int arg1)
        {
            if (NoText != null)
            {
                // The label is one-based: LevelID 0 shows "1".
                NoText.text = ((arg1) + 1) + string.Empty;
            }

            // Only an index that has a matching node is placed; otherwise the entry keeps its
            // current parent and position.
            if (Nodes != null && LevelEntry.StageInfoIndex < Nodes.Count && LevelEntry.StageInfoIndex >= 0)
            {
                transform.SetParent(Parent);
                transform.localScale = Vector3.one;
                var re = base.transform.rectTransform();
                
                    // Each block of 30 levels is shifted right by one map image width: index 45
                    // gives 45 / 30 = 1, so the entry is offset by one
                    // LevelSelectScreenView.ImagePosition from node 45.
                    re.localPosition = Nodes[LevelEntry.StageInfoIndex].transform.localPosition + new Vector3((LevelEntry.StageInfoIndex / 30) * LevelSelectScreenView.ImagePosition, 0,0);
            }
        }

        public override void PlayEffectExecuted(PlayEffectCommand command)
        {
            // Turning the Animator on starts whatever default animation the entry's controller
            // holds.
            base.transform.GetComponent<Animator>().enabled = true;
        }


        public override void BoxStateChanged(LevelEntryBoxState arg1)
        {
            if (levelEntryButton != null)
            {
                switch (arg1)
                {
                    case LevelEntryBoxState.Yellow:
                        // The gift icons are shown and hidden by scale rather than SetActive, so a
                        // value of Vector3.zero hides one.
                        Image_GiftLogo_Grey.transform.localScale = Vector3.zero;
                        Image_GiftLogo_Yellow.transform.localScale = Vector3.one;
                        break;
                    case LevelEntryBoxState.Gray:
                        Image_GiftLogo_Grey.transform.localScale = Vector3.one;
                        Image_GiftLogo_Yellow.transform.localScale = Vector3.zero;
                        break;
                    case LevelEntryBoxState.None:
                        Image_GiftLogo_Grey.transform.localScale = Vector3.zero;
                        Image_GiftLogo_Yellow.transform.localScale = Vector3.zero;
                        break;
                }
            }
        }

        public override void IsBoxLevelChanged(bool arg1)
        {
            if (levelEntryButton != null)
            {
                // Box levels get a button 1.3 times larger, so the number label is moved down from
                // -37 to -56 to stay clear of it.
                levelEntryButton.transform.localScale = new Vector3(arg1 ? 1.3f : 1f, arg1 ? 1.3f : 1f, 1);
                NoText.transform.rectTransform().anchoredPosition3D = new Vector3(0, arg1 ? -56 : -37, 0);
            }
        }



    }

}
