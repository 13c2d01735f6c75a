/*
 * Decides whether an item can be compounded by comparing the virtual GetGValue with the virtual
 * Compound3NeedPower, both 0 by default. PowerMaxValue loads its limit from DataService's
 * FragmentCombineTable on first read and caches it.
 */
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class CompoundItemViewModel : CompoundItemViewModelBase
    {
        public int Compound1NeedPower;
        public int Compound2NeedPower;

        /// <summary>
        /// -1 marks "not loaded yet"; a negative value in the table would be fetched again on every
        /// read.
        /// </summary>
        private int powerMaxValue = -1;

        private int compound3NeedPower = -1;

        public CompoundItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        public virtual int Compound3NeedPower
        {
            get
            {
                return 0;
            }
        }

        public int PowerMaxValue
        {
            get
            {
                if (powerMaxValue < 0)
                {
                    powerMaxValue = DataService.instance.GeneralInfo.FragmentCombineTable["max"]["need_energy"].Value<int>();
                }

                return powerMaxValue;
            }

        }

        public virtual int GetGValue
        {
            get
            {
                return 0;
            }
        }

        public int CanCompoundGSize
        {
            get
            {
                // With both defaults at 0 this returns 3. For example, power 120 against a need of
                // 100 gives 3, and power 80 gives 0.
                if (GetGValue >= Compound3NeedPower)
                {
                    return 3;
                }

                return 0;
            }
        }

        public bool CanCompoundItem
        {
            get
            {
                // True only when CanCompoundGSize is 3 and GSize is still 0.
                return CanCompoundGSize > 0 && GSize == 0;
            }
        }



    }
}
