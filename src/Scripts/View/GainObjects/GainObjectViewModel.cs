/*
 * Extends the gain-object view model with three public fields and a method that turns the
 * GainsType string into an integer. That integer is taken from the fragment power table held by
 * the data service.
 */
using Invert.StateMachine;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public class GainObjectViewModel : GainObjectViewModelBase
    {
        public float FlyToTargetDelay;

        public bool AlreadyBeTouched = false;

        public Vector2[] v2s;

        public GainObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

        /// <summary>
        /// The letter picks the colour (a red, b blue, c yellow) and the digit picks the size row
        /// (1 small, 2 middle, 3 big), so "b2" reads scoreTable["middle"]["blue"]. "_gold" reads
        /// the small gold entry, and any other value, including null, returns 0. Every row read
        /// must exist in the table, since a missing row yields null before the colour lookup.
        /// </summary>
        public int ComputeValueByGainsType()
        {
            Newtonsoft.Json.Linq.JObject scoreTable = GameController.DataService.GeneralInfo.FragmentPowerTable;

            int num = 0;

            switch (GainsType)
            {
                case "a1":
                    num = scoreTable["small"]["red"].Value<int>();
                    break;
                case "a2":
                    num = scoreTable["middle"]["red"].Value<int>();
                    break;
                case "a3":
                    num = scoreTable["big"]["red"].Value<int>();
                    break;
                case "b1":
                    num = scoreTable["small"]["blue"].Value<int>();
                    break;
                case "b2":
                    num = scoreTable["middle"]["blue"].Value<int>();
                    break;
                case "b3":
                    num = scoreTable["big"]["blue"].Value<int>();
                    break;
                case "c1":
                    num = scoreTable["small"]["yellow"].Value<int>();
                    break;
                case "c2":
                    num = scoreTable["middle"]["yellow"].Value<int>();
                    break;
                case "c3":
                    num = scoreTable["big"]["yellow"].Value<int>();
                    break;
                case "_gold":
                    num = scoreTable["small"]["gold"].Value<int>();
                    break;
            }

            return num;
        }
    }
}
