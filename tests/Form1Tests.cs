/*
 * Runs xUnit checks on Form1 while requests that use the default web proxy are sent to a local
 * lottery-page server. The class fixture is built once for all tests in Form1Tests. It writes the
 * draw rows to a temp file, starts the server on a free loopback port and installs it as the
 * default proxy. xUnit builds Form1Tests anew for each test, so each test gets a freshly shown
 * Form1 and its own empty temp directory, both removed in Dispose. Tests press buttons with
 * PerformClick and find controls by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace 资源采集.Tests
{
    //开奖网站的替身，在空闲的回环端口上应答；程序经代理设置到达它
    public class 开奖网站Fixture
    {
        /// <summary>
        /// The grid test compares row i with entry i, so this order must match the grid's row
        /// order. Each entry's count of numbers must match the server's position table, or its
        /// constructor throws.
        /// </summary>
        public readonly string[][] 开奖 =
        {
            new[] { "双色球", "2026144", "2026-12-13", "01|09|14|22|30|33|16", "1,102,937,460" },
            new[] { "福彩3D", "2026338", "2026-12-13", "8|0|5|3|3|7", "0,000,000,001" },
            new[] { "七乐彩", "2026144", "2026-12-12", "04|06|13|18|20|25|30|01", "0,007,003,215" },
            new[] { "华东15选5", "2026338", "2026-12-13", "02|05|08|11|14", "0,000,399,120" },
            new[] { "东方6+1", "2026144", "2026-12-12", "1|4|7|2|5|8|虎", "0,013,450,000" },
            new[] { "新3D", "2026338", "2026-12-13", "0|6|2|4|4|9", "0,000,000,002" },
            new[] { "大乐透", "26144", "2026-12-12", "05|10|21|28|35|03|12", "0,933,015,227" },
            new[] { "排列三", "26338", "2026-12-13", "1|8|6", "0,000,000,003" },
            new[] { "排列五", "26338", "2026-12-13", "1|8|6|4|0", "0,000,000,004" },
            new[] { "七星彩", "26144", "2026-12-11", "2|5|7|1|9|3|0", "0,004,602,180" },
            new[] { "22选5", "26338", "2026-12-13", "02|08|13|17|22", "0,000,000,005" },
            new[] { "14场胜负彩", "26184", "2026-12-10", "1|0|3|3|1|1|0|3|0|3|1|0|3|1", "0,020,115,304" },
            new[] { "任选9场", "26184", "2026-12-10", "1|*|3|3|*|1|0|*|0|3|*|0|*|1", "0,000,000,006" },
            new[] { "4场进球彩", "26184", "2026-12-10", "2|1|3|0|0|2|1|3", "0,000,301,957" },
            new[] { "6场半全场", "26184", "2026-12-10", "0|1|3|3|1|0|0|0|3|1|3|1", "0,001,288,040" },
        };

        public 开奖网站Fixture()
        {
            string 文件 = Path.GetTempFileName();
            File.WriteAllLines(文件, 开奖.Select(项 => string.Join("\t", 项)));
            // Port 0 lets the OS choose a free port, and stopping releases it so the server can
            // bind it next.
            var 空闲 = new TcpListener(IPAddress.Loopback, 0);
            空闲.Start();
            int 端口 = ((IPEndPoint)空闲.LocalEndpoint).Port;
            空闲.Stop();
            new 开奖网站.开奖站(文件).Start(端口);
            // Replacing the process-wide default proxy sends requests for the real lottery URL to
            // the local server instead.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + 端口);
        }
    }

    public class Form1Tests : IClassFixture<开奖网站Fixture>, IDisposable
    {
        readonly 开奖网站Fixture 网站;
        readonly Form1 form = new Form1();
        /// <summary>
        /// A new GUID-named directory for each test instance keeps one test's files out of
        /// another's counts.
        /// </summary>
        readonly string 目录 = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";

        public Form1Tests(开奖网站Fixture 网站)
        {
            this.网站 = 网站;
            Directory.CreateDirectory(目录);
            // Showing the form creates its window, which the first test checks through Visible.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(目录, true);
        }

        T 控件<T>(string 名称) where T : Control
        {
            // Searches only the form's direct children: a missing or nested name gives null, and
            // the cast passes null through.
            return (T)form.Controls[名称];
        }

        void 点击(string 按钮)
        {
            // PerformClick raises Click only when the button can be selected, so a disabled button
            // would do nothing here.
            控件<Button>(按钮).PerformClick();
        }

        [Fact]
        public void 启动后窗口打开并默认选择doc()
        {
            Assert.True(form.Visible);
            Assert.NotNull(form.Icon);
            Assert.Equal(".doc", 控件<ComboBox>("file_choose").SelectedItem);
        }

        [Fact]
        public void 获取资源报告采集成功()
        {
            点击("butt_begin");
            // Exactly one item is expected, so a fresh form must start with an empty list.
            Assert.Equal(new object[] { "·信息采集成功,您现在可以点击[处理]按钮提取数据" }, 控件<ListBox>("listBox1").Items.Cast<object>());
        }

        [Fact]
        public void 处理把15个彩种的开奖填入表格并打开Form2()
        {
            点击("butt_see");
            var 表格 = 控件<DataGridView>("dataGridView1");
            // Skips the placeholder row the grid adds when users may add rows.
            var 行 = 表格.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            Assert.Equal(网站.开奖.Length, 行.Count);
            for (int i = 0; i < 行.Count; i++)
            {
                var 格 = 行[i].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                // The first five cells must equal the fixture row, e.g. "双色球", "2026144",
                // "2026-12-13", "01|09|14|22|30|33|16", "1,102,937,460". The sixth only needs some
                // text.
                Assert.Equal(网站.开奖[i], 格.Take(5));
                Assert.False(string.IsNullOrEmpty(格[5]));
            }
            // Form2 is looked up by name among open forms and disposed so it does not linger into
            // later tests.
            Form 结果 = Application.OpenForms["Form2"];
            Assert.NotNull(结果);
            结果.Dispose();
        }

        [Fact]
        public void 写入磁盘两次写出两个编号相连的txt文件()
        {
            点击("butt_begin");
            控件<TextBox>("textBox2").Text = 目录;
            控件<ComboBox>("file_choose").SelectedItem = ".txt";
            点击("butt_writedown");
            点击("butt_writedown");

            // File names are parsed as integers and sorted, so two writes must give consecutive
            // numbers, such as 7.txt and 8.txt.
            var 编号 = Directory.GetFiles(目录, "*.txt").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).OrderBy(n => n).ToArray();
            Assert.Equal(2, 编号.Length);
            Assert.Equal(编号[0] + 1, 编号[1]);
            // The same URL goes through the proxy, so every written file must equal the served
            // page.
            string 页面 = new WebClient().DownloadString("http://www.lecai.com/lottery/draw/");
            Assert.All(Directory.GetFiles(目录), f => Assert.Equal(页面, File.ReadAllText(f)));
            Assert.Equal("·信息已写入或已覆盖成功", 控件<ListBox>("listBox1").Items.Cast<object>().Last());
        }

        [Fact]
        public void 未获取或磁盘路径为空时不写文件()
        {
            // First case: nothing has been fetched, so writing must create no file.
            控件<TextBox>("textBox2").Text = 目录;
            点击("butt_writedown");
            Assert.Empty(Directory.GetFiles(目录));

            点击("butt_begin");
            控件<TextBox>("textBox2").Text = "";
            string 原目录 = Environment.CurrentDirectory;
            // With an empty path, a write relative to the current directory would land in the
            // checked directory. The finally block restores the directory even if the click
            // throws.
            Environment.CurrentDirectory = 目录;
            try
            {
                点击("butt_writedown");
            }
            finally
            {
                Environment.CurrentDirectory = 原目录;
            }
            Assert.Empty(Directory.GetFiles(目录));
        }
    }
}
