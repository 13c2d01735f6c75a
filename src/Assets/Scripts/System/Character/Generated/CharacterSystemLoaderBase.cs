/*
 * Registers the character system with the IOC container in three parts: a view model manager for
 * SkeletonCharacterViewModel, one controller, and one view model instance named CharacterGUIRoot.
 * Services and controllers receive that instance by injection under the same name. Both properties
 * create their objects lazily on first read, so Load always has an instance to register.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using RenleDor.AEX;
namespace RenleDor.AEX {
    public class CharacterSystemLoaderBase : uFrame.Kernel.SystemLoader {

        private SkeletonCharacterViewModel _CharacterGUIRoot;

        private SkeletonCharacterController _SkeletonCharacterController;

        [uFrame.IOC.Inject("CharacterGUIRoot")]
        public virtual SkeletonCharacterViewModel CharacterGUIRoot {
            get {
                if ((this._CharacterGUIRoot == null)) {
                    this._CharacterGUIRoot = this.CreateViewModel<SkeletonCharacterViewModel>("CharacterGUIRoot");
                }
                return this._CharacterGUIRoot;
            }
            set {
            }
        }

        [uFrame.IOC.Inject()]
        public virtual SkeletonCharacterController SkeletonCharacterController {
            get {
                if ((this._SkeletonCharacterController == null)) {
                    // The controller is created through the container rather than with new, so the
                    // container can supply its injected members.
                    this._SkeletonCharacterController = this.Container.CreateInstance(typeof(SkeletonCharacterController)) as SkeletonCharacterController;
                }
                return this._SkeletonCharacterController;
            }
            set {
                this._SkeletonCharacterController = value;
            }
        }

        public override void Load() {
            this.Container.RegisterViewModelManager<SkeletonCharacterViewModel>(new uFrame.MVVM.ViewModelManager<SkeletonCharacterViewModel>());
            this.Container.RegisterController<SkeletonCharacterController>(this.SkeletonCharacterController);
            this.Container.RegisterViewModel<SkeletonCharacterViewModel>(CharacterGUIRoot, "CharacterGUIRoot");
        }
    }
}
