/*
 * Holds service addresses given at construction, plus fixed relative API paths for return
 * operations shared by every instance.
 */
namespace SelroTro.Ogolne.Models
{
    public class ExternalServicesEndpoints
    {
        public readonly string BasicAddress;

        public readonly string TokenAddress;

        public readonly string UpdateInboundAddress;

        public readonly string ConfirmInboundAddress;

        /// <summary>
        /// These constants are the same for every instance, unlike the four addresses supplied
        /// through the constructor.
        /// </summary>
        public const string ReportItemToBeReturnedAddress = "/api/ApiReturns/ItemToBeReturned";

        public ExternalServicesEndpoints(
            string basicAddress,
            string tokenAddress,
            string updateInboundAddress,
            string confirmInboundAddress)
        {
            this.BasicAddress = basicAddress;
            this.TokenAddress = tokenAddress;
            this.UpdateInboundAddress = updateInboundAddress;
            this.ConfirmInboundAddress = confirmInboundAddress;
        }

        public const string DeleteItemToBeReturnedAddress = "/api/ApiReturns/DeleteItemToBeReturned";
        public const string CreateReturnProtocolAddress = "/api/ApiReturns/CreateReturnProtocol";
        public const string VerifyReturnItemStatusAddress = "/api/ApiReturns/ReturnItemStatus";
    }
}
