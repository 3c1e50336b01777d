using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SharpUtils
{
    /// <summary>
    /// CardSpace indexed storage class.
    /// Only for internal PIoT-hardware adapter.
    /// </summary>
    internal class CardStorage
    {
        private uint _lastSearchedIndex;

        private string _prefix;
        private string _devId;
        private string _devType;
        private uint _cardLimit;
        private FileStream _storageStream;
        private object _streamLocker;

        /// <summary>
        /// The file sits next to the executing assembly and is named prefix(type,id).cdb.
        /// </summary>
        private string getStoreFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), string.Format("{0}({1},{2}).cdb", _prefix, _devType, _devId));
        }

        private void reInitStorage()
        {
            lock (_streamLocker)
            {
                if (_storageStream != null)
                {
                    _storageStream.Close();
                    _storageStream = null;
                }

                var fFullName = getStoreFilePath();
                if (File.Exists(fFullName))
                    File.Delete(fFullName);

                _storageStream = File.Open(getStoreFilePath(), FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // Each slot is 4 bytes, so the file is cardLimit*4 zero bytes; for example, 1000
                // cards give 4000 bytes. A zero slot means free.
                _storageStream.Write(new byte[_cardLimit << 2], 0, (int)_cardLimit << 2);
                _storageStream.Flush();
                _storageStream.Position = 0;
                _lastSearchedIndex = 0;
            }
        }

        /// <summary>
        /// Clears the card space occupied by the specified user.
        /// </summary>
        /// <param name="uintellectId">UIntellect user id.</param>
        internal void RemoveCardSpace(uint uintellectId)
        {
            uint index;
            if (this.TryGetCardIndexById(uintellectId, out index))
            {
                lock (_streamLocker)
                {
                    // index << 2 turns a slot number into a byte offset; for example, slot 5 is at
                    // offset 20.
                    _storageStream.Position = index << 2;
                    _storageStream.Write(new byte[4], 0, 4);
                    _storageStream.Flush();
                    // The search hint is reset so the freed slot can be found again.
                    _lastSearchedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Finding free card space in the storage case.
        /// </summary>
        /// <param name="spaceIndex">0-1000 index of card space for export.</param>
        internal bool TryGetFreeCardSpace(out uint spaceIndex)
        {
            lock (_streamLocker)
            {
                // The search resumes at the last free slot found. Slots before it are not
                // rescanned until the hint is reset.
                _storageStream.Position = _lastSearchedIndex << 2;
                byte[] cardSpaceId = new byte[4];
                while (_storageStream.Read(cardSpaceId, 0, 4) == 4)
                {
                    // empty uintellect id checking
                    if (cardSpaceId.All(x => x == 0))
                    {
                        // The position is already past the 4 bytes read, hence the -1; for
                        // example, position 24 gives slot 5.
                        spaceIndex = (uint)(_storageStream.Position >> 2) - 1;
                        _lastSearchedIndex = spaceIndex;
                        return true;
                    }
                }
                // card space not found
                spaceIndex = 0;
                return false;
            }
        }

        /// <summary>
        /// Initialize CardStorage class.
        /// </summary>
        /// <param name="deviceId">Device core id.</param>
        /// <param name="devType">Device core type.</param>
        /// <param name="cardLimit">Limit of data lands.</param>
        internal CardStorage(string deviceId, string devType, uint cardLimit, string prefix)
        {
            _devId = deviceId;
            _devType = devType;
            _cardLimit = cardLimit;
            _prefix = prefix;
            _lastSearchedIndex = 0;
            _streamLocker = new object();

            var filePath = getStoreFilePath();
            // A file that is missing or empty is rebuilt as all-zero slots. An existing file is
            // reused as it is, without a size check.
            if (!File.Exists(filePath) || new FileInfo(filePath).Length == 0)
            {
                reInitStorage();
                return;
            }

            {
                _storageStream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite);
            }
        }

        /// <summary>
        /// Remove a store file.
        /// </summary>
        internal void RemoveStorage()
        {
            CloseStorage();
            File.Delete(getStoreFilePath());
        }

        /// <summary>
        /// This method closes a storage stream.
        /// </summary>
        internal void CloseStorage()
        {
            lock (_streamLocker)
            {
                if (_storageStream != null)
                {
                    _storageStream.Close();
                    _storageStream = null;
                }
            }
        }

        /// <summary>
        /// Get the id of the user by the specified index.
        /// </summary>
        /// <param name="spaceIndex">0-1000 index of card space for import.</param>
        /// <returns>UIntellect id of the user by the specified index.</returns>
        internal uint GetCardSpace(uint spaceIndex)
        {
            if (spaceIndex >= _cardLimit)
                return 0; //param out of range

            lock (_streamLocker)
            {
                _storageStream.Position = (int)spaceIndex << 2;
                byte[] cardSpaceId = new byte[4];
                _storageStream.Read(cardSpaceId, 0, 4);
                // Slots are stored big-endian; for example, bytes 00 00 01 02 give 258.
                return ((uint)cardSpaceId[0] << 24) + ((uint)cardSpaceId[1] << 16) + ((uint)cardSpaceId[2] << 8) + (cardSpaceId[3]);
            }
        }

        /// <summary>
        /// Write new card space. Please, note! This operation erases user info!
        /// </summary>
        /// <param name="uintellectId">UIntellect user id.</param>
        /// <param name="spaceIndex">0-1000 index of card space for import.</param>
        internal void SetCardSpace(uint uintellectId, uint spaceIndex)
        {
            if (spaceIndex >= _cardLimit)
                throw new InvalidOperationException("Storage. User address limitation");

            lock (_streamLocker)
            {
                _storageStream.Position = (int)spaceIndex << 2;
                // Reversing the BitConverter output gives big-endian bytes on little-endian hosts,
                // matching how the slot is read. The hint is not updated.
                _storageStream.Write(BitConverter.GetBytes(uintellectId).Reverse().ToArray(), 0, 4);
                _storageStream.Flush();
            }
        }

        /// <summary>
        /// Cleaning all card spaces in the storage.
        /// </summary>
        internal void CleanCardSpaces()
        {
            this.reInitStorage();
        }

        /// <summary>
        /// Try find position in the card space by the user id.
        /// </summary>
        /// <param name="uintellectId">UIntellect user id for searching.</param>
        /// <param name="spaceIndex">Is set to 0-1000 if search was successful.</param>
        /// <returns>True if user id was found.</returns>
        internal bool TryGetCardIndexById(uint uintellectId, out uint spaceIndex)
        {
            spaceIndex = uint.MaxValue;
            // Zero marks a free slot, so it can never be found as an id.
            if (uintellectId > uint.MaxValue || uintellectId == 0)
                return false; // impossible case.

            lock (_streamLocker)
            {
                _storageStream.Position = 0;
                byte[] cardSpaceId = new byte[4];
                while (_storageStream.Read(cardSpaceId, 0, 4) == 4)
                {
                    // The int arithmetic overflows for ids of 2^31 and above, and the comparison
                    // with a uint is done in long, so such ids are never found.
                    if (((cardSpaceId[0] << 24) + (cardSpaceId[1] << 16) + (cardSpaceId[2] << 8) + (cardSpaceId[3])) == uintellectId)
                    {
                        spaceIndex = (uint)(_storageStream.Position >> 2) - 1;
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
