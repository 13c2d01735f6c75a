/*
 * Holds an inspector-serialized title text for the tutorial title view and copies it into the
 * TitleInTutorialViewModel when that model is initialized. When _Bindtitle_text is true, Bind
 * subscribes title_textChanged to the model's title property and passes _title_textOnlyWhenChanged
 * to BindProperty. The handler is empty here, so subclasses override it to react to title changes.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using System;
    using UnityEngine;
    using UnityEngine.Serialization;

    /// <summary>
    /// Base class for TitleInTutorialView    /// </summary>
    public class TitleInTutorialViewBase : ViewBase
    {

        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public string _title_text;

        /// <summary>
        /// FormerlySerializedAs keeps values that were saved under the older lowercase "only" field
        /// name when existing scenes load.
        /// </summary>
        [FormerlySerializedAs("_title_textonlyWhenChanged")]
        [UnityEngine.HideInInspector]
        [SerializeField]
        [UFGroup("title_text")]
        protected bool _title_textOnlyWhenChanged;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("title_text")]
        public bool _Bindtitle_text = true;

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof(TitleInTutorialViewModel); }
        }

        public TitleInTutorialViewModel TitleInTutorial
        {
            get { return (TitleInTutorialViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws if the model is of another type; ViewModelType declares the type
            // that is expected.
            var vm = ((TitleInTutorialViewModel)(model));
            vm.title_text = this._title_text;
        }

        public override void Bind()
        {
            base.Bind();
            if ((this._Bindtitle_text == true))
            {
                (this as IBindable).BindProperty<string>(this.TitleInTutorial.title_textProperty, (x) => this.title_textChanged(x), this._title_textOnlyWhenChanged);
            }
        }

        public virtual void title_textChanged(string arg1)
        {
        }
    }
}
