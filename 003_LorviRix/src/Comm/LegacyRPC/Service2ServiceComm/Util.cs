using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace LorviRix.Comm.LegacyRPC.Service2ServiceComm
{
    /// <summary>
    /// Reusable utilities shared between server and client
    /// </summary>
    public class Util
    {
        /// <summary>
        /// Writes an Int16 value to a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="val"></param>
        public static void Int16ToStream(ref MemoryStream ms, short val)
        {
            // Little-endian: 0x1234 is written as 0x34 then 0x12.
            byte[] bytes = Int16ToBytes(val);
            ms.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads an Int16 value from a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static short StreamToInt16(ref MemoryStream ms)
        {
            byte[] bytes = new byte[2];
            int readBytesCount = ms.Read(bytes, 0, 2);

            // A short read throws, but the stream position has already moved past whatever bytes
            // were there.
            if (readBytesCount != 2)
            {
                throw new InvalidDataException("MemroyStream does not contain Int32 value");
            }

            return Int16FromBytes(bytes);
        }

        /// <summary>
        /// Writes an Int32 value to a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="val"></param>
        public static void Int32ToStream(ref MemoryStream ms, int val)
        {
            byte[] bytes = Int32ToBytes(val);
            ms.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads an Int32 value from a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static int StreamToInt32(ref MemoryStream ms)
        {
            byte[] bytes = new byte[4];
            int readBytesCount = ms.Read(bytes, 0, 4);

            if (readBytesCount != 4)
            {
                throw new InvalidDataException("MemroyStream does not contain Int32 value");
            }

            return Int32FromBytes(bytes);
        }

        /// <summary>
        /// Reads given number of bytes from the MemoryStream starting at the current position
        /// Number of bytes is specified in the 'count' parameter.
        /// An exception is thrown if there is not enough data in the stream.
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(ref MemoryStream ms, int count)
        {
            // A negative count throws before anything is read; a count of zero returns an empty
            // array.
            byte[] bytes = new byte[count];
            int readBytesCount = ms.Read(bytes, 0, count);

            if (readBytesCount != count)
            {
                throw new InvalidDataException("MemroyStream does not contain " + count.ToString() + " bytes");
            }

            return bytes;
        }

        /// <summary>
        /// Writes an Int64 value to a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="val"></param>
        public static void Int64ToStream(ref MemoryStream ms, Int64 val)
        {
            // Negative values come out as two's complement, so -1 becomes eight 0xFF bytes.
            byte[] bytes = Int64ToBytes(val);
            ms.Write(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Reads an Int64 value from a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static Int64 StreamToInt64(ref MemoryStream ms)
        {
            byte[] bytes = new byte[8];
            int readBytesCount = ms.Read(bytes, 0, 8);

            if (readBytesCount != 8)
            {
                throw new InvalidDataException("MemroyStream does not contain Int64 value");
            }

            return Int64FromBytes(bytes);
        }

        /// <summary>
        /// Writes a String to a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="str"></param>
        public static void StringToStream(ref MemoryStream ms, string str)
        {
            // This writes BinaryFormatter's format, not a length-prefixed string; read it back
            // only with StreamToString or BytesToString.
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, str);

        }

        /// <summary>
        /// Reads a String from a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static string StreamToString(ref MemoryStream ms)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder throws for any type it is asked to resolve, so a payload carrying objects
            // fails with SerializationException.
            formatter.Binder = new StringOnlyBinder();
            Object o = formatter.Deserialize(ms);
            // A null or non-string result yields an empty string, never null.
            string ret = o as string ?? string.Empty;
            return ret;
        }

        /// <summary>
        /// Serializes a String into a byte array
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] StringToBytes(string str)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, str);
            return ms.ToArray();
        }

        /// <summary>
        /// Deserializes a String from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToString(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            return StreamToString(ref ms);
        }

        /// <summary>
        /// Serializes a Dictionary into a byte array
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static byte[] DictionaryToBytes(Dictionary<string, object> dict)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            // DictionaryBinder lists the invariant-culture comparer among its allowed types; a
            // different comparer would serialize types that reading rejects.
            var caseInsensitiveDict = new Dictionary<string, object>(StringComparer.InvariantCulture);

            // A null dict throws here. Keys equal under invariant-culture comparison collapse to
            // one entry, with the later value kept.
            foreach (var p in dict)
            {
                caseInsensitiveDict[p.Key] = p.Value;
            }

            // Values whose types need binding must be among DictionaryBinder's allowed types, or
            // BytesToDictionary throws when reading.
            formatter.Serialize(ms, caseInsensitiveDict);
            return ms.ToArray();
        }

        /// <summary>
        /// Deserializes a Dictionary from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Dictionary<string, object> BytesToDictionary(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            return BytesToDictionary(ms);
        }

        /// <summary>
        /// Deserializes a Dictionary from a MemoryStream
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static Dictionary<string, object> BytesToDictionary(MemoryStream ms)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new DictionaryBinder();
            Object o = formatter.Deserialize(ms);
            // A non-dictionary result yields a new empty dictionary rather than null.
            Dictionary<string, object> ret = o as Dictionary<string, object> ?? new Dictionary<string, object>();
            return ret;
        }

        #region helper functions
        private static byte[] Int16ToBytes(Int16 v)
        {
            byte[] x = new byte[2];
            x[0] = (byte)(v & 0xFF);
            x[1] = (byte)((v >> 8) & 0xFF);

            return x;
        }

        private static Int16 Int16FromBytes(byte[] x)
        {
            Int16 v = 0;

            // Walks from the last byte down, so x[0] is least significant: {0x34, 0x12} gives
            // 0x1234.
            for (int i = x.Length - 1; i >= 0; i--)
            {
                Int16 bits = (Int16)(0xFF & x[i]);
                // The shift widens to int and the cast keeps the low 16 bits, so x[1] of 0x80 or
                // more gives a negative result.
                v = (Int16)((v << 8) + bits);
            }

            return v;
        }

        private static byte[] Int32ToBytes(Int32 v)
        {
            byte[] x = new byte[4];
            x[0] = (byte)(v & 0xFF);
            x[1] = (byte)((v >> 8) & 0xFF);
            x[2] = (byte)((v >> 16) & 0xFF);
            x[3] = (byte)((v >> 24) & 0xFF);

            return x;
        }

        private static Int32 Int32FromBytes(byte[] x)
        {
            Int32 v = 0;

            for (int i = x.Length - 1; i >= 0; i--)
            {
                Int32 bits = 0xFF & x[i];
                v = (v << 8) + bits;
            }

            return v;
        }

        private static byte[] Int64ToBytes(Int64 v)
        {
            byte[] x = new byte[8];
            x[0] = (byte)(v & 0xFF);
            x[1] = (byte)((v >> 8) & 0xFF);
            x[2] = (byte)((v >> 16) & 0xFF);
            x[3] = (byte)((v >> 24) & 0xFF);
            x[4] = (byte)((v >> 32) & 0xFF);
            x[5] = (byte)((v >> 40) & 0xFF);
            x[6] = (byte)((v >> 48) & 0xFF);
            x[7] = (byte)((v >> 56) & 0xFF);

            return x;
        }

        private static Int64 Int64FromBytes(byte[] x)
        {
            Int64 v = 0;

            for (int i = x.Length - 1; i >= 0; i--)
            {
                // Each byte is 0 to 255, so adding it to the long never sign-extends.
                Int32 bits = 0xFF & x[i];
                v = (v << 8) + bits;
            }

            return v;
        }

        /// <summary>
        /// Rejects every object type, so that only a plain serialized string can be read
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("Unexpected type in serialized string: " + typeName);
            }
        }

        /// <summary>
        /// Binds only the types that make up a serialized string/object dictionary
        /// </summary>
        private sealed class DictionaryBinder : SerializationBinder
        {
            /// <summary>
            /// This list must cover every type that serializing a Dictionary&lt;string, object&gt;
            /// with the invariant-culture comparer writes out. Changing the comparer in
            /// DictionaryToBytes means updating this list.
            /// </summary>
            private static readonly Type[] AllowedTypes =
            {
                typeof(Dictionary<string, object>),
                typeof(KeyValuePair<string, object>),
                StringComparer.InvariantCulture.GetType(),
                typeof(CompareInfo),
                typeof(CompareOptions),
                typeof(SortVersion),
                typeof(Guid)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Assembly names are stripped on both sides, so differing assembly versions
                // between writer and reader do not block a match.
                string name = StripAssemblyNames(typeName);
                foreach (Type t in AllowedTypes)
                {
                    if (name == StripAssemblyNames(t.FullName))
                    {
                        return t;
                    }
                }

                throw new SerializationException("Unexpected type in serialized dictionary: " + typeName);
            }

            private static string StripAssemblyNames(string name)
            {
                // Removes everything from a comma up to each closing bracket, so
                // "Dictionary`2[[System.String, mscorlib],[System.Object, mscorlib]]" becomes
                // "Dictionary`2[[System.String],[System.Object]]". Names without brackets pass
                // through unchanged, and null becomes empty, which matches no allowed type.
                return Regex.Replace(name ?? string.Empty, @",[^\[\]]*\]", "]");
            }
        }
        #endregion

        public static void WriteInt(BinaryWriter wr, int v)
        {
            // Same little-endian layout as Int32ToStream, so ReadInt and StreamToInt32 both decode
            // it.
            wr.Write(Int32ToBytes(v));
        }

        public static int ReadInt(BinaryReader rd)
        {
            Byte[] bytes = new Byte[4];
            int cnt = rd.Read(bytes, 0, 4);
            // This is returned when fewer than four bytes could be read.
            int res = -1;
            if (4 == cnt)
            {
                // Convert Byte to Int
                res = bytes[0] | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24);
            }

            return res;
        }
    }
}
