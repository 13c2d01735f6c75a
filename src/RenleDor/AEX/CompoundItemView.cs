/*
 * Shows one compound cup: power progress toward a compound, remaining time, the diamond cost to
 * finish and the collect count. Each CompoundState switches which widgets are visible and sets the
 * cup animator's bools, and every update keeps IsMix or MixFinish in step with the countdown. The
 * create button's handler chooses between collecting, paying to skip the timer, and starting a
 * free compound. A free start blocks the center screen's events for the 0.6 seconds of its fill
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Attributes;
using UniRx;
using PathologicalGames;

namespace RenleDor.AEX
{
	/// <summary>
	/// Compund item view.
	///<para>合成物品视图。</para>
	/// </summary>
	public class CompoundItemView : CompoundItemViewBase
	{
		public Transform GValueSlider;
		public Animator CUPAnim;
		public Image GTimeFill;

		public GameObject Cup;
		public GameObject GTimeSlider;
		public Button CreateButton;
		public Text TimeText;

		/// <summary>
		/// The pool is taken from PoolManager.Pools["UIShopPool"] in InitializeViewModel, so that
		/// pool must exist by then.
		/// </summary>
		SpawnPool spawnPool;

		public Text PayNeedDiamond;
		public Image GValueFillImage;

		public Text StartCollectText;
		public Text CompleteCollectText;

		public GameObject CreateButtonContent;
		
		public Image GValueSliderImage;
		public Text GValueText;

		private Image flyPropImage;

		private RectTransform ColdtimePos;

		public override void GSizeChanged (int arg1)
		{
			base.GSizeChanged (arg1);
		}

		public override void NeedGDChanged (int arg1)
		{
			if(PayNeedDiamond == null && arg1 <= 0)
			{
				return;
			}
			PayNeedDiamond.text = arg1+string.Empty;
		}

		public override void NeedTimeChanged (int arg1)
		{
			// Seconds are formatted as H:MM:SS, with the hours left unpadded. For example, 3725
			// gives 1:02:05.
			TimeText.text = string.Format ("{0}:{1:00}:{2:00}", (arg1 / 3600), (arg1 % 3600 / 60), (arg1 % 60));
		}

		public override void GValueChanged (int arg1)
		{
			// The method returns early when PowerMaxValue is 0, but the percentage below is taken
			// against Compound3NeedPower. For example, 150 against 100 gives 1.5, with the text
			// "150/100". fillAmount is clamped by Image, while the shader value is clamped to 1
			// here.
			if (CompoundItem.PowerMaxValue == 0) {
				return;
			}
			float percent = (float)arg1 / (float)CompoundItem.Compound3NeedPower;
			GValueSliderImage.fillAmount = percent;
			GValueText.text = string.Format ("{0}/{1}", arg1, CompoundItem.Compound3NeedPower);
			GValueFillImage.materialForRendering.SetFloat("_Progress", percent > 1 ? 1 : percent);
		}
		protected override void InitializeViewModel (uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel (model);
			spawnPool = PoolManager.Pools["UIShopPool"];
		}

		/// <summary>
		/// Hides the create button, clears all three cup state bools and fires "Open", so the cup
		/// starts from a reset state.
		/// </summary>
		private void ClickGetItem()
		{
			CreateButton.gameObject.SetActive (false);
			CUPAnim.SetBool("IsMix",false);
			CUPAnim.SetBool("IsFull",false);
			CUPAnim.SetBool("MixFinish",false);
			CUPAnim.SetTrigger("Open");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("StarCollected2");
			
		}

		public override void Bind ()
		{
			base.Bind ();
			// When GSize is not 0, the button collects once NeedTime is 0 or below and otherwise
			// pays to finish. When GSize is 0 it plays the compound effect and starts a free
			// compound.
			this.BindButtonToHandler(CreateButton, new Action(()=>{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
				if(CompoundItem.GSize != 0)
				{
					if(CompoundItem.NeedTime <= 0)
					{
						CompoundItem.ExecuteClickGetItemCmd();
					}
					else{
						// The pay callback ignores its result.
						CompoundItem.ExecutePayCreateCmd(b=>{

						});
					}
				}
				else{
					CreateButton.gameObject.SetActive(false);
					CenterScreenViewModel centerScreen = (MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel))) as CenterScreenViewModel;
					// The center screen ignores events for the same 0.6 seconds that
					// ShowCompoundEffect animates, and FreeCreateCmd is sent only after that.
					centerScreen.CanReceiveEvent = false;
					ShowCompoundEffect();
					Observable.Timer(TimeSpan.FromSeconds(0.6)).Subscribe(_=>{
						centerScreen.CanReceiveEvent = true;
						CompoundItem.FreeCreateCmd.OnNext(new FreeCreateCmdCommand(){});						
					});
				}
			}));
		}

		public void ShowCompoundEffect()
		{
			// The tween runs from the current fraction to the fraction left after one compound's
			// cost. For example, GValue 130 with a need of 100 runs from 1.3 to 0.3; the shader
			// holds 1 until f drops below it.
			float percentBegin = (float)CompoundItem.GValue / (float)CompoundItem.Compound3NeedPower;
			float percentEnd = (float)(CompoundItem.GValue-CompoundItem.Compound3NeedPower) / (float)CompoundItem.Compound3NeedPower;
			DOTween.To((f)=>{
				// The button is disabled on every tween step and re-enabled only when the tween
				// completes.
				CreateButton.enabled = false;
				Cup.SetActive(true);
				GValueFillImage.materialForRendering.SetFloat("_Progress",f > 1 ? 1:f);
			},percentBegin,percentEnd,0.6f).OnComplete(()=>{
				CreateButton.enabled = true;
			});

			DOTween.To((f)=>{
				GTimeFill.materialForRendering.SetFloat("_Progress",f);
			},0,0.6f,0.6f);
		}
		
		/// <summary>
		/// While GSize is not 0, each update sets IsMix during the countdown, or MixFinish once
		/// NeedTime is 0 or below.
		/// </summary>
		public override void UpdateCmdExecuted(UpdateCmdCommand command)
		{
			if(CompoundItem.GSize != 0)
			{
				// 倒计时中
				if(CompoundItem.NeedTime > 0)
				{
					UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"IsMix",true,true);
				}
				// 倒计时结束
				else{
					UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"MixFinish",true,true);
				}
			}
		}
		
		public override void CompoundPropValueChanged(int arg1)
		{
			if(StartCollectText != null)
			{
				StartCollectText.text = arg1.ToString();
			}
		}
		
		/// <summary>
		/// Disable hides the cup, the button and its content but leaves both collect texts as they
		/// are. The other states set all five widgets explicitly.
		/// </summary>
		public void SetCompoundState(CompoundState state)
		{
			switch(state)
			{
			case CompoundState.Disable:
				SetCupAndCreateButtonActive(false);
				UIExpandTool.SetActiveDetectSelf(CreateButtonContent,false);
				break;
				//合成未开启状态
			case CompoundState.NotStart:
				SetCompoundContentActive(false,true,false,true,false);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"IsFull",true,true);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"IsMix",false,true);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"MixFinish",false,true);
				break;
				//合成中状态
			case CompoundState.Progress:
				SetCompoundContentActive(true,true,true,false,false);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"IsMix",true,true);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"MixFinish",false,true);
				break;
				//合成完成状态
			case CompoundState.Complete:
				SetCompoundContentActive(true,true,false,false,true);
				UIExpandTool.SetAnimatorBoolWithEnable(CUPAnim,"MixFinish",true,true);
				break;
			}
		}
		private void SetCupAndCreateButtonActive(bool active)
		{
			UIExpandTool.SetActiveDetectSelf(Cup,active);
			UIExpandTool.SetActiveDetectSelf(CreateButton.gameObject,active);
		}
		
		/// <summary>
		/// The parameter names shadow the fields, which is why the fields are reached through this.
		/// </summary>
		private void SetCompoundContentActive(bool Cup,bool CreateButton,bool CreateButtonContent,bool StartCollectText,bool CompleteCollectText)
		{
			UIExpandTool.SetActiveDetectSelf(this.Cup,Cup);
			UIExpandTool.SetActiveDetectSelf(this.CreateButton.gameObject,CreateButton);
			UIExpandTool.SetActiveDetectSelf(this.CreateButtonContent,CreateButtonContent);
			UIExpandTool.SetActiveDetectSelf(this.StartCollectText.gameObject,StartCollectText);
			UIExpandTool.SetActiveDetectSelf(this.CompleteCollectText.gameObject,CompleteCollectText);
		}

		public override void CompoundStateChanged (CompoundState arg1)
		{
			base.CompoundStateChanged (arg1);
			SetCompoundState(arg1);
		}

		/// <summary>
		/// The effect command reuses the collect animation and sound.
		/// </summary>
		public override void ShowGetPropEffectExecuted(ShowGetPropEffectCommand command)
		{
			ClickGetItem();
		}
	}
}
