///可获得的奖励类型////////////////////////////
public enum JiangliType
{
	/// <summary>
	/// Values start at 1, so a zero-initialized JiangliType matches no member.
	/// </summary>
	jinbi=1,
	zuanshi=2,
	skill1=3,
	skill2=4,
	skill3=5,
	car=6,
}
