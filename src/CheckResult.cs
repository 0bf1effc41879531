/// <summary>
/// 校验结果
/// </summary>
public class CheckResult
{
    public bool isSuccess;
    public string info;
}
