namespace CommentPlayer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    internal class MainForm : Form
    {
        // At most this many chats are read from one file.
        private const int MaxLoad = 10000;

        /// <summary>
        /// Mail words that name a colour. Words matching nothing here or in the checks above, such
        /// as "184", are ignored.
        /// </summary>
        private static readonly Dictionary<string, Brush> ColorBrushes = new Dictionary<string, Brush>
        {
            { "white", Brushes.White }, { "red", Brushes.Red }, { "pink", Brushes.Pink },
            { "orange", Brushes.Orange }, { "yellow", Brushes.Yellow }, { "green", Brushes.Green },
            { "cyan", Brushes.Cyan }, { "blue", Brushes.Blue }, { "purple", Brushes.Purple },
            { "black", Brushes.Black }
        };

        internal readonly List<Comment> shown = new List<Comment>();
        internal readonly TimeManager timeManager = new TimeManager();
        internal long position;
        private readonly ToolStrip toolStrip;
        private readonly PictureBox screen;
        private readonly Timer timer;
        private List<XmlNode> chats;
        private int nextChat;
        private LineManager lineManager;

        public MainForm()
        {
            this.Text = "CommentPlayer";
            this.screen = new PictureBox();
            this.screen.Dock = DockStyle.Fill;
            this.screen.BackColor = Color.Black;
            this.screen.Paint += this.OnPaintScreen;
            this.toolStrip = new ToolStrip();
            this.toolStrip.Items.Add("開く", Properties.Resources.openHS, this.OnOpen);
            this.toolStrip.Items.Add("再生", Properties.Resources.PlayHS, this.OnPlay);
            this.toolStrip.Items.Add("一時停止", Properties.Resources.PauseHS, this.OnPause);
            this.toolStrip.Items.Add("停止", Properties.Resources.StopHS, this.OnStop);
            this.Controls.Add(this.screen);
            this.Controls.Add(this.toolStrip);
            this.ClientSize = new Size(640, 480 + this.toolStrip.Height);
            this.timer = new Timer();
            this.timer.Interval = 30;
            this.timer.Tick += this.OnTick;
        }

        internal static Comment ToComment(XmlNode chat)
        {
            // Defaults for a chat with no mail attribute or no known words: naka, medium, white.
            CommentPosition pos = CommentPosition.Naka;
            CommentSize size = CommentSize.Medium;
            Brush color = Brushes.White;
            XmlAttribute mail = chat.Attributes["mail"];
            if (mail != null)
            {
                // Each word is checked on its own, so a later word overrides an earlier one of the
                // same kind; "ue shita" ends as shita.
                foreach (string word in mail.Value.Split(' '))
                {
                    if (word == "ue")
                    {
                        pos = CommentPosition.Ue;
                    }
                    else if (word == "shita")
                    {
                        pos = CommentPosition.Shita;
                    }
                    else if (word == "big")
                    {
                        size = CommentSize.Large;
                    }
                    else if (word == "small")
                    {
                        size = CommentSize.Small;
                    }
                    else if (ColorBrushes.TryGetValue(word, out Brush named))
                    {
                        color = named;
                    }
                }
            }

            return new Comment(chat.InnerText, TimeIn(chat), size, pos, color);
        }

        // vpos counts 1/100 s; Comment's times are milliseconds.
        private static long TimeIn(XmlNode chat)
        {
            // For example, vpos 12 gives 120 ms. A chat without vpos, or with a non-integer vpos,
            // throws here.
            return long.Parse(chat.Attributes["vpos"].Value) * 10L;
        }

        internal void LoadFile(string path)
        {
            // Passed by ref: after the load it holds the number of chats in the file, not the cap.
            // The title therefore reads loaded/total, such as "(1/1件)".
            int maxload = MaxLoad;
            List<XmlNode> loaded = CommentLoader.LoadComment(path, ref maxload);
            // Null means the file was not found. The dialog lets a missing path through, so the
            // message comes from here.
            if (loaded == null)
            {
                MessageBox.Show("ファイルが見つかりません: " + path);
                return;
            }

            // Stop before swapping the list, or nextChat, the shown comments and the reserved rows
            // would carry over into the new file.
            this.OnStop(this, EventArgs.Empty);
            this.chats = loaded;
            this.Text = string.Format("{0} ({1}/{2}件) - CommentPlayer", Path.GetFileName(path), loaded.Count, maxload);
        }

        private void OnOpen(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "コメントファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
                // A missing file is left for LoadFile to report.
                dialog.CheckFileExists = false;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.LoadFile(dialog.FileName);
                }
            }
        }

        private void OnPlay(object sender, EventArgs e)
        {
            // Without this, a second Play would call SetStart again and jump the clock back to the
            // last paused position.
            if (this.chats == null || this.timer.Enabled)
            {
                return;
            }

            // Fonts and rows follow the screen height at the moment Play is pressed.
            int height = this.screen.ClientSize.Height;
            Comment.SetFont(height);
            // Kept across a pause so rows stay reserved for comments still on screen. Stop clears
            // it, so the next Play builds one from the current height.
            if (this.lineManager == null)
            {
                this.lineManager = new LineManager(height);
            }

            this.timeManager.SetStart(this.position);
            this.timer.Start();
        }

        private void OnPause(object sender, EventArgs e)
        {
            if (this.timer.Enabled)
            {
                this.timer.Stop();
                // Read after the timer stops, so no tick runs past the saved position.
                this.position = this.timeManager.Time_MiliSec;
            }
        }

        private void OnStop(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.position = 0L;
            this.nextChat = 0;
            this.shown.Clear();
            this.lineManager = null;
            this.screen.Invalidate();
        }

        internal void OnTick(object sender, EventArgs e)
        {
            // One clock reading per tick, so every comment added or moved in this tick uses the
            // same time.
            long now = this.timeManager.Time_MiliSec;
            int width = this.screen.ClientSize.Width;
            // Chats come sorted by vpos, so the loop stops at the first one not yet due. Every
            // chat that is due is added in one tick, which can be several.
            while (this.nextChat < this.chats.Count && TimeIn(this.chats[this.nextChat]) <= now)
            {
                Comment comment = ToComment(this.chats[this.nextChat++]);
                // The size must be measured before CalcSpeed and LineRsv, because both use it, and
                // the font must be set before measuring.
                comment.SetFont();
                using (Graphics g = this.screen.CreateGraphics())
                {
                    comment.cmRect.Size = g.MeasureString(comment.cmText, comment.cmFont);
                }

                comment.CalcSpeed(width);
                // The row is reserved after the speed is known, because whether two comments meet
                // depends on their times.
                comment.cmRect.Y = this.lineManager.LineRsv(comment);
                if (comment.cmPos != CommentPosition.Naka)
                {
                    // Ue and shita comments are centred: a 100 px comment on a 640 px screen sits
                    // at X 270. Naka X is set by UpdateLocation.
                    comment.cmRect.X = (width - comment.cmRect.Width) / 2;
                }

                this.shown.Add(comment);
            }

            // Expired comments are dropped before the move, so they are neither moved nor drawn
            // again.
            this.shown.RemoveAll(comment => now > comment.cmTime4Banish);
            foreach (Comment comment in this.shown)
            {
                comment.UpdateLocation(now, width);
            }

            this.screen.Invalidate();
        }

        private void OnPaintScreen(object sender, PaintEventArgs e)
        {
            foreach (Comment comment in this.shown)
            {
                e.Graphics.DrawString(comment.cmText, comment.cmFont, comment.cmColor, comment.cmRect.Location);
            }
        }
    }
}
