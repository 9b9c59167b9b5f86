namespace Mis.BLL
{
    /// <summary>
    /// 农家乐台账：列表、模糊查询、删除 (均由 en_info 提供)
    /// </summary>
    public class NonJiaLetaizhang : Mis.DAL.en_info
    {
    }
}
