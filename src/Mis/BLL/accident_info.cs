namespace Mis.BLL
{
    /// <summary>
    /// 食品安全事故
    /// </summary>
    public class accident_info
    {
    }
}
