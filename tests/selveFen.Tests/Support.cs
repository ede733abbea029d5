using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DbLikeSQLite;
using Xunit;

// Forms are created on the runner's threads one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace selveFen.Tests
{
    /// <summary>A fresh book made by the program's own "export database", opened and logged in behind the licence check.</summary>
    public static class TestBook
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "selveFen-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Password => global::StringTable.StringTable.Get(66198);

        /// <summary>Exports the template book to a new file and returns its path.</summary>
        public static string Export()
        {
            string path = Path.Combine(NewFolder(), "book.db");
            Assert.Equal(path, loginForm2.ExtractDatabase(path));
            return path;
        }

        /// <summary>Exports a book and logs in as admin; editMode is upgrade mode, which the licence guards.</summary>
        public static DblikeSql Open(bool editMode = false)
        {
            string path = Export();
            var link = DblikeSql.dbLink(path, Password, editMode);
            Assert.True(link.Success, link.Message);
            Helpers.AppContext.Instance.Initialize(global::StringTable.StringTable.Get(67436), path, Password, "", "admin", "admin", editMode, true, link.Data);
            Helpers.AppContext.Instance.LoginDate = DateTime.Now.ToString("yyyy-MM-dd");
            Helpers.AppContext.Instance.MachineCode = "TESTMACHINE00000";
            return link.Data;
        }

        public static void Exec(this DblikeSql db, params string[] sql)
        {
            var result = db.Edit(sql.ToList());
            Assert.True(result.Success, result.Message);
        }
    }

    /// <summary>
    /// Answers every MessageDialog that opens while it is alive (modal loops pump its timer) and records the texts shown.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 30 };
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer { get; set; }

        public DialogAnswerer(DialogResult answer = DialogResult.OK)
        {
            Answer = answer;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is App.Dialogs.MessageDialog && form.Visible)
                    {
                        Messages.Add(Field<Label>(form, "messageLabel").Text);
                        form.DialogResult = Answer;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public string Last => Messages.LastOrDefault();

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>Acts on each form of type T that opens while it is alive (modal loops pump its timer), then closes it.</summary>
    public sealed class FormCloser<T> : IDisposable where T : Form
    {
        private readonly Timer timer = new Timer { Interval = 40 };
        public int Seen;
        public Exception Error;

        public FormCloser(Action<T> act)
        {
            timer.Tick += (s, e) =>
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                {
                    timer.Stop();
                    Seen++;
                    try { act(form); } catch (Exception ex) { Error = ex; }
                    if (form.Visible) form.Close();
                    timer.Start();
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();
    }

    public static class Ui
    {
        /// <summary>Runs the message loop until the task ends (continuations of the forms' awaits are posted to it).</summary>
        public static T Wait<T>(Task<T> task)
        {
            Wait((Task)task);
            return task.Result;
        }

        public static void Wait(Task task)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!task.IsCompleted && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(task.IsCompleted, "timed out");
        }

        /// <summary>Pumps the message loop for a while, for async void handlers.</summary>
        public static void Pump(int milliseconds = 300)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }
}
