/*
 * Holds the selection query text built from the GetQueryJunketSelInDto filters.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class GetQueryJunketSelOutDto
    {
        public string Query { get; set; }
    }
}
