/*
 * Extensions that copy structs to and from their marshaled byte layout through binary readers and
 * writers, and that read zero-terminated strings from a stream.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace System.IO
{
    public static class Xtensions
    {
        /// <summary> The given class should be implicit layout and non empty </summary>
        public static T ReadStruct<T>(this BinaryReader @this) where T : struct
        {
            var rawData = @this.ReadBytes(Marshal.SizeOf<T>());
            // Fewer bytes than the marshaled size mean the stream ended inside the struct, so the
            // method throws instead of decoding partial data.
            if (rawData.Length < Marshal.SizeOf<T>()) throw new EndOfStreamException();
            // The array is pinned so its address stays fixed while PtrToStructure copies from it;
            // disposal frees the handle.
            using (var unsafeData = GCHandle.Alloc(rawData, GCHandleType.Pinned).AsDisposable(onDisposing: x => x.Free()))
            {
                var handle = unsafeData.Value;
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
        }

        /// <summary> The given class should be implicit layout and non empty </summary>
        public static BinaryWriter WriteStruct<T>(this BinaryWriter @this, T value) where T : struct
        {
            var rawSize = Marshal.SizeOf<T>();
            using (var unsafeData = Marshal.AllocHGlobal(rawSize).AsDisposable(onDisposing: x => Marshal.FreeHGlobal(x)))
            {
                var pointer = unsafeData.Value;
                // The memory is freshly allocated and holds no earlier structure to release, hence
                // false.
                Marshal.StructureToPtr(value, pointer, false);

                var buffer = new byte[rawSize];
                Marshal.Copy(pointer, buffer, 0, rawSize);
                @this.Write(buffer);
            }

            return @this;
        }

        public static string ReadStringZeroTerminated(this Stream @this, Encoding encoding = null)
        {
            var bytes = new List<byte>(256);
            int value;
            while ((value = @this.ReadByte()) > 0) bytes.Add(value.ToByte());
            return bytes.IsNotEmpty() ? (encoding ?? Encoding.UTF8).GetString(bytes.ToArray()) : default;
        }
    }
}
