using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;

namespace opens
{
    public class MyGlobalVariables //创建全局变量储存
    {
        public static string myAppFile = "adsanguo.exe";
        public static string myStringB = "";
        public static string myIniFile = "ddraw.ini";
        public static string myChoice = "";
    }
    public class CustomDialog : Form
    {
        private Button windowButton;
        private Button fullScreenButton;
        private Button aspectAutoButton;
        private Button aspectFillButton;
        private Button regRepairButton;
        private Button hdWindowButton;
        private Button hdFullScreenButton;
        private Button cancelButton;

        public CustomDialog()
        {
            this.Text = "选择启动方式";
            this.Width = 200;
            this.Height = 450;
            MaximizeBox = false;
            this.Resize += new EventHandler(CustomDialog_Resize);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            TopMost = true;/// 桌面置顶
            Icon = mivodex.Resource1.a101;
            windowButton = new Button();
            windowButton.Width = 152;
            windowButton.Height = 40;
            windowButton.Text = "窗口启动";
            windowButton.Location = new System.Drawing.Point(20, 20);
            windowButton.Click += new EventHandler(WindowButton_Click);
            this.Controls.Add(windowButton);

            fullScreenButton = new Button();
            fullScreenButton.Width = 152;
            fullScreenButton.Height = 40;
            fullScreenButton.Text = "全屏启动";
            fullScreenButton.Location = new System.Drawing.Point(20, 65);
            fullScreenButton.Click += new EventHandler(FullScreenButton_Click);
            this.Controls.Add(fullScreenButton);

            hdWindowButton = new Button();
            hdWindowButton.Width = 152;
            hdWindowButton.Height = 40;
            hdWindowButton.Text = "HD窗口启动";
            hdWindowButton.Location = new System.Drawing.Point(20, 120);
            hdWindowButton.Click += new EventHandler(HdWindowButton_Click);
            this.Controls.Add(hdWindowButton);

            hdFullScreenButton = new Button();
            hdFullScreenButton.Width = 152;
            hdFullScreenButton.Height = 40;
            hdFullScreenButton.Text = "HD全屏启动";
            hdFullScreenButton.Location = new System.Drawing.Point(20, 165);
            hdFullScreenButton.Click += new EventHandler(HdFullScreenButton_Click);
            this.Controls.Add(hdFullScreenButton);

            aspectAutoButton = new Button();
            aspectAutoButton.Width = 75;
            aspectAutoButton.Height = 45;
            aspectAutoButton.Text = "画面比例\n自动";
            aspectAutoButton.Location = new System.Drawing.Point(20, 220);
            aspectAutoButton.Click += new EventHandler(AspectAutoButton_Click);
            this.Controls.Add(aspectAutoButton);

            aspectFillButton = new Button();
            aspectFillButton.Width = 75;
            aspectFillButton.Height = 45;
            aspectFillButton.Text = "画面比例\n铺满";
            aspectFillButton.Location = new System.Drawing.Point(97, 220);
            aspectFillButton.Click += new EventHandler(AspectFillButton_Click);
            this.Controls.Add(aspectFillButton);

            regRepairButton = new Button();
            regRepairButton.Width = 152;
            regRepairButton.Height = 45;
            regRepairButton.Text = "三分天下—北美版\n注册表修复";
            regRepairButton.Location = new System.Drawing.Point(20, 270);
            regRepairButton.Click += new EventHandler(RegRepairButton_Click);
            this.Controls.Add(regRepairButton);

            cancelButton = new Button();
            cancelButton.Width = 152;
            cancelButton.Height = 30;
            cancelButton.Text = "关闭";
            cancelButton.Location = new System.Drawing.Point(20, 320);
            cancelButton.Click += new EventHandler(CancelButton_Click);
            this.Controls.Add(cancelButton);

            Label label1 = new Label();
            label1.Width = 180;
            label1.Height = 18;
            label1.Text = "游戏启动器由 telbenex 制作";
            label1.Location = new System.Drawing.Point(20, 370);
            this.Controls.Add(label1);

            Label label2 = new Label();
            label2.Width = 100;
            label2.Height = 18;
            label2.Text = "我的B站主页";
            label2.ForeColor = System.Drawing.Color.Blue;
            label2.Font = new System.Drawing.Font(label2.Font.Name, label2.Font.Size, System.Drawing.FontStyle.Underline);
            label2.Cursor = System.Windows.Forms.Cursors.Hand; // 设置手型光标
            label2.Location = new System.Drawing.Point(80, 390);
            label2.Click += new EventHandler(label2_Click);
            this.Controls.Add(label2);
        }
        private void label2_Click(object sender, EventArgs e)
        {
            HyperlinkHelper.OpenUrl("https://profile.example/space/");
            System.Environment.Exit(0);
        }
        private void WindowButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myAppFile = "adsanguo.exe"; // 把字符串传递给全局变量存储
            MyGlobalVariables.myChoice = "1"; // 把字符串传递给全局变量存储
            Close();
        }
        private void FullScreenButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myAppFile = "adsanguo.exe"; // 把字符串传递给全局变量存储
            MyGlobalVariables.myChoice = "2"; // 把字符串传递给全局变量存储
            Close();
        }
        private void AspectAutoButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myChoice = "3"; // 把字符串传递给全局变量存储
            Close();
        }
        private void AspectFillButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myChoice = "4"; // 把字符串传递给全局变量存储
            Close();
        }
        private void RegRepairButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myAppFile = "Reg\\reg.exe"; // 把字符串传递给全局变量存储
            MyGlobalVariables.myChoice = "5"; // 把字符串传递给全局变量存储
            Close();
        }
        private void HdWindowButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myAppFile = "adsanguohd.exe"; // 把字符串传递给全局变量存储
            MyGlobalVariables.myChoice = "6"; // 把字符串传递给全局变量存储
            Close();
        }
        private void HdFullScreenButton_Click(object sender, EventArgs e)
        {
            MyGlobalVariables.myAppFile = "adsanguohd.exe"; // 把字符串传递给全局变量存储
            MyGlobalVariables.myChoice = "7"; // 把字符串传递给全局变量存储
            Close();
        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // 取消按钮的点击事件处理代码
            System.Environment.Exit(0);
        }
        private void CustomDialog_Resize(object sender, EventArgs e)
        {
            // 检查窗体的WindowState属性是否为Maximized
            if (this.WindowState == FormWindowState.Maximized)
            {
                // 将窗体的WindowState属性设置为Normal
                this.WindowState = FormWindowState.Normal;
            }
        }

        public class HyperlinkHelper
        {
            [DllImport("shell32.dll")]
            private static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

            private const int SW_SHOWNORMAL = 1;
            private const int SW_HIDE = 0;

            public static void OpenUrl(string url)
            {
                Process.Start(url);
            }
        }
    }
    internal class Program //主程序
    {
        [DllImport("User32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("User32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        [DllImport("User32.dll")]
        public static extern int GetSystemMetrics(int nIndex);
        const int DESKTOPVERTRES = 117;
        const int DESKTOPHORZRES = 118;
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        const int SM_CXSCREEN = 0;
        const int SM_CYSCREEN = 1;
        const int SW_HIDE = 0;
        public static int PMwidth = 0;
        public static int PMheight = 0;
        public static void EditIniFile(string filePath, int lineToEdit, string newContent) //传参为 文件名 行数 修改内容
        {
            try
            {
                string[] lines = File.ReadAllLines(filePath);
                lines[lineToEdit - 1] = newContent;
                File.WriteAllLines(filePath, lines);
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show("\u3000\u3000文件未找到: " + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }
            catch (IndexOutOfRangeException ex)
            {
                MessageBox.Show("\u3000\u3000行号越界: " + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }
            catch (IOException ex)
            {
                MessageBox.Show("\u3000\u3000I/O错误: " + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show("\u3000\u3000没有足够的权限: " + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }
        }

        static void Main(string[] args)
        {
            IntPtr desktop = GetDC(IntPtr.Zero); // 获取屏幕信息句柄
            PMwidth = GetDeviceCaps(desktop, DESKTOPHORZRES); // 获取屏幕横向像素
            PMheight = GetDeviceCaps(desktop, DESKTOPVERTRES); // 获取屏幕纵向像素
            ReleaseDC(IntPtr.Zero, desktop); // 释放句柄
            int windowWidth = (int)(PMheight / 3 * 4 * 0.8);
            int windowHeight = (int)(PMheight * 0.8);
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            string appFileName = Path.Combine(Environment.CurrentDirectory, MyGlobalVariables.myAppFile); //被传参判断文件是否存在的文件
            string appFileNameini = Path.Combine(Environment.CurrentDirectory, MyGlobalVariables.myIniFile); //被传参判断文件是否存在的文件
            string appFileNameCompat = Path.Combine(Environment.CurrentDirectory, "DDrawCompat.ini"); //被传参判断文件是否存在的文件
            string appFileNameHd = Path.Combine(Environment.CurrentDirectory, "adsanguohd.exe"); //被传参判断文件是否存在的文件
            string appFileNameReg = Path.Combine(Environment.CurrentDirectory, "Reg\\reg.exe"); //被传参判断文件是否存在的文件
            if (File.Exists(appFileNameHd))
            {
                if (File.Exists(appFileNameReg))
                {
                    if (File.Exists(appFileNameCompat))
                    {
                        if (File.Exists(appFileNameini))
                        {
                            if (File.Exists(appFileName))
                            {
                                CustomDialog dialog = new CustomDialog(); // 创建对话框实例
                                dialog.ShowDialog(); // 显示对话框（在此情况下，因为是子窗体，它会一直等待子窗体返回动作）
                                if (MyGlobalVariables.myChoice == "")
                                {
                                    System.Environment.Exit(0);
                                }
                                if (MyGlobalVariables.myChoice == "1") //窗口启动
                                {
                                    Program.EditIniFile("ddraw.ini", 9, "width=" + windowWidth.ToString());
                                    Program.EditIniFile("ddraw.ini", 10, "height=" + windowHeight.ToString());
                                    Program.EditIniFile("ddraw.ini", 14, "fullscreen=false");
                                    Program.EditIniFile("ddraw.ini", 17, "windowed=true");
                                }
                                if (MyGlobalVariables.myChoice == "2") //全屏启动
                                {
                                    Program.EditIniFile("ddraw.ini", 9, "width=" + PMwidth.ToString());
                                    Program.EditIniFile("ddraw.ini", 10, "height=" + PMheight.ToString());
                                    Program.EditIniFile("ddraw.ini", 14, "fullscreen=true");
                                    Program.EditIniFile("ddraw.ini", 17, "windowed=true");
                                }
                                if (MyGlobalVariables.myChoice == "3") //画面自动调整比例
                                {
                                    Program.EditIniFile("DDrawCompat.ini", 13, "DisplayAspectRatio = app");
                                    Program.EditIniFile("ddraw.ini", 20, "maintas=true");
                                    MessageBox.Show("\u3000已设置游戏全屏状态下\n\u3000\n\u3000自动调整游戏画面比例\n\u3000\n\u3000保证游戏画面不发生变形\n\u3000\n\u3000布一沃", "完成操作", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    System.Environment.Exit(0);
                                }
                                if (MyGlobalVariables.myChoice == "4") //画面强制铺满屏幕
                                {
                                    Program.EditIniFile("DDrawCompat.ini", 13, "DisplayAspectRatio = display");
                                    Program.EditIniFile("ddraw.ini", 20, "maintas=false");
                                    MessageBox.Show("\u3000已设置游戏全屏状态下\n\u3000\n\u3000游戏画面强制铺满整个屏幕\n\u3000\n\u3000强制铺满整个屏幕有可能导致画面变形\n\u3000\n\u3000布一沃", "完成操作", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    System.Environment.Exit(0);
                                }
                                if (MyGlobalVariables.myChoice == "5") //三分天下 北美版 修复注册表
                                {
                                    MessageBox.Show("\u3000即将开始《三分天下》北美版修复注册表\n\u3000可解决因为注册表原因导致游戏启动异常的问题\n\u3000点击【确认】开始修复注册表\n\u3000\n\u3000如果遇到防火墙或360提示\n\u3000检测到修改注册表的警告请点击允许修改\n\u3000\n\u3000大陆版和北美版注册表信息冲突\n\u3000如果使用北美版的注册表修复\n\u3000之后再运行大陆版将启动异常\n\u3000\n\u3000布一沃", "说明", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                if (MyGlobalVariables.myChoice == "6") //HD窗口启动
                                {
                                    Program.EditIniFile("ddraw.ini", 9, "width=" + PMwidth.ToString());
                                    Program.EditIniFile("ddraw.ini", 10, "height=" + PMheight.ToString());
                                    Program.EditIniFile("ddraw.ini", 14, "fullscreen=false");
                                    Program.EditIniFile("ddraw.ini", 17, "windowed=true");
                                }
                                if (MyGlobalVariables.myChoice == "7") //HD全屏启动
                                {
                                    Program.EditIniFile("ddraw.ini", 9, "width=" + PMwidth.ToString());
                                    Program.EditIniFile("ddraw.ini", 10, "height=" + PMheight.ToString());
                                    Program.EditIniFile("ddraw.ini", 14, "fullscreen=true");
                                    Program.EditIniFile("ddraw.ini", 17, "windowed=true");
                                }
                                processStartInfo.FileName = MyGlobalVariables.myAppFile;
                                processStartInfo.UseShellExecute = false;
                                processStartInfo.CreateNoWindow = true;
                                if (MyGlobalVariables.myChoice == "5") //三分天下 北美版 修复注册表
                                {
                                    processStartInfo.WorkingDirectory = System.Environment.CurrentDirectory + "\\Reg"; // 设置工作目录
                                }
                                using (var process = new Process())
                                {
                                    process.StartInfo = processStartInfo;
                                    process.Start();
                                    if (MyGlobalVariables.myChoice == "5") //三分天下 北美版 修复注册表
                                    {
                                        process.WaitForExit(); // 等待注册表修复结束再提示完成
                                    }
                                }
                                if (MyGlobalVariables.myChoice == "5") //三分天下 北美版 修复注册表
                                {
                                    MessageBox.Show("\u3000修复完成\n\u3000\n\u3000请重新启动游戏\n\u3000\n\u3000如果不成功可尝试点开游戏根目录下的Reg\n\u3000根据操作系统是32位还是64位手动点选注册游戏\n\u3000\n\u3000布一沃", "完成操作", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("\u3000\u3000无法运行" + Environment.NewLine + Environment.NewLine + "\u3000\u3000无指示主程序", "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("\u3000\u3000无法运行" + Environment.NewLine + Environment.NewLine + "\u3000\u3000无指示次程序", "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("\u3000\u3000无法运行" + Environment.NewLine + Environment.NewLine + "\u3000\u3000无游戏程序", "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("\u3000\u3000无法运行" + Environment.NewLine + Environment.NewLine + "\u3000\u3000无游戏程序", "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("\u3000\u3000无法运行" + Environment.NewLine + Environment.NewLine + "\u3000\u3000无游戏程序", "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

namespace mivodex
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resource1
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resource1()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("opens.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Icon _7k2
        {
            get
            {
                object obj = ResourceManager.GetObject("_7k2", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon a101
        {
            get
            {
                object obj = ResourceManager.GetObject("a101", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon adss
        {
            get
            {
                object obj = ResourceManager.GetObject("adss", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon icon1
        {
            get
            {
                object obj = ResourceManager.GetObject("icon1", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon M1937
        {
            get
            {
                object obj = ResourceManager.GetObject("M1937", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon tkdz
        {
            get
            {
                object obj = ResourceManager.GetObject("tkdz", resourceCulture);
                return (Icon)obj;
            }
        }

        internal static Icon w184
        {
            get
            {
                object obj = ResourceManager.GetObject("w184", resourceCulture);
                return (Icon)obj;
            }
        }
    }
}
