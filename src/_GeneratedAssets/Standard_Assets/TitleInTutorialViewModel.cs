/*
 * View model with a single observable string, title_text, which Bind creates under the same name.
 * The title_text wrapper reads and writes through it, so it needs Bind to have run first.
 * FillProperties registers the property with the framework. Unlike the other view models here, it
 * has no commands and no Read or Write overrides.
 */
namespace RenleDor.AEX
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM;

    public class TitleInTutorialViewModel : ViewModel
    {
        private P<string> _title_textProperty;

        public TitleInTutorialViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<string> title_textProperty
        {
            get { return _title_textProperty; }
            set { _title_textProperty = value; }
        }

        public virtual string title_text
        {
            get { return title_textProperty.Value; }
            set { title_textProperty.Value = value; }
        }

        public override void Bind()
        {
            base.Bind();
            this._title_textProperty = new P<string>(this, "title_text");
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._title_textProperty, false, false, false, false));
        }
    }
}
