/*
 * Flyer update that also carries the flyer's flags in one request: the same flyer fields as
 * UpdateJunketsFlyersInDto plus a Flags collection of AddJunketsFlyersFlagsInDto items.
 */
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class UpdateFlyerAndFlagsInDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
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
        public DateTime? Update { get; set; }
        /// <summary>
        /// Each item has its own FlyerId, which this type does not force to match Id; the
        /// collection is null when left unset.
        /// </summary>
        public IEnumerable<AddJunketsFlyersFlagsInDto> Flags { get; set; }
    }
}
