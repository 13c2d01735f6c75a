/*
 * Builds and runs a rating popup: when the add-container command runs, a panel prefab is loaded
 * from an asset bundle, placed under the menu canvas, and its slider, five star images and two
 * buttons are found and wired up. Slider moves are snapped to half steps and written to the view
 * model's StarsRateProp, and changes to that property redraw the stars, so the slider and the
 * stars only meet through the view model. Deactivation destroys the panel after a delay and
 * disposes the three subscriptions.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using UnityEngine;
    using PogoTools;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using System;
    using UniRx;

public class RateScreenView : RateScreenViewBase
    {
        public UnityEngine.UI.Slider StarsSlider;

        public UnityEngine.UI.Image[] Stars;

        public GameObject MenuCanvas;

        private IDisposable SliderDisposable;

        private IDisposable StarsRatePropDisposable;

        private IDisposable RateShowTextDisposable;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// Stars below the whole part of the rating are shown fully filled and the rest are hidden;
        /// a value ending in .5 then half-fills the next star. For example, 3.5 fills stars 0 to 2,
        /// half-fills star 3 and hides star 4.
        /// </summary>
        private void SetStarsWithStarsRateProp(float value)
        {
            int value2 = (int)value;
            for (int i = 0; i < Stars.Length; i++)
            {
                if (i<value2)
                {
                    Stars[i].enabled=true;
                    Stars[i].fillAmount = 1.0f;
                }
                else 
                {
                    Stars[i].enabled=false;
                }
            }

            // The bound check stops a value of five or more from indexing past the last star.
            if (value%1==0.5f && value2 < Stars.Length)
            {
                Stars[value2].enabled = true;
                Stars[value2].fillAmount = 0.5f;
            }
        }

        /// <summary>
        /// A fraction above 0.5 rounds up to the next whole number, and any other fraction,
        /// including zero, becomes the whole part plus 0.5. So 2.7 gives 3, 2.3 gives 2.5 and 2.0
        /// gives 2.5.
        /// </summary>
        private void SetStarsRatePropWithSliderValue(float value)
        {
            if (value%1>0.5f)
            {
                value =(int) value + 1f;
            }else
            {
                value = (int)value + 0.5f;
            }

            // Writing only on a real change keeps subscribers from firing on every slider tick
            // that snaps to the same step.
            if (RateScreen.StarsRateProp.Value != value)
            {
                RateScreen.StarsRateProp.Value = value;
            }
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            if (!arg1 && ScreenUIContainer != null)
            {
                // The callback checks the container again because it could be gone by the time the
                // 0.8 second timer fires.
                Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ =>
                {
                    if (ScreenUIContainer != null)
                    {
                        Destroy(ScreenUIContainer.gameObject);
                        StarsSlider = null;
                        Stars = null;
                        SliderDisposable.Dispose();
                        StarsRatePropDisposable.Dispose();
                        RateShowTextDisposable.Dispose();
                    }
                });
            }

            // This is published on both activation and deactivation, carrying the new state.
            Publish(new ActiveBlackBGCmd
            {
                IsActive = arg1,
                ScreenType=typeof(RateScreenViewModel)
            });
        }

        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            base.AddScreenUIContainerCmdExecuted(command);
            var go = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "RateScreenPanel", typeof(GameObject), "Artworks");
            GameObject canvas = Instantiate(go, MenuCanvas.transform) as GameObject;
            canvas.name = "RateScreenPanel";
            canvas.transform.SetSiblingIndex(15);
            canvas.transform.localScale = Vector3.one;
            // Zero offsets make the panel's rect match its anchor area in the parent canvas.
            canvas.transform.rectTransform().anchoredPosition3D = Vector3.zero;
            canvas.transform.rectTransform().offsetMax = Vector2.zero;
            canvas.transform.rectTransform().offsetMin = Vector2.zero;
            UIExpandTool.AddLocalize(canvas.transform);
            ScreenUIContainer = canvas;
            StarsSlider = canvas.transform.FindChild("Content/RateSlider").GetComponent<UnityEngine.UI.Slider>();
            // The panel is expected to have at least five children under StarsContent, one per
            // star.
            Stars = new UnityEngine.UI.Image[5];
            var starsTrans = canvas.transform.FindChild("Content/StarsContent");
            Stars[0] = starsTrans.GetChild(0).GetComponent<UnityEngine.UI.Image>();
            Stars[1] = starsTrans.GetChild(1).GetComponent<UnityEngine.UI.Image>();
            Stars[2] = starsTrans.GetChild(2).GetComponent<UnityEngine.UI.Image>();
            Stars[3] = starsTrans.GetChild(3).GetComponent<UnityEngine.UI.Image>();
            Stars[4] = starsTrans.GetChild(4).GetComponent<UnityEngine.UI.Image>();
            UnityEngine.UI.Button rateButton = canvas.transform.FindChild("Content/RateButton").GetComponent<UnityEngine.UI.Button>();
            this.BindButtonToHandler(rateButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                RateManager.Instance.RateEnsureFunc();
            });
            UnityEngine.UI.Button closeButton = canvas.transform.FindChild("Content/CloseButton").GetComponent<UnityEngine.UI.Button>();
            this.BindButtonToHandler(closeButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                RateManager.Instance.CloseRateScreen();
            });
            GameObject TextContent=canvas.transform.FindChild("Content/RateContent").gameObject;
            RateShowTextDisposable = RateScreen.ShowRateText.Property.Subscribe(b =>
            {
                TextContent.SetActive(b);
            });
            // The slider handler only writes the view model; the star images are updated by the
            // StarsRateProp subscription below.
            SliderDisposable=this.BindSliderToHandler(StarsSlider, SetStarsRatePropWithSliderValue);
            StarsRatePropDisposable = RateScreen.StarsRateProp.Property.Subscribe(SetStarsWithStarsRateProp);
        }
     }
}
