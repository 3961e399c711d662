/*
 * Maps the SQLite table file_access, with one row per user id. Each row holds the expires, policy,
 * signature and key pair id strings for file downloads. The column names are public constants.
 */
using SQLite;
using static SQLite.SQLite3;

namespace Ease.Model.FileManager
{
	[SQLite.Table(TABLE_NAME)]
	public class FileDownloadAccessTable
	{
		public const string TABLE_NAME = "file_access";

		public const string COLUMN_UID = "uid";
		public const string COLUMN_EXPIRES = "expires";
		public const string COLUMN_POLICY = "policy";
		public const string COLUMN_SIGNATURE = "signature";
		public const string COLUMN_KEY_PAIR_ID = "key_kair_id";
        public const string NO_VALUE = "NO_VALUE";

        /// <summary>
        /// SQLite needs a parameterless constructor to build rows. This one sets UserId to -1 and
        /// fills every string column with NO_VALUE, so a fresh object has no null in its NotNull
        /// columns.
        /// </summary>
        public FileDownloadAccessTable()
		{
			UserId = -1;
			Expires = NO_VALUE;
			Policy = NO_VALUE;
			Signature = NO_VALUE;
			KeyPairId = NO_VALUE;
		}

		/// <summary>
		/// Runs this() first and then overwrites every field. A null argument therefore replaces
		/// the NO_VALUE default and is then refused by the NotNull column on insert.
		/// </summary>
		public FileDownloadAccessTable(int userId, string expires, string policy, string signature, string keyPairid) : this()
		{
			UserId = userId;
			Expires = expires;
			Policy = policy;
			Signature = signature;
			KeyPairId = keyPairid;
		}

		/// <summary>
		/// UserId is the primary key, so the table holds at most one row per user.
		/// </summary>
		[PrimaryKey, NotNull]
		[Column(COLUMN_UID)]
		public int UserId { get; set; }


		[NotNull]
		[Column(COLUMN_EXPIRES)]
		public string Expires { get; set; }

		[NotNull]
		[Column(COLUMN_POLICY)]
		public string Policy { get; set; }

		[NotNull]
		[Column(COLUMN_SIGNATURE)]
		public string Signature { get; set; }

		[NotNull]
		[Column(COLUMN_KEY_PAIR_ID)]
		public string KeyPairId { get; set; }
	}
}
