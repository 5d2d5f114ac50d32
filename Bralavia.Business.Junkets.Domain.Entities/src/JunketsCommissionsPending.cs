using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_commissions_pending
    /// </summary>
    [Table("junkets_commissions_pending")]
    public class JunketsCommissionsPending : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("jcp_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo account_id
        /// </summary>
        [Column("jcp_account_id", TypeName = "bigint")]
        [Required]
        public long AccountId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo datetime
        /// </summary>
        [Column("jcp_datetime", TypeName = "datetime")]
        [Required]
        public DateTime Datetime { get; set; }



    }
}
