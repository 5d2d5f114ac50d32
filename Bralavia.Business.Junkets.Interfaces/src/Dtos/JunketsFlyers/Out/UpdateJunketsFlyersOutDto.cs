/*
 * Flyer state returned after an update; it mirrors UpdateJunketsFlyersInDto field for field.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    public class UpdateJunketsFlyersOutDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
        /// <summary>
        /// Null when no promotion is linked.
        /// </summary>
        public long? PromotionId { get; set; }
        public string Code { get; set; }
        public int? NumCreated { get; set; }
        public bool AllowReuse { get; set; }
        public string Comment { get; set; }
        public bool ShowPopUp { get; set; }
        public string TextPopUp { get; set; }
        public bool PrintVoucher { get; set; }
        public string TitleVoucher { get; set; }
        public string TextVoucher { get; set; }
        public bool PrintTextPromotion { get; set; }
        public string TextPromotion { get; set; }
        public DateTime? Creation { get; set; }
        /// <summary>
        /// Update is nullable here too, so a result may carry no last-update time.
        /// </summary>
        public DateTime? Update { get; set; }
    }
}
