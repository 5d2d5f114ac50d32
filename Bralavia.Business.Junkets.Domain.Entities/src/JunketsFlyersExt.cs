using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Clase extendida para algunos campos relacionados con 
    /// Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers 
    /// </summary>
    public class JunketsFlyersExt : JunketsFlyers
    {

        /// <summary> Obtenemos/Establecemos el nombre de la promoción </summary>
        [Column("pm_name", Order = 0, TypeName = "nvarchar")]
        public string PromotionName { get; set; }

        /// <summary> Obtenemos/Establecemos el identificador del flag.  </summary>
        [Column("fl_flag_id", Order = 0, TypeName = "int")]
        public int FlagId { get; set; }
    }
}
