/*
 * Holds the inputs for the two code generators: an int Lenght for one, and Prefix, Sufix and a
 * short Lenght for the other.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In
{
    public class GenerateCodeCrockfordBase32InDto
    {
        public int Lenght { get; set; }
    }

    public class GenerateUniqueCodeInDto
    {
        public string Prefix { get; set; }

        public string Sufix { get; set; }

        public short Lenght { get; set; }
    }
}
