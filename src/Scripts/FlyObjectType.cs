/// <summary>
/// Flying-object kinds. DiamondBuyTipPanelController passes CD after a diamond payment.
/// </summary>
public enum FlyObjectType
{
	CD,
	CP,
	XP,
	Ticket,
	HeartProp,
	Tower
}
