/*
 * Holds a title and a description string for a confirmation screen based on
 * MenuCommonScreenViewModel, along with EnsureAction and CloseAction delegates supplied by the
 * caller. Bind creates the two P fields that the Title and Discribe accessors and FillProperties
 * use.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class EnsureScreenViewModelBase : MenuCommonScreenViewModel
    {
        private P<string> _TitleProperty;

        private P<string> _DiscribeProperty;

        public EnsureScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> TitleProperty
        {
            get { return _TitleProperty; }
            set { _TitleProperty = value; }
        }

        public virtual P<string> DiscribeProperty
        {
            get { return _DiscribeProperty; }
            set { _DiscribeProperty = value; }
        }

        public virtual string Title
        {
            get { return TitleProperty.Value; }
            set { TitleProperty.Value = value; }
        }

        public virtual string Discribe
        {
            get { return DiscribeProperty.Value; }
            set { DiscribeProperty.Value = value; }
        }

        /// <summary>
        /// The name strings passed here are spelled exactly like the accessors, including Discribe.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _TitleProperty = new P<string>(this, "Title");
            _DiscribeProperty = new P<string>(this, "Discribe");
        }

        /// <summary>
        /// Neither string is serialized: Read and Write only defer to the base class, so Title and
        /// Discribe are not restored by a Read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DiscribeProperty, false, false, false, false));
        }
    }
	
    public partial class EnsureScreenViewModel : EnsureScreenViewModelBase
    {
        /// <summary>
        /// Plain delegates with no wiring in this class. They are null until the code opening the
        /// screen assigns them.
        /// </summary>
        public Action EnsureAction;

        public Action CloseAction;

        public EnsureScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
            
        }
    }
}
