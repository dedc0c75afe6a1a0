/*
 * Plain holder for one file's name, path, MIME type, payload and style.
 */
using System.Runtime.CompilerServices;

namespace ConfigModels
{
	internal class FileDescriptor
	{
		public string Name;

		public string FilePath;

		public string MimeType;

		public object Payload;

		public string Style;
	}
}
