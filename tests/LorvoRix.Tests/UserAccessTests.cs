using System;
using System.Diagnostics;
using System.IO;
using LorvoRix.Common;
using LorvoRix.Modules.UserAccess;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The credentials program and the login service that reads the file it writes.
    /// </summary>
    public class UserAccessTests
    {
        // Runs the credentials program (Program.Main) as its own process, with the answers on its
        // standard input and its application-data folder in a temporary folder.
        private static string RunCredentialsProgram(params string[] answers)
        {
            // A fresh folder per run keeps each test's credentials file apart from any other
            // run's.
            string configHome = Path.Combine(Path.GetTempPath(), "lorvorix-ua-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(configHome);
            string dll = typeof(AuthenticationService).Assembly.Location;
            // dotnet exec with the assembly's own runtimeconfig starts the program's entry point
            // as a separate process.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "exec --runtimeconfig \"" + Path.ChangeExtension(dll, ".runtimeconfig.json") + "\" \"" + dll + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            // On Linux, .NET resolves the application-data folder from XDG_CONFIG_HOME, so the
            // program writes under the temporary folder.
            start.Environment["XDG_CONFIG_HOME"] = configHome;
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(string.Join("\n", answers) + "\n\n");
                // Closing input makes any further read see end of stream instead of blocking.
                process.StandardInput.Close();
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // child while the test waits on it.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
                Assert.Contains("File has been updated", output);
            }
            return configHome;
        }

        private static string CredentialsFile(string configHome)
        {
            // The program names the file under its application-data folder as written, with its
            // Windows separator.
            return Path.Combine(configHome, "LorvoRix" + "\\") + "UserAccess.xcua";
        }

        [Fact]
        public void CredentialsProgramWritesTheSixAnswersEncrypted()
        {
            string configHome = RunCredentialsProgram("expert", "ex-pw", "service", "se-pw", "customer", "cu-pw");

            string[] lines = File.ReadAllLines(CredentialsFile(configHome));
            AuthenticationService auth = new AuthenticationService(null);
            // One line per answer, in the order given, and the lines are not stored as plain text.
            Assert.Equal(6, lines.Length);
            Assert.NotEqual("expert", lines[0]);
            Assert.Equal(new[] { "expert", "ex-pw", "service", "se-pw", "customer", "cu-pw" }, Array.ConvertAll(lines, auth.DecryptString));
        }

        [Fact]
        public void LoginChecksEachLevelAgainstTheFileAndPublishesTheLevel()
        {
            string configHome = RunCredentialsProgram("expert", "ex-pw", "service", "se-pw", "customer", "cu-pw");
            EventAggregator events = new EventAggregator();
            AuthorizationLevel published = AuthorizationLevel.None;
            Action<AuthorizationLevel> onChanged = level => published = level;
            events.GetEvent<AuthorizationChangedEvent>().Subscribe(onChanged);
            AuthenticationService auth = new AuthenticationService(events);

            string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Login resolves the file through this process's own XDG_CONFIG_HOME; the finally
            // block restores the old value for later tests.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            try
            {
                Assert.True(auth.Login("expert", "ex-pw", AuthorizationLevel.Expert));
                Assert.Equal(AuthorizationLevel.Expert, published);
                Assert.True(auth.Login("service", "se-pw", AuthorizationLevel.Service));
                Assert.Equal(AuthorizationLevel.Service, auth.GetAuthorization());
                Assert.True(auth.Login("customer", "cu-pw", AuthorizationLevel.Customer));
                Assert.Equal(AuthorizationLevel.Customer, published);

                // A wrong password, or another level's names, are refused and change nothing.
                Assert.False(auth.Login("expert", "wrong", AuthorizationLevel.Expert));
                // Correct expert names still fail against the Service level, so each level is
                // checked only against its own pair.
                Assert.False(auth.Login("expert", "ex-pw", AuthorizationLevel.Service));
                Assert.Equal(AuthorizationLevel.Customer, auth.GetAuthorization());

                // Basic needs no check.
                Assert.True(auth.Login("", "", AuthorizationLevel.User));
                Assert.Equal(AuthorizationLevel.User, published);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            }

            auth.Logout();
            Assert.Equal(AuthorizationLevel.None, published);
            Assert.Equal(AuthorizationLevel.None, auth.GetAuthorization());
        }

        [Fact]
        public void EncryptionRefusesEmptyText()
        {
            AuthenticationService auth = new AuthenticationService(null);

            // Empty text is refused with the same exception type as null.
            Assert.Throws<ArgumentNullException>(() => auth.EncryptString(""));
            Assert.Throws<ArgumentNullException>(() => auth.DecryptString(null));
        }
    }
}
