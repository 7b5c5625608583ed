/*
 * Holds one on-screen comment (text, font, brush, rectangle and four timestamps) plus static font
 * settings that all comments share. The static SetFont(float) must run before any instance
 * SetFont, which copies one of the cached fonts into cmFont according to cmSize. CalcSpeed needs
 * cmRect.Width to be set already, and it derives the later timestamps from cmTime1InScr.
 * UpdateLocation then moves only Naka comments leftward, using the playback time.
 */
namespace CommentPlayer
{
    using System;
    using System.Drawing;

    internal class Comment
    {
        public string cmText;
        public static float font_size_base_lz;
        public static float font_size_base_sm;
        public static float font_size_ratio;
        private static Font fntLarge;
        public static string fntFontName;
        private static Font fntMedium;
        private static Font fntSmall;
        public static PointF CommentDefaultPos;
        public static Font XXLgFont;
        public CommentPosition cmPos;
        public float cmResize;
        public RectangleF cmRect;
        public CommentSize cmSize;
        public Font cmFont;
        public Brush cmColor;
        public long cmTime1InScr;
        public long cmTime2OnScr;
        public long cmTime3Reach;
        public long cmTime4Banish;
        public float cmVector;
        public static long StayTime;

        static Comment()
        {
            StayTime = 4000L;
            fntFontName = "ＭＳ Ｐゴシック";
            font_size_base_lz = 1.5f;
            font_size_base_sm = 0.6f;
            font_size_ratio = 0.22f;
            CommentDefaultPos = new PointF(320f, 240f);
        }

        /// <summary>
        /// Leaves cmPos at its zero value, which is Naka, and leaves cmColor null.
        /// </summary>
        public Comment(string msg, long timeIn)
        {
            this.cmSize = CommentSize.Medium;
            this.cmResize = 1f;
            this.cmText = msg;
            this.cmTime1InScr = timeIn;
        }

        public Comment(string msg, long timeIn, CommentSize size, CommentPosition pos, Brush color) {
            this.cmResize = 1f;
            this.cmText = msg;
            this.cmTime1InScr = timeIn;
            this.cmSize = size;
            this.cmPos = pos;
            this.cmColor = color;
        }

        /// <summary>
        /// For Naka, the speed is chosen so the comment travels the screen width plus its own width
        /// in StayTime ms. Example: scrWidth 640, width 160 and StayTime 4000 give 0.2 px/ms. The
        /// comment is fully on screen at in+800, its left edge reaches the left side at in+3200,
        /// and it is gone at in+4000. Other positions stand still for StayTime.
        /// </summary>
        public void CalcSpeed(float scrWidth)
        {
            if (cmPos == CommentPosition.Naka)
            {
                cmVector = (cmRect.Width + scrWidth) / StayTime;
                long passed_length = Convert.ToInt64(cmRect.Width / cmVector);
                cmTime2OnScr = passed_length + cmTime1InScr;
                cmTime3Reach = (long)(scrWidth / cmVector) + cmTime1InScr;
                cmTime4Banish = passed_length + cmTime3Reach;
            }
            else
            {
                cmVector = 0;
                cmTime2OnScr = cmTime1InScr;
                cmTime3Reach = cmTime1InScr;
                cmTime4Banish = cmTime1InScr + StayTime;
            }
        }

        /// <summary>
        /// Builds pixel-sized fonts from a base size. With szbase 480, medium is 105.6 px, large
        /// 158.4, small 63.36, and the bold XXLgFont is 792.
        /// </summary>
        public static void SetFont(float szbase)
        {
            fntMedium = new Font(fntFontName, (szbase * font_size_ratio), FontStyle.Regular, GraphicsUnit.Pixel);
            fntLarge = new Font(fntFontName, (szbase * font_size_base_lz) * font_size_ratio, FontStyle.Regular, GraphicsUnit.Pixel);
            fntSmall = new Font(fntFontName, (szbase * font_size_base_sm) * font_size_ratio, FontStyle.Regular, GraphicsUnit.Pixel);
            XXLgFont = new Font(fntFontName, (szbase * font_size_base_lz) * 5f * font_size_ratio, FontStyle.Bold, GraphicsUnit.Pixel);
        }

        public void SetFont() {
            switch (cmSize)
            {
                case CommentSize.Large:
                    cmFont = fntLarge;
                    break;

                case CommentSize.Medium:
                    cmFont = fntMedium;
                    break;

                case CommentSize.Small:
                    cmFont = fntSmall;
                    break;

                // XLarge and XSmall have no font of their own, so they get the medium one.
                default:
                    cmFont = fntMedium;
                    break;
            }
        }

        /// <summary>
        /// X is the screen width minus the distance travelled, so at elapsed 0 the left edge sits
        /// on the right edge of the screen. Non-Naka comments keep their X.
        /// </summary>
        public void UpdateLocation(long playtime, int scrWidth)
        {
            if (cmPos == CommentPosition.Naka)
            {
                float comment_timepos = playtime - cmTime1InScr;
                cmRect.X = scrWidth - ((int)(cmVector * comment_timepos));
            }
        }
    }
}
