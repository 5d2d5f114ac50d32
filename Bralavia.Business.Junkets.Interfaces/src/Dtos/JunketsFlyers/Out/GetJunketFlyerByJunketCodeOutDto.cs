/*
 * Holds a flyer found by code: its stored fields, the linked promotion's name, a flag id and a
 * FlyerStatus of Pending, Claimed or Expired, numbered 0 to 2.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    /// <summary>
    /// Flyer found by code, with its promotion name, flag and status.
    /// </summary>
    public class GetJunketFlyerByJunketCodeOutDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
        /// <summary>
        /// Nullable, so a flyer may have no promotion id.
        /// </summary>
        public long? PromotionId { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Nullable; null means no count was set.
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
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
        public string PromotionName { get; set; }
        /// <summary>
        /// An int here, while GetJunketFlyersAndFlagsByIdOutDto holds FlagId as long.
        /// </summary>
        public int FlagId { get; set; }
        public FlyerStatus Status { get; set; }
    }
}
