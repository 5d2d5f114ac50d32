/*
 * Full set of flyer fields for an add request; UpdateJunketsFlyersInDto and the flyer out shapes
 * repeat the same properties, so a field added here usually has to be added to all of them to keep
 * mappings aligned.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class AddFlyersInDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
        /// <summary>
        /// Null means no promotion is linked to the flyer.
        /// </summary>
        public long? PromotionId { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Nullable, so an unset count is null rather than 0.
        /// </summary>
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
        /// <summary>
        /// Both timestamps are nullable, so a request may leave either out.
        /// </summary>
        public DateTime? Creation { get; set; }
        public DateTime? Update { get; set; }
    }
}
