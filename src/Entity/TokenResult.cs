namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public class TokenResult : Result
    {
        /// <summary>
        /// token
        /// </summary>
        public string Token { get; set; }
    }
}
