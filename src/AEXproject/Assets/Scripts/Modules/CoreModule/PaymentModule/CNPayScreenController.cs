/*
 * Drives the CN payment screen. Each change of the screen's active flag publishes a matching
 * black-background command, and the pay, cancel and quit commands forward to CNPayUIService or
 * close the screen.
 */
using System;
using UnityEngine;
using UniRx;

namespace RenleDor.AEX
{
	public class CNPayScreenController : CNPayScreenControllerBase
	{
		public CNPayScreenController()
		{
		}

		public override void InitializeCNPayScreen(CNPayScreenViewModel viewModel)
		{
			base.InitializeCNPayScreen(viewModel);
			// Runs on every change of IsActive, so the background follows the screen both when it
			// opens and when it closes.
			viewModel.IsActiveProperty.Subscribe((bool b) => {
				var activeBlackBG = new ActiveBlackBGCmd();
				activeBlackBG.IsActive = b;
				activeBlackBG.ScreenType = typeof(CNPayScreenViewModel);
				Publish(activeBlackBG);
			});
		}

		public override void CNPayCmd(CNPayScreenViewModel viewModel,PayPlatform arg)
		{
			base.CNPayCmd(viewModel, arg);
			// Platforms other than AliPay and WXPay match no case and make no call.
			switch (arg)
			{
				case PayPlatform.AliPay:
					CNPayUIService.Instance.AliPay();
					break;
				case PayPlatform.WXPay:
					CNPayUIService.Instance.WXPay();
					break;
			}

		}

		public override void CancelPayCmd(CNPayScreenViewModel viewModel)
		{
			base.CancelPayCmd(viewModel);
			CNPayUIService.Instance.CancelPurchaser();
			// Cancel goes through the quit command, which is where the screen is deactivated.
			viewModel.ExecuteQuitScreenCmd();
		}

		public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
		{
			base.QuitScreenCmd(viewModel);
			viewModel.IsActive = false;
		}
	}
}
