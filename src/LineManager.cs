using System;
using System.Diagnostics;

namespace CommentPlayer
{
    class LineManager
    {
        int _dotHeight;
        // コメント行管理が主目的
        public long[] RsvLine_NakaStart = { };
        public long[] RsvLine_NakaEnd = { };
        public long[] RsvLine_Ue = { };
        public long[] RsvLine_Shita = { };

        public LineManager(int dotHeight)
        {
            _dotHeight = dotHeight;
            InitializeLine();
        }
        
        public void InitializeLine()
        {
            RsvLine_NakaStart = new long[_dotHeight];
            RsvLine_NakaEnd = new long[_dotHeight];
            RsvLine_Ue = new long[_dotHeight];
            RsvLine_Shita = new long[_dotHeight];

            FormatLine();
        }

        public void FormatLine()
        {
            for (int i = 0; i < _dotHeight; i++)
            {
                RsvLine_NakaStart[i] = 0;
                RsvLine_NakaEnd[i] = 0;
                RsvLine_Ue[i] = 0;
                RsvLine_Shita[i] = 0;
            }
        }

        public int LineRsv(Comment com)
        {
            // A comment as tall as the screen or taller takes every row, from the top.
            int MinFreeLines = Math.Min((int)com.cmRect.Height, _dotHeight - 1);
            bool Resv = false;
            int Ypos = int.MinValue;
            int BaseY = 0;

            if (com.cmPos == CommentPosition.Naka)
            {
                do
                {
                    for (int i = BaseY; i < RsvLine_NakaStart.Length - MinFreeLines; ++i)
                        if (
                               (RsvLine_NakaStart[i] <= com.cmTime1InScr)
                            && (RsvLine_NakaEnd[i] <= com.cmTime3Reach)
                           )
                        {
                            for (int m = 0; m <= MinFreeLines; ++m)
                            {
                                //行を予約。行の予約数はコメントの高さ。
                                RsvLine_NakaStart[i + m] = com.cmTime2OnScr;
                                RsvLine_NakaEnd[i + m] = com.cmTime4Banish;
                            }
                            Resv = true;
                            Ypos = i;
                            break;
                        }

                    if (Resv == false)
                    {
                        if (BaseY >= _dotHeight)
                        {
                            BaseY = 0;
                        }
                        else
                        {
                            BaseY += Convert.ToInt32(com.cmRect.Height / 2);
                        }

                        for (int i = BaseY; i < RsvLine_NakaStart.Length; ++i)
                        {
                            RsvLine_NakaStart[i] = 0;
                            RsvLine_NakaEnd[i] = 0;
                        }
                    }

                } while (Resv == false);
            }
            else if (com.cmPos == CommentPosition.Ue)
            {
                do
                {
                    for (int i = 0; i < RsvLine_Ue.Length - MinFreeLines; ++i)
                        if (RsvLine_Ue[i] <= com.cmTime1InScr)
                        {
                            for (int m = 0; m <= MinFreeLines; ++m)
                            {
                                RsvLine_Ue[i + m] = com.cmTime4Banish;
                            }
                            Resv = true;
                            Ypos = i;
                            break;
                        }
                    if (Resv == false)
                    {
                        if (BaseY >= _dotHeight)
                        {
                            BaseY = 0;
                        }
                        else
                        {
                            BaseY += (int)(com.cmRect.Height / 2);
                        }

                        for (int i = BaseY; i < RsvLine_Ue.Length; ++i)
                        {
                            RsvLine_Ue[i] = 0;
                        }
                    }

                } while (Resv == false);

            }
            else if (com.cmPos == CommentPosition.Shita)
            {
                do
                {
                    for (int i = RsvLine_Shita.Length - 1; i >= MinFreeLines; --i)
                        if (RsvLine_Shita[i] <= com.cmTime1InScr)
                        {
                            for (int m = 0; m < MinFreeLines; ++m)
                            {
                                RsvLine_Shita[i - m] = com.cmTime4Banish;
                            }
                            Resv = true;
                            Ypos = i - MinFreeLines;
                            break;
                        }
                    if (Resv == false)
                    {
                        BaseY += (int)(com.cmRect.Height / 2);
                        for (int i = RsvLine_Shita.Length - 1; i >= 0; --i)
                        {
                            RsvLine_Shita[i] = 0;
                        }
                    }

                } while (Resv == false);
            }
            else
            {
                Trace.Assert(false, "コメントの中に変なの入って無いかい？");
            }

#if TRACE
            Trace.WriteLine(string.Format("Time:{0} : [Resv] type:{1}/timein:{2}/Ypos:{3}", DateTime.Now.ToLongTimeString(), com.cmPos, com.cmTime1InScr, Ypos));
#endif
            return Ypos;
        }

    }
}
