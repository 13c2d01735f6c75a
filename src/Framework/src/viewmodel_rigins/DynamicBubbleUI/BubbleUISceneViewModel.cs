/*
 * View model for the bubble scene: six observable properties and three command signals, plus
 * IconList and AnchorTaskID on the subclass. Bind creates every signal and property object, so the
 * accessors return null and the plain value wrappers cannot be used until Bind has run. Read and
 * Write store IsActive, HaveImage, BubbleUIType (as an int) and Ignore under matching keys;
 * Describe and PrefabName are not stored. FillCommands and FillProperties list the members for the
 * framework.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace RenleDor.AEX
{
public class BubbleUISceneViewModelBase : uFrame.MVVM.ViewModel {
    /// <summary>
    /// The backing fields stay null until Bind assigns them.
    /// </summary>
    private P<bool> _IsActiveProperty;
    private P<string> _DescribeProperty;
    private P<bool> _HaveImageProperty;
    private P<BubbleUIType> _BubbleUITypeProperty;
    private P<bool> _IgnoreProperty;
    private P<string> _PrefabNameProperty;
    
    public BubbleUISceneViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    public virtual P<bool> IsActiveProperty {
        get { return _IsActiveProperty; }
        set { _IsActiveProperty = value; }
    }    public virtual P<string> DescribeProperty {
        get { return _DescribeProperty; }
        set { _DescribeProperty = value; }
    }    public virtual P<bool> HaveImageProperty {
        get { return _HaveImageProperty; }
        set { _HaveImageProperty = value; }
    }    public virtual P<BubbleUIType> BubbleUITypeProperty {
        get { return _BubbleUITypeProperty; }
        set { _BubbleUITypeProperty = value; }
    }    public virtual P<bool> IgnoreProperty {
        get { return _IgnoreProperty; }
        set { _IgnoreProperty = value; }
    }    public virtual P<string> PrefabNameProperty {
        get { return _PrefabNameProperty; }
        set { _PrefabNameProperty = value; }
    }    public virtual bool IsActive {
        get { return IsActiveProperty.Value; }
        set { IsActiveProperty.Value = value; }
    }
    
    public virtual string Describe {
        get { return DescribeProperty.Value; }
        set { DescribeProperty.Value = value; }
    }
    
    public virtual bool HaveImage {
        get { return HaveImageProperty.Value; }
        set { HaveImageProperty.Value = value; }
    }
    
    public virtual BubbleUIType BubbleUIType {
        get { return BubbleUITypeProperty.Value; }
        set { BubbleUITypeProperty.Value = value; }
    }
    
    public virtual bool Ignore {
        get { return IgnoreProperty.Value; }
        set { IgnoreProperty.Value = value; }
    }
    
    public virtual string PrefabName {
        get { return PrefabNameProperty.Value; }
        set { PrefabNameProperty.Value = value; }
    }

    private Signal<CloseBubbleCmdCommand> _CloseBubbleCmd;
    private Signal<OpenBubbleCmdCommand> _OpenBubbleCmd;
    private Signal<ChangeIconListCmdCommand> _ChangeIconListCmd;
    
    public virtual Signal<CloseBubbleCmdCommand> CloseBubbleCmd {
        get { return _CloseBubbleCmd; }
        set { _CloseBubbleCmd = value; }
    }    public virtual Signal<OpenBubbleCmdCommand> OpenBubbleCmd {
        get { return _OpenBubbleCmd; }
        set { _OpenBubbleCmd = value; }
    }    public virtual Signal<ChangeIconListCmdCommand> ChangeIconListCmd {
        get { return _ChangeIconListCmd; }
        set { _ChangeIconListCmd = value; }
    }
    
    /// <summary>
    /// Signals are created before the properties; the name given to each P matches its wrapper
    /// property.
    /// </summary>
    public override void Bind() {
        base.Bind();
        CloseBubbleCmd = new Signal<CloseBubbleCmdCommand>(this);
        OpenBubbleCmd = new Signal<OpenBubbleCmdCommand>(this);
        ChangeIconListCmd = new Signal<ChangeIconListCmdCommand>(this);
        this._IsActiveProperty = new P<bool>(this,  "IsActive");
        this._DescribeProperty = new P<string>(this,  "Describe");
        this._HaveImageProperty = new P<bool>(this,  "HaveImage");
        this._BubbleUITypeProperty = new P<BubbleUIType>(this,  "BubbleUIType");
        this._IgnoreProperty = new P<bool>(this,  "Ignore");
        this._PrefabNameProperty = new P<string>(this,  "PrefabName");
    }
    
    /// <summary>
    /// Unlike the view's Execute methods, these send commands with no Sender set.
    /// </summary>
    public virtual void ExecuteCloseBubbleCmd() {
        CloseBubbleCmd.OnNext(new CloseBubbleCmdCommand() {});
    }
    
    public virtual void ExecuteOpenBubbleCmd() {
        OpenBubbleCmd.OnNext(new OpenBubbleCmdCommand() {});
    }
    
    public virtual void ExecuteChangeIconListCmd() {
        ChangeIconListCmd.OnNext(new ChangeIconListCmdCommand() {});
    }
    
    /// <summary>
    /// Reads the same keys Write stores, and BubbleUIType is cast back from the int Write saved.
    /// Describe and PrefabName are not read, so they keep whatever they held.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        IsActive = stream.DeserializeBool("IsActive");
        HaveImage = stream.DeserializeBool("HaveImage");
        this.BubbleUIType = (BubbleUIType)stream.DeserializeInt("BubbleUIType");
        Ignore = stream.DeserializeBool("Ignore");
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeBool("IsActive", IsActive);
        stream.SerializeBool("HaveImage", HaveImage);
        stream.SerializeInt("BubbleUIType", (int)this.BubbleUIType);
        stream.SerializeBool("Ignore", Ignore);
    }
    
    /// <summary>
    /// Each command is registered with ParameterType void; none carries data beyond the command
    /// object.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModelCommandInfo(@"CloseBubbleCmd", CloseBubbleCmd){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo(@"OpenBubbleCmd", OpenBubbleCmd){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo(@"ChangeIconListCmd", ChangeIconListCmd){ ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// The BubbleUIType entry, the only enum property, is the one entry whose third flag is true.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DescribeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_HaveImageProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_BubbleUITypeProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IgnoreProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PrefabNameProperty, false, false, false, false));
    }

    }
public class BubbleUISceneViewModel : BubbleUISceneViewModelBase {
    /// <summary>
    /// Written by BubbleUIService when a bubble opens and read by StartAnchorTask; Read and Write
    /// do not include it.
    /// </summary>
    public string AnchorTaskID;

    /// <summary>
    /// Icon names shown in the bubble; BubbleUIService clears and refills it, then fires
    /// ChangeIconListCmd so views rebuild.
    /// </summary>
    public List<string> IconList = new List<string>();
    
    public BubbleUISceneViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }

}

}
