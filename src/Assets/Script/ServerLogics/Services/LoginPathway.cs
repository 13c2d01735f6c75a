namespace RenleDor.AEX
{
	/// <summary>
	/// 当前账户的登录途径
	/// </summary>
	public enum LoginPathway
	{
		None,
		DeviceId,
		Facebook,
		PlayFab_Username
	}
}
