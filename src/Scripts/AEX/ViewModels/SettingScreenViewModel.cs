/*
 * Extends the generated settings view model with sound and effect toggles that persist to
 * PlayerPrefs, a Facebook-waiting flag created in the constructor, and a fixed sibling index.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using UnityEngine;
using UniRx;


namespace RenleDor.AEX {
    public class SettingScreenViewModel : SettingScreenViewModelBase {
        /// <summary>
        /// Both fields start false and are set only through their properties below.
        /// </summary>
        private bool soundIsOn;
        
        private bool effectIsOn;


        public ReachCommand LoginOutGooglePlayCommand;

        public SettingScreenViewModel(IEventAggregator aggregator) : base(aggregator) {
            IsWaitingFaceBook = new ReactiveProperty<bool>();
        }

        public bool SoundIsOn {
            get { return soundIsOn;}
            // PlayerPrefs is written only when the value changes, as the text "True" or "False"
            // under the key "Sound". Because the field starts false, setting false first writes
            // nothing.
            set { if(value != soundIsOn)
                {
                    soundIsOn = value;
                    PlayerPrefs.SetString("Sound", (value ? "True" : "False"));
                }
            }
        }

        /// <summary>
        /// Always reports 6; the setter still forwards to the base.
        /// </summary>
        public override int SiblingIndex {
            get {
                return 6;
            }
            set {
                base.SiblingIndex = value;
            }
        }

        public bool EffectIsOn {
            get { return effectIsOn; }
            set
            {
                // Same change-only pattern as SoundIsOn, but stored under the key "Effect".
                if (value != effectIsOn)
                {
                    effectIsOn = value;
                    PlayerPrefs.SetString("Effect", (value ? "True" : "False"));
                }
            }
        }

        public ReactiveProperty<bool> IsWaitingFaceBook { get; set; }




    }
}
