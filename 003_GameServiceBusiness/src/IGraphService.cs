namespace GameService.Business
{
    public interface IGraphService
    {
        AuthenResult Authenticate(string username, string password);

        DataBalanceResult GetBalance(string token);

        DataBuyItemResult BuyItem(string token, long transId, long itemcode, long itemprice, string accountIP, string description);

        DataInputMoneyBetting InputMoneyBetting(string token, long transId, string accountIP, int moneyPartner, string description);
    }
}
