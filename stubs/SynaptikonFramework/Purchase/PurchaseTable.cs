// Stands in for the billing library's purchase row.
using SQLite;

namespace NNInAppPurchase.Database
{
    public enum PurchaseState
    {
        /// <summary>
        /// Sent to the store, no answer yet.
        /// </summary>
        Pending,
        Unpaid
    }

    [Table("purchases")]
    public class PurchaseTable
    {
        [PrimaryKey, Column("transaction_id")]
        public string TransactionId { get; set; }

        [Column("uid")]
        public int UserId { get; set; }

        [Column("product_id")]
        public string ProductId { get; set; }

        [Column("state")]
        public PurchaseState State { get; set; }

        [Column("ts")]
        public long Timestamp { get; set; }
    }
}
