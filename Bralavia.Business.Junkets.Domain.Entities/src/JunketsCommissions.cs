using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_commissions
    /// </summary>
    [Table("junkets_commissions")]
    public class JunketsCommissions : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("jc_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo junket_id
        /// </summary>
        [Column("jc_junket_id", TypeName = "bigint")]
        [Required]
        public long JunketId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo type
        /// </summary>
        [Column("jc_type", TypeName = "int")]
        [Required]
        public int Type { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo fixed_value
        /// </summary>
        [Column("jc_fixed_value", TypeName = "money")]
        [Required]
        public decimal FixedValue { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo variable_value
        /// </summary>
        [Column("jc_variable_value", TypeName = "decimal")]
        [Required]
        public decimal VariableValue { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo date_from
        /// </summary>
        [Column("jc_date_from", TypeName = "datetime")]
        [Required]
        public DateTime DateFrom { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo date_to
        /// </summary>
        [Column("jc_date_to", TypeName = "datetime")]
        [Required]
        public DateTime DateTo { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo creation
        /// </summary>
        [Column("jc_creation", TypeName = "datetime")]
        [Required]
        public DateTime Creation { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo update
        /// </summary>
        [Column("jc_update", TypeName = "datetime")]
        [Required]
        public DateTime Update { get; set; }



    }
}
