/*
 * One flyer row in a junket data result, cut down to Id, code and comment.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class GetJunketDataFlyersOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Comment { get; set; }
    }
}
