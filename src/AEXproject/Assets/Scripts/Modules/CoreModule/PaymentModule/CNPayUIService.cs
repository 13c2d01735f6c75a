using System;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// China payments (Alipay, WeChat Pay through sylalia.KunpoPlugin): a CNPay_PayCommand opens the CNPay screen with
    /// the product; the platform the player picks is asked to pay, and the command's SucessCallBack / FailedCallBack
    /// runs on the plug-in's answer. Only the plug-in's success answer runs SucessCallBack.
    /// </summary>
    public class CNPayUIService : SystemServiceMonoBehavior
    {
        public static CNPayUIService Instance;

        private CNPay_PayCommand currentPay;
        private bool kunPluginCallBackRegisted;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            this.OnEvent<CNPay_PayCommand>().Subscribe(CNPay_PayCommandHandler);
        }

        public virtual void CNPay_PayCommandHandler(CNPay_PayCommand data)
        {
            if (currentPay != null)
            {
                // the payment left waiting is given up for the new one
                FinishPay(false);
            }
            RegistKunPluginCallBack();
            currentPay = data;

            CNPayScreenViewModel payScreen = PayScreen;
            if (payScreen == null)
            {
                return;
            }
            if (!payScreen.HaveScreenUIContent)
            {
                payScreen.ExecuteAddScreenUIContainerCmd();
            }
            payScreen.Describe.Value = data.Describe;
            payScreen.Price.Value = GetShowCNPrice(data.Price);
            payScreen.IsActive = true;
        }

        public void RegistKunPluginCallBack()
        {
            if (kunPluginCallBackRegisted)
            {
                return;
            }
            kunPluginCallBackRegisted = true;
            sylalia.KunpoPlugin.MY.OnPaySuccess += OnPaySuccess;
            sylalia.KunpoPlugin.MY.OnPayFailure += OnPayFailure;
        }

        public void AliPay()
        {
            if (currentPay == null)
            {
                return;
            }
            sylalia.KunpoPlugin.MY.AlipayPay(currentPay.ProductID, PriceString(currentPay.Price), currentPay.Describe, currentPay.Describe);
        }

        public void WXPay()
        {
            if (currentPay == null)
            {
                return;
            }
            sylalia.KunpoPlugin.MY.WXPay(currentPay.ProductID, PriceString(currentPay.Price), currentPay.Describe, currentPay.Describe);
        }

        // the player closed the pay screen
        public void CancelPurchaser()
        {
            FinishPay(false);
        }

        // a price in yuan as the screens show it
        public string GetShowCNPrice(float price)
        {
            return "¥" + PriceString(price);
        }

        private static string PriceString(float price)
        {
            return price.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        private CNPayScreenViewModel PayScreen
        {
            get
            {
                return MenuService.Instance == null
                    ? null
                    : MenuService.Instance.GetMenuScreenViewModel(typeof(CNPayScreenViewModel)) as CNPayScreenViewModel;
            }
        }

        private void OnPaySuccess(string orderId)
        {
            Debug.Log("CNPayUIService: paid, order " + orderId);
            FinishPay(true);
        }

        private void OnPayFailure(string message)
        {
            Debug.Log("CNPayUIService: payment failed: " + message);
            FinishPay(false);
        }

        private void FinishPay(bool paid)
        {
            CNPay_PayCommand pay = currentPay;
            currentPay = null;

            CNPayScreenViewModel payScreen = PayScreen;
            if (payScreen != null && payScreen.IsActive)
            {
                payScreen.IsActive = false;
            }

            if (pay == null)
            {
                return;
            }
            Action callBack = paid ? pay.SucessCallBack : pay.FailedCallBack;
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
