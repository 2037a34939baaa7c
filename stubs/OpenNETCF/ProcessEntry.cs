/*
 * Stand-in for OpenNETCF.ToolHelp.ProcessEntry (OpenNETCF Smart Device Framework): lists this
 * machine's processes through System.Diagnostics. A program run by Mono is named by the .exe it
 * runs, as Windows CE names it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace OpenNETCF.ToolHelp
{
    public class ProcessEntry
    {
        private readonly string exeFile;
        private readonly uint processID;

        private ProcessEntry(string exeFile, uint processID)
        {
            this.exeFile = exeFile;
            this.processID = processID;
        }

        public string ExeFile
        {
            get { return exeFile; }
        }

        public uint ProcessID
        {
            get { return processID; }
        }

        public static ProcessEntry[] GetProcesses()
        {
            Process[] processes = Process.GetProcesses();
            ProcessEntry[] entries = new ProcessEntry[processes.Length];
            for (int i = 0; i < processes.Length; i++)
            {
                entries[i] = new ProcessEntry(ExeFileOf(processes[i]), (uint)processes[i].Id);
            }
            return entries;
        }

        private static string ExeFileOf(Process process)
        {
            try
            {
                // The name comes from /proc, so it is empty on a system without /proc or for a
                // process that has already ended. OpenNETCF takes it from the Windows CE tool help
                // snapshot instead.
                string[] args = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                string exe = Path.GetFileName(args[0]);
                if (!exe.StartsWith("mono", StringComparison.Ordinal))
                    return exe;
                for (int i = 1; i < args.Length; i++)
                {
                    if (args[i].EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                        return Path.GetFileName(args[i]);
                }
                return exe;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
