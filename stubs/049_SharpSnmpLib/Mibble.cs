// Stand-in for MibbleSharp's MIB loader: reads the OBJECT IDENTIFIER, OBJECT-TYPE, MODULE-IDENTITY,
// OBJECT-IDENTITY and NOTIFICATION-TYPE assignments of SMI module files, and resolves their object
// identifiers through the modules loaded from the loader's directories.
using System.Text.RegularExpressions;
using MibbleSharp.Snmp;
using MibbleSharp.Value;

namespace MibbleSharp
{
    public class MibLoaderException(string message) : Exception(message)
    {
        /// <summary>
        /// The log is always a new, empty one here, unlike Mibble, whose loader exception carries
        /// the log with the errors that made the load fail.
        /// </summary>
        public MibLoaderLog Log { get; } = new();
    }

    public sealed class MibLoaderLog
    {
        public sealed record LogEntry(bool IsWarning, bool IsError, string Message, int LineNumber, int ColumnNumber);

        private readonly List<LogEntry> _entries = [];
        public int ErrorCount => _entries.Count(x => x.IsError);
        public int WarningCount => _entries.Count(x => x.IsWarning);
        public IEnumerator<LogEntry> Entries => _entries.GetEnumerator();
        internal void AddError(string message, int line) => _entries.Add(new LogEntry(false, true, message, line, 0));
    }

    public abstract class MibType;

    public abstract class MibSymbol(Mib mib, string name)
    {
        public Mib Mib { get; } = mib;
        public string Name { get; } = name;
    }

    public sealed class MibValueSymbol(Mib mib, string name, MibType? type, ObjectIdentifierValue value, bool isScalar) : MibSymbol(mib, name)
    {
        public MibType? Type { get; } = type;
        public MibValue Value { get; } = value;
        public bool IsScalar { get; } = isScalar;
        public override string ToString() => $"{Name} {Value}";
    }

    public sealed class Mib(string name, string file)
    {
        public string Name { get; } = name;
        public string File { get; } = file;
        public bool Loaded { get; internal set; }
        public MibLoaderLog Log { get; } = new();
        public IList<MibSymbol> Symbols { get; } = [];
    }

    public sealed class MibLoader
    {
        private static readonly Regex Assignment = new(
            @"(?<name>[a-zA-Z][\w-]*)\s+(?<kind>OBJECT\s+IDENTIFIER|OBJECT-TYPE|MODULE-IDENTITY|OBJECT-IDENTITY|NOTIFICATION-TYPE|OBJECT-GROUP|NOTIFICATION-GROUP|MODULE-COMPLIANCE)(?<body>(?:[^:""]|""[^""]*""|:(?!:=))*?)::=\s*\{\s*(?<parent>[a-zA-Z][\w-]*)\s+(?<number>\d+)\s*\}",
            RegexOptions.Compiled | RegexOptions.Singleline);

