/*
 * Shows trace data as horizontal strips in an upper picture box, above a gradient-filled bottom
 * strip, and passes mouse picks and context-menu commands to a CPDTController. reset must run
 * first: it supplies the controller, turns drawing on when the controller's pdtData is non-null,
 * and localizes the menu texts. The selected view type sets how many strips rePaint lays out and
 * which channels the paint handler asks the controller to draw into each strip. A left click
 * inside the plot area becomes a strip index and a 0-to-1 horizontal fraction, which are handed to
 * the controller and marked on screen. Menu commands call controller methods and then repaint the
 * graph.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalviRix
{
	/// <summary>
	/// wave view user control
	/// </summary>
	public class pdtInitialWave : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Appearance settings exposed through the m_ properties below; the paint handlers in this
		/// class read only backColorL, backColorH and mousePosColor.
		/// </summary>
		private int titleSize = 11;
		private Color titleColor = Color.FromArgb(22, 65, 139);
		private Color backColorL = Color.FromArgb(219, 234, 255);
		private Color backColorH = Color.FromArgb(179, 213, 255);
		private Color backColorHSel = Color.FromArgb(251, 150, 65);
		private Color graphBackColor = Color.FromArgb(255, 255, 255);
		private Color coordinateLineColor = Color.FromArgb(0, 0, 0);
		private int coordinateStringSize = 10;
		private Color coordinateStringColor = Color.FromArgb(0, 0, 0);
		private Color coordinateStringTitleColor = Color.FromArgb(0, 0, 0);
		private int gridLineColorAlpha = 200;
		private Color gridLineColor = Color.FromArgb(192, 192, 192);
		private Color waveColor = Color.Blue;
		private Color mousePosColor = Color.Chocolate;
		
		private EWaveControlType waveControlType = EWaveControlType.ORIGINAL;

		/// <summary>
		/// Gates painting and mouse handling; it stays false until reset sees a controller whose
		/// pdtData is non-null.
		/// </summary>
		private bool canShow;
		/// <summary>
		/// Supplied by reset; the paint, mouse and menu handlers dereference it without a null
		/// check, so they rely on canShow or reset having run.
		/// </summary>
		private CPDTController controller;
		private float msPerPixel;

		public int m_titleSize
		{
			get { return titleSize; }
			set { titleSize = value; }
		}

		public Color m_titleColor
		{
			get { return titleColor; }
			set { titleColor = value; }
		}

		public Color m_backColorL
		{
			get { return backColorL; }
			set { backColorL = value; }
		}

		public Color m_backColorH
		{
			get { return backColorH; }
			set { backColorH = value; }
		}

		public Color m_backColorHSel
		{
			get { return backColorHSel; }
			set { backColorHSel = value; }
		}

		public Color m_graphBackColor
		{
			get { return graphBackColor; }
			set
			{
				graphBackColor = value;
				// Unlike the other setters, this one applies at once, as the graph box's own
				// background, which is what shows while canShow is false.
				this.pictureBoxGraph.BackColor = graphBackColor;
			}
		}

		public Color m_coordinateLineColor
		{
			get { return coordinateLineColor; }
			set { coordinateLineColor = value; }
		}

		public int m_coordinateStringSize
		{
			get { return coordinateStringSize; }
			set { coordinateStringSize = value; }
		}

		public Color m_coordinateStringColor
		{
			get { return coordinateStringColor; }
			set { coordinateStringColor = value; }
		}

		public Color m_coordinateStringTitleColor
		{
			get { return coordinateStringTitleColor; }
			set { coordinateStringTitleColor = value; }
		}

		public int m_gridLineColorAlpha
		{
			get { return gridLineColorAlpha; }
			set { gridLineColorAlpha = value; }
		}

		public Color m_gridLineColor
		{
			get { return gridLineColor; }
			set { gridLineColor = value; }
		}

		public Color m_waveColor
		{
			get { return waveColor; }
			set { waveColor = value; }
		}

		public Color m_mousePosColor
		{
			get { return mousePosColor; }
			set { mousePosColor = value; }
		}

		public EWaveControlType m_waveControlType
		{
			get { return waveControlType; }
			// Switching modes sets a default view and chooses which context menu the graph shows.
			// The controller is told only after reset has given this control one. rePaint sets the
			// strip count for the new view.
			set
			{
				waveControlType = value;
				switch (waveControlType)
				{
					case EWaveControlType.ORIGINAL:
						m_waveType = EInitWaveViewType.A_E;
						pictureBoxGraph.ContextMenuStrip = contextMenu;
						break;
					case EWaveControlType.CASE:
						m_waveType = EInitWaveViewType.FZV_WDWU;
						pictureBoxGraph.ContextMenuStrip = caseContextMenu;
						break;
				}
				if (controller != null)
				{
					controller.setDWaveViewType(waveControlType);
				}
				rePaint();
				pictureBoxBottom.Refresh();
			}
		}

		private EInitWaveViewType waveType = EInitWaveViewType.A_E;
		public EInitWaveViewType m_waveType
		{
			get { return waveType; }
			set { waveType = value; }
		}

		/// <summary>
		/// Number of strips the graph height is split into, set by rePaint from waveType; the paint
		/// layout and the mouse hit-test both divide by it, so it must stay at least 1.
		/// </summary>
		private int waveCount = 4;
		/// <summary>
		/// Pixel gap between strips, used both when laying strips out and when hit-testing clicks.
		/// </summary>
		private int waveGapWidth = 8;

		/// <summary>
		/// Left margin and right info column in pixels; the plot area for mouse positions is the
		/// width between them, for example 600 - 50 - 120 = 430 pixels.
		/// </summary>
		private int leftVWidth = 50;
		private int rightInfoWidth = 120;

		/// <summary>
		/// -1 means no start index is set; both mode setters below reset StartIndex and EndIndex to
		/// -1 once zoom and crest removal are both off.
		/// </summary>
		private int _startIndex = -1;
		public int StartIndex
		{
			get { return _startIndex; }
			set { _startIndex = value; }
		}
		private int _endIndex = -1;
		public int EndIndex
		{
			get { return _endIndex; }
			set { _endIndex = value; }
		}

		private bool _startZoomArea = false;
		/// <summary>
		/// Zoom-area selection and crest removal exclude each other: turning one on clears the
		/// other, turning both off resets the indices and restores the default cursor, and either
		/// one being on shows a cross cursor.
		/// </summary>
		public bool StartZoomArea
		{
			get { return _startZoomArea; }
			set
			{
				_startZoomArea = value;
				if (_startZoomArea)
				{
					_removeCrest = false;
				}
				if (!_removeCrest && !_startZoomArea)
				{
					_startIndex = -1;
					_endIndex = -1;
					pictureBoxGraph.Cursor = Cursors.Default;
				}
				if (_startZoomArea || _removeCrest)
				{
					pictureBoxGraph.Cursor = Cursors.Cross;
				}
			}
		}

		private bool _removeCrest = false;
		/// <summary>
		/// Mirror of StartZoomArea with the roles swapped, so the same exclusion and cursor rules
		/// hold whichever flag is set last.
		/// </summary>
		public bool RemoveCrest
		{
			get { return _removeCrest; }
			set
			{
				_removeCrest = value;
				if (_removeCrest)
				{
					_startZoomArea = false;
				}
                if (!_removeCrest && !_startZoomArea)
                {
                    _startIndex = -1;
                    _endIndex = -1;
                    pictureBoxGraph.Cursor = Cursors.Default;
                }
                if (_startZoomArea || _removeCrest)
                {
                    pictureBoxGraph.Cursor = Cursors.Cross;
                }
			}
		}

		private System.Resources.ResourceManager res;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem menuRIRecoveryPoint;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuRIMoveLeft;
		private System.Windows.Forms.ToolStripMenuItem menuRIMoveRight;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.PictureBox pictureBoxGraph;
		private System.Windows.Forms.PictureBox pictureBoxBottom;
		private System.Windows.Forms.ToolStripMenuItem menuRIMoveUp;
		private System.Windows.Forms.ToolStripMenuItem menuRIMoveDown;
		private System.Windows.Forms.ToolStripMenuItem menuRIRotateUp;
		private System.Windows.Forms.ToolStripMenuItem menuRIRotateDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ContextMenuStrip caseContextMenu;
		private System.Windows.Forms.ToolStripMenuItem jumpPointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem peakPointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reflectPointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;

		public pdtInitialWave()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			msPerPixel = 0;
		}

		/// <summary>
		/// Must be called before the graph can draw anything. If pdtData is null, canShow and the
		/// CASE menu are left as they were, so a later call with data is needed to turn them on.
		/// The cast throws if ctrl is not a CPDTController.
		/// </summary>
		public void reset(ref object ctrl)
		{
			controller = (CPDTController)ctrl;
			if (controller.pdtData != null)
			{
				this.canShow = true;
				caseContextMenu.Enabled = true;
			}
			pictureBoxBottom.Refresh();
			pictureBoxGraph.Refresh();

            // Sets the UI culture of the whole current thread, Simplified Chinese for lang 0 and
            // English otherwise, so GetString calls without an explicit culture, here and
            // elsewhere on this thread, resolve in that language.
            if (controller.config.lang == 0)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
            res = JalviRix.Properties.Resources.ResourceManager;
            // Runs after res is assigned, since updateUI reads every menu text from it; before the
            // first reset the designer's English texts remain.
            updateUI();
		}

		private void updateUI()
		{
            this.jumpPointToolStripMenuItem.Text = res.GetString("str_jumpPoint");
            this.peakPointToolStripMenuItem.Text = res.GetString("str_peakPoint");
            this.reflectPointToolStripMenuItem.Text = res.GetString("str_reflectPoint");
            this.undoToolStripMenuItem.Text = res.GetString("str_undo");

            this.menuRIMoveLeft.Text = this.res.GetString("str_moveLeft");
            this.menuRIMoveRight.Text = this.res.GetString("str_moveRight");
            this.menuRIMoveUp.Text = this.res.GetString("str_moveUp");
            this.menuRIMoveDown.Text = this.res.GetString("str_moveDown");
            this.menuRIRotateUp.Text = this.res.GetString("str_rotateUp");
            this.menuRIRotateDown.Text = this.res.GetString("str_rotateDown");
            this.menuRIRecoveryPoint.Text = this.res.GetString("str_recovery");
		}

		/// <summary>
		/// waveCount must match the number of strips the paint handler draws for the same view: 2
		/// for the three FZV views, 1 for SUMMARY and 4 for RESULT and every other view. Otherwise
		/// strips would overlap or leave empty space, and click hit-testing would pick the wrong
		/// strip.
		/// </summary>
		public void rePaint()
		{
			switch (waveType)
			{
				case EInitWaveViewType.FZV_WDWU:
				case EInitWaveViewType.FZV_DEN:
				case EInitWaveViewType.FZV_TSCS:
					waveCount = 2;
					break;
				case EInitWaveViewType.RESULT:
					waveCount = 4;
					break;
				case EInitWaveViewType.SUMMARY:
					waveCount = 1;
					break;
				default:
					waveCount = 4;
					break;
			}
			pictureBoxGraph.Refresh();
		}

		public event WaveClickEventHandler WaveClickEvent;

        /// <summary>
        /// Raises WaveClickEvent to its subscribers; here it is used only after a reflect point is
        /// set successfully.
        /// </summary>
        protected virtual void OnWaveClickEvent(WaveClickEventArgs e)
		{
			WaveClickEvent(this, e);
		}


		private void pictureBoxBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int cw = this.pictureBoxBottom.Width;
			int ch = this.pictureBoxBottom.Height;
			Graphics g = e.Graphics;
			// The brush spans the whole box at 90 degrees, running from backColorL at the top to
			// backColorH at the bottom. Filling only the clip rectangle with it keeps a partial
			// repaint consistent with a full one.
			using (LinearGradientBrush gb = new LinearGradientBrush(new Rectangle(0, 0, cw, ch),
				backColorL, backColorH, 90, false))
			{
				g.FillRectangle(gb, e.ClipRectangle);
			}
		}

		private void pictureBoxGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (!this.canShow)
			{
				return;
			}
			int cw = this.pictureBoxGraph.Width;
			int ch = this.pictureBoxGraph.Height;
			Graphics g = e.Graphics;
			float px1 = leftVWidth;
			// Strip height: the gaps are taken off the height and the rest is split evenly with
			// integer division. With height 370 and 4 strips, (370 - 24) / 4 = 86, so strips start
			// at y 0, 94, 188 and 282. With 2 strips, (370 - 8) / 2 = 181, and the second starts
			// at 189.
			int rw = (ch - waveGapWidth * (waveCount - 1)) / waveCount;
			Rectangle rect = new Rectangle(0, 0, cw, rw);

			using (SolidBrush gb = new SolidBrush(backColorL))
			using (Pen mousePen = new Pen(mousePosColor, 1))
			{
				// Solid background under every strip; the controller draws each channel into rect,
				// whose Y is moved down by one strip plus one gap for each further channel while
				// its height stays fixed.
				g.FillRectangle(gb, e.ClipRectangle);

				switch (waveType)
				{
					case EInitWaveViewType.A_E:
						// Each view case also sets whether the move, rotate and recovery menu is
						// enabled, so that menu follows the view that was painted last.
						contextMenu.Enabled = false;
						controller.drawChannel(EWaveType.Acceleration, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Acceleration, 1, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Strain, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Strain, 1, g, rect);
						break;
					case EInitWaveViewType.V_D:
						contextMenu.Enabled = true;
						controller.drawChannel(EWaveType.Velocity, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Velocity, 1, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Displace, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Displace, 1, g, rect);
						break;
					case EInitWaveViewType.V_SE:
						contextMenu.Enabled = true;
						controller.drawChannel(EWaveType.Velocity, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Velocity, 1, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Stress, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Stress, 1, g, rect);
						break;
					case EInitWaveViewType.F_ZV:
						contextMenu.Enabled = true;
						controller.drawChannel(EWaveType.Force, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Force, 1, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.ZV, 0, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.ZV, 1, g, rect);
						break;
					case EInitWaveViewType.FVED:
						contextMenu.Enabled = false;
						controller.drawChannel(EWaveType.Velocity, 2, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Force, 2, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Displace, 2, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawChannel(EWaveType.Energy, 2, g, rect);
						break;
					case EInitWaveViewType.FZV_WDWU:
						// In the FZV views the move menu is enabled only when the control type is
						// CASE.
						contextMenu.Enabled = (waveControlType == EWaveControlType.CASE);
						controller.drawDChannel(EWaveType.FZV, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.WDWU, g, rect);
						break;
					case EInitWaveViewType.FZV_DEN:
						contextMenu.Enabled = (waveControlType == EWaveControlType.CASE);
						controller.drawDChannel(EWaveType.FZV, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.DEN, g, rect);
						break;
					case EInitWaveViewType.FZV_TSCS:
						contextMenu.Enabled = (waveControlType == EWaveControlType.CASE);
						controller.drawDChannel(EWaveType.FZV, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.TSCS, g, rect);
						break;
					case EInitWaveViewType.RESULT:
						contextMenu.Enabled = false;
						controller.drawDChannel(EWaveType.FZV, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.WDWU, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.TSCS, g, rect);
						rect.Y = rect.Y + rect.Height + waveGapWidth;
						controller.drawDChannel(EWaveType.DEN, g, rect);
						break;
					case EInitWaveViewType.SUMMARY:
						contextMenu.Enabled = false;
						controller.drawDChannel(EWaveType.SUMMARY, g, rect);
						break;
				}
				// The summary view has a single strip and draws no active-strip marker or mouse
				// line.
				if (this.waveType == EInitWaveViewType.SUMMARY)
				{
					return;
				}
				gb.Color = Color.Green;
				// An 8x8 green dot at the left margin marks the strip last picked by a left click;
				// its top is curActiveWaveSeq times strip height plus gap, for example 2 * 94 =
				// 188.
				g.FillEllipse(gb, this.leftVWidth, this.curActiveWaveSeq * (rect.Height + this.waveGapWidth), 8, 8);
				//draw mouse pos line
				if (this.mouseXPosPercent > 0)
				{
					mousePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					// Inverse of the mapping in MouseDown: a fraction of 0.5 on a 600-pixel box
					// gives 50 + 0.5 * 430 = 265.
					px1 = this.leftVWidth + this.mouseXPosPercent * (cw - this.leftVWidth - this.rightInfoWidth);
					g.DrawLine(mousePen, px1, this.pictureBoxGraph.Top + 2, px1, this.pictureBoxGraph.Bottom - 2);
				}
			}
		}

		private void pictureBoxGraph_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.canShow)
			{
				return;
			}

			if (e.X > leftVWidth)
			{
				int cx = e.X;
				int cw = this.pictureBoxGraph.Width - this.rightInfoWidth;
			}
		}

		/// <summary>
		/// Horizontal fraction of the plot width from the last left click; 0 means nothing has been
		/// picked yet, and no mouse line is drawn then.
		/// </summary>
		float mouseXPosPercent = 0;
		/// <summary>
		/// Index of the strip last picked, counted from the top.
		/// </summary>
		int curActiveWaveSeq = 0;
		private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
		{
			if (!this.canShow)
			{
				// Without data, both trace menus are turned off so no controller actions can run;
				// reset turns the CASE menu on again when data arrives.
				contextMenu.Enabled = false;
				caseContextMenu.Enabled = false;
				return;
			}
			// A right click leaves the stored position and strip unchanged, so the values last
			// passed to the controller stay in place while a context menu opens.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				return;
			}
			// Clicks in the left margin or the right info column are ignored, which keeps the
			// fraction computed below strictly between 0 and 1.
			if (e.X <= this.leftVWidth || e.X >= this.pictureBoxGraph.Width - this.rightInfoWidth)
			{
				return;
			}
			int cy = e.Y;
			// Hit-test pitch is strip height plus gap, 94 for the default 4 strips. A click at y
			// 150 falls in (94, 188) and selects strip 1. A y exactly on a multiple of the pitch
			// matches no strip and keeps the previous index.
			int rw = (this.pictureBoxGraph.Height - waveGapWidth * (waveCount - 1)) / waveCount + waveGapWidth;

			for (int i = 0; i < waveCount; i++)
			{
				if (cy > i * rw && cy < (i + 1) * rw)
				{
					curActiveWaveSeq = i;
					break;
				}
			}

			// Converts the x position to a fraction of the plot width; with width 600, x 265 gives
			// (265 - 50) / 430 = 0.5.
			float px = e.X - leftVWidth;
			px /= (this.pictureBoxGraph.Width - this.leftVWidth - this.rightInfoWidth);
			// The controller receives the position, strip and view before the repaint, so the next
			// paint draws with the new selection.
			this.controller.refreshMouseInfo(px);
			this.controller.curActiveChnSeq = curActiveWaveSeq;
			this.controller.curWaveViewType = waveType;
			mouseXPosPercent = px;
			pictureBoxGraph.Refresh();
		}

		/// <summary>
		/// Left and Down pass true, Right and Up pass false to the controller; Rotate Up passes
		/// true, Rotate Down false. Each command repaints the graph right away.
		/// </summary>
		private void menuRIMoveLeft_Click(object sender, System.EventArgs e)
		{
			this.controller.moveLeftRight(true);
			pictureBoxGraph.Refresh();
		}

		private void menuRIMoveRight_Click(object sender, System.EventArgs e)
		{
			this.controller.moveLeftRight(false);
			pictureBoxGraph.Refresh();
		}

		private void menuRIMoveUp_Click(object sender, System.EventArgs e)
		{
			this.controller.moveUpDown(false);
			pictureBoxGraph.Refresh();
		}

		private void menuRIMoveDown_Click(object sender, System.EventArgs e)
		{
			this.controller.moveUpDown(true);
			pictureBoxGraph.Refresh();
		}

		private void menuRIRotateUp_Click(object sender, System.EventArgs e)
		{
			this.controller.rotate(true);
			pictureBoxGraph.Refresh();
		}

		private void menuRIRotateDown_Click(object sender, System.EventArgs e)
		{
			this.controller.rotate(false);
			pictureBoxGraph.Refresh();
		}

		private void menuRIRecoveryPoint_Click(object sender, System.EventArgs e)
		{
			this.controller.recovery(false);
			pictureBoxGraph.Refresh();
		}

		private void jumpPointToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The controller reports whether the point could be set: on success the graph
			// repaints, and on failure a localized warning is shown and nothing is redrawn.
			if (this.controller.dWave.setJumpPoint())
			{
				pictureBoxGraph.Refresh();
			}
			else
			{
                MessageBox.Show(res.GetString("str_jumpPosInfo"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void peakPointToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.controller.dWave.setPeakPoint())
			{
				pictureBoxGraph.Refresh();
			}
			else
			{
				MessageBox.Show(res.GetString("str_peakPosInfo"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void reflectPointToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.controller.dWave.setReflectPoint())
			{
				// Unlike the jump and peak points, a successful reflect point is also announced to
				// subscribers, with SET_REFLECT_POINT and a value of 0, before the repaint.
				OnWaveClickEvent(new WaveClickEventArgs(EWaveClickType.SET_REFLECT_POINT, 0));
				pictureBoxGraph.Refresh();
			}
			else
			{
                MessageBox.Show(res.GetString("str_reflectPosInfo"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container owns both context menus, so disposing it releases them along
			// with this control.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuRIRecoveryPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuRIMoveLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRIMoveRight = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRIMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRIMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuRIRotateUp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRIRotateDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
			this.pictureBoxBottom = new System.Windows.Forms.PictureBox();
			this.caseContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.jumpPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.peakPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reflectPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBottom)).BeginInit();
			this.caseContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuRIRecoveryPoint
			// 
			this.menuRIRecoveryPoint.Name = "menuRIRecoveryPoint";
			this.menuRIRecoveryPoint.Size = new System.Drawing.Size(151, 22);
			this.menuRIRecoveryPoint.Text = "Recovery";
			this.menuRIRecoveryPoint.Click += new System.EventHandler(this.menuRIRecoveryPoint_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRIMoveLeft,
            this.menuRIMoveRight,
            this.menuRIMoveUp,
            this.menuRIMoveDown,
            this.toolStripSeparator2,
            this.menuRIRotateUp,
            this.menuRIRotateDown,
            this.toolStripSeparator3,
            this.menuRIRecoveryPoint});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(152, 170);
			// 
			// menuRIMoveLeft
			// 
			this.menuRIMoveLeft.Name = "menuRIMoveLeft";
			this.menuRIMoveLeft.Size = new System.Drawing.Size(151, 22);
			this.menuRIMoveLeft.Text = "Move Left";
			this.menuRIMoveLeft.Click += new System.EventHandler(this.menuRIMoveLeft_Click);
			// 
			// menuRIMoveRight
			// 
			this.menuRIMoveRight.Name = "menuRIMoveRight";
			this.menuRIMoveRight.Size = new System.Drawing.Size(151, 22);
			this.menuRIMoveRight.Text = "Move Right";
			this.menuRIMoveRight.Click += new System.EventHandler(this.menuRIMoveRight_Click);
			// 
			// menuRIMoveUp
			// 
			this.menuRIMoveUp.Name = "menuRIMoveUp";
			this.menuRIMoveUp.Size = new System.Drawing.Size(151, 22);
			this.menuRIMoveUp.Text = "Move Up";
			this.menuRIMoveUp.Click += new System.EventHandler(this.menuRIMoveUp_Click);
			// 
			// menuRIMoveDown
			// 
			this.menuRIMoveDown.Name = "menuRIMoveDown";
			this.menuRIMoveDown.Size = new System.Drawing.Size(151, 22);
			this.menuRIMoveDown.Text = "Move Down";
			this.menuRIMoveDown.Click += new System.EventHandler(this.menuRIMoveDown_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(148, 6);
			// 
			// menuRIRotateUp
			// 
			this.menuRIRotateUp.Name = "menuRIRotateUp";
			this.menuRIRotateUp.Size = new System.Drawing.Size(151, 22);
			this.menuRIRotateUp.Text = "Rotate Up";
			this.menuRIRotateUp.Click += new System.EventHandler(this.menuRIRotateUp_Click);
			// 
			// menuRIRotateDown
			// 
			this.menuRIRotateDown.Name = "menuRIRotateDown";
			this.menuRIRotateDown.Size = new System.Drawing.Size(151, 22);
			this.menuRIRotateDown.Text = "Rotate Down";
			this.menuRIRotateDown.Click += new System.EventHandler(this.menuRIRotateDown_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(148, 6);
			// 
			// pictureBoxGraph
			// 
			this.pictureBoxGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxGraph.BackColor = System.Drawing.Color.Gainsboro;
			this.pictureBoxGraph.ContextMenuStrip = this.contextMenu;
			this.pictureBoxGraph.ErrorImage = null;
			this.pictureBoxGraph.InitialImage = null;
			this.pictureBoxGraph.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxGraph.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxGraph.Name = "pictureBoxGraph";
			this.pictureBoxGraph.Size = new System.Drawing.Size(600, 370);
			this.pictureBoxGraph.TabIndex = 22;
			this.pictureBoxGraph.TabStop = false;
			this.pictureBoxGraph.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseClick);
			this.pictureBoxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraph_Paint);
			this.pictureBoxGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseDown);
			// 
			// pictureBoxBottom
			// 
			this.pictureBoxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxBottom.BackColor = System.Drawing.Color.White;
			this.pictureBoxBottom.ErrorImage = null;
			this.pictureBoxBottom.InitialImage = null;
			this.pictureBoxBottom.Location = new System.Drawing.Point(0, 370);
			this.pictureBoxBottom.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxBottom.MinimumSize = new System.Drawing.Size(0, 30);
			this.pictureBoxBottom.Name = "pictureBoxBottom";
			this.pictureBoxBottom.Size = new System.Drawing.Size(600, 30);
			this.pictureBoxBottom.TabIndex = 20;
			this.pictureBoxBottom.TabStop = false;
			this.pictureBoxBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBottom_Paint);
			// 
			// caseContextMenu
			// 
			this.caseContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jumpPointToolStripMenuItem,
            this.peakPointToolStripMenuItem,
            this.reflectPointToolStripMenuItem,
            this.undoToolStripMenuItem});
			this.caseContextMenu.Name = "caseContextMenu";
			this.caseContextMenu.Size = new System.Drawing.Size(153, 114);
			// 
			// jumpPointToolStripMenuItem
			// 
			this.jumpPointToolStripMenuItem.Name = "jumpPointToolStripMenuItem";
			this.jumpPointToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.jumpPointToolStripMenuItem.Text = "Jump Point";
			this.jumpPointToolStripMenuItem.Click += new System.EventHandler(this.jumpPointToolStripMenuItem_Click);
			// 
			// peakPointToolStripMenuItem
			// 
			this.peakPointToolStripMenuItem.Name = "peakPointToolStripMenuItem";
			this.peakPointToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.peakPointToolStripMenuItem.Text = "Peak Point";
			this.peakPointToolStripMenuItem.Click += new System.EventHandler(this.peakPointToolStripMenuItem_Click);
			// 
			// reflectPointToolStripMenuItem
			// 
			this.reflectPointToolStripMenuItem.Name = "reflectPointToolStripMenuItem";
			this.reflectPointToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.reflectPointToolStripMenuItem.Text = "Reflect Point";
			this.reflectPointToolStripMenuItem.Click += new System.EventHandler(this.reflectPointToolStripMenuItem_Click);
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.undoToolStripMenuItem.Text = "Undo";
			this.undoToolStripMenuItem.Visible = false;
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// pdtInitialWave
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBoxGraph);
			this.Controls.Add(this.pictureBoxBottom);
			this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "pdtInitialWave";
			this.Size = new System.Drawing.Size(600, 400);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBottom)).EndInit();
			this.caseContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
