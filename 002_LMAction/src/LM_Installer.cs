using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Configuration;
using Microsoft.Win32;

namespace LM_Action
{
    [RunInstaller(true)]
    public class LM_Installer : Installer
    {
        private IContainer components;

        string _logFile = "c:\\install.log";

        public LM_Installer()
        {
            InitializeComponent();

        }
        

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            Context.Parameters["name"].ToString();
            base.OnBeforeInstall(savedState);
        }



        /// <summary>
        /// 目标机正常安装，在开始Commit之前回调。
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }


        private void RunDos(string fileName, string argument, bool hidden)
        {
            //执行批处理时，设置为隐藏，不显示
            Process proc = new Process();
            proc.EnableRaisingEvents = false;
            proc.StartInfo.FileName = string.Format("\"{0}\"", fileName);
            proc.StartInfo.Arguments = argument;
            if (hidden) 
            {
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden; 
            }
            else
            {
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            }
            proc.Start();
            proc.WaitForExit();
        }


        protected override void OnCommitted(IDictionary savedState)
        {
            try
            {
                string server = Context.Parameters["name"].ToString();
                string vDir = Context.Parameters["vdir"];
                string target = Context.Parameters["targetdir"];

                _logFile = Path.Combine(target, "install.log");



                string dir = Path.Combine(Path.GetDirectoryName(Environment.SystemDirectory), @"assembly\GAC_MSIL\DevExpress.Utils.v10.1\10.1.5.0__b88d1754d700e49a");

                var dInfo = new DirectoryInfo(dir);

                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }

                string dllFileName = Path.Combine(dInfo.FullName, @"DevExpress.Utils.v10.1.dll");

        
                File.WriteAllBytes(dllFileName, Properties.Resources.DevExpress_Utils_v10_1);


                if (!string.IsNullOrEmpty(target))
                {
                    SetFolderACL(target, "Users", FileSystemRights.ReadAndExecute, AccessControlType.Allow);
                }

                File.AppendAllText(_logFile, DateTime.Now.ToString() + "   copy ok " + server + ",virtualRoot:" + vDir+",physicalRoot:" + target + "\r\n");



                string startApp = Path.Combine(target, "startapp.exe");

                if (File.Exists(startApp))
                {
                    Configuration configuration = ConfigurationManager.OpenExeConfiguration(startApp);


                    if (configuration != null)
                    {
                        if (configuration.AppSettings.Settings["Server"] == null)
                        {
                            configuration.AppSettings.Settings.Add("Server", server);
                        }

                        configuration.AppSettings.Settings["Server"].Value = server;

                        configuration.Save(ConfigurationSaveMode.Modified);
                    }
                    else
                    {
                        File.AppendAllText(_logFile, DateTime.Now.ToString() + "  config is null \r\n");
                    }
                }

                File.Delete(Path.Combine(target, "LM_Action.dll"));

                base.OnCommitted(savedState);
            }
            catch(Exception e)
            {
                File.AppendAllText(_logFile, DateTime.Now.ToString() + "  OnCommitted Error: " + e.ToString() + "\r\n");
            }
        }

        private void CreateLogDirAndAuthorize()
        {
            string logDir = Context.Parameters["targetdir"] + @"log";
            
            CreateDir(logDir);

            string otherLog = Context.Parameters["targetdir"] + @"YourWebDir/log";

            CreateDir(otherLog);
        }

        private void CreateDir(string logPathName)
        {

            Directory.CreateDirectory(logPathName);

            Right(logPathName);
        }

        private void Right(string logPathName)
        {
             //比如 Users为操作系统匿名用户，F 完全控制 
            Process cacls = new Process();

            cacls.StartInfo.FileName = "cacls.exe";

            cacls.StartInfo.Arguments = "\"" + logPathName + "\"" + @" /G ""Users"":F";

            cacls.StartInfo.WindowStyle = ProcessWindowStyle.Normal; //启用一个外部程序窗口

            cacls.StartInfo.UseShellExecute = false;

            cacls.StartInfo.RedirectStandardInput = true;

            cacls.StartInfo.RedirectStandardError = true;

            cacls.Start();
            cacls.StandardInput.WriteLine("Y");
            cacls.WaitForExit();
            cacls.Close();
            cacls.Dispose(); 
        }

        private void SetFolderACL(string FolderPath, string UserName, FileSystemRights Rights, AccessControlType AllowOrDeny)
        {
            InheritanceFlags Inherits = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;

            SetFolderACL(FolderPath, UserName, Rights, AllowOrDeny, Inherits, PropagationFlags.None, AccessControlModification.Add);
        }

        private void SetFolderACL(string FolderPath, string UserName, FileSystemRights Rights, AccessControlType AllowOrDeny,
                                  InheritanceFlags Inherits,  PropagationFlags PropagateToChildren, 
                                  AccessControlModification AddResetOrRemove)
        {
            bool result;

            DirectoryInfo dInfo = new DirectoryInfo(FolderPath);

            DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.All);

            FileSystemAccessRule fsRule = new FileSystemAccessRule(UserName, Rights, Inherits, PropagateToChildren, AllowOrDeny);

            dSecurity.ModifyAccessRule(AddResetOrRemove, fsRule, out result); //修改访问权限

            dInfo.SetAccessControl(dSecurity);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
