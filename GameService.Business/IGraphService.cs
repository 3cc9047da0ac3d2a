namespace GameService.Business
{
    /// <summary>
    /// Contract for login, balance, item purchase, betting top-up and top-up page services; results
    /// use the types beside GraphService.
    /// </summary>
    public interface IGraphService
    {
        AuthenResult Authenticate(string username, string password);

        DataBalanceResult GetBalance(string token);

        /// <summary>
        /// transId identifies the purchase transaction and is passed with the caller's IP.
        /// </summary>
        DataBuyItemResult BuyItem(string token, long transId, long itemcode, long itemprice, string accountIP, string description);

        DataInputMoneyBetting InputMoneyBetting(string token, long transId, string accountIP, int moneyPartner, string description);

        AuthenResult GetAuthenResult(string code);

        void DoLogout();

        void DoLogout(string redirect_Url);

        void DoFastRegister();

        string RegisterUrl(string url = "");

        string LoginUrl();

        string LoginUrl(string url);

        string TopupUrl(string uid, string accIP, string returnUrl);

        /// <summary>
        /// Builds the top-up result from the incoming HTTP request.
        /// </summary>
        TopupResult getTopUpResult(System.Web.HttpRequest request);
    }
}
