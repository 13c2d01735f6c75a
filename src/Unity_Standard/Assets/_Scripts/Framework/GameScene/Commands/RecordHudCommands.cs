/*
 * Declares the commands for the record HUD, covering playback, pausing, stopping, speed changes,
 * ads, sharing, payment and icon changes. None of them carries a payload, so handlers must read
 * any state they need from the view model.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
	public class RecordHudPlayCmdCommand : ViewModelCommand
	{
	}
	public class RecordHudPauseCmdCommand : ViewModelCommand
	{
	}
	public class RecordHudStopCmdCommand : ViewModelCommand
	{
	}
	public class RecordHudPayAndPlayCmdCommand : ViewModelCommand
	{
	}
	public class RecordHudPrainseCmdCommand : ViewModelCommand
	{
	}
	public class RefreshRecordCmdCommand : ViewModelCommand
	{
	}
	public class ChangeSpeedCmdCommand : ViewModelCommand
	{
	}
	public class AdsPayCmdCommand : ViewModelCommand
	{
	}
	public class ChangeIconCmdCommand : ViewModelCommand
	{
	}
	public class UnlockCurrentLevelAdsCmdCommand : ViewModelCommand
	{
	}

	public class ShareRecordCmdCommand : ViewModelCommand
	{
	}

	public class CNPayRecordCmdCommand : ViewModelCommand
	{
	}
}
