/*
 * Downloads one fixed lottery draw-results page and cuts the latest draw for fifteen lottery types
 * out of its HTML at fixed character offsets. It shows those draws as grid rows and can also save
 * the raw page to a numbered file. The fetch button only checks that the page can be downloaded.
 * The process button downloads and parses the page, fills the grid and then opens a Form2 window.
 * The write button downloads the page again and writes it to a path built from textBox2. Every
 * step goes through getHtml, which performs a synchronous download on the UI thread, and through
 * timer, which moves the progress bar by sleeping; the file counter lives in static state on
 * Module1, so numbering carries across clicks for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace 资源采集
{
    /// <summary>
    /// Holds both the designer-built layout and all of the fetching, parsing and saving logic; the
    /// handlers share the controls as their only state, apart from FILE_name and the Module1
    /// counter.
    /// </summary>
    public class Form1 : Form
    {
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Filled only by butt_see_Click, one row per lottery type, with the six values of each row
        /// mapping in order to the six columns declared below.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button butt_begin;
        /// <summary>
        /// Status log, and also a gate: butt_writedown writes only when this list holds at least
        /// one line, so a fetch, or an earlier write, must have added a message first.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Button butt_writedown;
        /// <summary>
        /// Holds the source address, shown masked by PasswordChar; butt_begin and butt_see refuse
        /// any text except the exact default, while butt_writedown downloads from it without that
        /// check.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Used as a plain string prefix for the output file, with no separator added, so "D:\"
        /// gives "D:\0.doc" while "D:\data" gives "D:\data0.doc".
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butt_see;
        /// <summary>
        /// Chooses the output extension; Form1_Load preselects index 1.
        /// </summary>
        private System.Windows.Forms.ComboBox file_choose;
        /// <summary>
        /// Path of the last file written; it stays null until butt_writedown first takes its
        /// writing branch.
        /// </summary>
        private string FILE_name;
        /// <summary>
        /// Driven only through timer, whose arguments set Maximum, Value and Step each time.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// The name strings passed to Rows.Add in butt_see_Click match this column's Items list
        /// entry for entry; a combo cell whose value is missing from Items makes the grid raise a
        /// DataError.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_caizhong;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_期号;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_money;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_day;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.ListBox listBox4;
        private System.Windows.Forms.ListBox listBox6;
        private System.Windows.Forms.ListBox listBox5;
        /// <summary>
        /// Left null by InitializeComponent, so Dispose skips it and only the base disposal runs.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds and wires every control; the default extension choice is applied later in
        /// Form1_Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container only during an explicit Dispose, not from
            // finalization, and only if one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and attaches the event handlers. BeginInit/EndInit on
        /// the grid and SuspendLayout/ResumeLayout batch the property changes. The grid and the
        /// ListView share location (2,2) and size; the grid shows in front because controls added
        /// to Controls earlier sit higher in the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.listView1 = new System.Windows.Forms.ListView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column_caizhong = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_期号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_day = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.butt_begin = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.butt_writedown = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butt_see = new System.Windows.Forms.Button();
            this.file_choose = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.listBox4 = new System.Windows.Forms.ListBox();
            this.listBox6 = new System.Windows.Forms.ListBox();
            this.listBox5 = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(2, 2);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(743, 263);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_caizhong,
            this.Column_期号,
            this.Column_time,
            this.Column_number,
            this.Column_money,
            this.Column_day});
            this.dataGridView1.Location = new System.Drawing.Point(2, 2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(743, 263);
            this.dataGridView1.TabIndex = 1;
            // 
            // Column_caizhong
            // 
            this.Column_caizhong.HeaderText = "彩种";
            this.Column_caizhong.Items.AddRange(new object[] {
            "双色球",
            "福彩3D",
            "七乐彩",
            "华东15选5",
            "东方6+1",
            "新3D",
            "大乐透",
            "排列三",
            "排列五",
            "七星彩",
            "22选5",
            "14场胜负彩",
            "任选9场",
            "4场进球彩",
            "6场半全场"});
            this.Column_caizhong.Name = "Column_caizhong";
            // 
            // Column_期号
            // 
            this.Column_期号.HeaderText = "期号";
            this.Column_期号.Name = "Column_期号";
            // 
            // Column_time
            // 
            this.Column_time.HeaderText = "开奖时间";
            this.Column_time.Name = "Column_time";
            // 
            // Column_number
            // 
            this.Column_number.HeaderText = "           开奖号码";
            this.Column_number.Name = "Column_number";
            this.Column_number.Width = 200;
            // 
            // Column_money
            // 
            this.Column_money.HeaderText = "奖池滚存";
            this.Column_money.Name = "Column_money";
            // 
            // Column_day
            // 
            this.Column_day.HeaderText = "开奖日";
            this.Column_day.Name = "Column_day";
            // 
            // butt_begin
            // 
            this.butt_begin.Location = new System.Drawing.Point(328, 304);
            this.butt_begin.Name = "butt_begin";
            this.butt_begin.Size = new System.Drawing.Size(75, 23);
            this.butt_begin.TabIndex = 2;
            this.butt_begin.Text = "获取资源";
            this.butt_begin.UseVisualStyleBackColor = true;
            this.butt_begin.Click += new System.EventHandler(this.butt_begin_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 304);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(298, 76);
            this.listBox1.TabIndex = 3;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new System.Drawing.Point(2, 282);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(743, 4);
            this.listBox2.TabIndex = 4;
            // 
            // butt_writedown
            // 
            this.butt_writedown.Location = new System.Drawing.Point(328, 339);
            this.butt_writedown.Name = "butt_writedown";
            this.butt_writedown.Size = new System.Drawing.Size(75, 23);
            this.butt_writedown.TabIndex = 5;
            this.butt_writedown.Text = "写入磁盘";
            this.butt_writedown.UseVisualStyleBackColor = true;
            this.butt_writedown.Click += new System.EventHandler(this.butt_writedown_Click);
            // 
            // textBox1
            // 
            this.textBox1.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.textBox1.Location = new System.Drawing.Point(478, 304);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(207, 21);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "http://www.lecai.com/lottery/draw/";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(478, 339);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(207, 21);
            this.textBox2.TabIndex = 7;
            this.textBox2.Text = "D:\\";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(407, 309);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "采集网址：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(407, 344);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "磁盘路径：";
            // 
            // butt_see
            // 
            this.butt_see.Location = new System.Drawing.Point(691, 304);
            this.butt_see.Name = "butt_see";
            this.butt_see.Size = new System.Drawing.Size(45, 23);
            this.butt_see.TabIndex = 10;
            this.butt_see.Text = "处理";
            this.butt_see.UseVisualStyleBackColor = true;
            this.butt_see.Click += new System.EventHandler(this.butt_see_Click);
            // 
            // file_choose
            // 
            this.file_choose.FormattingEnabled = true;
            this.file_choose.Items.AddRange(new object[] {
            ".txt",
            ".doc",
            ".html"});
            this.file_choose.Location = new System.Drawing.Point(691, 340);
            this.file_choose.Name = "file_choose";
            this.file_choose.Size = new System.Drawing.Size(45, 20);
            this.file_choose.TabIndex = 11;
            this.file_choose.SelectedIndexChanged += new System.EventHandler(this.file_choose_SelectedIndexChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(328, 368);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(408, 13);
            this.progressBar1.TabIndex = 12;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 268);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(689, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "此版本为免费版本，如果您是从事彩票营业，希望资源入库或其他功能请联系我们选择企业版本，此版本我们仅为您提供使用权。";
            // 
            // listBox3
            // 
            this.listBox3.FormattingEnabled = true;
            this.listBox3.ItemHeight = 12;
            this.listBox3.Location = new System.Drawing.Point(317, 296);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(5, 88);
            this.listBox3.TabIndex = 14;
            // 
            // listBox4
            // 
            this.listBox4.FormattingEnabled = true;
            this.listBox4.ItemHeight = 12;
            this.listBox4.Location = new System.Drawing.Point(741, 283);
            this.listBox4.Name = "listBox4";
            this.listBox4.Size = new System.Drawing.Size(5, 112);
            this.listBox4.TabIndex = 15;
            // 
            // listBox6
            // 
            this.listBox6.FormattingEnabled = true;
            this.listBox6.ItemHeight = 12;
            this.listBox6.Location = new System.Drawing.Point(2, 390);
            this.listBox6.Name = "listBox6";
            this.listBox6.Size = new System.Drawing.Size(743, 4);
            this.listBox6.TabIndex = 17;
            // 
            // listBox5
            // 
            this.listBox5.FormattingEnabled = true;
            this.listBox5.ItemHeight = 12;
            this.listBox5.Location = new System.Drawing.Point(1, 282);
            this.listBox5.Name = "listBox5";
            this.listBox5.Size = new System.Drawing.Size(5, 112);
            this.listBox5.TabIndex = 18;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(749, 403);
            this.Controls.Add(this.listBox5);
            this.Controls.Add(this.listBox6);
            this.Controls.Add(this.listBox4);
            this.Controls.Add(this.listBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.file_choose);
            this.Controls.Add(this.butt_see);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.butt_writedown);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.butt_begin);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.listView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "小河马系列彩票信息采集器--个人版";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Downloads the whole page as bytes and returns it as text. Any error from DownloadData,
        /// such as a WebException, propagates to the calling click handler, and no caller catches
        /// it. Each call makes a new request.
        /// </summary>
        private string getHtml(string url)  //获取地址html
        {

            WebClient wc = null;
            byte[] htmlBytes = null;
            wc = new WebClient();
            htmlBytes = wc.DownloadData(url);
            // The page is always decoded as UTF-8, whatever charset the server sends; butt_see's
            // offsets count characters of this decoded string, so a different decoding would shift
            // every position.
            string utf8String = Encoding.UTF8.GetString(htmlBytes);
            return utf8String;

        }

        //进度条的方法  
        public void timer(int value, int number, int full, int time)
        {
            // Sets Maximum, the start Value and Step, then for `time` rounds waits 50 ms and adds
            // one step. With time 1 the bar ends at value+number; for example,
            // timer(200,200,2000,1) leaves it at 400. ProgressBar throws
            // ArgumentOutOfRangeException when Value leaves 0..Maximum, so value+number*time must
            // not exceed full. Every call here stays within that; the last is 1950+50=2000.
            this.progressBar1.Maximum = full;//设置最大长度值  
            this.progressBar1.Value = value;//当前进度值  
            this.progressBar1.Step = number;//没次增加的步长  
            // The sleeps run on the UI thread, so the window does not repaint or respond during
            // the 50 ms × time pause.
            for (int i = 0; i < time; i++)
            {
                System.Threading.Thread.Sleep(50);//等待  
                this.progressBar1.Value = this.progressBar1.Value + progressBar1.Step;
            }
        }


        /// <summary>
        /// Accepts only the exact default source text. It then fills the bar and downloads the
        /// page, discarding the result. The download only proves the page is reachable: if getHtml
        /// throws, the success line is never added.
        /// </summary>
        private void butt_begin_Click(object sender, EventArgs e)
        {
            string url = null;
            if (textBox1.Text != "http://www.lecai.com/lottery/draw/")
            {
                MessageBox.Show("信息源错误", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Step equals full here, so after one 50 ms wait the bar jumps from 0 straight to
                // 2000.
                timer(0, 2000, 2000, 1);
                url = textBox1.Text;   //获取网址
              
                getHtml(url);   //调用方法

                // Besides informing the user, this line makes listBox1 non-empty, which
                // butt_writedown requires before it writes anything.
                listBox1.Items.Add("·信息采集成功,您现在可以点击[处理]按钮提取数据");
            }
        }

        //信息写入文件中
        private void butt_writedown_Click(object sender, EventArgs e)
        {
            StreamWriter writer = null;
            string fileCount =null;

            // Bit 1 of the flags records that the counter has been reset. The first click sets the
            // bit and zeroes fileId; later clicks skip this, so numbers keep rising instead of
            // restarting.
            if ((Module1.fileIdInitFlags & 1u) == 0u)
            {
                Module1.fileIdInitFlags |= 1u;
                //设置文件的序号
                Module1.fileId = 0;
            }
            // Fills the bar in a single step before any writing starts, as in butt_begin_Click.
            timer(0, 2000, 2000, 1);
            // Needs a non-empty path text and at least one status line. Otherwise nothing is
            // written, but the lines after this block still run.
            if (textBox2.Text != "" && listBox1.Items.Count != 0)
            {
                
                // Post-increment: the first file gets "0" and the next "1", so each click writes a
                // new number.
                fileCount = ""+Module1.fileId++;
                // The cast makes this a reference comparison. It matches because the combo's items
                // were added from the same string literals, which C# interns within an assembly.
                // Any other item, or no selection, falls through to ".html".
                if (file_choose.SelectedItem == (object)".txt")
                {
                    FILE_name = textBox2.Text + fileCount + ".txt";
                    // The second argument opens in append mode, so if a file with this name
                    // already exists the new page text is added after its old contents.
                    writer = new StreamWriter(FILE_name, true);
                }
                else if (file_choose.SelectedItem == (object)".doc")
                {
                    FILE_name = textBox2.Text + fileCount + ".doc";
                    writer = new StreamWriter(FILE_name, true);
                }
                else
                {
                    FILE_name = textBox2.Text + fileCount + ".html";
                    writer = new StreamWriter(FILE_name, true);
                }

                // Downloads the page again and writes the raw HTML unchanged; the chosen extension
                // only changes the file name, not the content.
                writer.Write(getHtml(textBox1.Text));    //全部写入
                writer.Flush();
                // Closing releases the file handle so the file can be opened again.
                writer.Close();
            }
            //将信息写入文件
           
            System.Threading.Thread.Sleep(1000);
           Directory.Exists(FILE_name);
            // Added whether or not the writing branch ran, so it also appears when the path text
            // was empty.
            listBox1.Items.Add("·信息已写入或已覆盖成功");
        }

        /// <summary>
        /// Attached in InitializeComponent but does nothing; removing the method means removing
        /// that subscription too.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
                
        }

        /// <summary>
        /// Empty handler attached in InitializeComponent; the path text is read only when
        /// butt_writedown_Click runs.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Empty handler attached in InitializeComponent; selecting a status line has no effect.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Parses the page into fifteen grid rows. For each lottery it finds the next "phase="
        /// marker, reads the issue and time at fixed offsets from it, then finds the next ball
        /// marker and reads each number at fixed offsets from that. Each search starts from the
        /// previous block's position, so blocks are read in page order. After all rows are added it
        /// opens a Form2 window.
        /// </summary>
        private void butt_see_Click(object sender, EventArgs e)
        {

            // One string per extracted field. Each lottery block fills a consecutive run of them,
            // in the same order the matching Rows.Add later joins them.
            string k1 = null;
            string k2 = null;
            string k3 = null;
            string k4 = null;
            string k5 = null;
            string k6 = null;
            string k7 = null;
            string k8 = null;
            string k9 = null;
            string k10 = null;
            string k11 = null;
            string k12 = null;
            string k13 = null;
            string k14 = null;
            string k15 = null;
            string k16 = null;
            string k17 = null;
            string k18 = null;
            string k19 = null;
            string k20 = null;
            string k21 = null;
            string k22 = null;
            string k23 = null;
            string k24 = null;
            string k25 = null;
            string k26 = null;
            string k27 = null;
            string k28 = null;
            string k29 = null;
            string k30 = null;
            string k31 = null;
            string k32 = null;
            string k33 = null;
            string k34 = null;
            string k35 = null;
            string k36 = null;
            string k37 = null;
            string k38 = null;
            string k39 = null;
            string k40 = null;
            string k41 = null;
            string k42 = null;
            string k43 = null;
            string k44 = null;
            string k45 = null;
            string k46 = null;
            string k47 = null;
            string k48 = null;
            string k49 = null;
            string k50 = null;
            string k51 = null;
            string k52 = null;
            string k53 = null;
            string k54 = null;
            string k55 = null;
            string k56 = null;
            string k57 = null;
            string k58 = null;
            string k59 = null;
            string k60 = null;
            string k61 = null;
            string k62 = null;
            string k63 = null;
            string k64 = null;
            string k65 = null;
            string k66 = null;
            string k67 = null;
            string k68 = null;
            string k69 = null;
            string k70 = null;
            string k71 = null;
            string k72 = null;
            string k73 = null;
            string k74 = null;
            string k75 = null;
            string k76 = null;
            string k77 = null;
            string k78 = null;
            string k79 = null;
            string k80 = null;
            string k81 = null;
            string k82 = null;
            string k83 = null;
            string k84 = null;
            string k85 = null;
            string k86 = null;
            string k87 = null;
            string k88 = null;
            string k89 = null;
            string k90 = null;
            string k91 = null;
            string k92 = null;
            string k93 = null;
            string k94 = null;
            string k95 = null;
            string k96 = null;
            string k97 = null;
            string k98 = null;
            string k99 = null;
            string k100 = null;
            string k101 = null;
            string k102 = null;
            string k103 = null;
            string k104 = null;
            string k105 = null;
            string k106 = null;
            string k107 = null;
            string k108 = null;
            string k109 = null;
            string k110 = null;
            string k111 = null;
            string k112 = null;
            string k113 = null;
            string k114 = null;
            string k115 = null;
            string k116 = null;
            string k117 = null;
            string k118 = null;
            string k119 = null;
            string k120 = null;
            string k121 = null;
            string k122 = null;
            string k123 = null;
            string k124 = null;
            string k125 = null;
            string k126 = null;
            string k127 = null;
            string k128 = null;
            string k129 = null;
            string k130 = null;
            string k131 = null;
            string k132 = null;
            string k133 = null;
            string k134 = null;
            string k135 = null;
            string k136 = null;
            string k137 = null;
            string k138 = null;
            string k139 = null;
            string k140 = null;
            string k141 = null;
            string k142 = null;
            string k143 = null;
            string k144 = null;
            string k145 = null;
            string k146 = null;
            string k147 = null;
            string k148 = null;
            string k149 = null;
            string k150 = null;
            string k151 = null;
            string k152 = null;
            string k153 = null;
            string k154 = null;
            string k155 = null;
            string k156 = null;
            string k157 = null;
            string k158 = null;
            string k159 = null;
            string k160 = null;
            string k161 = null;
            string k162 = null;
            string k163 = null;
            string k164 = null;
            string k165 = null;
            string k166 = null;
            string k167 = null;
            string k168 = null;
            string k169 = null;
            string k170 = null;
            string k171 = null;
            string k172 = null;
            string k173 = null;
            string k174 = null;


            // Each int is an index into the page text found by IndexOf. Those found from "phase="
            // anchor the issue and time; those found from a ball marker anchor the numbers, and
            // each one is also the start point for the next search.
            int n = 0;
            int m = 0;
            int p = 0;
            int q = 0;
            int r = 0;
            int s = 0;
            int t = 0;
            int u = 0;
            int v = 0;
            int w = 0;
            int d = 0;

            int f = 0;
            int g = 0;
            int h = 0;
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;

            int x = 0;
            int y = 0;
            int z = 0;
            int A = 0;
            int B = 0;
            int D = 0;
            int E = 0;
            int F = 0;
            int G = 0;
            int H = 0;
            int I = 0;
            int J = 0;


            // Same exact-text guard as butt_begin_Click; nothing is parsed for any other source.
            if (textBox1.Text != "http://www.lecai.com/lottery/draw/")
            {
                MessageBox.Show("信息源错误", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
               // Every getHtml call below downloads the page again, so the parse depends on each
               // download returning identical text. If a marker is absent, IndexOf returns -1 and
               // the offsets count from the page start. Substring throws
               // ArgumentOutOfRangeException once start+length passes the end of the text.
               n = getHtml(textBox1.Text).IndexOf("phase=");
               // Example: if "phase=" is found at 1000, the issue is 7 characters starting at
               // 1006, just past the 6-character marker, and the time is 10 characters starting at
               // 1049.
               k1 = getHtml(textBox1.Text).Substring(n+6,7);
               k2 = getHtml(textBox1.Text).Substring(n+49, 10);

               // The ball marker is 9 characters long, so +9 starts right after it. Two-digit
               // numbers here sit 74 characters apart (83, 157, 231…), with the last one at +579
               // and a 13-character pool text at +748.
               m = getHtml(textBox1.Text).IndexOf("\"ball_1\">");
               k3 = getHtml(textBox1.Text).Substring(m+9,2);
               k4 = getHtml(textBox1.Text).Substring(m+83,2);
               k5 = getHtml(textBox1.Text).Substring(m+157, 2);
               k6 = getHtml(textBox1.Text).Substring(m+231, 2);
               k7 = getHtml(textBox1.Text).Substring(m+305, 2);
               k8 = getHtml(textBox1.Text).Substring(m+379, 2);
               k9 = getHtml(textBox1.Text).Substring(m+579, 2);
               k10 = getHtml(textBox1.Text).Substring(m+748, 13);
               // The draw-day text is a fixed literal, not read from the page.
               k11 = "二 四 日";

               timer(0,200,2000,1);

               // Searching from m skips the first block, so this finds the second "phase=".
               // Changing any search start would make the following blocks read the wrong draw.
               f = getHtml(textBox1.Text).IndexOf("phase=",m);
               k12 = getHtml(textBox1.Text).Substring(f+6,7);
               k13 = getHtml(textBox1.Text).Substring(f + 49, 10);

               p = getHtml(textBox1.Text).IndexOf("\"ball_1\">",f);
               // Single-digit numbers: the first three are 72 characters apart. The next three
               // start at +344 and sit 46 apart, so each lottery's offsets must be measured on the
               // page separately.
               k14 = getHtml(textBox1.Text).Substring(p + 9, 1);
               k15 = getHtml(textBox1.Text).Substring(p+81,1);
               k16 = getHtml(textBox1.Text).Substring(p + 153, 1);
               k17 = getHtml(textBox1.Text).Substring(p + 344, 1);
               k18 = getHtml(textBox1.Text).Substring(p + 390, 1);
               k19 = getHtml(textBox1.Text).Substring(p + 436, 1);
               k20 = getHtml(textBox1.Text).Substring(p + 631, 13);
               k21 = "每日";
               // Each block restarts the bar at an explicit value: 0, 200, 400 and so on up to
               // 1600. The step then shrinks to 100 and later 50, so the bar ends at 2000.
               timer(200, 200, 2000, 1);


               g = getHtml(textBox1.Text).IndexOf("phase=",p);
               k22 = getHtml(textBox1.Text).Substring(g + 6, 7);
               k23 = getHtml(textBox1.Text).Substring(g + 49, 10);
               q = getHtml(textBox1.Text).IndexOf("\"ball_1\">", g);
               k24 = getHtml(textBox1.Text).Substring(q + 9,2);
               k25 = getHtml(textBox1.Text).Substring(q + 83,2);
               k26 = getHtml(textBox1.Text).Substring(q + 157, 2);
               k27 = getHtml(textBox1.Text).Substring(q + 231, 2);
               k28 = getHtml(textBox1.Text).Substring(q + 305, 2);
               k29 = getHtml(textBox1.Text).Substring(q + 379, 2);
               k30 = getHtml(textBox1.Text).Substring(q + 453, 2);
               k31 = getHtml(textBox1.Text).Substring(q + 653, 2);
               k32 = getHtml(textBox1.Text).Substring(q + 822, 13);
               k33 = "一 三 五";
               timer(400, 200, 2000, 1);


               h = getHtml(textBox1.Text).IndexOf("phase=",q);
               k34 = getHtml(textBox1.Text).Substring(h + 6, 7);
               k35 = getHtml(textBox1.Text).Substring(h + 49, 10);

               r = getHtml(textBox1.Text).IndexOf("\"ball_1\">", h);
               k36 = getHtml(textBox1.Text).Substring(r + 9, 2);
               // Here the numbers are 75 characters apart rather than 74.
               k37 = getHtml(textBox1.Text).Substring(r + 84, 2);
               k38 = getHtml(textBox1.Text).Substring(r + 159, 2);
               k39 = getHtml(textBox1.Text).Substring(r + 234, 2);
               k40 = getHtml(textBox1.Text).Substring(r + 309, 2);
               k41 = getHtml(textBox1.Text).Substring(r + 500, 13);
               k42 = "每天开奖";

               timer(600, 200, 2000, 1);


               i = getHtml(textBox1.Text).IndexOf("phase=",r);
               k43 = getHtml(textBox1.Text).Substring(i+6,7);
               k44 = getHtml(textBox1.Text).Substring(i + 49, 10);

               s = getHtml(textBox1.Text).IndexOf("\"ball_1\">",i);
               k45 = getHtml(textBox1.Text).Substring(s + 9, 1);
               k46 = getHtml(textBox1.Text).Substring(s + 82, 1);
               k47 = getHtml(textBox1.Text).Substring(s + 155, 1);
               k48 = getHtml(textBox1.Text).Substring(s + 228, 1);
               k49 = getHtml(textBox1.Text).Substring(s + 301, 1);
               k50 = getHtml(textBox1.Text).Substring(s + 374, 1);
               k51 = getHtml(textBox1.Text).Substring(s + 573, 1);
               k52 = getHtml(textBox1.Text).Substring(s + 741, 13);
               k53 = "一 三 六";

               timer(800, 200, 2000, 1);

               j = getHtml(textBox1.Text).IndexOf("phase=", s);
               // This block's layout differs: the issue is read 30 characters after the marker and
               // the time 64 after.
               k54 = getHtml(textBox1.Text).Substring(j + 30, 7);
               k55 = getHtml(textBox1.Text).Substring(j + 64, 10);
               t = getHtml(textBox1.Text).IndexOf("\"ball_1\">", j);
               k56 = getHtml(textBox1.Text).Substring(t+9,1);
               k57 = getHtml(textBox1.Text).Substring(t + 84, 1);
               k58 = getHtml(textBox1.Text).Substring(t + 159, 1);
               k59 = getHtml(textBox1.Text).Substring(t + 365, 1);
               k60 = getHtml(textBox1.Text).Substring(t + 420, 1);
               k61 = getHtml(textBox1.Text).Substring(t + 475, 1);
               k62 = getHtml(textBox1.Text).Substring(t + 685, 13);
               k63 = "每日";
               timer(1000, 200, 2000, 1);


               k = getHtml(textBox1.Text).IndexOf("phase=", t);
               // From here on, the issue is read as 5 characters at +13 and the time as 10
               // characters at +45.
               k64 = getHtml(textBox1.Text).Substring(k + 13, 5);
               k65 = getHtml(textBox1.Text).Substring(k + 45, 10);
               u = getHtml(textBox1.Text).IndexOf("\"ball_1\">", k);
               k66 = getHtml(textBox1.Text).Substring(u + 9,2);
               k67 = getHtml(textBox1.Text).Substring(u + 83,2);
               k68 = getHtml(textBox1.Text).Substring(u + 157, 2);
               k69 = getHtml(textBox1.Text).Substring(u + 231, 2);
               k70 = getHtml(textBox1.Text).Substring(u + 305, 2);
               k71 = getHtml(textBox1.Text).Substring(u + 505, 2);
               k72 = getHtml(textBox1.Text).Substring(u + 579, 2);
               k73 = getHtml(textBox1.Text).Substring(u + 748, 13);
               k74 = "一 三 六";
               timer(1200, 200, 2000, 1);

               l = getHtml(textBox1.Text).IndexOf("phase=", u);
               k75 = getHtml(textBox1.Text).Substring(l + 13, 5);
               k76 = getHtml(textBox1.Text).Substring(l + 45, 10);
               v = getHtml(textBox1.Text).IndexOf("\"ball_1\">", l);
               k77 = getHtml(textBox1.Text).Substring(v + 9, 1);
               k78 = getHtml(textBox1.Text).Substring(v + 81, 1);
               k79 = getHtml(textBox1.Text).Substring(v + 153, 1);
               k80 = getHtml(textBox1.Text).Substring(v + 298, 13);
               k81 = "每日";

               timer(1400, 200, 2000, 1);

               d = getHtml(textBox1.Text).IndexOf("phase=", v);
               k82 = getHtml(textBox1.Text).Substring(d + 13, 5);
               k83 = getHtml(textBox1.Text).Substring(d + 45, 10);
               w = getHtml(textBox1.Text).IndexOf("\"ball_1\">", d);
               k84 = getHtml(textBox1.Text).Substring(w + 9, 1);
               k85 = getHtml(textBox1.Text).Substring(w + 81, 1);
               k86 = getHtml(textBox1.Text).Substring(w + 153, 1);
               k87 = getHtml(textBox1.Text).Substring(w + 225, 1);
               k88 = getHtml(textBox1.Text).Substring(w + 297, 1);
               // 444−2 gives a pool offset of 442; the same style at +592−6 below gives 586.
               k89 = getHtml(textBox1.Text).Substring(w + 444 - 2, 13);
               k90 = "每日";

               timer(1600, 100, 2000, 1);

               x = getHtml(textBox1.Text).IndexOf("phase=", w);
               k91 = getHtml(textBox1.Text).Substring(x + 13, 5);
               k92 = getHtml(textBox1.Text).Substring(x + 45, 10);
               y = getHtml(textBox1.Text).IndexOf("\"ball_1\">", x);
               k93 = getHtml(textBox1.Text).Substring(y + 9, 1);
               k94 = getHtml(textBox1.Text).Substring(y + 81, 1);
               k95 = getHtml(textBox1.Text).Substring(y + 153, 1);
               k96 = getHtml(textBox1.Text).Substring(y + 225, 1);
               k97 = getHtml(textBox1.Text).Substring(y + 297, 1);
               k98 = getHtml(textBox1.Text).Substring(y + 369, 1);
               k99 = getHtml(textBox1.Text).Substring(y + 441, 1);
               k100 = getHtml(textBox1.Text).Substring(y + 592 - 6, 13);
               k101 = "二 五 日";

               timer(1700, 100, 2000, 1);


               z = getHtml(textBox1.Text).IndexOf("phase=", y);
               k102 = getHtml(textBox1.Text).Substring(z + 13, 5);
               k103 = getHtml(textBox1.Text).Substring(z + 45, 10);
               A = getHtml(textBox1.Text).IndexOf("\"ball_1\">", z);
               k104 = getHtml(textBox1.Text).Substring(A+9,2);
               k105 = getHtml(textBox1.Text).Substring(A+82,2);
               k106 = getHtml(textBox1.Text).Substring(A+155,2);
               k107 = getHtml(textBox1.Text).Substring(A+228,2);
               k108 = getHtml(textBox1.Text).Substring(A+301,2);
               k109 = getHtml(textBox1.Text).Substring(A+447,13);
               k110 = "每日";


               B = getHtml(textBox1.Text).IndexOf("phase=", A);
               k111 = getHtml(textBox1.Text).Substring(B+13,5);
               k112 = getHtml(textBox1.Text).Substring(B+45,10);
               // The football blocks search for a different ball marker, "ball_3", also 9
               // characters long. Fourteen single characters follow, 72 apart, from +9 to +945
               // (9+72×13); the pool text is at +1070.
               D = getHtml(textBox1.Text).IndexOf("\"ball_3\">", B);
               k113 = getHtml(textBox1.Text).Substring(D+9,1);
               k114 = getHtml(textBox1.Text).Substring(D+81,1);
               k115 = getHtml(textBox1.Text).Substring(D+153,1);
               k116 = getHtml(textBox1.Text).Substring(D+225,1);
               k117 = getHtml(textBox1.Text).Substring(D+297,1);
               k118 = getHtml(textBox1.Text).Substring(D + 369, 1);
               k119 = getHtml(textBox1.Text).Substring(D+441,1);
               k120 = getHtml(textBox1.Text).Substring(D + 513, 1);
               k121 = getHtml(textBox1.Text).Substring(D + 585, 1);
               k122 = getHtml(textBox1.Text).Substring(D + 657, 1);
               k123 = getHtml(textBox1.Text).Substring(D + 729, 1);
               k124 = getHtml(textBox1.Text).Substring(D + 801, 1);
               k125 = getHtml(textBox1.Text).Substring(D + 873, 1);
               k126 = getHtml(textBox1.Text).Substring(D + 945, 1);
               k127 = getHtml(textBox1.Text).Substring(D + 1070, 13);
               k128 = "不定期";
               timer(1800,100,2000,1);

               E = getHtml(textBox1.Text).IndexOf("phase=", D);
               k129 = getHtml(textBox1.Text).Substring(E + 13, 5);
               k130 = getHtml(textBox1.Text).Substring(E + 45, 10);
               F = getHtml(textBox1.Text).IndexOf("\"ball_3\">", E);
               // This block reads its fourteen characters relative to E, the "phase=" position,
               // starting at +193 and running to +1129 (193+72×13). Only its pool text is read
               // relative to F.
               k131 = getHtml(textBox1.Text).Substring(E + 193, 1);
               k132 = getHtml(textBox1.Text).Substring(E + 265, 1);
               k133 = getHtml(textBox1.Text).Substring(E + 337, 1);
               k134 = getHtml(textBox1.Text).Substring(E + 409, 1);
               k135 = getHtml(textBox1.Text).Substring(E + 481, 1);
               k136 = getHtml(textBox1.Text).Substring(E + 553, 1);
               k137 = getHtml(textBox1.Text).Substring(E + 625, 1);
               k138 = getHtml(textBox1.Text).Substring(E + 697, 1);
               k139 = getHtml(textBox1.Text).Substring(E + 769, 1);
               k140 = getHtml(textBox1.Text).Substring(E + 841, 1);
               k141 = getHtml(textBox1.Text).Substring(E + 913, 1);
               k142 = getHtml(textBox1.Text).Substring(E + 985, 1);
               k143 = getHtml(textBox1.Text).Substring(E + 1057, 1);
               k144 = getHtml(textBox1.Text).Substring(E + 1129, 1);
               k145 = getHtml(textBox1.Text).Substring(F + 1070, 13);
               k146 = "不定期";


               // Searching from F moves past the previous block before looking for the next issue.
               G = getHtml(textBox1.Text).IndexOf("phase=", F);
               k147 = getHtml(textBox1.Text).Substring(G + 13, 5);
               k148 = getHtml(textBox1.Text).Substring(G + 45, 10);
               H = getHtml(textBox1.Text).IndexOf("\"ball_3\">", G);
               // Eight single characters 72 apart, from +9 to +513, with the pool text at +638.
               k149 = getHtml(textBox1.Text).Substring(H + 9, 1);
               k150 = getHtml(textBox1.Text).Substring(H + 81, 1);
               k151 = getHtml(textBox1.Text).Substring(H + 153, 1);
               k152 = getHtml(textBox1.Text).Substring(H + 225, 1);
               k153 = getHtml(textBox1.Text).Substring(H + 297, 1);
               k154 = getHtml(textBox1.Text).Substring(H + 369, 1);
               k155 = getHtml(textBox1.Text).Substring(H + 441, 1);
               k156 = getHtml(textBox1.Text).Substring(H + 513, 1);
               k157 = getHtml(textBox1.Text).Substring(H + 638, 13);
               k158 = "不定期";
               timer(1900, 50, 2000, 1);

               I = getHtml(textBox1.Text).IndexOf("phase=", H);
               k159 = getHtml(textBox1.Text).Substring(I + 13, 5);
               k160 = getHtml(textBox1.Text).Substring(I + 45, 10);
               J = getHtml(textBox1.Text).IndexOf("\"ball_3\">", I);
               // Twelve single characters 72 apart, from +9 to +801, with the pool text at +926.
               k161 = getHtml(textBox1.Text).Substring(J + 9, 1);
               k162 = getHtml(textBox1.Text).Substring(J + 81, 1);
               k163 = getHtml(textBox1.Text).Substring(J + 153, 1);
               k164 = getHtml(textBox1.Text).Substring(J + 225, 1);
               k165 = getHtml(textBox1.Text).Substring(J + 297, 1);
               k166 = getHtml(textBox1.Text).Substring(J + 369, 1);
               k167 = getHtml(textBox1.Text).Substring(J + 441, 1);
               k168 = getHtml(textBox1.Text).Substring(J + 513, 1);
               k169 = getHtml(textBox1.Text).Substring(J + 585, 1);
               k170 = getHtml(textBox1.Text).Substring(J + 657, 1);
               k171 = getHtml(textBox1.Text).Substring(J + 729, 1);
               k172 = getHtml(textBox1.Text).Substring(J + 801, 1);
               k173 = getHtml(textBox1.Text).Substring(J + 926, 13);
               k174 = "不定期";
               // Last progress call; 1950+50 brings the bar to its maximum of 2000.
               timer(1950, 50, 2000, 1);

               //第一条开始
               dataGridView1.Rows.Add("双色球", k1, k2, k3 + "|" + k4 + "|" + k5 + "|" + k6 + "|" + k7 + "|" + k8 + "|" + k9, k10, k11);
               // Every Rows.Add passes the six column values in grid order: type name, issue,
               // time, numbers joined with "|", pool text and draw days. For example, digits 1, 2
               // and 3 become "1|2|3". Rows are never cleared, so each click appends another
               // fifteen rows.
               dataGridView1.Rows.Add("福彩3D", k12, k13, k14 + "|" + k15 + "|" + k16 + "|" + k17 + "|" + k18 + "|" + k19, k20, k21);
               dataGridView1.Rows.Add("七乐彩", k22, k23, k24 + "|" + k25 + "|" + k26 + "|" + k27 + "|" + k28 + "|" + k29 + "|" + k30 + "|" + k31, k32, k33);
               dataGridView1.Rows.Add("华东15选5", k34, k35, k36 + "|" + k37 + "|" + k38 + "|" + k39 + "|" + k40, k41, k42);
               dataGridView1.Rows.Add("东方6+1", k43, k44, k45 + "|" + k46 + "|" + k47 + "|" + k48 + "|" + k49 + "|" + k50 + "|" + k51, k52, k53);
               dataGridView1.Rows.Add("新3D", k54, k55, k56 + "|" + k57 + "|" + k58 + "|" + k59 + "|" + k60 + "|" + k61, k62, k63);
               dataGridView1.Rows.Add("大乐透", k64, k65, k66 + "|" + k67 + "|" + k68 + "|" + k69 + "|" + k70 + "|" + k71 + "|" + k72, k73, k74);
               dataGridView1.Rows.Add("排列三", k75, k76, k77 + "|" + k78 + "|" + k79, k80, k81);
               dataGridView1.Rows.Add("排列五", k82, k83, k84 + "|" + k85 + "|" + k86 + "|" + k87 + "|" + k88, k89, k90);
               dataGridView1.Rows.Add("七星彩", k91, k92, k93 + "|" + k94 + "|" + k95 + "|" + k96 + "|" + k97 + "|" + k98 + "|" + k99, k100, k101);
               dataGridView1.Rows.Add("22选5", k102, k103, k104 + "|" + k105 + "|" + k106 + "|" + k107 + "|" + k108, k109, k110);

               // Fourteen values make this the longest joined number string; the next row joins
               // fourteen as well.
               dataGridView1.Rows.Add("14场胜负彩", k111, k112, k113 + "|" + k114 + "|" + k115 + "|" + k116 + "|" + k117 + "|" + k118 + "|" + k119 + "|" + k120 + "|" + k121 + "|" + k122 + "|" + k123 + "|" + k124 + "|" + k125 + "|" + k126, k127, k128);
               dataGridView1.Rows.Add("任选9场", k129, k130, k131 + "|" + k132 + "|" + k133 + "|" + k134 + "|" + k135 + "|" + k136 + "|" + k137 + "|" + k138 + "|" + k139 + "|" + k140 + "|" + k141 + "|" + k142 + "|" + k143 + "|" + k144, k145, k146);
               dataGridView1.Rows.Add("4场进球彩", k147, k148, k149 + "|" + k150 + "|" + k151 + "|" + k152 + "|" + k153 + "|" + k154 + "|" + k155 + "|" + k156, k157,k158);
               dataGridView1.Rows.Add("6场半全场", k159, k160, k161 + "|" + k162 + "|" + k163 + "|" + k164 + "|" + k165 + "|" + k166 + "|" + k167 + "|" + k168 + "|" + k169 + "|" + k170 + "|" + k171 + "|" + k172, k173, k174);


               //查看后显示
               Form2 frm;
               // Opened without blocking, only after every row has been added; each click opens
               // another Form2 instance.
               frm = new Form2();
               frm.Show();               

            }
        }

        private void file_choose_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            
            // Index 1 is ".doc", so writes use that extension until the user picks ".txt" (0) or
            // ".html" (2).
            file_choose.SelectedIndex = 1;         //这里用于默认选择的状态
        }

      
    }
}