        private readonly Dictionary<string, Mib> _mibs = new(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ObjectIdentifierValue> _values = new()
        {
            ["iso"] = new ObjectIdentifierValue(null, "iso", 1),
        };

        public IList<string> Dirs { get; } = [];

        public void AddDir(string dir)
        {
            if (!Dirs.Contains(dir)) Dirs.Add(dir);
        }

        public Mib? GetMib(string name) => _mibs.GetValueOrDefault(name);

        /// <summary>Loads the module in the file of that name (without extension) in one of the directories.</summary>
        public Mib Load(string name)
        {
            // Only the named file is read; its IMPORTS are neither parsed nor loaded, unlike
            // Mibble, which loads imported modules itself. So parents resolve only against iso and
            // the values of modules this loader has already loaded.
            var file = Dirs.Where(Directory.Exists).SelectMany(Directory.GetFiles)
                .FirstOrDefault(x => Path.GetFileNameWithoutExtension(x).Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? throw new MibLoaderException($"couldn't find referenced MIB '{name}'");
            var text = Regex.Replace(System.IO.File.ReadAllText(file), @"--[^\n]*", string.Empty);
            var header = Regex.Match(text, @"([a-zA-Z][\w-]*)\s+DEFINITIONS\s*::=\s*BEGIN");
            if (!header.Success) throw new MibLoaderException($"{file}: no module definition");
            var mib = new Mib(header.Groups[1].Value, file);
            _mibs[name] = mib;
            var assignments = Assignment.Matches(text).ToList();
            var pending = assignments.ToList();
            // Parents may follow their children in a module: resolve until nothing more resolves.
            while (pending.Count > 0)
            {
                var resolved = pending.Where(m => _values.ContainsKey(m.Groups["parent"].Value)).ToList();
                if (resolved.Count == 0) break;
                foreach (var m in resolved)
                {
                    var parent = _values[m.Groups["parent"].Value];
                    var value = new ObjectIdentifierValue(parent, m.Groups["name"].Value, uint.Parse(m.Groups["number"].Value));
                    _values[m.Groups["name"].Value] = value;
                    var body = m.Groups["body"].Value;
                    MibType? type = m.Groups["kind"].Value == "OBJECT-TYPE" ? SnmpObjectType.Parse(body) : null;
                    var parentIsRow = assignments.Any(a => a.Groups["name"].Value == parent.Name && a.Groups["kind"].Value == "OBJECT-TYPE");
                    var isScalar = type is SnmpObjectType sot && !sot.IsTable && !parentIsRow && !sot.IsRow;
                    mib.Symbols.Add(new MibValueSymbol(mib, value.Name, type, value, isScalar));
                    pending.Remove(m);
                }
            }
            // An unresolved parent only adds a log entry, and the module is still returned marked
            // as loaded, unlike Mibble, whose load throws a MibLoaderException when a module has
            // errors.
            foreach (var m in pending)
                mib.Log.AddError($"undefined parent '{m.Groups["parent"].Value}' of '{m.Groups["name"].Value}'",
                    text[..m.Index].Count(c => c == '\n') + 1);
            mib.Loaded = true;
            return mib;
        }
    }
}

namespace MibbleSharp.Value
{
    public abstract class MibValue;

    public sealed class ObjectIdentifierValue(ObjectIdentifierValue? parent, string name, uint number) : MibValue
    {
        public string Name { get; } = name;
        public uint Value { get; } = number;
        private ObjectIdentifierValue? Parent { get; } = parent;

        /// <summary>The path with each component's name, e.g. iso(1).org(3).</summary>
        public string ToDetailString => (Parent is null ? "" : Parent.ToDetailString + ".") + $"{Name}({Value})";

        public override string ToString() => (Parent is null ? "" : Parent + ".") + Value;
    }
}

namespace MibbleSharp.Snmp
{
    public sealed class SnmpAccess(bool canRead, bool canWrite)
    {
        public bool CanRead { get; } = canRead;
        public bool CanWrite { get; } = canWrite;
    }

    public sealed class SnmpObjectType(string syntax, SnmpAccess access, string description) : MibType
    {
        public string Syntax { get; } = syntax;
        public SnmpAccess Access { get; } = access;
        public string Description { get; } = description;
        internal bool IsTable => Syntax.StartsWith("SEQUENCE OF", StringComparison.Ordinal);
        internal bool IsRow => Syntax.Length > 0 && char.IsUpper(Syntax[0]) && Syntax.EndsWith("Entry", StringComparison.Ordinal);

        internal static SnmpObjectType Parse(string body)
        {
            var syntax = Regex.Match(body, @"SYNTAX\s+(.*?)\s*(?:UNITS|MAX-ACCESS|ACCESS)", RegexOptions.Singleline).Groups[1].Value;
            var access = Regex.Match(body, @"(?:MAX-)?ACCESS\s+([\w-]+)").Groups[1].Value;
            var description = Regex.Match(body, "DESCRIPTION\\s+\"([^\"]*)\"").Groups[1].Value;
            return new SnmpObjectType(Regex.Replace(syntax, @"\s+", " "),
                new SnmpAccess(access is "read-only" or "read-write" or "read-create", access is "read-write" or "read-create" or "write-only"),
                Regex.Replace(description.Trim(), @"\s+", " "));
        }
    }
}
