using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;


namespace Bralavia.Business.Junkets.Domain.Entities
{
    /// <summary>
    /// Definición de la tabla junkets_flyers
    /// </summary>
    [Table("junkets_flyers")]
    public class JunketsFlyers : Model
    {



        /// <summary>
        /// Obtiene o Establece el valor del campo Id
        /// </summary>
        [Column("jf_id", Order = 0, TypeName = "bigint")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo junket_id
        /// </summary>
        [Column("jf_junket_id", TypeName = "bigint")]
        [Required]
        public long JunketId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo promotion_id
        /// </summary>
        [Column("jf_promotion_id", TypeName = "bigint")]
        public long? PromotionId { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo code
        /// </summary>
        [Column("jf_code", TypeName = "nvarchar")]
        [Required]
        public string Code { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo num_created
        /// </summary>
        [Column("jf_num_created", TypeName = "int")]
        public int? NumCreated { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo allow_reuse
        /// </summary>
        [Column("jf_allow_reuse", TypeName = "bit")]
        [Required]
        public bool AllowReuse { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo comment
        /// </summary>
        [Column("jf_comment", TypeName = "nvarchar")]
        public string Comment { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo show_pop_up
        /// </summary>
        [Column("jf_show_pop_up", TypeName = "bit")]
        [Required]
        public bool ShowPopUp { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo text_pop_up
        /// </summary>
        [Column("jf_text_pop_up", TypeName = "nvarchar")]
        public string TextPopUp { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo print_voucher
        /// </summary>
        [Column("jf_print_voucher", TypeName = "bit")]
        [Required]
        public bool PrintVoucher { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo title_voucher
        /// </summary>
        [Column("jf_title_voucher", TypeName = "nvarchar")]
        public string TitleVoucher { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo text_voucher
        /// </summary>
        [Column("jf_text_voucher", TypeName = "nvarchar")]
        public string TextVoucher { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo print_text_promotion
        /// </summary>
        [Column("jf_print_text_promotion", TypeName = "bit")]
        [Required]
        public bool PrintTextPromotion { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo text_promotion
        /// </summary>
        [Column("jf_text_promotion", TypeName = "nvarchar")]
        public string TextPromotion { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo creation
        /// </summary>
        [Column("jf_creation", TypeName = "datetime")]
        [Required]
        public DateTime Creation { get; set; }
        /// <summary>
        /// Obtiene o Establece el valor del campo update
        /// </summary>
        [Column("jf_update", TypeName = "datetime")]
        [Required]
        public DateTime Update { get; set; }



    }
}
