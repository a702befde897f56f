/*
 * Sends an HTTP request on a thread-pool thread and reports the outcome through a callback.
 * SendHTTPPostRequest packs its arguments into a RequestInfo and queues RequestProc, so it returns
 * at once. The callback later runs on the pool thread, not on the caller's thread. RequestProc
 * posts the body if there is one and reads a 200 response as UTF-8 text; otherwise it reports a
 * status code with an empty body, using -1 when no response was obtained or anything threw.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Threading;

public class HTTPRequester
{
	private class RequestInfo
	{
		public string RequestURL;
		public byte[] PostData;
		public object CallParam;
		public ServiceProvide.HTTPRequestCallBackFun CallbackFunc;
    }

	public static void SendHTTPPostRequest(
		string RequestURL,
		byte[] PostData,
		ServiceProvide.HTTPRequestCallBackFun CallbackFunc,
		object CallParam)
	{
		RequestInfo Info = new RequestInfo();
		Info.RequestURL = RequestURL;
		Info.PostData = PostData;
		Info.CallParam = CallParam;
		Info.CallbackFunc = CallbackFunc;

		ThreadPool.QueueUserWorkItem(
			new WaitCallback(RequestProc),
			Info);
	}

	private static void RequestProc(object Param)
	{
		RequestInfo Info = Param as RequestInfo;
		try
		{
			HttpWebRequest Req = (HttpWebRequest)WebRequest.Create(Info.RequestURL);
			// This assigns the process-wide validation callback on every request, so every HTTPS
			// request in the process accepts a certificate only when CheckValidationResult finds
			// no policy errors.
			ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
			// The whole request and each individual stream read or write are each limited to 60
			// seconds.
			Req.Timeout = 60000;
			Req.ReadWriteTimeout = 60000;
			// An empty body leaves the default GET method; a null PostData throws here and is
			// reported as -1 by the catch.
			if (Info.PostData.Length > 0)
			{
				byte[] PostData = System.Text.Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(Info.PostData));

				Req.Method = "POST";
				Req.ContentType = "application/x-www-form-urlencoded";
				Req.ContentLength = PostData.Length;
				Stream StreamObj = Req.GetRequestStream();
				BinaryWriter BinWriter = new BinaryWriter(StreamObj);
				BinWriter.Write(PostData, 0, PostData.Length);
				BinWriter.Close();
			}
			// GetResponse throws a WebException for error statuses such as 404 or 500, so those
			// reach the catch and are reported as -1 rather than with their own code.
			HttpWebResponse Response = (HttpWebResponse)Req.GetResponse();
			if (Response != null)
			{
				CLogger.LogError("ContentLength"+Response.ContentLength);
				if (Response.StatusCode == HttpStatusCode.OK)
				{
					using (Stream StreamObj = Response.GetResponseStream())
					{
						using (StreamReader MyStreamReader = new StreamReader(StreamObj, Encoding.UTF8))
						{
							string ResultStr = MyStreamReader.ReadToEnd();
							if (Info.CallbackFunc != null)
							{
								Info.CallbackFunc((int)HttpStatusCode.OK,ResultStr, Info.CallParam);
							}
							MyStreamReader.Close();
							StreamObj.Close();
							Response.Close();
						}   
					}
				}
				else
				{
					// Another success status: its own code, with no body read.
					if (Info.CallbackFunc != null)
					{
						Info.CallbackFunc((int)Response.StatusCode ,string.Empty, Info.CallParam);
					}
				}
			}
			// 连接不上服务器
			else
			{
				if (Info.CallbackFunc != null)
				{
					Info.CallbackFunc(-1,string.Empty, Info.CallParam);
				}
			}
		}
		catch (Exception ex)
		{
			CLogger.LogError("HTTPRequest Error:" + ex.Message);
			// 连接不上服务器
			if (Info.CallbackFunc != null)
			{
				Info.CallbackFunc(-1, string.Empty, Info.CallParam);
			}
		}
	}

	public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
	{
		return errors == SslPolicyErrors.None;
	}
}
