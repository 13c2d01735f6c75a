using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// China payments (Alipay, WeChat Pay through sylalia.KunpoPlugin): a CNPay_PayCommand opens the CNPay screen with
    /// the product; the platform the player picks is asked to pay, and the command's SucessCallBack / FailedCallBack
    /// runs on the plug-in's answer. Only the plug-in's success answer runs SucessCallBack, and only that of the order
    /// the answer is for: the plug-in answers the orders sent to it in turn.
    /// </summary>
    public class CNPayUIService : SystemServiceMonoBehavior
    {
        public static CNPayUIService Instance;

        private CNPay_PayCommand currentPay;
        // the orders sent to the plug-in, waiting for its answers
        private readonly Queue<CNPay_PayCommand> sentPays = new Queue<CNPay_PayCommand>();
        private bool kunPluginCallBackRegisted;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            this.OnEvent<CNPay_PayCommand>().Subscribe(CNPay_PayCommandHandler);
        }

        public virtual void CNPay_PayCommandHandler(CNPay_PayCommand data)
        {
            if (currentPay != null && !sentPays.Contains(currentPay))
            {
                // the payment shown but not sent is given up for the new one
                FinishPay(currentPay, false);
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
            sentPays.Enqueue(currentPay);
            sylalia.KunpoPlugin.MY.AlipayPay(currentPay.ProductID, PriceString(currentPay.Price), currentPay.Describe, currentPay.Describe);
        }

        public void WXPay()
        {
            if (currentPay == null)
            {
                return;
            }
            sentPays.Enqueue(currentPay);
            sylalia.KunpoPlugin.MY.WXPay(currentPay.ProductID, PriceString(currentPay.Price), currentPay.Describe, currentPay.Describe);
        }

        // the player closed the pay screen: a payment not sent is given up, one sent waits for its answer
        public void CancelPurchaser()
        {
            if (currentPay != null && !sentPays.Contains(currentPay))
            {
                FinishPay(currentPay, false);
            }
            else
            {
                currentPay = null;
                ClosePayScreen();
            }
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
            FinishPay(sentPays.Count > 0 ? sentPays.Dequeue() : null, true);
        }

        private void OnPayFailure(string message)
        {
            Debug.Log("CNPayUIService: payment failed: " + message);
            FinishPay(sentPays.Count > 0 ? sentPays.Dequeue() : null, false);
        }

        private void FinishPay(CNPay_PayCommand pay, bool paid)
        {
            if (pay == null)
            {
                return;
            }
            if (pay == currentPay)
            {
                currentPay = null;
                ClosePayScreen();
            }
            Action callBack = paid ? pay.SucessCallBack : pay.FailedCallBack;
            if (callBack != null)
            {
                callBack();
            }
        }

        private void ClosePayScreen()
        {
            CNPayScreenViewModel payScreen = PayScreen;
            if (payScreen != null && payScreen.IsActive)
            {
                payScreen.IsActive = false;
            }
        }
    }
}
