/*
 * Starts the configuration tool. It shows a splash window, then chooses and creates the working
 * directory for tag configuration files. It initializes the ProEasy API and the global lookup
 * tables, then runs MainForm's message loop. Any exception during startup or the loop is shown
 * with the application name as caption, and the splash window is closed whether or not startup
 * succeeds.
 */
using System;
using System.Text;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

using DalmeVik.Config;
using DalmeVik.Config.Items;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config.Tool
{
    static class Program
    {
        private static readonly string DEFAULT_CONFIG_DIR =
            Application.StartupPath + @"\TagConfigurationFiles";
        private static readonly string DALMEVIK_BMP = Path.Combine(Application.StartupPath, "DalmeVik.bmp");

        private static string _ApplicationName = "DalmeVik Configuration Tool";
        public static string ApplicationName
        {
            get
            {
                // A null name is read as an empty string, so callers never get null.
                return _ApplicationName == null ? string.Empty : _ApplicationName;
            }
            private set
            {
                _ApplicationName = value;
            }
        }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Run();
        }

        private static void Run()
        {
            SplashForm splashForm = null;
            try
            {
                ApplicationName = GetStringResource("ApplicationName");
                // スプラッシュウィンドウを表示する
                splashForm = new SplashForm();
                try
                {
                    // A missing or unreadable bitmap is ignored, and the splash then shows without
                    // an image.
                    splashForm.BackgroundImage = new Bitmap(DALMEVIK_BMP);
                }
                catch
                {
                }
                splashForm.Show();

                string dirName = DEFAULT_CONFIG_DIR;
                // When the program runs from drive C:, the files go to a fixed subfolder of the
                // user's Documents folder; from any other drive they stay beside the executable.
                dirName = (dirName.ToUpper().Substring(0, 2) == "C:") ?
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                        @"\Peltetro\OPC Server for Pro-Server EX\TagConfigurationFiles" : 
                    dirName;
                Directory.CreateDirectory(dirName);

                // If the directory still does not exist after CreateDirectory, the desktop becomes
                // the working directory instead.
                if (Directory.Exists(dirName))
                    Directory.SetCurrentDirectory(dirName);
                else
                    Directory.SetCurrentDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

                // The ProEasy API and the global tables are set up before MainForm is constructed.
                ProEasyAPI.Initialize();

                GlobalTableInitialize();

                MainForm mainForm = new MainForm();

                // スプラッシュウィンドウをダイアログ終了する
                splashForm.Close();
                // Clearing the reference keeps the finally block from closing the splash a second
                // time.
                splashForm = null;

                Application.Run(mainForm);
            }
            catch(Exception e)
            {
                ExceptionMessage.Show(e, ApplicationName);
            }
            finally
            {
                // This is reached with a live splash only when startup threw before the splash was
                // closed above.
                if (splashForm != null)
                    splashForm.Close();
            }
        }

        private static void GlobalTableInitialize()
        {
            OpcConfig.Create();
            TagValidValues.Create();
            DefaultParameter.Create();
            ProServerDataType.Create();
            TagConfigEnumRelation.Create();
            DefaultValueEnumRelation.Create();
            DalmeVik.Config.Schemas.TagConfig.TagConfigEnumInfo.Create();
        }

        private static string GetStringResource(string resourceName)
        {
            return ConfigResourceManager.GetString(typeof(Program), resourceName);
        }
    }
}
