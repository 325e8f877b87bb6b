using System;
using System.Security.Cryptography;
using System.IO;

namespace DalmeTia.KennelKeeper.DataAccess
{
	/// <summary>
	/// Definition for a database field used internally that stores an encrypted
	/// value that is stored in a byte[] database field.
	/// </summary>
	class EncryptedDbField : DbField
	{
		private static readonly byte[] _encryptionKey = Convert.FromBase64String("AQIDBAUGBwg=");
		private static readonly byte[] _encryptionIV = Convert.FromBase64String("CAcGBQQDAgE=");

		private string _value;

		internal EncryptedDbField(DbRow row, DbColumn column) : base(row, column)
		{
		}

		/// <summary>
		/// Gets or sets the value of the field.
		/// </summary>
		public override object Value
		{
			get
			{
				return _value;
			}
			set
			{
				value = ValidateValue(value);

				if (value == DBNull.Value)
					_value = null;
				else
					_value = (string)value;

				// The value is written back only once the row belongs to a collection.
				if (Row.RowCollection != null)
					WriteValue();
			}
		}

		/// <summary>
		/// Database typed access to read and write values from the underlying database
		/// </summary>
		internal override object DatabaseValue
		{
			get
			{
				// Null and empty strings are both stored as DBNull, so no ciphertext is written
				// for them.
				if (string.IsNullOrEmpty(_value))
					return DBNull.Value;

				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = GetEncryptionStream(ms))
					{
						using (StreamWriter writer = new StreamWriter(cs))
						{
							writer.Write(_value);
							writer.Flush();
							// FlushFinalBlock writes the last padded block, so ToArray must come
							// after it or the ciphertext is cut short. writer.Flush comes first so
							// every buffered character reaches the cipher.
							cs.FlushFinalBlock();
							ms.Seek(0, SeekOrigin.Begin);

							return ms.ToArray();
						}
					}
				}
			}
			set
			{
				// A missing or zero-length column reads back as an empty string, never null.
				if (value == null || value == DBNull.Value || ((byte[])value).Length == 0)
				{
					_value = string.Empty;
					return;
				}

				using (StreamReader reader = new StreamReader(GetDecryptionStream(new MemoryStream((byte[])value))))
				{
					_value = reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Encryption and decryption must share this key and IV, or stored values cannot be read
		/// back.
		/// </summary>
		private static CryptoStream GetEncryptionStream(Stream stream)
		{
			DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
			crypto.Key = _encryptionKey;
			crypto.IV = _encryptionIV;

			return new CryptoStream(stream, crypto.CreateEncryptor(), CryptoStreamMode.Write);
		}

		private static CryptoStream GetDecryptionStream(Stream stream)
		{
			DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
			crypto.Key = _encryptionKey;
			crypto.IV = _encryptionIV;

			return new CryptoStream(stream, crypto.CreateDecryptor(), CryptoStreamMode.Read);
		}
	}
}
