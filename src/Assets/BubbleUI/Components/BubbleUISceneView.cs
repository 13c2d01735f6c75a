/*
 * Drives a bubble popup panel from its view model. Property-change callbacks show the panel or
 * hide it behind an exit animation, resize the text box to fit the description, switch between
 * modal and prompt layouts, and rebuild the icon row from asset-bundle prefabs. Bind wires the
 * close and confirm buttons, hides the panel, and lays out the localized toggle label. Both
 * buttons report the "don't remind" toggle state to the bubble manager. OnLangeuageChanged runs
 * again each time the panel opens, so the label and the toggle position follow the current
 * language.
 */
using System;
using DarkTonic.MasterAudio;
using I2.Loc;
using RenleDor.AEX;
using PogoTools;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
	public class BubbleUISceneView : BubbleUISceneViewBase
	{
		public Transform IconContent;
		public GameObject ModalContent;
		public GameObject PromptContent;
		public Text DescribeText;
		public Button CloseButton;
		public Button ConfirmButton;
		public GameObject PanelContent;
		public RectTransform Content;
		public Toggle IgnoreToggle;
		public Text ToggleText;

		/// <summary>
		/// Opening refreshes the label, shows the panel and plays the open sound. Closing fires the
		/// Animator's IsOut trigger and waits half a second before deactivating the panel, so the
		/// exit animation has time to play.
		/// </summary>
		public override void IsActiveChanged(Boolean arg1)
		{
			if (arg1)
			{
				OnLangeuageChanged();
				PanelContent.SetActive(arg1);
				MasterAudio.PlaySound("lf_snail_voice_2");
			}
			else
			{
				PanelContent.GetComponent<Animator>().SetTrigger("IsOut");
				Observable.Timer(TimeSpan.FromSeconds(.5)).Subscribe(_ =>
				{
					// This is re-checked after the delay because the bubble may have been reopened
					// within the half second, and then the panel must stay visible.
					if (!BubbleUIScene.IsActive)
					{
						PanelContent.SetActive(false);
					}
				});
			}
			// Each opening starts with the toggle cleared, so a previous choice is not carried
			// into the next bubble.
			if (arg1)
			{
				IgnoreToggle.isOn = false;
			}
		}
		public override void DescribeChanged(String arg1)
		{
			DescribeText.text = arg1;
			// The box is 280 units tall and holds up to 130 units of text; any extra preferred
			// height is added on. A preferred height of 200 gives a delta of 70 and a box of 350,
			// while 130 or less keeps it at 280. Only the height changes; the width is kept.
			float height = 280;
			if (DescribeText.preferredHeight > 130)
			{
				float delta = DescribeText.preferredHeight - 130;
				height = height + delta;
			}
			Content.sizeDelta = new Vector2(Content.sizeDelta.x, height);
		}
		public override void HaveImageChanged(Boolean arg1)
		{
			IconContent.gameObject.SetActive(arg1);
		}
		public override void BubbleUITypeChanged(BubbleUIType arg1)
		{
			// Only Modal and Prompt change the layout; any other value leaves both containers as
			// they were.
			switch(arg1)
			{
				case BubbleUIType.Modal:
					PromptContent.SetActive(false);
					ModalContent.SetActive(true);
				break;
				case BubbleUIType.Prompt:
					PromptContent.SetActive(true);
					ModalContent.SetActive(false);
				break;
			}	
		}
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}
		public override void Bind()
		{
			base.Bind();
			// Each button disables itself for one second to absorb repeated clicks, then closes
			// the bubble and passes whether "don't remind" is checked.
			this.BindButtonToHandler(CloseButton, new Action(() =>
			{
				CloseButton.enabled = false;
				Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
				{
					CloseButton.enabled = true;
				});
				MasterAudio.PlaySound("CloseButton");
				Singleton<SnailBubbleManager>.Instance.CloseBubbleWithIgnore(IgnoreToggle.isOn);
			}));
			this.BindButtonToHandler(ConfirmButton, new Action(() =>
			{
				ConfirmButton.enabled = false;
				Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
				{
					ConfirmButton.enabled = true;
				});
				MasterAudio.PlaySound("NormalButton");
				Singleton<SnailBubbleManager>.Instance.CloseBubbleWithIgnore(IgnoreToggle.isOn);
				// Only Confirm also starts the anchor task after closing.
				BubbleUIService.Instance.StartAnchorTask();
			}));
			UIExpandTool.SetActiveDetectSelf(IgnoreToggle.gameObject,false);
			UIExpandTool.AddLocalize(DescribeText);
			// The panel stays hidden until IsActiveChanged receives true.
			PanelContent.SetActive(false);
			UIExpandTool.AddLocalize(ToggleText);
			OnLangeuageChanged();
		}

		public void OnLangeuageChanged()
		{
			ToggleText.text = ScriptLocalization.Get("LOC_Bubble_Don’t remind");
			// The toggle's x is 18 units plus the label's preferred width to the left; a 120-unit
			// label gives x = -138, at a fixed y of 48.
			IgnoreToggle.transform.rectTransform().anchoredPosition3D = new Vector3(-18-ToggleText.preferredWidth,48,0);
		}
		public override void IgnoreChanged(Boolean arg1)
		{
		}
		public override void PrefabNameChanged(String arg1)
		{
			// A null or empty name keeps the current icon. Otherwise the old children are
			// destroyed first. Unity defers Destroy to the end of the frame, so childCount and
			// GetChild(i) stay valid through the loop.
			if (!String.IsNullOrEmpty(arg1))
			{
				
				if (IconContent.childCount > 0)
				{
					int count = IconContent.childCount;
					for (int i = 0; i < count; i++)
					{
						Destroy(IconContent.GetChild(i).gameObject);
					}
				}
				
				GameObject asset = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", arg1, typeof(GameObject), "Artworks");
				GameObject panelObj = Instantiate(asset, IconContent) as GameObject;
				panelObj.transform.localScale = Vector3.one;
				panelObj.transform.localPosition = Vector3.zero;
			}
		}
		public override void ChangeIconListCmdExecuted(ChangeIconListCmdCommand command)
		{
			// An empty list leaves the current icons in place. Otherwise the row is rebuilt with
			// icons 80 units apart along x; the third icon (i = 2) sits at x = 160.
			if (BubbleUIScene.IconList.Count>0)
			{
				if (IconContent.childCount>0)
				{
					int count = IconContent.childCount;
					for (int i = 0; i < count; i++)
					{
						Destroy(IconContent.GetChild(i).gameObject);
					}
				}
				for (int i = 0; i < BubbleUIScene.IconList.Count; i++)
				{
					GameObject asset = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", BubbleUIScene.IconList[i], typeof(GameObject), "Artworks");
					GameObject panelObj = Instantiate(asset, IconContent) as GameObject;
					panelObj.transform.localScale = Vector3.one;
					panelObj.transform.localPosition = new Vector3(i*80, 0, 0);

				}
			}
			
		}
	}
}
