// 开奖网站的替身：代替 http://www.lecai.com/lottery/draw/ 开奖公告页。
// 从开奖数据文件（每行一个彩种，以制表符分隔：彩种、期号、开奖时间、开奖号码（以|连接）、奖池滚存）
// 生成开奖页，各项位于 Form1.butt_see_Click 读取的位置；只在 127.0.0.1 上以代理请求的方式应答。
// 用法：mono 开奖网站.exe 开奖数据文件 端口
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace 开奖网站
{
    public class 开奖站
    {
        //每块以 phase= 开始，标记位于其后 184 个字符处；号码与奖池的位置自标记起算
        const int 标记位置 = 184;

        //彩种、标记、期号位置、开奖时间位置、各号码位置、奖池位置：次序与 butt_see_Click 读取的次序相同
        static readonly object[][] 版式 =
        {
            new object[] { "双色球", "ball_1", 6, 49, new[] { 9, 83, 157, 231, 305, 379, 579 }, 748 },
            new object[] { "福彩3D", "ball_1", 6, 49, new[] { 9, 81, 153, 344, 390, 436 }, 631 },
            new object[] { "七乐彩", "ball_1", 6, 49, new[] { 9, 83, 157, 231, 305, 379, 453, 653 }, 822 },
            new object[] { "华东15选5", "ball_1", 6, 49, new[] { 9, 84, 159, 234, 309 }, 500 },
            new object[] { "东方6+1", "ball_1", 6, 49, new[] { 9, 82, 155, 228, 301, 374, 573 }, 741 },
            new object[] { "新3D", "ball_1", 30, 64, new[] { 9, 84, 159, 365, 420, 475 }, 685 },
            new object[] { "大乐透", "ball_1", 13, 45, new[] { 9, 83, 157, 231, 305, 505, 579 }, 748 },
            new object[] { "排列三", "ball_1", 13, 45, new[] { 9, 81, 153 }, 298 },
            new object[] { "排列五", "ball_1", 13, 45, new[] { 9, 81, 153, 225, 297 }, 442 },
            new object[] { "七星彩", "ball_1", 13, 45, new[] { 9, 81, 153, 225, 297, 369, 441 }, 586 },
            new object[] { "22选5", "ball_1", 13, 45, new[] { 9, 82, 155, 228, 301 }, 447 },
            new object[] { "14场胜负彩", "ball_3", 13, 45, 每隔72(14), 1070 },
            new object[] { "任选9场", "ball_3", 13, 45, 每隔72(14), 1070 },
            new object[] { "4场进球彩", "ball_3", 13, 45, 每隔72(8), 638 },
            new object[] { "6场半全场", "ball_3", 13, 45, 每隔72(12), 926 },
        };

        readonly byte[] 页面;
        TcpListener 监听;

        public 开奖站(string 数据文件)
        {
            var 开奖 = new Dictionary<string, string[]>();
            foreach (string 行 in File.ReadAllLines(数据文件, Encoding.UTF8))
            {
                string[] 项 = 行.Split('\t');
                if (项.Length == 5)   //注释行没有制表符
                {
                    开奖[项[0]] = 项;
                }
            }

            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>开奖公告</title></head><body><pre>\n");
            foreach (object[] 式 in 版式)
            {
                string 彩种 = (string)式[0];
                if (!开奖.ContainsKey(彩种))
                {
                    throw new InvalidDataException("开奖数据缺少彩种：" + 彩种);
                }
                string[] 项 = 开奖[彩种];
                string[] 号码 = 项[3].Split('|');
                int[] 号码位置 = (int[])式[4];
                if (号码.Length != 号码位置.Length)
                {
                    throw new InvalidDataException(彩种 + "的开奖号码应有" + 号码位置.Length + "个");
                }

                int 奖池位置 = 标记位置 + (int)式[5];
                var 块 = new StringBuilder(new string(' ', 奖池位置 + 项[4].Length));
                放入(块, 0, "phase=");
                放入(块, (int)式[2], 项[1]);
                放入(块, (int)式[3], 项[2]);
                放入(块, 100, 彩种);
                放入(块, 标记位置 - 12, "<span class=\"" + 式[1] + "\">");
                for (int i = 0; i < 号码.Length; i++)
                {
                    放入(块, 标记位置 + 号码位置[i], 号码[i]);
                }
                放入(块, 奖池位置, 项[4]);
                html.Append(块).Append('\n');
            }
            页面 = Encoding.UTF8.GetBytes(html.Append("</pre></body></html>\n").ToString());
        }

        static int[] 每隔72(int 个数)
        {
            int[] 位置 = new int[个数];
            for (int i = 0; i < 个数; i++)
            {
                位置[i] = 9 + 72 * i;
            }
            return 位置;
        }

        static void 放入(StringBuilder 块, int 位置, string 文字)
        {
            块.Remove(位置, 文字.Length).Insert(位置, 文字);
        }

        //在 127.0.0.1 的端口上开始应答，返回时已在监听
        public void Start(int 端口)
        {
            监听 = new TcpListener(IPAddress.Loopback, 端口);
            监听.Start();
            new Thread(应答) { IsBackground = true }.Start();
        }

        void 应答()
        {
            while (true)
            {
                using (TcpClient 客户 = 监听.AcceptTcpClient())
                using (NetworkStream 流 = 客户.GetStream())
                {
                    var 读 = new StreamReader(流, Encoding.ASCII);
                    string 请求行 = 读.ReadLine() ?? "";
                    while (!string.IsNullOrEmpty(读.ReadLine()))
                    {
                    }
                    // Every GET gets this one fixed page whatever URL or Host it names, unlike a
                    // real web server, which serves each URL its own content; any other method
                    // gets 405 with an empty body.
                    bool 取页面 = 请求行.StartsWith("GET ");
                    byte[] 正文 = 取页面 ? 页面 : new byte[0];
                    string 状态 = 取页面 ? "200 OK" : "405 Method Not Allowed";
                    byte[] 头 = Encoding.ASCII.GetBytes("HTTP/1.1 " + 状态 + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
                        + 正文.Length + "\r\nConnection: close\r\n\r\n");
                    流.Write(头, 0, 头.Length);
                    流.Write(正文, 0, 正文.Length);
                }
            }
        }

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("用法：mono 开奖网站.exe 开奖数据文件 端口");
                return 2;
            }
            try
            {
                new 开奖站(args[0]).Start(int.Parse(args[1]));
            }
            catch (InvalidDataException 错误)
            {
                Console.Error.WriteLine(错误.Message);
                return 1;
            }
            Console.WriteLine("开奖网站替身在 http://127.0.0.1:" + args[1] + "/ 上应答");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
