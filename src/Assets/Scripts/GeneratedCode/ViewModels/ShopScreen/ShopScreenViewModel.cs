/*
 * Extends the shop screen's base view model, keeping a menu type to return to and pinning the
 * screen's sibling index.
 */
using System;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
using DG.Tweening;
using RenleDor.AEX;
namespace RenleDor.AEX
{
    public class ShopScreenViewModel : ShopScreenViewModelBase
    {
        public Type BackMenuType;
        
        public ShopScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }

        public void CloseShopScreen()
        {
            if (BackMenuType != null)
            {
            }
        }

        /// <summary>
        /// The getter reports 6 whatever was last assigned, while the setter still passes the value
        /// on to the base property.
        /// </summary>
        public override int SiblingIndex
        {
            get
            {
                return 6;
            }
            set
            {
                base.SiblingIndex = value;
            }
        }
    }
}
