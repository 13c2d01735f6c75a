using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using UniRx;


namespace RenleDor.AEX {
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public class PathObjectRootViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// The text "PathObjectContaienr", as spelled, is the key used by Read and Write. Renaming
        /// it changes which stored data is matched.
        /// </summary>
        private uFrame.MVVM.ModelCollection<PathObjectViewModel> _PathObjectContaienr;
        private uFrame.MVVM.Signal<POR_CreatePathObjectCommand> _POR_CreatePathObject;
        public PathObjectRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        #region Properties
        public virtual uFrame.MVVM.ModelCollection<PathObjectViewModel> PathObjectContaienr
        {
            get
            {
                return _PathObjectContaienr;
            }
            set
            {
                this._PathObjectContaienr = value;
            }
        }
        public virtual uFrame.MVVM.Signal<POR_CreatePathObjectCommand> POR_CreatePathObject
        {
            get
            {
                return _POR_CreatePathObject;
            }
            set
            {
                this._POR_CreatePathObject = value;
            }
        }
        #endregion
        #region Life Cycle
        /// <summary>
        /// Binds the current view model to the data source.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The signal and the collection exist only after Bind; before that both properties
            // return null.
            POR_CreatePathObject = new uFrame.MVVM.Signal<POR_CreatePathObjectCommand>(this);
            // This name has to stay the same as the key in Read and Write.
            _PathObjectContaienr = new uFrame.MVVM.ModelCollection<PathObjectViewModel>(this, "PathObjectContaienr");
        }
        #endregion
        #region Pulic Methods
        public virtual void ExecutePOR_CreatePathObject()
        {
            // Every call sends a new command with no payload; the handler gets the sender only.
            this.POR_CreatePathObject.OnNext(new POR_CreatePathObjectCommand());
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Reads the <see cref="PathObjectRootViewModel"/> state from the provided <paramref name="stream"/>.
        /// </summary>
        /// <param name="stream">The stream to read object state from.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The collection is read only on deep serialization; otherwise its current contents
            // are left untouched.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the stream replace the contents instead of appending to
                // them.
                this.PathObjectContaienr.Clear();
                this.PathObjectContaienr.AddRange(stream.DeserializeObjectArray<PathObjectViewModel>("PathObjectContaienr"));
            }
        }
        /// <summary>
        /// Writes the <see cref="PathObjectRootViewModel"/> state to the provided <paramref name="stream"/>.
        /// </summary>
        /// <param name="stream">The stream to write the object state to.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // This mirrors Read, with the same key and the same DeepSerialize condition. A
                // shallow write stores nothing for the collection.
                stream.SerializeArray<PathObjectViewModel>("PathObjectContaienr", PathObjectContaienr);
            }
        }
        #endregion
        #region Data Members
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks the command as taking no argument.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("POR_CreatePathObject", this.POR_CreatePathObject) { ParameterType=typeof(void), });
        }
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PathObjectContaienr, true, true, false, false));
        }
        #endregion
    }
}
