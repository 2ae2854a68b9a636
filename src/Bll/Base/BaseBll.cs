namespace Bll.Base
{
    /// <summary>
    /// 业务逻辑基类: a marker that every Bll base class derives from.
    /// </summary>
    public abstract class BaseBll
    {
    }
}
