// Stand-in for the studio's China payment plug-in sylalia.KunpoPlugin (Alipay, WeChat Pay): every payment fails unless a test pays.
using System;
using UnityEngine;

namespace sylalia
{
    public class KunpoPlugin
    {
        static KunpoPlugin my;
        static int orders;

        public static KunpoPlugin MY { get { return my ?? (my = new KunpoPlugin()); } }

        internal static void Reset() { my = null; orders = 0; }

        public event Action<string> OnPaySuccess;
        public event Action<string> OnPayFailure;

        public void AlipayPay(string productId, string price, string subject, string body) { Pay("Alipay", productId, price); }

        public void WXPay(string productId, string price, string subject, string body) { Pay("WeChat Pay", productId, price); }

        void Pay(string channel, string productId, string price)
        {
            bool paid = BillingTestSwitch.PaymentsSucceed;
            string order = "order-" + (++orders) + "-" + productId;
            Debug.Log(channel + " " + productId + " " + price + (paid ? ": paid (test switch)" : ": failed, payment is unavailable"));
            NextFrame.Post(() =>
            {
                if (paid) { if (OnPaySuccess != null) OnPaySuccess(order); }
                else if (OnPayFailure != null) OnPayFailure(channel + " is not available");
            });
        }
    }
}
