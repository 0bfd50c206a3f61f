// Stand-in for the learning platform's server (which can't be had): the server's side of what
// CourseToPlatform's UpLoadEngine sends, on HttpListener bound to 127.0.0.1.
//   POST ...?action=upload&uploadPath=P&fileName=F&offset=N  body: a block, written at N into
//        <folder>/P/F (offset 0 starts the file anew, any other must be its current length)
//   POST ...?action=rename&uploadPath=P&fileName=F&newName=G  renames <folder>/P/F to G
//   POST any other path, form fields in the body: a submission, kept as
//        <folder>/submissions/NNNN.txt, the path on the first line, then one name=value a line
// Anything else, or a request that fails, is answered with an error status.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace PlatformServer
{
    public class PlatformServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private int submissions = 0;

        public PlatformServer(int port, string folder)
        {
            this.folder = folder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string SubmissionsFolder
        {
            get { return Path.Combine(folder, "submissions"); }
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string answer = "success";
            try
            {
                if (context.Request.HttpMethod != "POST")
                    throw new HttpException(405, "only POST is served");
                byte[] body;
                using (MemoryStream buffer = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
                string action = query["action"];
                if (action == "upload")
                    WriteBlock(query, body);
                else if (action == "rename")
                    Rename(query);
                else if (action == null)
                    Submit(context.Request.Url.AbsolutePath, body);
                else
                    throw new HttpException(400, "unknown action " + action);
            }
            catch (HttpException ex)
            {
                status = ex.GetHttpCode();
                answer = ex.Message;
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
            }
            Console.WriteLine(status + " " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string FileIn(NameValueCollection query, string name)
        {
            string dir = Path.Combine(folder, (query["uploadPath"] ?? "").TrimStart('/', '\\'));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Path.GetFileName(query[name] ?? ""));
        }

        private void WriteBlock(NameValueCollection query, byte[] block)
        {
            string file = FileIn(query, "fileName");
            long offset = long.Parse(query["offset"]);
            long length = File.Exists(file) ? new FileInfo(file).Length : 0;
            if (offset != 0 && offset != length)
                throw new HttpException(409, "block at " + offset + " but the file holds " + length + " bytes");
            using (FileStream stream = new FileStream(file, offset == 0 ? FileMode.Create : FileMode.Append))
                stream.Write(block, 0, block.Length);
        }

        private void Rename(NameValueCollection query)
        {
            string file = FileIn(query, "fileName");
            string newFile = FileIn(query, "newName");
            if (!File.Exists(file))
                throw new HttpException(404, "no uploaded file " + query["fileName"]);
            if (File.Exists(newFile))
                File.Delete(newFile);
            File.Move(file, newFile);
        }

        private void Submit(string path, byte[] body)
        {
            NameValueCollection fields = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8);
            StringBuilder text = new StringBuilder(path + "\n");
            foreach (string name in fields.AllKeys)
                if (name != null)
                    text.Append(name + "=" + fields[name] + "\n");
            Directory.CreateDirectory(SubmissionsFolder);
            int number = Interlocked.Increment(ref submissions);
            File.WriteAllText(Path.Combine(SubmissionsFolder, number.ToString("0000") + ".txt"), text.ToString(), new UTF8Encoding(false));
        }
    }

    static class Program
    {
        /// <summary>
        /// PlatformServer.exe PORT FOLDER: serves until Enter is pressed or the process ends.
        /// </summary>
        static void Main(string[] args)
        {
            PlatformServer server = new PlatformServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("serving " + args[1] + " on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
