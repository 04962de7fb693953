// Stand-in for the host platform's internals (Beldavia.Core.Internals): string encryption with a
// shared key, the base class of server components, and the age-scavenged cache.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Beldavia.Core.Internals
{
	/// <summary>Base class of the components that run on the platform's server side.</summary>
	public partial class BackendComponent : MarshalByRefObject
	{
	}

	/// <summary>
	/// Encrypts strings with the given algorithm; the algorithm's key and IV are derived from the key
	/// text (SHA-256), the cipher text is Base64. An empty string stays empty.
	/// </summary>
	public partial class SymmetricEncryption
	{
		private readonly SymmetricAlgorithm _algorithm;

		public SymmetricEncryption(SymmetricAlgorithm algorithm)
		{
			_algorithm = algorithm;
		}

		public string EncryptString(string text, string key)
		{
			if (string.IsNullOrEmpty(text)) return text;
			byte[] plain = Encoding.UTF8.GetBytes(text);
			using (ICryptoTransform encryptor = _algorithm.CreateEncryptor(Derive("key:" + key, _algorithm.KeySize), Derive("iv:" + key, _algorithm.BlockSize)))
				return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
		}

		public string DecryptString(string text, string key)
		{
			if (string.IsNullOrEmpty(text)) return text;
			byte[] cipher = Convert.FromBase64String(text);
			using (ICryptoTransform decryptor = _algorithm.CreateDecryptor(Derive("key:" + key, _algorithm.KeySize), Derive("iv:" + key, _algorithm.BlockSize)))
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
		}

		private static byte[] Derive(string text, int bits)
		{
			using (SHA256 sha = SHA256.Create())
			{
				byte[] bytes = new byte[bits / 8];
				Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes(text)), bytes, bytes.Length);
				return bytes;
			}
		}
	}
}

namespace Beldavia.Core.Internals.Caching
{
	/// <summary>A thread-safe cache whose entries are dropped once they are older than the given age.</summary>
	public partial class AgeScavengedCache<TKey, TValue>
	{
		private readonly TimeSpan _maxAge;
		private readonly Dictionary<TKey, KeyValuePair<DateTime, TValue>> _entries = new Dictionary<TKey, KeyValuePair<DateTime, TValue>>();

		public AgeScavengedCache(TimeSpan maxAge)
		{
			_maxAge = maxAge;
		}

		public bool Exists(TKey key)
		{
			lock (_entries)
			{
				Scavenge();
				return _entries.ContainsKey(key);
			}
		}

		/// <summary>The entry's value; the type's default when there is none.</summary>
		public TValue this[TKey key]
		{
			get
			{
				lock (_entries)
				{
					Scavenge();
					KeyValuePair<DateTime, TValue> entry;
					return _entries.TryGetValue(key, out entry) ? entry.Value : default(TValue);
				}
			}
		}

		public void Insert(TKey key, TValue value)
		{
			lock (_entries) _entries[key] = new KeyValuePair<DateTime, TValue>(DateTime.UtcNow, value);
		}

		private void Scavenge()
		{
			DateTime oldest = DateTime.UtcNow - _maxAge;
			List<TKey> old = new List<TKey>();
			foreach (KeyValuePair<TKey, KeyValuePair<DateTime, TValue>> entry in _entries)
				if (entry.Value.Key < oldest) old.Add(entry.Key);
			foreach (TKey key in old) _entries.Remove(key);
		}
	}
}
