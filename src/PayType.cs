/// <summary>
/// 支付方式
/// </summary>
public enum PayType
{
}
