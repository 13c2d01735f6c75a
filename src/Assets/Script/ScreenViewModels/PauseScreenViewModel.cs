/*
 * Adds sound and effect switches that are saved to PlayerPrefs when they change, plus a flag for
 * resuming with a tutorial animation.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace RenleDor.AEX
{
    public partial class PauseScreenViewModel : PauseScreenViewModelBase
    {
        private bool soundIsOn;
        public bool SoundIsOn
        {
            get
            {
                return soundIsOn;
            }
            set
            {
                // Writes only on a real change; because the field starts false, a first assignment
                // of false stores nothing, while true stores "True" under "Sound".
                if (value != soundIsOn)
                {
                    soundIsOn = value;
                    PlayerPrefs.SetString("Sound", !value ? "False" : "True");
                }
            }
        }
        private bool effectIsOn;
        public bool EffectIsOn
        {
            get
            {
                return effectIsOn;
            }
            set
            {
                if (value != effectIsOn)
                {
                    effectIsOn = value;
                    PlayerPrefs.SetString("Effect", !value ? "False" : "True");
                }
            }
        }
        public bool ResumeNeedTutorialAnim = false;

        public PauseScreenViewModel(IEventAggregator aggregator) : base(aggregator)
        {
            
        }

    }
}
