namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 请求设备
    /// </summary>
    public enum DeviceType
    {
        OMS = 11
    }
}
