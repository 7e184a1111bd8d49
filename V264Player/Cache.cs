using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Bcpg.OpenPgp;

namespace V264Player
{
    /// <summary>
    /// The passphrases of the imported PGP key rings, protected with ProtectedDataHelper and keyed
    /// by the key id of the ring's master key; one "keyid protectedpassphrase" line each on disk.
    /// </summary>
    class Cache
    {
        private Dictionary<long, string> _passphrases = new Dictionary<long, string>();

        /// <summary>
        /// A missing or unreadable file gives an empty cache.
        /// </summary>
        public static Cache Load(string filename)
        {
            Cache cache = new Cache();
            try
            {
                foreach (string line in File.ReadAllLines(filename))
                {
                    string[] parts = line.Split(' ');
                    if (parts.Length == 2)
                    {
                        cache._passphrases[long.Parse(parts[0])] = parts[1];
                    }
                }
            }
            catch (Exception)
            {
            }
            return cache;
        }

        public void Save(string filename)
        {
            try
            {
                File.WriteAllLines(filename, _passphrases.Select(entry => entry.Key + " " + entry.Value));
            }
            catch (Exception)
            {
            }
        }

        public void Add(PgpSecretKeyRing keyRing, string protectedPassphrase)
        {
            _passphrases[keyRing.GetPublicKey().KeyId] = protectedPassphrase;
        }

        public void Remove(PgpSecretKeyRing keyRing)
        {
            _passphrases.Remove(keyRing.GetPublicKey().KeyId);
        }

        public Cache Clone()
        {
            return new Cache { _passphrases = new Dictionary<long, string>(_passphrases) };
        }
    }
}
