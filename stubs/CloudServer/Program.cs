// Stands in for the eXport cloud server ("Heron": Authentication.aspx, Fetch*.aspx,
// GetUsers_ofPM.aspx, DeleteFiles.aspx, FileCopy/Move*.aspx, Upload_ToDevice.ashx and the
// AppData file downloads). A console program on 127.0.0.1 that answers those calls, in the
// formats eXport's cloud forms parse, from a folder it is given:
//   <folder>\users.txt   one user a line: email,password,company,role,first name,last name[,PM email]
//   <folder>\AppData\<company>\<email>\FromDevice\*.wsd   sites sent up by a tester
//   <folder>\AppData\<company>\<email>\ToDevice\*.lbt     files waiting to go down to a tester
// Sign-in is a plain stand-in: a listed email with its password signs in.
// Usage: CloudServer <folder> <port>   (stops on Enter or when its standard input closes)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace CloudServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: CloudServer <folder> <port>");
                return 1;
            }
            Server server = new Server(args[0]);
            server.Start(int.Parse(args[1]));
            Console.WriteLine("listening on http://127.0.0.1:" + args[1] + "/");
            Console.In.ReadLine();
            server.Stop();
            return 0;
        }
    }

    public class Server
    {
        private readonly string root;
        private HttpListener listener;

        public Server(string folder)
        {
            root = Path.GetFullPath(folder);
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            try
            {
                Answer(context);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            // The forms write "//Name.aspx" and "//AppData//..."; empty segments are dropped.
            string[] segments = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(Uri.UnescapeDataString).ToArray();
            if (segments.Length == 0)
            {
                context.Response.StatusCode = 404;
                return;
            }
            if (segments[0].Equals("AppData", StringComparison.OrdinalIgnoreCase))
            {
                SendFile(context, segments);
                return;
            }
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string reply;
            if (segments[0].Equals("Upload_ToDevice.ashx", StringComparison.OrdinalIgnoreCase))
            {
                reply = Upload(context.Request.QueryString["myfile"], body);
            }
            else
            {
                NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                reply = Call(segments[0].ToLowerInvariant(), form);
                if (reply == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply + "\r\n");
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private string Call(string page, NameValueCollection form)
        {
            User user;
            switch (page)
            {
                case "authentication.aspx":
                    user = Find(form["userid"]);
                    if (user == null || user.Password != form["pw"])
                        return "";
                    if (!Directory.Exists(UserFolder(user)))
                        return "No folder found at server";
                    return user.Company + "," + user.Email + "," + user.Role + "," + user.First + "," + user.Last + "," + FileList(user, false);
                case "fetchwsd.aspx":
                case "fetchwsdforpmtech.aspx":
                    // The technicians' own lists are asked for with the password "Empty".
                    user = Find(form["userid"]);
                    return user == null ? "" : FileList(user, true);
                case "fetchtechfiles.aspx":
                    user = Find(form["userid"]);
                    return user == null ? "" : FileList(user, false);
                case "fetchtechname.aspx":
                    user = Find(form["userid"]);
                    return user == null ? "" : user.First + "," + user.Last;
                case "getusers_ofpm.aspx":
                    {
                        // Callers name the PM by email or by first name.
                        string pm = form["pm"], company = form["company"];
                        User manager = Users().FirstOrDefault(u => u.Company == company && (u.Email == pm || u.First == pm));
                        List<User> techs = manager == null ? new List<User>() : Users().Where(u => u.Company == company && u.Manager == manager.Email).ToList();
                        return techs.Count == 0 ? "0" : string.Concat(techs.Select(u => u.Email + ","));
                    }
                case "deletefiles.aspx":
                    {
                        string file = Existing(form["Company"], form["userid"], form["fileName"]);
                        if (file == null)
                            return "False";
                        File.Delete(file);
                        return "True";
                    }
                case "filecopypmtotech.aspx":
                    return Transfer(form, form["pm_email"], false);
                case "filecopytechtotech.aspx":
                    return Transfer(form, form["FromTech"], false);
                case "filemovetechtotech.aspx":
                    return Transfer(form, form["FromTech"], true);
            }
            return null;
        }

        /// <summary>
        /// Copies (or moves) each file to each technician's folder of the same kind. The file's
        /// owner is the sender given, or the fileowner sent with each file. WebClient sends a
        /// repeated key once, its values joined by commas. "1" when every file was found.
        /// </summary>
        private string Transfer(NameValueCollection form, string from, bool move)
        {
            string company = form["company"];
            string[] files = Values(form, "filename");
            string[] owners = Values(form, "fileowner");
            string[] techs = Values(form, "techname");
            bool all = files.Length > 0 && techs.Length > 0;
            for (int i = 0; i < files.Length; i++)
            {
                string owner = from ?? (i < owners.Length ? owners[i] : null);
                string source = owner == null ? null : Existing(company, owner, files[i]);
                if (source == null)
                {
                    all = false;
                    continue;
                }
                string kind = Path.GetFileName(Path.GetDirectoryName(source));
                foreach (string tech in techs)
                {
                    string folder = Path.Combine(root, "AppData", company, tech, kind);
                    Directory.CreateDirectory(folder);
                    File.Copy(source, Path.Combine(folder, files[i]), true);
                }
                if (move)
                    File.Delete(source);
            }
            return all ? "1" : "0";
        }

        /// <summary>Stores the posted bytes in the user's ToDevice folder; replies the byte count.</summary>
        private string Upload(string myfile, byte[] body)
        {
            string[] parts = (myfile ?? "").Split(':');
            if (parts.Length != 3 || !Safe(parts[2]))
                return "0";
            string folder = Path.Combine(root, "AppData", parts[1], parts[0], "ToDevice");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, parts[2]), body);
            return body.Length.ToString();
        }

        private void SendFile(HttpListenerContext context, string[] segments)
        {
            string file = Path.GetFullPath(Path.Combine(root, Path.Combine(segments)));
            if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// "WSD:a.wsd,b.wsd,LBT:c.lbt," from the user's FromDevice and ToDevice folders; with
        /// details each site reads "name.wsd|||size|||date|||owner".
        /// </summary>
        private string FileList(User user, bool details)
        {
            StringBuilder sb = new StringBuilder("WSD:");
            foreach (FileInfo f in Files(user, "FromDevice", "*.wsd"))
                sb.Append(details ? f.Name + "|||" + f.Length + "|||" + f.LastWriteTime.ToString("yyyy/MM/dd HH:mm") + "|||" + user.Email : f.Name).Append(',');
            sb.Append("LBT:");
            foreach (FileInfo f in Files(user, "ToDevice", "*.lbt"))
                sb.Append(f.Name).Append(',');
            return sb.ToString();
        }

        private IEnumerable<FileInfo> Files(User user, string kind, string pattern)
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(UserFolder(user), kind));
            return dir.Exists ? dir.GetFiles(pattern).OrderBy(f => f.Name) : Enumerable.Empty<FileInfo>();
        }

        private string Existing(string company, string userid, string name)
        {
            if (company == null || userid == null || !Safe(name))
                return null;
            foreach (string kind in new[] { "FromDevice", "ToDevice" })
            {
                string file = Path.Combine(root, "AppData", company, userid, kind, name);
                if (File.Exists(file))
                    return file;
            }
            return null;
        }

        private static bool Safe(string name)
        {
            return !string.IsNullOrEmpty(name) && name == Path.GetFileName(name) && name != "..";
        }

        private static string[] Values(NameValueCollection form, string key)
        {
            string[] values = form.GetValues(key) ?? new string[0];
            return values.SelectMany(v => v.Split(',')).Where(v => v.Length > 0).ToArray();
        }

        private string UserFolder(User user)
        {
            return Path.Combine(root, "AppData", user.Company, user.Email);
        }

        private User Find(string email)
        {
            return Users().FirstOrDefault(u => u.Email == email);
        }

        private List<User> Users()
        {
            return File.ReadAllLines(Path.Combine(root, "users.txt"))
                .Select(l => l.Split(',')).Where(p => p.Length >= 6)
                .Select(p => new User { Email = p[0].Trim(), Password = p[1], Company = p[2].Trim(), Role = p[3].Trim(), First = p[4].Trim(), Last = p[5].Trim(), Manager = p.Length > 6 ? p[6].Trim() : "" })
                .ToList();
        }

        private class User
        {
            public string Email, Password, Company, Role, First, Last, Manager;
        }
    }
}
