/*
 * Holds a flyer's data as seen for one account, combining flyer, account, operation and junket
 * keys with the flyer's pop-up, voucher and promotion texts and its FlyerStatus for that account.
 */
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    /// <summary>
    /// Flyer data for one account, with the flyer status for that account.
    /// </summary>
    public class GetJunketFlyerDataOutDto
    {
        public long FlyerId { get; set; }
        public string FlyerCode { get; set; }
        public long AccountId { get; set; }
        public long OperationId { get; set; }
        public long JunketId { get; set; }
        public int FlagId { get; set; }
        public bool FirstFlyer { get; set; }
        public bool Reusable { get; set; }
        /// <summary>
        /// Decimal, so the amount keeps exact decimal digits.
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Defaults to Pending, value 0, when not assigned.
        /// </summary>
        public FlyerStatus Status { get; set; }
        public bool ShowPopUp { get; set; }
        public string TextPopUp { get; set; }
        public bool PrintVoucher { get; set; }
        public string TitleVoucher { get; set; }
        public string TextVoucher { get; set; }
        /// <summary>
        /// Nullable, unlike the other ids here.
        /// </summary>
        public long? PromotionId { get; set; }
        public bool PrintTextPromotion { get; set; }
        public string TextPromotion { get; set; }
    }
}
