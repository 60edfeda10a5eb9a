// Stand-in for DotRas, the wrapper of Windows' dial-up service (RAS), which no package registry
// here serves. The RAS service belongs to the OS and is not rebuilt: nothing dials here, so no
// connection is ever active. The phone book is a plain file of entry sections ("[name]"), and a
// missing file is an empty book.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DotRas
{
    public enum RasPhoneBookType
    {
        User
    }

    public class RasPhoneBook
    {
        public RasEntryCollection Entries { get; private set; } = new RasEntryCollection(null);

        /// <summary>
        /// The user's phone book: rasphone.pbk under the roaming application data folder.
        /// </summary>
        public static string GetPhoneBookPath(RasPhoneBookType phoneBookType)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk");
        }

        public void Open(string phoneBookPath)
        {
            Entries = new RasEntryCollection(phoneBookPath);
        }
    }

    public class RasEntryCollection
    {
        private readonly string phoneBookPath;

        public RasEntryCollection(string phoneBookPath)
        {
            this.phoneBookPath = phoneBookPath;
        }

        /// <summary>
        /// Deletes the entry's section from the phone book file; false when there is none.
        /// </summary>
        public bool Remove(string entryName)
        {
            if (phoneBookPath == null || !File.Exists(phoneBookPath)) return false;

            List<string> keptLines = new List<string>();
            bool inEntry = false;
            bool removed = false;

            foreach (string line in File.ReadAllLines(phoneBookPath))
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    inEntry = trimmed.Substring(1, trimmed.Length - 2) == entryName;
                    removed |= inEntry;
                }

                if (!inEntry) keptLines.Add(line);
            }

            if (removed) File.WriteAllLines(phoneBookPath, keptLines);

            return removed;
        }
    }

    public class RasConnection
    {
        // Nothing dials here, so this list stays empty.
        private static readonly List<RasConnection> activeConnections = new List<RasConnection>();

        public string EntryName { get; private set; }

        public static IList<RasConnection> GetActiveConnections()
        {
            return activeConnections.ToList();
        }

        public static RasConnection GetActiveConnectionByName(string entryName, string phoneBookPath)
        {
            return activeConnections.FirstOrDefault(x => x.EntryName == entryName);
        }

        public void HangUp()
        {
            activeConnections.Remove(this);
        }
    }
}
