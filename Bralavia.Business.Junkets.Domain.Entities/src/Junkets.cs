using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets
    /// </summary>
    [Table("junkets")]
    public class Junkets : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("ju_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo representative_id
        /// </summary>
        [Column("ju_representative_id", TypeName = "bigint")]
        [Required]
        public long RepresentativeId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo code
        /// </summary>
        [Column("ju_code", TypeName = "nvarchar")]
        [Required]
        public string Code { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo name
        /// </summary>
        [Column("ju_name", TypeName = "nvarchar")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo comment
        /// </summary>
        [Column("ju_comment", TypeName = "nvarchar")]
        public string Comment { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo date_from
        /// </summary>
        [Column("ju_date_from", TypeName = "datetime")]
        [Required]
        public DateTime DateFrom { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo date_to
        /// </summary>
        [Column("ju_date_to", TypeName = "datetime")]
        [Required]
        public DateTime DateTo { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo creation
        /// </summary>
        [Column("ju_creation", TypeName = "datetime")]
        [Required]
        public DateTime Creation { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo update
        /// </summary>
        [Column("ju_update", TypeName = "datetime")]
        [Required]
        public DateTime Update { get; set; }



    }
}
