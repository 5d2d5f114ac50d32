/*
 * Full flyer detail returned by a lookup on Id: every field of the flyer input shapes plus
 * PromotionName.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    public class GetJunketsFlyersByIdOutDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
        /// <summary>
        /// Null when no promotion is linked to the flyer.
        /// </summary>
        public long? PromotionId { get; set; }
        public string Code { get; set; }
        public int? NumCreated { get; set; }
        public bool AllowReuse { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// ShowPopUp, PrintVoucher and PrintTextPromotion are plain flags that default to false,
        /// each followed by the text fields of the same name.
        /// </summary>
        public bool ShowPopUp { get; set; }
        public string TextPopUp { get; set; }
        public bool PrintVoucher { get; set; }
        public string TitleVoucher { get; set; }
        public string TextVoucher { get; set; }
        public bool PrintTextPromotion { get; set; }
        public string TextPromotion { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a result may carry neither.
        /// </summary>
        public DateTime? Creation { get; set; }
        public DateTime? Update { get; set; }
        /// <summary>
        /// Name of the flyer's promotion; the input flyer shapes do not carry it.
        /// </summary>
        public string PromotionName { get; set; }
    }
}
