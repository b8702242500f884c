/*
 * Describes one returned position. Setting Status derives two more members: CanPositionBeDeleted,
 * from a list of blocking codes, and StatusMessage, from a static table of codes and texts. Until
 * Status is assigned, the status is 0 but the message is null and deletion is false. The subclass
 * only adds article prefix, index and name.
 */
using System.Linq;

namespace SelroTro.Ogolne.Dto.ZwrotyPH
{
    public class PositionReturnPHDto
    {
        private int _status;

        /// <summary>
        /// Positions with codes 2, 4, 5, 7, 8 or 9 may not be deleted. Every other code, including
        /// 99, yields CanPositionBeDeleted true.
        /// </summary>
        public static readonly int[] STATUSES_WHERE_POSITIONS_CANNOT_BE_DELETED = new int[] { 2, 4, 5, 7, 8, 9 };

        #region ReturnedPositionVerifiyStatusWithMessage
        /// <summary>
        /// Ties a status name and its numeric code to the text shown to end users.
        /// </summary>
        public class ReturnedPositionVerifiyStatusWithMessage
        {
            public ReturnedPositionVerifiyStatusWithMessage(string status, int statusCode, string messageForEndUser)
            {
                Status = status;
                StatusCode = statusCode;
                MessageForEndUser = messageForEndUser;
            }

            public string Status { get; set; }
            public int StatusCode { get; set; }
            public string MessageForEndUser { get; set; }
        }
        #endregion

        /// <summary>
        /// The table covers codes 0 through 10, plus 99. It is the only source of StatusMessage, so
        /// any new code must be added here before Status can take it.
        /// </summary>
        private static ReturnedPositionVerifiyStatusWithMessage[] StatusesWithMeanings = new[]
        {
            new ReturnedPositionVerifiyStatusWithMessage("ItemDoesNotExist", 0, "Nie znaleziono pozycji zwrotu"),
            new ReturnedPositionVerifiyStatusWithMessage("SalesRepAcceptenceRequiered", 1, "Wymaga akceptacji handlowca"),
            new ReturnedPositionVerifiyStatusWithMessage("Accepted", 2, "Zaakceptowana, można dodać do protokołu"),
            new ReturnedPositionVerifiyStatusWithMessage("SalesRepRejectedReturn", 3, "Odrzucona przez DH nie można dodać do protokołu"),
            new ReturnedPositionVerifiyStatusWithMessage("TransferdToClaimDepartament", 4, "Pozycja przeniesiona do działu reklamacji"),
            new ReturnedPositionVerifiyStatusWithMessage("Arrived", 5, "Pozycja w trakcie obsługi"),
            new ReturnedPositionVerifiyStatusWithMessage("DidNotArrive", 6, "Pozycja nie przyjechała"),
            new ReturnedPositionVerifiyStatusWithMessage("PartiallyAdmitted", 7, "Pozycja przyjęta częściowo przez dział zwrotów"),
            new ReturnedPositionVerifiyStatusWithMessage("Admitted", 8, "Pozycja przyjęta przez dział zwrotów"),
            new ReturnedPositionVerifiyStatusWithMessage("Handled", 9, "Obsługa pozycji zakończona"),
            new ReturnedPositionVerifiyStatusWithMessage("Unadmitted", 10, "Pozycja nieprzyjęta"),
            new ReturnedPositionVerifiyStatusWithMessage("Undefined", 99, "-"),
        };

        public int PositionId { get; set; }
        public int PositionReturnIdMP { get; set; }
        public int Quantity { get; set; }
        public string InvoiceName { get; set; }
        public int? ProtocolId { get; set; }
        public int WzdId { get; set; }
        public bool IsRegeneration { get; set; }
        /// <summary>
        /// This property has a public setter, so a value assigned after Status overrides the
        /// derived one. In an object initializer, the later of the two assignments wins.
        /// </summary>
        public bool CanPositionBeDeleted { get; set; }
        public int ContractorId { get; set; }
        /// <summary>
        /// Należy używać tylko tego pola! Ustawienie tego pola setter ustawia jeszcze status tekstowy.
        /// </summary>
        public int Status
        {
            get { return _status; }
            set
            {
                _status = value;

                // For example, Status 3 gives CanPositionBeDeleted true and the table's message
                // for code 3, while Status 5 gives false.
                CanPositionBeDeleted = !STATUSES_WHERE_POSITIONS_CANNOT_BE_DELETED.Any(p => p == _status);

                // First throws InvalidOperationException for a code missing from the table, such
                // as 11. By that point _status and CanPositionBeDeleted have already changed, but
                // StatusMessage keeps its old value.
                StatusMessage = StatusesWithMeanings.First(p => p.StatusCode == _status).MessageForEndUser;
            }
        }
        public string StatusMessage { get; set; }
    }

    public class PositionReturnPHDtoWithArticlePropertiesDto : PositionReturnPHDto
    {
        public string ArticlePrefix { get; set; }
        public string ArticleIndex { get; set; }
        public string ArticleName { get; set; }
    }
}
