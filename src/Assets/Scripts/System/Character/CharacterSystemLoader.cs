/*
 * Character system loader that adds nothing to the registrations made by its base class.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using RenleDor.AEX;
namespace RenleDor.AEX {
    public class CharacterSystemLoader : CharacterSystemLoaderBase {
        public override void Load() {
          base.Load();
        }
    }
}
