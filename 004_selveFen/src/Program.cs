/*
 * Shows the login dialog modally first and starts the message loop with MainForm only after a
 * successful login.
 */
using System;
using System.Windows.Forms;

namespace selveFen
{
    internal static class Program
    {
        /// <summary>
        /// 程序入口：先登录，登录成功后打开主窗体
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var login = new loginForm2())
            {
                // Any result other than OK ends the program without opening the main form.
                if (login.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            Application.Run(new MainForm());
        }
    }
}
