/*
 * Holds a flyer found by id together with its flag rows, each a GetJunketFlyersAndFlagsByIdOutDto
 * carrying FlyerId, FlagId and FlagCount; the flyer fields match GetJunketFlyerByJunketCodeOutDto
 * without FlagId and Status.
 */
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    /// <summary>
    /// Flyer record by id together with its flags.
    /// </summary>
    public class GetJunketFlyersAndFlagsOutDto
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
        /// <summary>
        /// Nullable here, unlike the non-null Creation and Update of
        /// GetJunketFlyerByJunketCodeOutDto, so a reader must handle a missing date.
        /// </summary>
        public DateTime? Creation { get; set; }
        public DateTime? Update { get; set; }
        public string PromotionName { get; set; }
        /// <summary>
        /// Null unless assigned; check before enumerating.
        /// </summary>
        public IEnumerable<GetJunketFlyersAndFlagsByIdOutDto> JunketsFlyersFlags { get; set; }
    }
}
