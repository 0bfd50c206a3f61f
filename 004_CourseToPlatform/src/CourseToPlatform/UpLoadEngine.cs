/*
 * Pushes one local file to the server in fixed-size blocks, asks the server to rename the finished
 * part file, then posts the course fields, and each stage ends the run at its first failure with
 * its own failure event. breakUpLoadFile drives the whole sequence on the calling thread, with
 * Post making every HTTP call and Fail and Raise reporting. pauseUpload and resetUpload toggle the
 * shared resumed event from another thread, and IsStopUpload, set from outside, ends the run
 * without further events. Set the URL and identity fields before calling breakUpLoadFile, since
 * every request reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using CDCore;

namespace CourseToPlatform
{
    /// <summary>
    /// Sends the package to uploadUrl over HTTP block by block, has the server rename it to its
    /// final name, then posts the course data to submitUrl. Runs on the caller's thread and raises
    /// its events there.
    /// </summary>
    public class UpLoadEngine
    {
        /// <summary>
        /// Used by both the block and rename POSTs; Post appends their query with ? or &amp;,
        /// depending on whether the URL already has a ?.
        /// </summary>
        public string uploadUrl = "";
        /// <summary>
        /// Gets only a form body; its URL is sent unchanged.
        /// </summary>
        public string submitUrl = "";
        /// <summary>
        /// Appended raw after the escaped config fields with no separator added, so it must carry
        /// its own leading &amp; and its own escaping.
        /// </summary>
        public string flexParams = "";
        /// <summary>
        /// These four values go into every upload and rename query and override config keys of the
        /// same name.
        /// </summary>
        public string uploadPath = "";
        public string courseName = "";
        public string themeId = "";
        public string userNo = "";
        /// <summary>
        /// Set on exit; the upload ends after the block under way and raises nothing more.
        /// </summary>
        public bool IsStopUpload = false;
        /// <summary>
        /// Set by Fail, and only when the run was not stopped.
        /// </summary>
        public bool IsFailedUpload = false;

        /// <summary>
        /// ProgressPercentage runs from 0 to 10000.
        /// </summary>
        public event ProgressChangedEventHandler updateProgressChanged;
        /// <summary>
        /// uploadPaused and uploadReset bracket a pause and are raised on the uploading thread,
        /// before it blocks and after it wakes.
        /// </summary>
        public event EventHandler uploadPaused;
        public event EventHandler uploadReset;
        public event EventHandler uploadFailed;
        public event EventHandler renameFailed;
        /// <summary>
        /// Raised after the rename succeeds, just before the submit POST.
        /// </summary>
        public event EventHandler submiting;
        public event EventHandler submitFailed;
        /// <summary>
        /// Raised only when all three stages have succeeded.
        /// </summary>
        public event EventHandler uploadCompleted;

        /// <summary>
        /// Kept in a field so CloseFileStream can release the file from either the loop or the
        /// error path.
        /// </summary>
        private FileStream fileStream;
        /// <summary>
        /// Starts signalled; Reset asks for a pause and Set lets the loop go on.
        /// </summary>
        private readonly ManualResetEvent resumed = new ManualResetEvent(true);

        /// <summary>
        /// Uploads the whole file from its first byte as fileName.part under uploadPath, each
        /// block at its offset, then renames it to the file's own name and submits.
        /// </summary>
        public void breakUpLoadFile(string path, int blockSize)
        {
            string fileName = Path.GetFileName(path);
            string partName = fileName + ".part";
            // Clears any pause left over from an earlier run, so the first block isn't held.
            resumed.Set();
            try
            {
                // The sharing flags let other processes keep writing or deleting the file while it
                // is being read.
                fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                long total = fileStream.Length;
                long offset = 0;
                byte[] block = new byte[blockSize];
                int read;
                // A do-while, so an empty file still sends one zero-length POST at offset 0, which
                // makes the server create the part file; progress then reports 10000.
                do
                {
                    read = fileStream.Read(block, 0, blockSize);
                    // Example: blockSize 65536 and a 150000-byte file give POSTs at offsets 0,
                    // 65536 and 131072 of 65536, 65536 and 18928 bytes.
                    Post(uploadUrl, UploadQuery("upload", partName) + "&offset=" + offset, block, read, "application/octet-stream");
                    offset += read;
                    // The check comes after the POST, so a stop lets the block in flight finish
                    // and then returns without any event.
                    if (IsStopUpload) return;
                    // Computed in long before the cast; with the example above, the first block
                    // gives 65536 * 10000 / 150000 = 4369.
                    Raise(updateProgressChanged, new ProgressChangedEventArgs(total == 0 ? 10000 : (int)(offset * 10000 / total), null));
                    // Unset while a pause is asked for.
                    if (!resumed.WaitOne(0))
                    {
                        Raise(uploadPaused, EventArgs.Empty);
                        // Blocks until resetUpload is called, so code that stops during a pause
                        // must also call resetUpload, or this thread stays blocked.
                        resumed.WaitOne();
                        if (IsStopUpload) return;
                        Raise(uploadReset, EventArgs.Empty);
                    }
                } while (offset < total);
                // Releases the file before the rename asks the server for it.
                CloseFileStream();
            }
            catch (Exception ex)
            {
                CloseFileStream();
                Fail(uploadFailed, ex);
                return;
            }
            try
            {
                // Has no body or content type; the query names the part file and escapes the final
                // name.
                Post(uploadUrl, UploadQuery("rename", partName) + "&newName=" + Uri.EscapeDataString(fileName), null, 0, null);
            }
            catch (Exception ex)
            {
                Fail(renameFailed, ex);
                return;
            }
            Raise(submiting, EventArgs.Empty);
            try
            {
                // The config's submit fields are escaped and joined, and flexParams follows as is.
                byte[] body = Encoding.UTF8.GetBytes(Join(CDConfig.GetInstance().parameterSubmit) + flexParams);
                Post(submitUrl, null, body, body.Length, "application/x-www-form-urlencoded");
            }
            catch (Exception ex)
            {
                Fail(submitFailed, ex);
                return;
            }
            Raise(uploadCompleted, EventArgs.Empty);
        }

        /// <summary>
        /// Stops after the block under way.
        /// </summary>
        public void pauseUpload()
        {
            // Takes effect at the check after the current block's progress report.
            resumed.Reset();
        }

        /// <summary>
        /// Goes on with the next block after a pause.
        /// </summary>
        public void resetUpload()
        {
            // Wakes a waiting loop, which then raises uploadReset unless a stop was set.
            resumed.Set();
        }

        /// <summary>
        /// Nulling the field makes a second call do nothing.
        /// </summary>
        public void CloseFileStream()
        {
            if (fileStream != null)
                fileStream.Close();
            fileStream = null;
        }

        private string UploadQuery(string action, string fileName)
        {
            // Copies the config dictionary, so the overrides below never change the shared config.
            Dictionary<string, string> fields = new Dictionary<string, string>(CDConfig.GetInstance().parameterUpload);
            fields["action"] = action;
            fields["uploadPath"] = uploadPath;
            fields["fileName"] = fileName;
            fields["courseName"] = courseName;
            fields["themeId"] = themeId;
            fields["userNo"] = userNo;
            return Join(fields);
        }

        /// <summary>
        /// Writes escaped key=value pairs joined by &amp; in enumeration order, with a null value
        /// sent as empty, e.g. {a:"x y", b:null} gives "a=x%20y&amp;b=".
        /// </summary>
        private static string Join(Dictionary<string, string> fields)
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (query.Length > 0)
                    query.Append('&');
                query.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? ""));
            }
            return query.ToString();
        }

        /// <summary>
        /// A POST whose answer is not a success status throws.
        /// </summary>
        private static void Post(string url, string query, byte[] body, int length, string contentType)
        {
            if (query != null)
                url += (url.Contains("?") ? "&" : "?") + query;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            // Sends the body at once instead of waiting for a 100 Continue reply.
            request.ServicePoint.Expect100Continue = false;
            // Set even for zero, so a rename POST declares an empty body.
            request.ContentLength = length;
            if (contentType != null)
                request.ContentType = contentType;
            if (length > 0)
            {
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, length);
            }
            // GetResponse already throws for error statuses; this check also fails any other
            // status of 300 or more.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                if ((int)response.StatusCode >= 300)
                    throw new WebException("HTTP " + (int)response.StatusCode);
            }
        }

        private void Fail(EventHandler handler, Exception ex)
        {
            // A stop suppresses both the flag and the failure event.
            if (IsStopUpload) return;
            IsFailedUpload = true;
            Log.error(this, ex.Message);
            Raise(handler, EventArgs.Empty);
        }

        /// <summary>
        /// The null check covers the case where nothing is subscribed; handlers run on the
        /// uploading thread.
        /// </summary>
        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null) handler(this, e);
        }

        private void Raise(ProgressChangedEventHandler handler, ProgressChangedEventArgs e)
        {
            if (handler != null) handler(this, e);
        }
    }
}
