// Stand-in for the OLTS-85 / MPO-LP instrument's command interpreter (see Program.cs): one
// command per line in, one reply line ending in CR LF out for each query.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SerialInstrument
{
	/// <summary>
	/// Answers line-based commands from files under one folder, where every subfolder except
	/// LabelLists is a project and the first one in ordinal order starts out active. Serve reads
	/// trimmed, non-empty lines until the stream ends or fails and writes each non-null reply.
	/// Execute upper-cases the header, takes the double-quoted arguments and dispatches. Failed
	/// commands queue error strings, which :SYST:ERR? hands back one at a time in order.
	/// </summary>
	class Instrument
	{
		private string mFolder;
		private string mActiveProject;
		private Queue<string> mErrors = new Queue<string>();

		public Instrument(string folder)
		{
			mFolder = folder;
			List<string> projects = projectList();
			mActiveProject = projects.Count > 0 ? projects[0] : string.Empty;
		}

		public void Serve(Stream input, Stream output)
		{
			StreamReader reader = new StreamReader(input, Encoding.UTF8);
			string line;
			while ((line = readLine(reader)) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				string reply = Execute(line);
				if (reply != null)
				{
					byte[] bytes = Encoding.UTF8.GetBytes(reply + "\r\n");
					output.Write(bytes, 0, bytes.Length);
					output.Flush();
				}
			}
		}

		// The line ends, as a pulled cable does, when socat goes away.
		private static string readLine(StreamReader reader)
		{
			try
			{
				return reader.ReadLine();
			}
			catch (IOException)
			{
				return null;
			}
		}

		// Returns the reply, or null for a command that has none.
		public string Execute(string line)
		{
			int space = line.IndexOf(' ');
			string header = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
			List<string> args = new List<string>();
			foreach (Match m in Regex.Matches(space < 0 ? string.Empty : line.Substring(space), "\"([^\"]*)\""))
			{
				args.Add(m.Groups[1].Value);
			}

			switch (header)
			{
				case "*IDN?":
					return File.ReadAllText(Path.Combine(mFolder, "idn.txt")).Trim();
				case ":SYSTEM:PROJ:LIST?":
					return quoted(projectList());
				case ":SYSTEM:PROJ:NAME?":
					return "\"" + mActiveProject + "\"";
				case ":SYSTEM:PROJ:NAME":
					if (args.Count == 1 && projectList().Contains(args[0]))
					{
						mActiveProject = args[0];
					}
					else
					{
						mErrors.Enqueue("-224,\"Illegal parameter value\"");
					}
					return null;
				case ":SYST:ERR?":
					return mErrors.Count > 0 ? mErrors.Dequeue() : "0,\"No error\"";
				case ":TIER1:STOR:NAMES?":
					return quoted(resultNames("TIER1"));
				case ":MSCOPE:STOR:NAMES?":
					return quoted(resultNames("MSCOPE"));
				case ":TIER1:STOR:RD?":
					return readResult("TIER1", args);
				case ":MSCOPE:STOR:RD?":
					return readResult("MSCOPE", args);
				case ":MSCOPE:STOR:RD:IMG:HIGH:OVRL?":
					return readResource("thm", args);
				case ":MSCOPE:STOR:RD:IMG:LOW:OVRL?":
					return readResource("tlm", args);
				case ":MSCOPE:STOR:RD:IMG:HIGH?":
					return readResource("hm", args);
				case ":MSCOPE:STOR:RD:IMG:LOW?":
					return readResource("lm", args);
				case ":MSCOPE:STOR:RD:EVAL:XML?":
					return readResource("pfr", args);
				case ":SYSTEM:PROJ:CREA:LBL:LIST":
					if (args.Count == 2)
					{
						string lists = Path.Combine(mFolder, "LabelLists");
						Directory.CreateDirectory(lists);
						File.AppendAllText(Path.Combine(lists, Path.GetFileName(args[0])), args[1] + Environment.NewLine);
					}
					else
					{
						mErrors.Enqueue("-109,\"Missing parameter\"");
					}
					return null;
				default:
					mErrors.Enqueue("-113,\"Undefined header\"");
					// A query is still answered, so that the host's read does not wait for its timeout.
					return header.EndsWith("?") ? string.Empty : null;
			}
		}

		private List<string> projectList()
		{
			List<string> ret = new List<string>();
			foreach (string dir in Directory.GetDirectories(mFolder))
			{
				string name = Path.GetFileName(dir);
				if (name != "LabelLists")
				{
					ret.Add(name);
				}
			}
			ret.Sort(StringComparer.Ordinal);
			return ret;
		}

		private static string quoted(List<string> items)
		{
			List<string> ret = new List<string>();
			foreach (string item in items)
			{
				ret.Add("\"" + item + "\"");
			}
			return string.Join(",", ret.ToArray());
		}

		// Results are stored as LABEL.NUM.txt, and listed as LABEL.NUM.
		private List<string> resultNames(string kind)
		{
			List<string> ret = new List<string>();
			string dir = Path.Combine(Path.Combine(mFolder, mActiveProject), kind);
			if (Directory.Exists(dir))
			{
				foreach (string file in Directory.GetFiles(dir, "*.txt"))
				{
					ret.Add(Path.GetFileNameWithoutExtension(file));
				}
			}
			ret.Sort(StringComparer.Ordinal);
			return ret;
		}

		// Arguments: project, label, number. The reply is the result's KEY,value fields joined by ';'.
		private string readResult(string kind, List<string> args)
		{
			string file = args.Count == 3 ? Path.Combine(Path.Combine(Path.Combine(mFolder, args[0]), kind), args[1] + "." + args[2] + ".txt") : null;
			if (file == null || !File.Exists(file))
			{
				mErrors.Enqueue("-224,\"Illegal parameter value\"");
				return string.Empty;
			}
			List<string> fields = new List<string>();
			foreach (string field in File.ReadAllLines(file))
			{
				if (field.Trim().Length > 0)
				{
					fields.Add(field.Trim());
				}
			}
			return string.Join(";", fields.ToArray());
		}

		// Arguments: project, label, number. The reply is the byte count, a comma and the bytes in hex.
		private string readResource(string type, List<string> args)
		{
			string[] files = new string[0];
			if (args.Count == 3)
			{
				string dir = Path.Combine(Path.Combine(mFolder, args[0]), "MSCOPE");
				if (Directory.Exists(dir))
				{
					files = Directory.GetFiles(dir, args[1] + "." + args[2] + "." + type + ".*");
				}
			}
			if (files.Length == 0)
			{
				mErrors.Enqueue("-224,\"Illegal parameter value\"");
				return "0,";
			}
			byte[] data = File.ReadAllBytes(files[0]);
			StringBuilder hex = new StringBuilder(data.Length * 2 + 12);
			hex.Append(data.Length).Append(',');
			foreach (byte b in data)
			{
				hex.Append(b.ToString("X2"));
			}
			return hex.ToString();
		}
	}
}
