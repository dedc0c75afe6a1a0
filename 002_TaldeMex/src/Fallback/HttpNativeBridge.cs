using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Resources3;

namespace Fallback
{
	/// <summary>
	/// Sends a request through the system's WinINet stack, for when the managed request cannot be
	/// made. The user token goes in the same header the managed requests use. The answer is given
	/// as a WebResponse, so callers read it the same way as a managed response.
	/// </summary>
	internal class HttpNativeBridge
	{
		private const int INTERNET_OPEN_TYPE_PRECONFIG = 0;
		private const int INTERNET_SERVICE_HTTP = 3;
		private const uint INTERNET_FLAG_RELOAD = 0x80000000;
		private const uint INTERNET_FLAG_NO_CACHE_WRITE = 0x04000000;
		private const uint INTERNET_FLAG_SECURE = 0x00800000;
		private const int HTTP_QUERY_STATUS_CODE = 19;
		private const int HTTP_QUERY_FLAG_NUMBER = 0x20000000;

		private static readonly HttpNativeBridge instance = new HttpNativeBridge();

		public static HttpNativeBridge GetInstance()
		{
			return instance;
		}

		private HttpNativeBridge()
		{
		}

		/// <summary>
		/// GET url; null when the request fails.
		/// </summary>
		public object Get(string url, string token)
		{
			return Send("GET", url, token, null, null);
		}

		/// <summary>
		/// POST the form text body to url; null when the request fails.
		/// </summary>
		public object Post(string url, string token, string body)
		{
			return Send("POST", url, token, "Content-Type: application/x-www-form-urlencoded\r\n", Encoding.UTF8.GetBytes(body ?? ""));
		}

		private object Send(string method, string url, string token, string extraHeaders, byte[] data)
		{
			if (string.IsNullOrEmpty(url))
			{
				return null;
			}
			Uri uri = new Uri(url);
			string headers = extraHeaders ?? "";
			if (!string.IsNullOrEmpty(token))
			{
				headers += StringTable.GetString2(113402) + ": " + token + "\r\n";
			}
			IntPtr session = IntPtr.Zero;
			IntPtr connection = IntPtr.Zero;
			IntPtr request = IntPtr.Zero;
			try
			{
				session = InternetOpen("Mozilla/5.0", INTERNET_OPEN_TYPE_PRECONFIG, null, null, 0);
				if (session == IntPtr.Zero)
				{
					return null;
				}
				connection = InternetConnect(session, uri.Host, (short)uri.Port, null, null, INTERNET_SERVICE_HTTP, 0, IntPtr.Zero);
				if (connection == IntPtr.Zero)
				{
					return null;
				}
				uint flags = INTERNET_FLAG_RELOAD | INTERNET_FLAG_NO_CACHE_WRITE;
				if (uri.Scheme == Uri.UriSchemeHttps)
				{
					flags |= INTERNET_FLAG_SECURE;
				}
				request = HttpOpenRequest(connection, method, uri.PathAndQuery, null, null, null, flags, IntPtr.Zero);
				if (request == IntPtr.Zero)
				{
					return null;
				}
				byte[] body = data ?? new byte[0];
				if (!HttpSendRequest(request, headers, headers.Length, body, body.Length))
				{
					return null;
				}
				int status = 0;
				int size = sizeof(int);
				int index = 0;
				HttpQueryInfo(request, HTTP_QUERY_STATUS_CODE | HTTP_QUERY_FLAG_NUMBER, ref status, ref size, ref index);
				MemoryStream content = new MemoryStream();
				byte[] buffer = new byte[8192];
				int read;
				while (InternetReadFile(request, buffer, buffer.Length, out read) && read > 0)
				{
					content.Write(buffer, 0, read);
				}
				content.Position = 0;
				return new NativeResponse(uri, (HttpStatusCode)status, content);
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				if (request != IntPtr.Zero)
				{
					InternetCloseHandle(request);
				}
				if (connection != IntPtr.Zero)
				{
					InternetCloseHandle(connection);
				}
				if (session != IntPtr.Zero)
				{
					InternetCloseHandle(session);
				}
			}
		}

		/// <summary>
		/// The answer read in full; GetResponseStream gives its body.
		/// </summary>
		public class NativeResponse : WebResponse
		{
			private readonly Uri uri;
			private readonly MemoryStream content;

			public NativeResponse(Uri uri, HttpStatusCode status, MemoryStream content)
			{
				this.uri = uri;
				this.StatusCode = status;
				this.content = content;
			}

			public HttpStatusCode StatusCode { get; private set; }

			public override Uri ResponseUri
			{
				get { return uri; }
			}

			public override long ContentLength
			{
				get { return content.Length; }
				set { }
			}

			public override Stream GetResponseStream()
			{
				return content;
			}

			public override void Close()
			{
				content.Dispose();
			}
		}

		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr InternetOpen(string agent, int accessType, string proxyName, string proxyBypass, int flags);

		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr InternetConnect(IntPtr session, string serverName, short serverPort, string userName, string password, int service, int flags, IntPtr context);

		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr HttpOpenRequest(IntPtr connection, string verb, string objectName, string version, string referer, string[] acceptTypes, uint flags, IntPtr context);

		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool HttpSendRequest(IntPtr request, string headers, int headersLength, byte[] optional, int optionalLength);

		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool HttpQueryInfo(IntPtr request, int infoLevel, ref int buffer, ref int bufferLength, ref int index);

		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool InternetReadFile(IntPtr file, byte[] buffer, int bytesToRead, out int bytesRead);

		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool InternetCloseHandle(IntPtr handle);
	}
}
