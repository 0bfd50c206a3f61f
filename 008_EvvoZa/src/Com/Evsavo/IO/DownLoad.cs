/*
 * Downloads one HTTP resource into localFile. It resumes from a partial local file unless
 * createNew is set. Each call sends a HEAD request to learn the server length, then, if more is
 * needed, a GET with a Range starting at the local length, copying 1024-byte blocks and reporting
 * progress. The finally block decides the outcome: finished, failed, or a recursive retry that
 * shares the instance fields. The progress, finished and failed events are posted through
 * operation when one is set, and raised directly otherwise.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;

namespace EvvoZa.Com.Evsavo.IO
{
    /// <summary>
    /// 下载。
    /// </summary>
    public class DownLoad
    {
        /// <summary>
        /// 初始化 EvvoZa.Com.Evsavo.IO.DownLoad 类的新实例。
        /// </summary>
        public DownLoad(string webFile, bool createNew)
        {
            this.webFile = webFile;
            this.createNew = createNew;
        }

        /// <summary>
        /// tryCount counts retries. The finally reports failure once it reaches this value, so at
        /// most six attempts run.
        /// </summary>
        private const int MaxTryCount = 5;

        /// <summary>
        /// True deletes any existing local file first; false continues writing after whatever the
        /// file already holds.
        /// </summary>
        private bool createNew;

        /// <summary>
        /// Read between blocks. downloadFile never clears it, so it stays set for later calls until
        /// the setter resets it.
        /// </summary>
        public bool IsStop
        {
            get { return isStop; }
            set { isStop = value; }
        }

        private bool isStop = false;

        /// <summary>
        /// Never reset by downloadFile, so it carries across recursive retries and later calls.
        /// </summary>
        private int tryCount = 0;

        /// <summary>
        /// downloadFileSize follows the local file length, block by block. totalFileSize is taken
        /// from the HEAD response only while tryCount is 0.
        /// </summary>
        public long downloadFileSize = 0;
        public long totalFileSize = 0;
        /// <summary>
        /// 通过HTTP方式暂停下载。
        /// </summary>
        public void stop()
        {
            // The running attempt stops after its current block, and its finally reports finished.
            isStop = true;
        }

        /// <summary>
        /// 通过HTTP方式下载文件。
        /// </summary>
        public void downloadFile()
        {
            // Clearing error at the start of each attempt means the finally sees only this
            // attempt's exception.
            error = null;
    
            FileStream localStream = null;
            long     serverFileLength = 0;
            long downloadFileLength = 0;
            try
            {
                // 检查本地目录是否存在，如果不存在则新建。
                string localPath = Path.GetDirectoryName(localFile);
                if (!Directory.Exists(localPath)) Directory.CreateDirectory(localPath);
                
                // 已下载文件长度
                long receivedLength = 0; 
                // Zero progress is reported at the start of every attempt, retries included.
                updateDownloadProgress(0);
                if (createNew && File.Exists(localFile))
                {
                    File.Delete(localFile);
                }
                if (File.Exists(localFile) && !createNew)
                {
                    localStream = File.OpenWrite(localFile);
                    receivedLength = localStream.Length;
                    downloadFileSize = localStream.Length;
                    // The stream opens at position 0, so seeking receivedLength from Current lands
                    // at the end. A 4096-byte partial file is continued at offset 4096.
                    localStream.Seek(receivedLength, SeekOrigin.Current);
                }
                else
                {                    
                    // FileMode.Create truncates any file left behind, so a fresh download starts
                    // from zero bytes.
                    localStream = new FileStream(localFile, FileMode.Create);
                    receivedLength = 0;
                }
                               
                // 打开网络连接
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(webFile);
                // HEAD returns only headers, giving the server length without transferring the
                // body.
                myHttpWebRequest.Method = "HEAD";
    
                using (WebResponse myHttpWebResponse = myHttpWebRequest.GetResponse())
                {
                    serverFileLength = myHttpWebResponse.ContentLength;
                    if (tryCount == 0)
                        totalFileSize = serverFileLength;
                    myHttpWebResponse.Close();
                }
    
                // The GET is skipped when the local file is already at least as long as the server
                // reports.
                if (receivedLength < serverFileLength)
                {
                    // 打开网络连接
                    myHttpWebRequest = (HttpWebRequest)WebRequest.Create(webFile);
    
                    if (receivedLength > 0)
                    {
                        // Asks for the bytes from receivedLength to the end. For example, 4096
                        // requests bytes 4096 onward.
                        myHttpWebRequest.AddRange((int)(receivedLength ));
                    }
    
                    using (WebResponse myWebResponse = myHttpWebRequest.GetResponse())
                    {
                        // A server that ignores the Range header answers 200 with the whole file,
                        // which then replaces the part already on disk instead of following it.
                        if (receivedLength > 0 && ((HttpWebResponse)myWebResponse).StatusCode != HttpStatusCode.PartialContent)
                            localStream.SetLength(0);
                        using (Stream stream = myWebResponse.GetResponseStream())
                        {
                            byte[] buffer = new byte[bufferSize]; // 1K buffer                
    
                            int bytes = stream.Read(buffer, 0, buffer.Length);
                            while (bytes > 0)
                            {
                                localStream.Write(buffer, 0, bytes);
                                downloadFileLength = localStream.Length;
                                downloadFileSize = downloadFileLength;
                                // Percent is the stream position over the server length. For
                                // example, 512000 of 1024000 bytes gives 50. The check avoids
                                // dividing by zero.
                                if (serverFileLength != 0)
                                    updateDownloadProgress(localStream.Position * 100.0f / serverFileLength);
    
                                bytes = stream.Read(buffer, 0, buffer.Length);
                                // The stop flag is checked after the next block is read, so that
                                // block is dropped without being written.
                                if (isStop)
                                {
                                    break;
                                }
                            }
                            stream.Close();
                        }
                        myWebResponse.Close();
                    }
                }
                else
                {
                    // The file on disk is already whole; the size check below compares its length.
                    downloadFileLength = receivedLength;
                    updateDownloadProgress(100);
                }
            }
            catch (WebException webEx)
            {
                error = webEx;                
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                if (localStream != null) localStream.Close();
                localStream = null;
                // The order matters: a stopped download ends as finished with IsStop set, then the
                // retry limit is checked before error, then the size check runs only for an
                // attempt that threw nothing.
                if (isStop)
                {
                    dispatchDownloadFinished();
                }
                else if (tryCount >= MaxTryCount)
                {
                    Log.error(this, "下载文件失败,请重新下载！",true);
                    dispatchDownloadFailed();
                }
                else if (error != null)
                {
                    // The retry runs inside this finally, nested on the failed call's stack. It
                    // has its own locals but shares every field.
                    tryCount = tryCount+1;
                    downloadFile();
                }
                //验证文件的大小
                else if (downloadFileLength != serverFileLength)
                {
                    Log.error(this, "下载文件失败,请重新下载！", true);
                    dispatchDownloadFailed();
                }
                else
                {                 
                    dispatchDownloadFinished();
                }
            }
        }

        public string webFile { get; private set; }
        private static Int32 bufferSize = 1024;
        

        public string localFile { get; set; }

        public Exception error { get; private set; }

        /// <summary>
        /// Progress is suppressed once stopped. Exceptions from posting or from handlers are
        /// logged, not rethrown.
        /// </summary>
        private void updateDownloadProgress(float percentage)
        {
            try
            {
                if (isStop) return;
                if (operation != null)
                {
                    operation.Post(onDownloadProgressChanged, percentage);
                }
                else
                {
                    onDownloadProgressChanged(percentage);
                }
            }
            catch (Exception ex)
            {
                Log.error(ex, ex.Message, true);
            }
        }

        private void onDownloadProgressChanged(Object state)
        {
            // Convert.ToInt32 rounds the float to the nearest integer, with ties going to the even
            // number, so 50.5 becomes 50.
            if (updateProgressChanged != null) updateProgressChanged(this, new ProgressChangedEventArgs(Convert.ToInt32(state), " 版本升级，已下载" + webFile));
        }

        private void dispatchDownloadFinished()
        {
            try
            {
                if (operation != null)
                {
                    operation.Post(onDownloadFinished, null);
                }
                else
                {
                    onDownloadFinished(null);
                }
            }
            catch (Exception ex)
            {
                Log.error(ex, ex.Message, true);
            }
            finally
            {
                error = null;//让调用失败下载函数的上一层不响应事件
            }
        }

        private void onDownloadFinished(Object state)
        {
            if (downloadFinished != null) downloadFinished(this, EventArgs.Empty);
        }

        private void dispatchDownloadFailed()
        {
            try
            {
                if (operation != null)
                {
                    operation.Post(onDownloadFailed, null);
                }
                else
                {
                    onDownloadFailed(null);
                }
            }
            catch (Exception ex)
            {
                Log.error(ex, ex.Message, true);
            }
            finally
            {
                error = null;//让调用失败下载函数的上一层不响应事件
            }
        }

        private void onDownloadFailed(Object state)
        {
            if (downloadFailed != null) downloadFailed(this, EventArgs.Empty);
        }

        /// <summary>
        /// When set, events are posted to the operation's synchronization context; otherwise they
        /// run on the thread doing the download.
        /// </summary>
        public AsyncOperation operation { get; set; }

        public event ProgressChangedEventHandler updateProgressChanged;

        public event EventHandler downloadFinished;

        public event EventHandler downloadFailed;
    }
}
