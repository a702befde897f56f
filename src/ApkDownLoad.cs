/*
 * Downloads a file over HTTP to a local path on a thread-pool thread. If the file already holds
 * bytes, it resumes from them. DownLoad stores the url and path, sets the busy flag and queues
 * DownLoadProc. DownLoadProc opens or creates the file, asks for the remaining byte range, appends
 * what it reads and updates m_rate as a fraction of the full size. m_rate is the progress value
 * shared with the caller's thread and becomes 2 when the download finishes normally. m_bDown is
 * cleared when DownLoadProc ends, on every path.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

public class ApkDownLoad : SingletonComponent<ApkDownLoad>
{
    /// <summary>
    /// Set by DownLoad and cleared in DownLoadProc's finally block, so a DownLoad call made while
    /// one is running returns without doing anything.
    /// </summary>
    private bool m_bDown = false;
    public int m_BufferSize = 10240; //缓冲区大小     
    public string m_url;
    public string m_path;
    /// <summary>
    /// Progress value: 0 at start, then bytes held divided by total bytes, and 2 when finished. It
    /// is written on the worker thread and read elsewhere without a lock.
    /// </summary>
    public float m_rate;
    private Thread m_Thread;
    /// <summary>
    /// Resets progress and hands DownLoadProc to the thread pool, so this call returns without
    /// waiting for the transfer.
    /// </summary>
    public void DownLoad(string url, string path)
    {
        if (m_bDown)
        {
            return;
        }

        m_bDown = true;
        m_url = url;
        m_path = path;
        m_rate = 0;

        ThreadPool.QueueUserWorkItem(new WaitCallback(DownLoadProc));
    }
    /// <summary>
    /// Variant that runs on the caller's thread. It compares the response's ContentLength with the
    /// local file length and appends the body only when the server side is larger; otherwise it
    /// sets m_rate straight to 2.
    /// </summary>
    public void DoDownLoad()
    {
        long downloadedLength = 0;//本地文件已下载的长度         
        FileStream fs;
        if (File.Exists(m_path))
        {
            DebugComponent.s_LogText = DebugComponent.s_LogText + "\n" + "11111111111";
            fs = File.OpenWrite(m_path);
            downloadedLength = fs.Length;
            fs.Seek(downloadedLength, SeekOrigin.Begin);//跳转到文件指定位置             
        }
        else
        {
            fs = new FileStream(m_path, FileMode.CreateNew);
            downloadedLength = 0;
        }

        try
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(m_url);
            HttpWebResponse response = (HttpWebResponse)req.GetResponse();
            var fileSize = response.ContentLength; //返回正被下载文件的大小      
          
            if (fileSize > downloadedLength)//判断文件在服务端有没有被更新，以服务端最高版大小为依据                 
            { 
                if (downloadedLength > 0)
                {
                    req.AddRange((int)downloadedLength);//通知服务端断点开始位置请求数据
                }
                Stream stream = response.GetResponseStream();
                byte[] buff = new byte[m_BufferSize];
                int nRead = stream.Read(buff, 0, m_BufferSize);//开始接受数据
                while (nRead > 0)//如果接受到数据
                {
                    downloadedLength += nRead;
                    fs.Write(buff, 0, nRead);
                    // Example: with 3000 bytes held and a 12000-byte response, the rate is 0.25.
                    m_rate = (float)downloadedLength/fileSize;
                    nRead = stream.Read(buff, 0, m_BufferSize);//再次请求数据，如果数据接收完 nRead==0  结束循环 
                    Debug.Log(nRead);
                }
                // 2 lies above any fraction, so callers that test m_rate > 1.1 treat the download
                // as finished.
                m_rate = 2;
                response.Close(); stream.Close(); stream.Dispose(); fs.Close(); fs.Dispose();//关闭流 
            }
            else
            {
                m_rate = 2;
                fs.Close(); fs.Dispose();//关闭流 
            }
        }
        catch
        {
            fs.Close(); fs.Dispose(); 
        }
    }

    /// <summary>
    /// Worker run by the thread pool. The file, stream and response are declared outside try so
    /// that finally can close whichever of them were opened.
    /// </summary>
    private void DownLoadProc(object state)
    {
        FileStream fs = null;
        Stream stream = null;
        HttpWebResponse response = null;

        try
        {
            string dir = Path.GetDirectoryName(m_path);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            long downloadedLength = 0;//本地文件已下载的长度            
            if (File.Exists(m_path))
            {
                fs = File.OpenWrite(m_path);
                downloadedLength = fs.Length;
                fs.Seek(downloadedLength, SeekOrigin.Begin);//跳转到文件指定位置         
            }
            else
            {
                fs = new FileStream(m_path, FileMode.CreateNew);
                downloadedLength = 0;
            }


            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(m_url);
            // Both limits are 60000 milliseconds, or 60 seconds. A timeout throws WebException,
            // and the general catch below handles it.
            req.Timeout = 60000;
            req.ReadWriteTimeout = 60000;
            if (downloadedLength > 0)
            {
                req.AddRange((int)downloadedLength);//通知服务端断点开始位置请求数据
            }

            // A 416 reply makes GetResponse throw a WebException, which the first catch handles.
            response = (HttpWebResponse)req.GetResponse();

            if (response == null)
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                
                return;
            }


            // A server that ignores the range answers with the whole file: it is written from the
            // start.
            if (downloadedLength > 0 && response.StatusCode != HttpStatusCode.PartialContent)
            {
                fs.SetLength(0);
                downloadedLength = 0;
            }

            stream = response.GetResponseStream();//获取请求的流
            long totalLength = 0;
            long totalRead = 0;
            totalRead = downloadedLength;
            // A partial reply's ContentLength counts only the remaining bytes, so the bytes
            // already on disk are added back. Example: 4000 held plus 6000 sent gives 10000; after
            // 1000 more bytes, m_rate is 5000 / 10000 = 0.5.
            totalLength = response.ContentLength + downloadedLength;

            byte[] buff = new byte[32768];//缓冲区
            int nRead = 0;
            while ((nRead = stream.Read(buff, 0, buff.Length)) > 0)
            {
                totalRead += nRead;
                fs.Write(buff, 0, nRead);
                m_rate = (float)totalRead / totalLength;
            }
        }
        catch (WebException ex) when (ex.Response is HttpWebResponse && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
        {
            // The range starts at the end of the file: an earlier download finished it.
            ex.Response.Close();
        }
        catch (Exception ex)
        {
            // The download is not done: its partial file is kept for the next try.
            Debug.LogError("Download Error:" + ex.Message);
            // Returning here skips the m_rate = 2 below. The finally block still runs, so m_bDown
            // is reset.
            return;
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
                fs = null;
            }

            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
                stream = null;
            }

            if (response != null)
            {
                response.Close();
                response = null;
            }
            // A later request may download again.
            m_bDown = false;
        }
        m_rate = 2;
    }

    /// <summary>
    /// Waits for m_Thread to finish and then drops it. If no thread is held, it returns
    /// immediately.
    /// </summary>
    public void DownLoadOK()
    {
        if (m_Thread == null)
        {
            return;
        }

        m_Thread.Join();
        m_Thread = null;
    }
}
