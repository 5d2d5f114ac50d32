using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_representatives
    /// </summary>
    [Table("junkets_representatives")]
    public class JunketsRepresentatives : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("jr_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo code
        /// </summary>
        [Column("jr_code", TypeName = "nvarchar")]
        [Required]
        public string Code { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo name
        /// </summary>
        [Column("jr_name", TypeName = "nvarchar")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo internal
        /// </summary>
        [Column("jr_internal", TypeName = "bit")]
        public bool? Internal { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo status
        /// </summary>
        [Column("jr_status", TypeName = "bit")]
        [Required]
        public bool Status { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo deposit_amount
        /// </summary>
        [Column("jr_deposit_amount", TypeName = "money")]
        [Required]
        public decimal DepositAmount { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo comment
        /// </summary>
        [Column("jr_comment", TypeName = "nvarchar")]
        public string Comment { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo creation
        /// </summary>
        [Column("jr_creation", TypeName = "datetime")]
        [Required]
        public DateTime Creation { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo update
        /// </summary>
        [Column("jr_update", TypeName = "datetime")]
        [Required]
        public DateTime Update { get; set; }



    }
}
