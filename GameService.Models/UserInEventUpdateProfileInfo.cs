namespace GameService.Models
{
    /// <summary>
    /// Profile posted by UserBO.LogUserInfo: the signed-in account and its contact.
    /// </summary>
    public class UserInEventUpdateProfileInfo
    {
        public long AccountId { get; set; }
        public string AccountName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }
}
