/*
 * Short flyer listing row for one junket: Id, code and comment.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    public class GetFlyersByJunketIdOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Comment { get; set; }
    }
}
