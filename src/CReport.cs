/*
 * Serializable report settings: title, header and footer lines, page numbering, paper size,
 * margins and a page layout, gathered in CReportLayoutArgs with a list of tagged result names.
 * SReportLayout is the only type that computes anything. Its constructor splits a total area into
 * a title, cell rows, a sign row, a wave image area and a result area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JalviRix
{
    [Serializable]
    public class SReportTitle
    {
        public string Text;
        public int Size;

        public SReportTitle()
        {
        }
	    public SReportTitle(string text, int size)
        {
            Text = text;
            Size = size;
        }
    }

    [Serializable]
    public class SReportHeaderBottom  //two header line and two footer line
    {
        public string Text;
        public ETextAlign Align;
        public int Size;
        public bool Show;

        public SReportHeaderBottom()
        {
        }
	    public SReportHeaderBottom(string text, ETextAlign align, int size, bool show)
	    {
            Text = text;
            Align = align;
            Size = size;
            Show = show;
	    }
        /// <summary>
        /// Builds a line that only sets visibility, with empty text, centered, at size 12.
        /// </summary>
        public SReportHeaderBottom(bool show)
	    {
            Text = "";
            Align = ETextAlign.Center;
            Size = 12;
            Show = show;
	    }
    }

    [Serializable]
    public class SReportPageNum
    {
        public ETextAlign Align;
        public int Style;
        public bool Show;

        public SReportPageNum()
        {
        }
        public SReportPageNum(ETextAlign align, int style, bool show)
        {
            Align = align;
            Style = style;
            Show = show;
        }
    }

    [Serializable]
    public class SReportLayout
    {
        public int ReportWidth;
        public int ReportHeight;
        public int ReportRows;
        public int ReportCols;
        public int TitleHeight;

        public int CellWidth;
        public int CellNameWidth;
        public int CellTextWidth;
        public int RowHeight;

        public int SignHeight;
        public int CellsHeight;
        public int WaveHeight;
        public int ResultHeight;

        public int TitleSize;
        public int BodySize;

        public int WaveImgMargin;

        public SReportLayout()
        {
        }
        /// <summary>
        /// layout the report area size
        /// </summary>
        /// <param name="width">total width</param>
        /// <param name="height">total height</param>
        /// <param name="titleSize">title height is times of titleSize</param>
        /// <param name="bodySize">rows height is times of bodySize</param>
        /// <param name="rows"> number of rows</param>
        public SReportLayout(int width, int height, int titleSize, int bodySize, int rows)
        {
            // Columns equal rows, so each cell is width / rows wide. rows must be nonzero, or the
            // integer division below throws DivideByZeroException.
            ReportRows = rows;
            ReportCols = rows;
            WaveImgMargin = 10;

            ReportWidth = width;
            ReportHeight = height;

            TitleSize = titleSize;
            BodySize = bodySize;

            TitleHeight = titleSize * 2;
            RowHeight = bodySize * 2;

            CellWidth = ReportWidth / ReportCols;
            // Divides before multiplying, so the name part is three tenths after truncation: a
            // 205-wide cell gives 205/10*3 = 60 and leaves 145 for text.
            CellNameWidth = CellWidth / 10 * 3;
            CellTextWidth = CellWidth - CellNameWidth;

            CellsHeight = ReportRows * RowHeight;
            SignHeight = RowHeight;
            // The wave area takes seven tenths of what remains after the title, cell rows and sign
            // row. With 800x1000, titleSize 20, bodySize 10 and 4 rows: the title is 40, each row
            // is 20 so the cells are 80 and the sign row is 20, the remainder is 860, and the wave
            // is 86*7 = 602.
            WaveHeight = (ReportHeight - TitleHeight - CellsHeight - SignHeight) / 10 * 7;
            // (rows + 1) * RowHeight equals the cells plus the sign row, so the result area gets
            // whatever is left, including any rounding loss. In the example above that is 1000 -
            // 40 - 100 - 602 = 258.
            ResultHeight = (ReportHeight - TitleHeight - (ReportRows + 1) * RowHeight - WaveHeight);
        }
    };

    [Serializable]
    public class CReportLayoutArgs
    {
        public SReportTitle Title;
        public SReportHeaderBottom Header;
        public SReportHeaderBottom Footer;

        public SReportPageNum PageNum;

        public SReportLayout Layout;
        /// <summary>
        /// results is the only reference created up front. Title, Header, Footer, PageNum and
        /// Layout stay null until the caller assigns them.
        /// </summary>
        public List<CReportParameter> results = new List<CReportParameter>();

        public int PaperWidth;
        public int PaperHeight;

        public int MarginLeft;
        public int MarginRight;
        public int MarginTop;
        public int MarginBottom;

        public CReportLayoutArgs()
        {
        }
    }

    [Serializable]
    public class CReportParameter
    {
        public int tag;
        public string name = "";

        public CReportParameter()
        {
        }
    }
}
