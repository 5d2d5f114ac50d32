using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_flyers_flags
    /// </summary>
    [Table("junkets_flyers_flags")]
    public class JunketsFlyersFlags : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo flyer_id
        /// </summary>
        [Column("jff_flyer_id", Order = 0, TypeName = "bigint")]
        [Required]
        [Key]
        public long FlyerId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo flag_id
        /// </summary>
        [Column("jff_flag_id", Order = 1, TypeName = "bigint")]
        [Required]
        [Key]
        public long FlagId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo flag_count
        /// </summary>
        [Column("jff_flag_count", TypeName = "int")]
        [Required]
        public int FlagCount { get; set; }



    }
}
