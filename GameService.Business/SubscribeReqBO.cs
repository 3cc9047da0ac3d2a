/*
 * Declares two classes for an external API: ParameterApi holds six settable request values, and
 * TrackingApi is empty.
 */
namespace GameService.Business
{
    public class ParameterApi
    {
        public int serviceId { get; set; }
        public long userId { get; set; }
        public string userName { get; set; }
        public long billingId { get; set; }
        public long amount { get; set; }
        public int sign { get; set; }
        
    }

    public class TrackingApi
    {
    }
}
