using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_commissions_movements
    /// </summary>
    [Table("junkets_commissions_movements")]
    public class JunketsCommissionsMovements : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("jcm_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo account_id
        /// </summary>
        [Column("jcm_account_id", TypeName = "bigint")]
        [Required]
        public long AccountId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo flyer_id
        /// </summary>
        [Column("jcm_flyer_id", TypeName = "bigint")]
        [Required]
        public long FlyerId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo operation_id
        /// </summary>
        [Column("jcm_operation_id", TypeName = "bigint")]
        [Required]
        public long OperationId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo type
        /// </summary>
        [Column("jcm_type", TypeName = "int")]
        [Required]
        public int Type { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo status
        /// </summary>
        [Column("jcm_status", TypeName = "int")]
        [Required]
        public int Status { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo amount
        /// </summary>
        [Column("jcm_amount", TypeName = "money")]
        [Required]
        public decimal Amount { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo creation
        /// </summary>
        [Column("jcm_creation", TypeName = "datetime")]
        [Required]
        public DateTime Creation { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo paid
        /// </summary>
        [Column("jcm_paid", TypeName = "datetime")]
        public DateTime? Paid { get; set; }



    }
}
