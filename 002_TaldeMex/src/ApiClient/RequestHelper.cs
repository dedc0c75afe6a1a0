using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ActivityLogging;
using Fallback;
using PowerPointTools2;
using Resources3;
using TextEncoding;

namespace ApiClient
{
    class RequestHelper
    {
        private RequestHelper()
        {
        }

        public static string UnixTimestampString(DateTime dateTime)
        {
            return GetTimestamp(dateTime).ToString();
        }

        static long GetTimestamp(DateTime dateTime)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));

            long timeStamp = (dateTime.Ticks - startTime.Ticks) / 10000;

            return timeStamp;
        }

        public static string ComputeMd5Hex(string source)
        {

            byte[] data = System.Text.Encoding.GetEncoding(StringTable.GetString2(71922)).GetBytes(source);
            MD5 md = new MD5CryptoServiceProvider();
            byte[] result = md.ComputeHash(data);
            return result.Aggregate("", (current, b) => current + b.ToString("x"));

        }

        public static object SendGetRequest(string url, int? timeout, string bearerKey = "", CookieCollection cookies = null, bool show = true)
        {
            int processAttemptCnt = 0;
            do
            {
                try
                {
                    if (PowerPointHelpers.GetInstance().HasActivationCode())
                    {
                        return HttpNativeBridge.GetInstance().Get(url, PowerPointHelpers.GetInstance().CategoryName);
                    }

                    if (string.IsNullOrEmpty(url))
                    {
                        throw new ArgumentNullException("url parameter is null.");
                    }

                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

                    if (request != null)
                    {
                        request.Method = "GET";
                        if (show)
                        {
                            request.Headers.Add("adbkey", "eVwkj2938cvzdfIO828");
                            if (!String.IsNullOrEmpty(PowerPointHelpers.GetInstance().CategoryName))
                            {
                                request.Headers.Add(StringTable.GetString2(113402), PowerPointHelpers.GetInstance().CategoryName);
                            }
                            request.KeepAlive = false;
                        }

                        if (timeout.HasValue)
                        {
                            request.Timeout = timeout.Value;
                        }

                        if (cookies != null)
                        {
                            request.CookieContainer = new CookieContainer();
                            request.CookieContainer.Add(cookies);
                        }

                        HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                        return response;
                    }
                }
                catch (WebException exception)
                {
                    XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), string.Format("method:{0} exception:{1} Retry:{2}", url , exception.Message, processAttemptCnt + 1), false);

                    if (exception.Response != null)
                    {
                        ((IDisposable)exception.Response).Dispose();
                    }
                }
                catch (Exception)
                {
                    return HttpNativeBridge.GetInstance().Get(url, PowerPointHelpers.GetInstance().CategoryName);
                }
                processAttemptCnt++;
            } while (processAttemptCnt <= 3);
            return null;
        }

        public static object PostSignedParams(string url, Dictionary<string, string> requestParams, List<string> notToSign = null, int? timeout = 100000, string bearerKey = "", Encoding paramEncode = null, CookieCollection cookies = null, bool signing = true, bool typeJson = true, bool escapeUrl = true)
        {
            if (paramEncode == null)
            {
                paramEncode = Encoding.UTF8;
            }

            byte[] requestData = null;

            if (requestParams != null && requestParams.Count > 0)
            {

                requestParams = requestParams.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);

                Dictionary<string, string> paramDic = new Dictionary<string, string>();


                Regex r = new Regex("^https*:");

                foreach (string keyString in requestParams.Keys)
                {
                    string keyStr = requestParams[keyString];

                    if (keyStr != null)
                    {

                        if (r.Match(keyStr).Success)
                        {
                            if (escapeUrl)
                            {
                                keyStr = TextCodec.ToUnicodeHex(keyStr);
                            }
                        }
                    }

                    paramDic.Add(keyString, keyStr);
                }



                if (signing)
                {
                    string timeStamp = UnixTimestampString(DateTime.Now);
                    string signString = StringTable.GetString2(112526);
                    if (notToSign != null)
                    {
                        signString = paramDic.Where(keyValue => !notToSign.Contains(keyValue.Key))
                                      .Aggregate(signString, (current, valuePair) => current + (valuePair.Key + valuePair.Value));
                    }
                    else
                    {
                        signString = paramDic.Aggregate(signString, (current, valuePair) => current + (valuePair.Key + valuePair.Value));
                    }
                    signString += timeStamp;
                    signString = ComputeMd5Hex(signString);


                    paramDic.Add("timestamp", timeStamp);
                    paramDic.Add("signature", signString);
                }

                string data = "";
                if (typeJson)
                {
                    data = JsonConvert.SerializeObject(paramDic);
                }
                else
                {
                    int index = 0;
                    data = paramDic.Aggregate(data, (current, valuePair) => current + string.Format((index++ == 0 ? "{0}={1}" : "&{0}={1}"), valuePair.Key, valuePair.Value));
                }

                requestData = paramEncode.GetBytes(data);

            }
            return PostRawBytes(url, requestData, timeout, bearerKey, paramEncode, cookies, signing);
        }

        public static object PostRawBytes(string url, byte[] requestParams, int? timeout = 100000, string bearerKey = "", Encoding encode = null, CookieCollection cookies = null, bool show = true)
        {
            try
            {
                if (PowerPointHelpers.GetInstance().HasActivationCode())
                {
                    return HttpNativeBridge.GetInstance().Post(url, PowerPointHelpers.GetInstance().CategoryName, encode.GetString(requestParams));
                }

                if (string.IsNullOrEmpty(url))
                {
                    throw new ArgumentNullException("url parameter is null.");
                }

                HttpWebRequest request = null;
                if (url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                    request = WebRequest.Create(url) as HttpWebRequest;
                    request.ProtocolVersion = System.Net.HttpVersion.Version10;
                }
                else
                {
                    request = WebRequest.Create(url) as HttpWebRequest;
                }

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                if (show)
                {
                    request.Headers.Add("adbkey", "eVwkj2938cvzdfIO828");
                }

                if (!string.IsNullOrEmpty(PowerPointHelpers.GetInstance().CategoryName))
                {
                    request.Headers.Add(StringTable.GetString2(113402), PowerPointHelpers.GetInstance().CategoryName);
                }

                if (timeout.HasValue)
                {
                    //Timeout（ミリ秒）
                    request.Timeout = timeout.Value;
                }

                if (cookies != null)
                {
                    request.CookieContainer = new CookieContainer();
                    request.CookieContainer.Add(cookies);
                }

                Stream stream = request.GetRequestStream();
                try
                {
                    stream.Write(requestParams, 0, requestParams.Length);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
                return request.GetResponse();
            }
            catch (WebException exception)
            {
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), string.Format("method:{0} exception:{1} params:{2}", url, requestParams.ToString(), exception.Message), false);

                if (exception.Response != null)
                {
                    exception.Response.Close();
                }
                return null;
            }
            catch (Exception)
            {
                return HttpNativeBridge.GetInstance().Post(url, PowerPointHelpers.GetInstance().CategoryName, encode.GetString(requestParams));
            }
        }

        private static bool ValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        public static string UploadMultipartForm(string file, string url, Dictionary<string, string> parameters, List<string> notToSign = null, string[] fileSet = null)
        {
            Uri uri = new Uri(url);
            String boundary = StringTable.GetString2(125740) + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.ContentType = "multipart/form-data;boundary=" + boundary;
            request.Method = "POST";
            request.Headers.Add("adbkey", "eVwkj2938cvzdfIO828");

            parameters = parameters.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);

            Dictionary<string, string> paramDic = new Dictionary<string, string>();


            Regex r = new Regex("^https*:");

            foreach (string keyString in parameters.Keys)
            {
                string keyStr = parameters[keyString];

                if (r.Match(keyStr).Success)
                {
                    keyStr = TextCodec.ToUnicodeHex(keyStr);
                }

                paramDic.Add(keyString, keyStr);
            }

            string timeStamp = UnixTimestampString(DateTime.Now);
            string signString = StringTable.GetString2(112526);
            if (notToSign != null)
            {
                signString = paramDic.Where(keyValue => !notToSign.Contains(keyValue.Key))
                              .Aggregate(signString, (current, valuePair) => current + (valuePair.Key + valuePair.Value));
            }
            else
            {
                signString = paramDic.Aggregate(signString, (current, valuePair) => current + (valuePair.Key + valuePair.Value));
            }
            signString += timeStamp;
            signString = ComputeMd5Hex(signString);

            paramDic.Add("timestamp", timeStamp);
            paramDic.Add("signature", signString);


            StringBuilder sb = new StringBuilder();
            foreach (var key in paramDic.Keys)
            {
                sb.Append("--");
                sb.Append(boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"");
                sb.Append(key);
                sb.Append("\"\r\n\r\n");
                sb.Append(paramDic[key]);
                sb.Append("\r\n");
            }

            Stream reqStream = request.GetRequestStream();

            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                sb.Append("--");
                sb.Append(boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"upfile\";");
                sb.Append("filename=\"" + Path.GetFileName(file) + "\"");
                sb.Append("\r\n");
                sb.Append("Content-Type: application/octet-stream");
                sb.Append("\r\n");
                sb.Append("\r\n");

                string formdataStr = sb.ToString();

                byte[] beginBoundary = Encoding.UTF8.GetBytes(formdataStr);

                byte[] endBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                reqStream.Write(beginBoundary, 0, beginBoundary.Length);
                byte[] img = new byte[(int)Math.Min(4096, (int)fs.Length)];
                int bytesRead = 0;
                while ((bytesRead = fs.Read(img, 0, img.Length)) != 0)
                {
                    reqStream.Write(img, 0, bytesRead);
                }
                reqStream.Write(endBoundary, 0, endBoundary.Length);
                fs.Close();
            }
            else
            {
                sb.Remove(sb.Length - 2, 2);
                var formdataStr = sb.ToString();
                byte[] beginBoundary = Encoding.UTF8.GetBytes(formdataStr);
                byte[] endBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
                reqStream.Write(beginBoundary, 0, beginBoundary.Length);
                reqStream.Write(endBoundary, 0, endBoundary.Length);
            }

            if (fileSet != null)
            {
                int index = 0;
                foreach (string photo in fileSet)
                {
                    sb.Clear();
                    sb.Append("--");
                    sb.Append(boundary);
                    sb.Append("\r\n");
                    sb.Append(String.Format("Content-Disposition: form-data;name=\"upfile{0}\";", index++));
                    sb.Append("filename=\"" + Path.GetFileName(photo) + "\"");
                    sb.Append("\r\n");
                    sb.Append("Content-Type: application/octet-stream");
                    sb.Append("\r\n");
                    sb.Append("\r\n");
                    string formdataStr = sb.ToString();

                    byte[] beginBoundary = Encoding.UTF8.GetBytes(formdataStr);
                    byte[] endBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
                    reqStream.Write(beginBoundary, 0, beginBoundary.Length);

                    FileStream fs = new FileStream(photo, FileMode.Open, FileAccess.Read);
                    byte[] img = new byte[(int)Math.Min(4096, (int)fs.Length)];
                    int bytesRead = 0;
                    while ((bytesRead = fs.Read(img, 0, img.Length)) != 0)
                    {
                        reqStream.Write(img, 0, bytesRead);
                    }
                    reqStream.Write(endBoundary, 0, endBoundary.Length);
                    fs.Close();
                }
            }
            request.Timeout = 1000000;
            WebResponse response = request.GetResponse();
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            string rsservStr = reader.ReadToEnd();
            reqStream.Close();
            reader.Close();
            stream.Close();
            response.Close();
            return rsservStr;
        }
    }
}
