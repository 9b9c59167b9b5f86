using System.Configuration;

namespace Mis.Lib
{
    /// <summary>
    /// 系统配置 (Web.config appSettings)
    /// </summary>
    public class MIS_Configuration
    {
        /// <summary>
        /// 读取配置项，不存在时返回空串
        /// </summary>
        public string GetItemValue(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
    }
}
