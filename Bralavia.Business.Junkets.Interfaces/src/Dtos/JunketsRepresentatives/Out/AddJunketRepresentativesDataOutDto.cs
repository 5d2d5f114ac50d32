namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    /// <summary>
    /// Result of AddJunketRepresentativesData; Id identifies the new record.
    /// </summary>
    public class AddJunketRepresentativesDataOutDto
    {
        public long Id { get; set; }
    }
}
