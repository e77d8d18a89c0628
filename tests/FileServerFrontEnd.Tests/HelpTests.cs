/*
 * Checks that a help request reaches the desktop opener with the topic's page, by putting a script
 * named xdg-open first on PATH that records its argument to a file. The dialog is hooked to the
 * static ShowHelpTopic event only around the one ShowHelp call, and PATH is restored in finally
 * even if the dialog throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class HelpTests
    {
        // A help request from any dialog opens its page through the desktop's opener.
        [Fact]
        public void HelpTopicOpensItsPageThroughXdgOpen()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string opened = Path.Combine(dir, "opened");
            string opener = Path.Combine(dir, "xdg-open");
            // Writing to a .tmp file and then renaming it means the poll below never reads a
            // half-written file.
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > " + opened + ".tmp && mv " + opened + ".tmp " + opened + "\n");
            Process.Start("chmod", "+x " + opener).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                using (var mainDlg = new MainDialog())
                {
                    HelpDocProvider.ShowHelpTopic += mainDlg.OnHelpDocumentationRequest;
                    new HelpDocProvider().ShowHelp("main");
                    HelpDocProvider.ShowHelpTopic -= mainDlg.OnHelpDocumentationRequest;
                }
                // Waits at most 100 × 100 ms, about ten seconds, for the script to leave its file.
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // Trim drops the newline that echo appends.
            Assert.EndsWith("/serverhelp/en/main", File.ReadAllText(opened).Trim());
        }
    }
}
