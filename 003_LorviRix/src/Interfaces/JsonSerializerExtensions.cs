/*
 * Adds typed and stream-based overloads over the serializer's reader and writer methods, wrapping
 * streams in UTF-8 text.
 */
using System.IO;
using System.Text;

namespace LorviRix.Interfaces
{
	public static class JsonSerializerExtensions
	{
		public static T Deserialize<T>(this IJsonSerializer serializer, TextReader reader)
		{
			return (T)serializer.Deserialize(reader, typeof(T));
		}

		public static object Deserialize(this IJsonSerializer serializer, Stream stream, System.Type objectType)
		{
			// leaveOpen keeps the caller's stream open after the reader is disposed; a byte order
			// mark, if present, overrides UTF-8.
			using (var streamReader = new StreamReader(stream, Encoding.UTF8,
				detectEncodingFromByteOrderMarks: true, bufferSize: 1024,
				leaveOpen: true))
			{
				return serializer.Deserialize(streamReader, objectType);
			}
		}

		public static T Deserialize<T>(this IJsonSerializer serializer, Stream stream)
		{
			return (T)serializer.Deserialize(stream, typeof(T));
		}

		/// <summary>
		/// typeof(T) is the static type: with T as object, object is passed, not the value's
		/// runtime type.
		/// </summary>
		public static void Serialize<T>(this IJsonSerializer serializer, Stream stream, T value)
		{
			serializer.Serialize(stream, value, typeof(T));
		}

		public static void Serialize(this IJsonSerializer serializer, Stream stream, object value, System.Type objectType)
		{
			// Disposing the writer flushes its buffer into the stream; leaveOpen stops it from
			// closing the stream too.
			using (var streamWriter = new StreamWriter(stream, Encoding.UTF8, bufferSize: 1024, leaveOpen: true))
			{
				serializer.Serialize(streamWriter, value, objectType);
			}
		}
	}
}
