namespace Rostrum.MessageHub
{
    /// <summary>
    /// 带参数的委托
    /// </summary>
    public delegate bool Operation(params object[] args);
}
