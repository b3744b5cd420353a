/*
 * Turns a pile test record's channel samples into two display curves and draws them with GDI+,
 * together with pile markers, a side readout and a summary table. setChannelData stores the
 * velocity and force channel contexts and fills slot 2 of each context, either by averaging slots
 * 0 and 1 or by copying one of them. It then derives eData1 and eData2 according to the wave type
 * and runs autoJudge to place the jump, top and bottom sample indices. drawChannel draws from
 * eData1, eData2 and these indices, and builds the info lines through getMousePosInfo right before
 * drawInfo reads them. The three set*Point methods move the markers from the velocity context's
 * mouse position, and setReflectPoint writes a new avgVelocity back into the shared file info,
 * which later autoJudge calls read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace JalviRix
{
	/// <summary>
	/// CPile Dynamic Test在不同分析检测手段下的某条实测曲线。
	/// </summary>
	public class CDWave
	{
		/// <summary>
		/// Selects the processing mode. In CASE mode, calComplexData and calSingleData keep a slot
		/// 2 that already holds data, and drawChannel adds the pile markers.
		/// </summary>
		private EWaveControlType waveControlType=EWaveControlType.ORIGINAL;
		private bool showWaveInfo=true;//true auto draw wave info
		/// <summary>
		/// Sample indices of the jump, top and bottom markers. A value of 0 means not yet placed,
		/// so autoJudge fills it from the velocity data.
		/// </summary>
		private int pileJumpPointSeq=0;
		private int pileTopPointSeq=0;
		private int pileBtmPointSeq=0;
		/// <summary>
		/// Expected sample count between top and bottom. autoJudge compares it with a fresh
		/// estimate and shifts the bottom marker by the difference.
		/// </summary>
		private int pileLenSeqRange;
		/// <summary>
		/// The two curves that are drawn. Each of the four derive methods refills them to sampleLen
		/// entries.
		/// </summary>
		private List<float> eData1=new List<float>();
		private List<float> eData2=new List<float>();
		/// <summary>
		/// Readout lines rebuilt by getMousePosInfo on every drawChannel call and consumed in order
		/// by drawInfo.
		/// </summary>
		private List<string> info=new List<string>();

		private bool needAnalyse;
		private CPDTData pdtData;
		private CPDTAlogrithm alogrithm=new CPDTAlogrithm();
		/// <summary>
		/// Copied from the file info in the constructor, so later changes to those file info fields
		/// are not seen here.
		/// </summary>
		private int sampleLen;
		private float interval;

		/// <summary>
		/// Channel contexts indexed 0, 1 and 2. Slot 2 holds the combined or selected samples that
		/// every derive method reads.
		/// </summary>
		private CWaveContext[] fContext;
		private CWaveContext[] vContext;
		/// <summary>
		/// Per-curve horizontal sample shift and vertical offset percent, taken from slot 2 of the
		/// force context (1) and the velocity context (2). drawWave29 uses them to place the
		/// curves.
		/// </summary>
		private int moveLR1;
		private int moveUD1;
		private int moveLR2;
		private int moveUD2;

		/// <summary>
		/// Left margin in pixels for the vertical axis labels. rightInfoWidth is the readout strip
		/// and is set to 0 when showWaveInfo is off.
		/// </summary>
		private int leftVwidth=50;
		private int rightInfoWidth=120;
		/// <summary>
		/// Power-of-two horizontal zoom: each sample takes w*2^waveExpand/sampleLen pixels.
		/// </summary>
		private int waveExpand=0;
		/// <summary>
		/// Index of the context slot used as the source. A value of 2 means average slots 0 and 1;
		/// any other value copies that slot into slot 2.
		/// </summary>
		private int vChn=2;
		private int fChn=2;

		private Color wave1Color=Color.Blue;
		private Color wave2Color=Color.DarkOrange;

		private string unitStr1="kN";
		private string unitStr2="kN";
		private string typeStr1="F";
		private string typeStr2="ZV";

		private EWaveType waveType = EWaveType.FZV;
		private CPDTController controller;

		public EWaveControlType m_waveControlType
		{
			get { return waveControlType; }
			set
			{
				waveControlType=value;
				if(waveControlType==EWaveControlType.CASE)
					needAnalyse = true;
				else 
					needAnalyse = false;
			}
		}
		public bool m_showWaveInfo
		{
			get { return showWaveInfo; }
			set
			{
				showWaveInfo=value;
				if(!showWaveInfo)
					rightInfoWidth = 0;
				else
					rightInfoWidth = 120;
			}
		}
		public int m_pileJumpPointSeq
		{
			get { return pileJumpPointSeq; }
			set
			{
				pileJumpPointSeq = value;
			}
		}
		public int m_pileTopPointSeq
		{
			get { return pileTopPointSeq; }
			set
			{
				pileTopPointSeq=value;
			}
		}
		public int m_pileBtmPointSeq
		{
			get { return pileBtmPointSeq; }
			set
			{
				pileBtmPointSeq=value;
				// Recording the span here makes the next autoJudge keep this manual bottom
				// position as its baseline.
				pileLenSeqRange=pileBtmPointSeq-pileTopPointSeq;
			}
		}
		public List<float> m_eData1
		{
			get { return this.eData1; }
		}
		public List<float> m_eData2
		{
			get { return this.eData2; }
		}
		public EWaveType m_curWavType
		{
			get { return waveType; }
		}

		#region 曲线数据-------------------------------------------------------------
		/// <summary>
		/// Takes sampleLen and interval from the file info once. The channel contexts arrive later
		/// through setChannelData, which must run before any draw method.
		/// </summary>
		public CDWave(CPDTData pdt,CPDTController ctrl)
		{
			pdtData=pdt;
			controller = ctrl;
			sampleLen=pdt.fileInfo.sampleLen;
			interval=pdt.fileInfo.interval;
			waveType = EWaveType.FZV;
		}
		/// <summary>
		/// Each wave type sets its labels and units and rebuilds eData1 and eData2, except RSK,
		/// which sets labels only and leaves both curves as they were. autoJudge runs afterwards
		/// for every type, so markers still at 0 are placed from vContext[2].
		/// </summary>
		public void setChannelData(EWaveType wType,CWaveContext[] vctx,int vc,CWaveContext[] fctx,int fc)
		{
			this.waveType=wType;
			vContext=vctx;
			vChn=vc;
			fContext=fctx;
			fChn=fc;
			switch(this.waveType)
			{
				case EWaveType.FZV://F-ZV	
				// SUMMARY shares the FZV labels and curves.
				case EWaveType.SUMMARY:
					typeStr1="F";
					typeStr2="ZV";
					unitStr1="kN";
					unitStr2="kN";
					getFZVData();
					break;
				case EWaveType.WDWU://WD-WU
					typeStr1="WD";
					typeStr2="WU";
					unitStr1="kN";
					unitStr2="kN";
					getWDWUData();
					break;
				case EWaveType.RSK:
					typeStr1="RSK";
					typeStr2="";
					unitStr1="kN";
					unitStr2="kN";
					break;
				case EWaveType.TSCS://TS-CS
					typeStr1 = "CS";
					typeStr2 = "TS";
					unitStr1 = "MPa";
					unitStr2 = "MPa";
					// getTSCSData reads the current pile top and bottom markers, which autoJudge
					// only sets after this switch.
					getTSCSData();
					break;
				case EWaveType.DEN://DEN
					typeStr1="D";
					typeStr2="EN";
					unitStr1="mm";
					unitStr2="kJ";
					getDEnData();
					break;
			}
			autoJudge();
		}
		#endregion

		#region 数据输出-------------------------------------------------------------
		/// <summary>
		/// eData1 is the force slot 2 and eData2 is the velocity slot 2 times A. Each is shifted by
		/// its moveLRCounter, multiplied by waveMultiple and waveReverse, and offset by
		/// moveUDCounter percent of its largest absolute value.
		/// </summary>
		private void getFZVData()
		{
			float val1,val2;
			this.eData1.Clear();
			this.eData2.Clear();
			this.moveLR1 = fContext[2].moveLRCounter;
			moveUD1 = fContext[2].moveUDCounter;
			if(this.fChn==2)//complex mode calute context[2]
				calComplexData(fContext);
			else calSingleData(fContext,this.fChn);

			moveLR2=vContext[2].moveLRCounter;
			moveUD2 = vContext[2].moveUDCounter;
			waveExpand = vContext[2].waveExpand;
			if(this.vChn==2)//complex mode calute context[2]
				calComplexData(vContext);
			else calSingleData(vContext,this.vChn);

			// A is the product of pDensity, tVelocity and tArea. Multiplying the velocity curve by
			// it puts eData2 in the same kN units as eData1.
			float A = pdtData.fileInfo.pDensity*pdtData.fileInfo.tVelocity*pdtData.fileInfo.tArea;

			int i;
			float f1Line=alogrithm.getMaxAbsVal(fContext[2].data,out i);
			float f2Line=alogrithm.getMaxAbsVal(vContext[2].data,out i);
			// Vertical offset as a percent of the peak: a peak of 50 with moveUDCounter 20 gives
			// 50*20/100 = 10, added to every sample.
			f1Line*=fContext[2].moveUDCounter/100.0f;
			f2Line*=vContext[2].moveUDCounter/100.0f;
			for(i=0;i<sampleLen;i++)
			{
				// Shifts right by moveLR1 samples. With moveLR1 = 3, output 3 reads input 0 and
				// outputs 0 to 2 hold only the offset; a negative shift pulls later samples
				// forward and pads the end.
				if((i-this.moveLR1>=0)&&(i-this.moveLR1<sampleLen))
				{
					val1=fContext[2].data[i-moveLR1]*fContext[2].waveMultiple*fContext[2].waveReverse+f1Line;
				}
				else val1=0+f1Line;
				this.eData1.Add(val1);

				if((i-moveLR2>=0)&&(i-moveLR2<sampleLen))
				{
					val2=vContext[2].data[i-moveLR2]*vContext[2].waveMultiple*vContext[2].waveReverse+f2Line;
				}
				else val2=0+f2Line;
				this.eData2.Add(val2*A);
			}
		}
		/// <summary>
		/// Builds eData1 = (F + A·V)/2 and eData2 = (F − A·V)/2 sample by sample, where F and V are
		/// the shifted, scaled and offset slot 2 values of the force and velocity contexts.
		/// Example: F = 100 and A·V = 60 give 80 and 20.
		/// </summary>
		private void getWDWUData()
		{
			this.eData1.Clear();
			this.eData2.Clear();
			float A=pdtData.fileInfo.pDensity*pdtData.fileInfo.tVelocity*pdtData.fileInfo.tArea;

			if(this.fChn==2)//complex mode calute context[2]
				calComplexData(fContext);
			else calSingleData(fContext,this.fChn);
			if(this.vChn==2)//complex mode calute context[2]
				calComplexData(vContext);
			else calSingleData(vContext,this.vChn);

			int i;
			float F0=0;
			float V0=0;
			float f1Line=0,f2Line=0;
			this.moveLR1=fContext[2].moveLRCounter;
			moveUD1=fContext[2].moveUDCounter;
			f1Line=alogrithm.getMaxAbsVal(fContext[2].data,out i);
			f1Line*=moveUD1/100.0f;

			this.moveLR2=vContext[2].moveLRCounter;
			moveUD2=vContext[2].moveUDCounter;
			f2Line=alogrithm.getMaxAbsVal(vContext[2].data,out i);
			f2Line*=moveUD2/100.0f;
			for(i=0;i<sampleLen;i++)
			{
				if((i-moveLR1>=0)&&(i-moveLR1<sampleLen))
				{
					F0=fContext[2].data[i-moveLR1]*fContext[2].waveMultiple*fContext[2].waveReverse+
						f1Line;
				}
				else F0=0+f1Line;
				if((i-this.moveLR2>=0)&&(i-this.moveLR2<sampleLen))
				{
					V0=vContext[2].data[i-moveLR2]*vContext[2].waveMultiple*vContext[2].waveReverse+
						f2Line;
				}
				else V0=0+f2Line;
				eData1.Add((F0+A*V0)/2.0f);
				eData2.Add((F0-A*V0)/2.0f);
			}
			// With the shift and offset fields zeroed, drawWave29 draws these curves without any
			// extra shift or offset. getTSCSData also leaves them at zero because it calls this
			// method last.
			moveLR1=moveLR2=moveUD1=moveUD2=0;
			this.waveExpand=this.vContext[2].waveExpand;
		}
		/// <summary>
		/// eData1 accumulates velocity times interval, starting from 0 at index 0. eData2
		/// accumulates the product of the two-sample mean force and the two-sample mean velocity
		/// times interval/1000, a trapezoid sum. Both lists end with sampleLen entries.
		/// </summary>
		private void getDEnData()
		{
			float des1=0,des2=0;
			float v,F0=0;
			this.eData1.Clear();
			this.eData2.Clear();
			this.moveLR1=fContext[2].moveLRCounter;
			moveUD1=fContext[2].moveUDCounter;
			if(this.fChn==2)//complex mode calute context[2]
				calComplexData(fContext);
			else calSingleData(fContext,this.fChn);

			this.moveLR2=vContext[2].moveLRCounter;
			moveUD2=vContext[2].moveUDCounter;
			this.waveExpand=this.vContext[2].waveExpand;
			if(this.vChn==2)//complex mode calute context[2]
				calComplexData(vContext);
			else calSingleData(vContext,this.vChn);

			eData1.Add(0);eData2.Add(0);
			
			int i;
			float f1Line=alogrithm.getMaxAbsVal(fContext[2].data,out i);
			float f2Line=alogrithm.getMaxAbsVal(vContext[2].data,out i);
			f1Line*=fContext[2].moveUDCounter/100.0f;
			f2Line*=vContext[2].moveUDCounter/100.0f;
			for(i=1;i<sampleLen;i++)
			{
				if((i-this.moveLR2>=0)&&(i-moveLR2<sampleLen))
				{
					v = vContext[2].data[i-moveLR2]*vContext[2].waveMultiple*vContext[2].waveReverse+
						f2Line;
				}
				else v=0+f2Line;
				// Rectangle step: v = 2, interval = 0.1 and a previous value of 1 give 1.2.
				des1=v*this.interval+eData1[i-1];
				eData1.Add(des1);

				if((i-1-moveLR2>=0)&&(i-1-moveLR2<sampleLen))
				{
					v+=(vContext[2].data[i-1-moveLR2]*vContext[2].waveMultiple*
						vContext[2].waveReverse+f2Line);
				}
				else v+=(0+f2Line);
				// v now holds the sum of samples i and i−1, so v/2 is their mean. The extra /1000
				// scales only the energy sum.
				des1 = v/2.0f*this.interval/1000.0f;

				if((i-1-this.moveLR1>=0)&&(i-1-moveLR1<sampleLen))
				{
					F0 = fContext[2].data[i-1-moveLR1]*fContext[2].waveMultiple*fContext[2].waveReverse+f1Line;

				}
				else F0=0+f1Line;

				if((i-this.moveLR1>=0)&&(i-moveLR1<sampleLen))
				{
					F0+=fContext[2].data[i-moveLR1]*fContext[2].waveMultiple*fContext[2].waveReverse+f1Line;

				}
				else F0+=0+f1Line;
				// Mean of force samples i−1 and i: 40 and 60 give 50, which times des1 is added to
				// the previous energy value.
				F0/=2;
		
				des2=F0*des1+eData2[i-1];
				eData2.Add(des2);
			}
		}
		/// <summary>
		/// Runs getFZVData and getWDWUData in turn and keeps only the span from pileTopPointSeq to
		/// pileBtmPointSeq inclusive, divided by tArea and by 1000; entries outside the span are 0.
		/// pileBtmPointSeq must be below sampleLen, since both loops index eData1 and eData2 up to
		/// it.
		/// </summary>
		private void getTSCSData()
		{
			float[] tsList=new float[sampleLen];
			float[] csList=new float[sampleLen];
			int i;
			float A=pdtData.fileInfo.tArea;
			for(i=0;i<sampleLen;i++)
			{
				csList[i]=0.0f;tsList[i]=0;
			}
			getFZVData();
			for(i=pileTopPointSeq;i<pileBtmPointSeq+1;i++)
			{
				// Taken from the force curve of getFZVData before getWDWUData overwrites eData1.
				tsList[i]=eData1[i]/A/1000.0f;
			}
			getWDWUData();
			for(i=pileTopPointSeq;i<pileBtmPointSeq+1;i++)
			{
				// Mirrors the index within the span: at i = top it reads eData1[btm] and at i =
				// btm it reads eData1[top], while eData2[btm] is the same for every i. With top
				// 100 and btm 300, i = 150 reads eData1[250].
				csList[i]=-(eData2[pileBtmPointSeq]+eData1[pileTopPointSeq+pileBtmPointSeq-i])/A/1000.0f;
			}
			
			// eData1 receives the tsList values and eData2 the csList values, both sampleLen long.
			for(i=0;i<sampleLen;i++)
			{
				eData1[i]=tsList[i];
				eData2[i]=csList[i];
			}
		}

		/// <summary>
		/// Rebuilds slot 2 as the mean of slots 0 and 1. Each source is shifted by its own
		/// moveLRCounter, scaled by waveMultiple and waveReverse, and offset by its moveUDCounter
		/// percent of its peak; the result goes into both data and srcData.
		/// </summary>
		private void calComplexData(CWaveContext[] context)
		{
			float val1=0,val2=0,v3=0;
			int i;
			int move1LR=context[0].moveLRCounter;
			int move2LR=context[1].moveLRCounter;
			float line1=0,line2=0;
			line1=alogrithm.getMaxAbsVal(context[0].data,out i);
			line1=context[0].moveUDCounter*line1/100.0f;
			line2=alogrithm.getMaxAbsVal(context[1].data,out i);
			line2=context[1].moveUDCounter*line2/100.0f;

			// In CASE mode an already filled slot 2 is kept as it is, so the shifts and offsets
			// here only take effect when slot 2 is empty or in another mode.
			if(waveControlType==EWaveControlType.CASE)
			if(context[2].data.Count>0) return;
			context[2].data.Clear();
			context[2].srcData.Clear();
			for(i=0;i<this.sampleLen;i++)
			{
				if((i-move1LR>=0)&&(i-move1LR<sampleLen))
				{
					val1=context[0].data[i-move1LR]*context[0].waveMultiple*context[0].waveReverse;
				}
				else val1=0;
				if((i-move2LR>=0)&&(i-move2LR<sampleLen))
				{
					val2=context[1].data[i-move2LR]*context[1].waveMultiple*context[1].waveReverse;
				}
				else val2=0;
				// Example: shifted values 10 and 30 with offsets 2 and 4 give (10 + 2 + 30 + 4)/2
				// = 23.
				v3=(val1+line1+val2+line2)/2.0f;
				context[2].data.Add(v3);
				context[2].srcData.Add(v3);
			}
		}
		/// <summary>
		/// Copies slot chn into slot 2 with its shift, scale and offset applied. Samples shifted in
		/// from outside the range hold only the offset. Callers pass chn only when it is not 2.
		/// </summary>
		private void calSingleData(CWaveContext[] context,int chn)
		{
			float val=0;
			int i;
			int moveLR=context[chn].moveLRCounter;
			float line=alogrithm.getMaxAbsVal(context[chn].data,out i);
			line=line*context[chn].moveUDCounter/100.0f;

			if(waveControlType==EWaveControlType.CASE)
				if(context[2].data.Count>0) return;
			context[2].data.Clear();
			context[2].srcData.Clear();
			for(i=0;i<this.sampleLen;i++)
			{
				if((i-moveLR>=0)&&(i-moveLR<sampleLen))
				{
					val=context[chn].data[i-moveLR]*context[chn].waveMultiple*context[chn].waveReverse+line;
				}
				else val=line;
				context[2].data.Add(val);
				context[2].srcData.Add(val);
			}
		}
		#endregion
		#region 曲线绘制----------------------------------------------------------
		/// <summary>
		/// The wave area leaves rightInfoWidth pixels free on the right. getMousePosInfo must run
		/// before drawInfo, because drawInfo reads the info lines it fills, starting with info[0].
		/// </summary>
		public void	drawChannel(Graphics grap,Rectangle rect)
		{
			Rectangle r=new Rectangle(rect.X,rect.Y,rect.Width-rightInfoWidth,rect.Height);
			drawWave(grap,r);
			if(this.waveControlType==EWaveControlType.CASE)
				drawPile(grap,r);
			getMousePosInfo(rect.Width-rightInfoWidth-leftVwidth);
			r.Width=rightInfoWidth;
			r.X=rect.Width-rightInfoWidth;
			drawInfo(grap,r);
		}
		/// <summary>
		/// Draws both curves like drawWave, but with a separate vertical scale per curve that
		/// includes the waveMultiple of slot 2. It shifts each curve by its moveLR field in pixels
		/// and by an offset from its moveUD percent, and draws flat lines before and after the
		/// shifted trace.
		/// </summary>
		public void drawWave29(Graphics grap,Rectangle rect)
		{
			float x0=rect.X+leftVwidth,y0=rect.Y,xw,yf,yw;
			xw=rect.X+leftVwidth;yw=rect.Y;
			Color bkColor=Color.FromArgb(255,255,255);
			Color textColor=Color.FromArgb(0,0,0);
			int fs=10;
			Color uiColor=Color.FromArgb(22,65,139);
			SolidBrush sb=new SolidBrush(bkColor);
			Pen pen=new Pen(textColor);
			Font fontn=new Font("宋体",fs);
			grap.FillRectangle(sb,rect);
			grap.DrawLine(pen,x0-1,y0,x0-1,y0+rect.Height);
			sb.Color=uiColor;
			StringFormat sft=new StringFormat();
			sft.LineAlignment=StringAlignment.Center;
			sft.Alignment=StringAlignment.Center;
			RectangleF str=new RectangleF(rect.X,rect.Y+5,leftVwidth,2*fs);
			grap.DrawString(this.unitStr1,fontn,sb,str,sft);


			y0=(rect.Bottom+rect.Top)/2;
			grap.DrawLine(pen,rect.Left+leftVwidth,y0,rect.Right,y0);

			float w=rect.Width-leftVwidth;
			float h=rect.Height/2;
			// Time units per pixel: sampleLen 1000, interval 0.1, w 500 and waveExpand 1 give
			// 1000*0.1/500/2 = 0.1, so each sample advances interval/horizontalStep = 1 pixel.
			float horizontalStep=sampleLen*interval/w/(1<<waveExpand);
			int pos;
			float max1,min1;
			float max=alogrithm.getMaxAbsVal(eData1,out pos);
			float maxF=max*this.moveUD1/100.0f;
			float maxVZ=max*this.moveUD2/100.0f;
			max1=alogrithm.getMaxVal(this.eData1,out pos)*fContext[2].waveMultiple;
			min1=alogrithm.getMinVal(this.eData1,out pos)*fContext[2].waveMultiple;
			if(Math.Abs(max1+maxF)>Math.Abs(min1+maxF))
				max=Math.Abs(max1+maxF);
			else max=Math.Abs(min1+maxF);
			float max2=max;
			max1=alogrithm.getMaxVal(this.eData2,out pos)*vContext[2].waveMultiple;
			min1=alogrithm.getMinVal(this.eData2,out pos)*vContext[2].waveMultiple;
			if(Math.Abs(max1+maxVZ)>Math.Abs(min1+maxVZ))
				max=Math.Abs(max1+maxVZ);
			else max=Math.Abs(min1+maxVZ);
			// The larger of the two curve extents sets a common limit, so neither curve goes past
			// 90% of half the height.
			if(max<max2) max=max2;

			float hm1=h*0.9f/max*fContext[2].waveMultiple;
			float hm2=h*0.9f/max*vContext[2].waveMultiple;

			pen.Color=wave1Color;
			float mv=maxF*hm1;
			// A shift of moveLR1 samples moves the start right by moveLR1 pixel steps. When that
			// leaves a gap, a flat line on the axis and a vertical jump to the first value are
			// drawn.
			x0=xw=this.moveLR1*interval/horizontalStep+leftVwidth+rect.X;
			yf=y0-this.eData1[0]*hm1-mv;
			if(yf<y0-h)yf=y0-h;
			else if(yf>y0+h)yf=y0+h;
			if(x0>leftVwidth+rect.X)
			{
				grap.DrawLine(pen,leftVwidth,y0,x0,y0);
				grap.DrawLine(pen,x0,y0,x0,yf);
			}
			for(pos=1;pos<this.sampleLen;pos++)
			{
				xw += interval/horizontalStep;
				yw = y0 - this.eData1[pos]*hm1-mv;
				if(yw<y0-h)yw=y0-h;
				else if(yw>y0+h)yw=y0+h;
				if(xw>rect.Right)break;
				if(x0>leftVwidth+rect.X)
					grap.DrawLine(pen,x0,yf,xw,yw);
				x0=xw;
				yf=yw;
				if(x0>rect.Right)break;
			}
			// If the trace ends before the right edge, it drops back to the axis and runs flat
			// from there.
			if(xw<w+rect.X)
			{
				grap.DrawLine(pen,xw,yw,xw,y0);
				grap.DrawLine(pen,xw,y0,w,y0);
			}
			
			pen.Color=wave2Color;
			mv=maxVZ*hm2;
			x0=xw=this.moveLR2*interval/horizontalStep+leftVwidth+rect.X;
			yf=y0-this.eData2[0]*hm2-mv;
			if(yf<y0-h)yf=y0-h;
			else if(yf>y0+h)yf=y0+h;
			if(x0>leftVwidth+rect.X)
			{
				grap.DrawLine(pen,leftVwidth,y0,x0,y0);
				grap.DrawLine(pen,x0,y0,x0,yf);
			}
			for(pos=1;pos<this.sampleLen;pos++)
			{
				xw += interval/horizontalStep;
				yw = y0 - this.eData2[pos]*hm2-mv;
				if(yw<y0-h)yw=y0-h;
				else if(yw>y0+h)yw=y0+h;
				if(xw>rect.Right)break;
				if(x0>leftVwidth+rect.X)
					grap.DrawLine(pen,x0,yf,xw,yw);
				x0=xw;
				yf=yw;
				if(x0>rect.Right)break;
			}
			if(xw<w+rect.X)
			{
				grap.DrawLine(pen,xw,yw,xw,y0);
				grap.DrawLine(pen,xw,y0,w,y0);
			}


			// Legend at the top right: a 50 pixel line in each curve color followed by its label.
			// The second entry is skipped when typeStr2 is empty, as for RSK.
			pen.Color=wave1Color;sb.Color=wave1Color;
			x0=rect.Right-150;
			y0=rect.Y+20;

			grap.DrawLine(pen,x0,y0,x0+50,y0);
			str.X=x0+50;
			str.Y=y0-5;
			str.Width=50;
			str.Height=12;
			sft.Alignment=StringAlignment.Near;
			grap.DrawString(typeStr1,fontn,sb,str,sft);//F

			if(typeStr2.Length>0)
			{
				pen.Color=wave2Color;sb.Color=wave2Color;
				y0+=20;
				grap.DrawLine(pen,x0,y0,x0+50,y0);
				str.Y+=20;
				grap.DrawString(typeStr2,fontn,sb,str,sft);
			}
			sb.Dispose();sft.Dispose();fontn.Dispose();pen.Dispose();
		}
		/// <summary>
		/// Draws both curves with one shared scale st = 0.9h/max, where max is the larger peak
		/// absolute value of eData1 and eData2, so the largest sample reaches 90% of half the
		/// height; points are clamped to the plot band. Without the info strip it also draws value
		/// ticks, a time axis and a 2L/C axis.
		/// </summary>
		public void	drawWave(Graphics grap,Rectangle rect)
		{
			float x0=rect.X+leftVwidth,x,y0=rect.Y,y=rect.Y,xf,xw,yw;
			Color bkColor=Color.FromArgb(255,255,255);
			Color textColor=Color.FromArgb(0,0,0);
			int fs=10;
			Color uiColor=Color.FromArgb(22,65,139);
			SolidBrush sb=new SolidBrush(bkColor);
			Pen pen=new Pen(textColor);
			Font fontn=new Font("宋体",fs);
			StringFormat sft=new StringFormat();
			grap.FillRectangle(sb,rect);

			float w=rect.Width-leftVwidth;
			float h=rect.Height/2;
			float horizontalStep=sampleLen*interval/w/(1<<waveExpand);
			int pos;
			float max2=alogrithm.getMaxAbsVal(eData1,out pos);
			float max=alogrithm.getMaxAbsVal(eData2,out pos);
			if(max<max2)max=max2;
			float st=h*0.9f/max;
			y0 = (rect.Bottom + rect.Top) / 2;
			// Tick length is 6 pixels when the info strip is hidden; otherwise it is 0 and no
			// ticks are drawn.
			int len=showWaveInfo?0:6;
			grap.DrawLine(pen,x0-1,rect.Y,x0-1,rect.Y+rect.Height);
			sb.Color=uiColor;
			sft.LineAlignment=StringAlignment.Center;
			sft.Alignment=StringAlignment.Center;
			RectangleF str=new RectangleF(rect.X,rect.Y+5,leftVwidth,4*fs);
			if(!showWaveInfo)
			{
				grap.DrawLine(pen,x0-len,y0-max*st,x0-1,y0-max*st);
				// Ticks at quarters of max above and below the center line, labeled with max and
				// the first unit.
				for(int i=0;i<4;i++)
					grap.DrawLine(pen,x0-len,y0-max*i/4.0f*st,x0-1,y0-max*i/4.0f*st);
				for(int i=1;i<5;i++)
					grap.DrawLine(pen,x0-len,y0+max*i/4.0f*st,x0-1,y0+max*i/4.0f*st);
				grap.DrawString(max.ToString("F0")+"\n"+this.unitStr1,fontn,sb,str,sft);
				// For DEN a second marker shows a peak of eData2 with two decimals, because the
				// two curves carry different units, mm and kJ.
				if(waveType==EWaveType.DEN)
				{
					// When eData1 set the shared max, max2 is reloaded with the peak of eData2.
					if(max2==max) max2=alogrithm.getMaxAbsVal(eData2,out pos);
					grap.DrawLine(pen,x0+len,y0-max2*st,x0,y0-max2*st);
					str.Y=y0-max2*st-2*fs;
					str.X=rect.X+leftVwidth;
					grap.DrawString(max2.ToString("F2")+unitStr2,fontn,sb,str,sft);
				}
			}
			else grap.DrawString(this.unitStr1,fontn,sb,str,sft);
			grap.DrawLine(pen,rect.Left+leftVwidth,y0,rect.Right,y0);
			x=0;
			pos=0;
			// In CASE mode the time labels start at the pile top marker, with x as its pixel
			// offset, so time 0 is counted from pileTopPointSeq.
			if(this.waveControlType==EWaveControlType.CASE)
			{
				pos=this.pileTopPointSeq;
				x=Convert.ToSingle(pos)/sampleLen*w*(1<<vContext[2].waveExpand);
			}
			if(!showWaveInfo)
			{
				str.X=x0;
				str.Y=y0-2*fs;
				str.Width=4*fs;
				str.Height=1.5f*fs;
				sft.Alignment=StringAlignment.Near;
				int time;
				for(int i=pos;i<sampleLen;i++)
				{
					// A label is drawn where the rounded elapsed time is a multiple of 10, and
					// skipped when it would run past the right edge.
					time=Convert.ToInt32((i-pos)*this.interval);
					if(time%10==0)
					{
						str.X=x0+time/horizontalStep+x;
						if(str.X>=rect.Right-str.Width)continue;
						if(str.X>x0+2)grap.DrawLine(pen,str.X,y0,str.X,y0-len);
						grap.DrawString(time.ToString(),fontn,sb,str,sft);
					}
				}
				str.X=rect.Right-str.Width;
				grap.DrawString("ms",fontn,sb,str,sft);

				str.X=x0;
				str.Y=y0+len;
				time=0;
				// 2L/C period in the same time units, used as the spacing for the lower tick row,
				// which is left out when the period is not positive.
				xf=Convert.ToSingle(2.0f*pdtData.fileInfo.pileBelowLen/pdtData.fileInfo.avgVelocity);
				str.X=x0+x;
				time=0;
				while(xf>0&&str.X<=rect.Right-str.Width)
				{
					grap.DrawLine(pen,str.X,y0,str.X,y0+len);
					grap.DrawString(time.ToString(),fontn,sb,str,sft);
					time++;
					// Each step advances by xf converted to pixels through horizontalStep,
					// numbering the periods 0, 1, 2 from the pile top.
					str.X+=xf/horizontalStep;
				}
				str.X=rect.Right-str.Width;
				grap.DrawString("2L/C",fontn,sb,str,sft);				
			}

			pen.Color=wave1Color;
			// Both curves start at the left margin with no shift. Because x0 equals the margin at
			// first, the guarded lead-in lines are not drawn here.
			x0=xw=leftVwidth+rect.X;
			yw=y0-eData1[0]*st;
			if(yw<y0-h)yw=y0-h;
			else if(yw>y0+h)yw=y0+h;
			if(x0>leftVwidth+rect.X)
			{
				grap.DrawLine(pen,leftVwidth,y0,x0,y0);
				grap.DrawLine(pen,x0,y0,x0,yw);
			}
			for(pos=1;pos<this.sampleLen;pos++)
			{
				xw += interval/horizontalStep;
				y = y0 - this.eData1[pos] * st;
				if(y<y0-h)y=y0-h;
				else if(y>y0+h)y=y0+h;
				if(xw>rect.Right)break;
				if(x0>leftVwidth+rect.X)
					grap.DrawLine(pen,x0,yw,xw,y);
				x0=xw;
				yw=y;
				if(x0>rect.Right)break;
			}
			if(xw<w+rect.X)
			{
				grap.DrawLine(pen,xw,y,xw,y0);
				grap.DrawLine(pen,xw,y0,w,y0);
			}
			
			pen.Color=wave2Color;
			x0=xw=leftVwidth+rect.X;
			yw=y0-eData2[0]*st;
			if(yw<y0-h)yw=y0-h;
			else if(yw>y0+h)yw=y0+h;
			if(x0>leftVwidth+rect.X)
			{
				grap.DrawLine(pen,leftVwidth,y0,x0,y0);
				grap.DrawLine(pen,x0,y0,x0,yw);
			}
			for(pos=1;pos<this.sampleLen;pos++)
			{
				xw += interval/horizontalStep;
				y = y0 - this.eData2[pos] * st;
				if(y<y0-h)y=y0-h;
				else if(y>y0+h)y=y0+h;
				if(xw>rect.Right)break;
				if(x0>leftVwidth+rect.X)
					grap.DrawLine(pen,x0,yw,xw,y);
				x0=xw;
				yw=y;
				if(x0>rect.Right)break;
			}
			if(xw<w+rect.X)
			{
				grap.DrawLine(pen,xw,y,xw,y0);
				grap.DrawLine(pen,xw,y0,w,y0);
			}

			pen.Color=wave1Color;sb.Color=wave1Color;
			x0=rect.Right-150;
			y0=rect.Y+20;

			grap.DrawLine(pen,x0,y0,x0+50,y0);
			str.X=x0+50;
			str.Y=y0-5;
			str.Width=50;

			str.Height=12;
			sft.Alignment=StringAlignment.Near;
			grap.DrawString(typeStr1,fontn,sb,str,sft);//F

			if(typeStr2.Length>0)
			{
				pen.Color=wave2Color;sb.Color=wave2Color;
				y0+=20;
				grap.DrawLine(pen,x0,y0,x0+50,y0);
				str.Y+=20;
				grap.DrawString(typeStr2,fontn,sb,str,sft);
			}
			sb.Dispose();sft.Dispose();fontn.Dispose();pen.Dispose();
		}
		public void	drawInfo(Graphics grap,Rectangle rect)
		{
			if(!showWaveInfo) return;
			int fs=10;
			Color uiColor=Color.FromArgb(22,65,139);
			Font fontn=new Font("宋体",10);
			Font fonts=new Font("宋体",9);
			SolidBrush sb=new SolidBrush(uiColor);
			StringFormat sft=new StringFormat();
			RectangleF str;
			sft.LineAlignment=StringAlignment.Center;
			sft.Alignment=StringAlignment.Center;
			str=new RectangleF(rect.X+2,rect.Y+10,rect.Width-2,fs);
			grap.DrawString(info[0],fontn,sb,str,sft);
			sft.Alignment=StringAlignment.Near;
			int hei=20;
			str.Height+=5;
			for(int i=rect.Height<(info.Count-3)*(str.Height+hei)?(info.Count-5):info.Count,j=1;j<i;j++)
			{
				str.Y+=hei;
				grap.DrawString(info[j],fonts,sb,str,sft);
			}
			sb.Dispose();sft.Dispose();
			fonts.Dispose();fontn.Dispose();
		}
		/// <summary>
		/// Converts the three marker indices to pixels from the left margin with the same
		/// per-sample width as drawWave, seq/sampleLen·wMove·2^waveExpand. Example: index 200 of
		/// 1000, with wMove 500 and waveExpand 0, lies 100 pixels right of the margin.
		/// </summary>
		public void	drawPile(Graphics grap,Rectangle rect)
		{
			float x0=rect.X+leftVwidth;
			int wMove=rect.Width-leftVwidth;
			Color bkColor=Color.FromArgb(255,255,255);
			Color textColor=Color.FromArgb(0,0,0);
			SolidBrush sb=new SolidBrush(bkColor);
			Pen pen=new Pen(textColor);
			float jumpX=Convert.ToSingle(pileJumpPointSeq)/sampleLen*wMove*(1<<vContext[2].waveExpand);
			float topX=Convert.ToSingle(pileTopPointSeq)/sampleLen*wMove*(1<<vContext[2].waveExpand);
			float botX=Convert.ToSingle(pileBtmPointSeq)/sampleLen*wMove*(1<<vContext[2].waveExpand);
			// The 20 pixel box near the bottom spans the top to bottom markers and is drawn only
			// for FZV.
			if(this.waveType==EWaveType.FZV)
			grap.DrawRectangle(pen,x0+topX,rect.Bottom-30,Convert.ToInt32(botX-topX),20);
			if(this.waveControlType==EWaveControlType.CASE)
			{
				pen.DashStyle=DashStyle.DashDotDot;
				pen.Color=Color.Gray;
				grap.DrawLine(pen,x0+jumpX,rect.Y+1,x0+jumpX,rect.Bottom-1);
				grap.DrawLine(pen,x0+topX,rect.Y+1,x0+topX,rect.Bottom-1);
				grap.DrawLine(pen,x0+botX,rect.Y+1,x0+botX,rect.Bottom-1);
			}
			sb.Dispose();
			pen.Dispose();
		}
		/// <summary>
		/// Rebuilds info in a fixed order: title, first curve max, and second curve max if eData2
		/// is not empty. Then come the cursor time and both curve values at the cursor; in any mode
		/// other than ORIGINAL, and only for FZV, five controller values follow. drawInfo depends
		/// on this order because info[0] is the title.
		/// </summary>
		private void getMousePosInfo(int waveWdith)
		{
			float xVal,eVal;
			int pos;
			float val;

			this.info.Clear();
			bool channelEnable=this.eData2.Count>0;
			string ss=typeStr1;
			if(channelEnable)
				ss=string.Format("{0}-{1}",typeStr1,typeStr2);
			this.info.Add(ss);
			
			xVal=alogrithm.getMaxVal(this.eData1,out pos);
			ss=string.Format("{0}MAX:{1:F2} {2}",this.typeStr1,xVal,unitStr1);
			this.info.Add(ss);
			alogrithm.getMinVal(this.eData1,out pos);
			if(channelEnable)
			{
				eVal=alogrithm.getMaxVal(this.eData2,out pos);
				// For TSCS the second max shown comes from the controller instead of eData2.
				if(waveType==EWaveType.TSCS)	
					eVal=controller.getCaseTSX();
				ss=string.Format("{0}MAX:{1:F2} {2}",this.typeStr2,eVal,this.unitStr2);
				this.info.Add(ss);
				alogrithm.getMinVal(this.eData2,out pos);
			}

			// The cursor index truncates mouseXPosPercent·sampleLen, while the set*Point methods
			// round it, so the two can differ by one sample. The percent must stay below 1, or
			// eData1[pos] is out of range.
			pos=(int)(vContext[vChn].mouseXPosPercent*sampleLen);
			ss=string.Format("TC:{0:F2} ms",pos*this.interval);
			this.info.Add(ss);//TC时刻		
			xVal=eData1[pos];
			ss=string.Format("{0}:{1:F2}{2}",this.typeStr1,xVal,this.unitStr1);
			this.info.Add(ss);//TC时刻F值
			if(channelEnable)
			{
				eVal=eData2[pos];
				ss=string.Format("{0}:{1:F2}{2}",this.typeStr2,eVal,this.unitStr2);
				this.info.Add(ss);
			}
			if(this.waveControlType==EWaveControlType.ORIGINAL)return;
			if(this.waveType!=EWaveType.FZV)return;
			val = controller.getCaseRSP(0);
			ss = string.Format("RSP:{0:F2} kN", val);//RSP
			this.info.Add(ss);
			val = controller.getCaseRMX();
			ss = string.Format("RMX:{0:F2} kN", val);
			this.info.Add(ss);
			val = controller.getCaseRMN();
			ss = string.Format("RMN:{0:F2} kN", val);
			this.info.Add(ss);
			val = controller.getCaseRSU();
			ss = string.Format("RSU:{0:F2} kN", val);
			this.info.Add(ss);
			float rp;
			val = controller.getCaseBETA(out rp);
			ss = string.Format("β:{0:F2}", val);
			this.info.Add(ss);
		}
		#endregion
		#region 数据分析--------------------------------------------------------
		/// <summary>
		/// Places markers that are still at 0: the jump from getJumpPointVal and the top from the
		/// peak of vContext[2]. range is the sample count of 2·pileBelowLen/avgVelocity; with 20, 4
		/// and interval 0.1 it is 100.
		/// </summary>
		public void	autoJudge()
		{
			if(this.pileJumpPointSeq==0)
			{
				this.alogrithm.getJumpPointVal(this.vContext[2].data,out this.pileJumpPointSeq);
			}
			if(this.pileTopPointSeq==0)
			{
				this.alogrithm.getMaxVal(this.vContext[2].data,out this.pileTopPointSeq);
			}
			int range=Convert.ToInt32(2.0f*this.pdtData.fileInfo.pileBelowLen/this.pdtData.fileInfo.avgVelocity/this.pdtData.fileInfo.interval);
			// A new bottom is top + range. An existing bottom moves by the change between range
			// and the stored span, so bottom 300 with span 100 and range 120 becomes 320.
			if(this.pileBtmPointSeq==0)
			{
				this.pileBtmPointSeq=this.pileTopPointSeq+range;
			}
			else
			{
				this.pileBtmPointSeq=this.pileBtmPointSeq+range-this.pileLenSeqRange;
				// Clamping to the last sample shortens the stored range by the same overshoot:
				// with sampleLen 1000, a bottom of 1010 becomes 999 and the range drops by 11.
				if(this.pileBtmPointSeq>=this.sampleLen-1) 
				{
					range-=this.pileBtmPointSeq-(this.sampleLen-1);
					this.pileBtmPointSeq=this.sampleLen-1;
				}
			}
			this.pileLenSeqRange=range;
		}
		/// <summary>
		/// Moves the jump marker to the rounded cursor index only if it stays before the top
		/// marker; otherwise it returns false and changes nothing.
		/// </summary>
		public bool	setJumpPoint()
		{
			int pos=Convert.ToInt32(this.vContext[2].mouseXPosPercent*this.sampleLen);
			if(pos>=this.pileTopPointSeq)return false;
			this.pileJumpPointSeq=pos;
			return true;
		}
		/// <summary>
		/// Accepts a top strictly between jump and bottom. pileLenSeqRange is not updated, so the
		/// next autoJudge moves the bottom only if the expected range changed.
		/// </summary>
		public bool setPeakPoint()
		{
			int pos=Convert.ToInt32(this.vContext[2].mouseXPosPercent*this.sampleLen);
			if(pos<=this.pileJumpPointSeq||pos>=this.pileBtmPointSeq)return false;
			this.pileTopPointSeq=pos;
			return true;
		}
		/// <summary>
		/// Sets the bottom after the top and solves autoJudge's range formula for avgVelocity: with
		/// pileBelowLen 20, a span of 100 and interval 0.1, avgVelocity becomes 40/10 = 4. A
		/// following autoJudge then computes the same range and leaves the bottom where it is, up
		/// to rounding.
		/// </summary>
		public bool setReflectPoint()
		{
			int pos=Convert.ToInt32(this.vContext[2].mouseXPosPercent*this.sampleLen);
			if(pos<=this.pileTopPointSeq)return false;
			this.pileBtmPointSeq=pos;
			this.pileLenSeqRange=this.pileBtmPointSeq-this.pileTopPointSeq;
			this.pdtData.fileInfo.avgVelocity=2.0f*this.pdtData.fileInfo.pileBelowLen/
				(this.pileLenSeqRange*this.pdtData.fileInfo.interval);
			return true;
		}
		//===========================================================================
		public void drawSummaryTable(Graphics grap, Rectangle rect)
		{
			int space = 20;
			int x = rect.X + space;
			int y = rect.Y + space;
			int width = rect.Width - 2 * space;
			int height = rect.Height - 2 * space;
			int cWidth = width / 12;
			int cHeight = (height - 2 * space) / 10;
			Color textColor = Color.FromArgb(255, 255, 255);
			Color lineColor = Color.FromArgb(0, 0, 0);
			int fs = 10;
			SolidBrush sb = new SolidBrush(textColor);
			Pen pen = new Pen(lineColor);
			Font fontn = new Font("宋体", fs);
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Center;
			float val = 0;
			string ss;
			Rectangle r = new Rectangle(x, y, width, 3 * cHeight);
			grap.FillRectangle(sb, rect);
			sb.Color = lineColor;
			grap.DrawRectangle(pen, r);
			grap.DrawLine(pen, x, y+cHeight, x + width, y+cHeight);
			grap.DrawLine(pen, x, y+2*cHeight, x + width, y+2*cHeight);
			r.Width = cWidth; r.Height = cHeight;
			ss = string.Format("RS-CASE");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("RS1(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("RS1(kPa)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			float jc = 0;
			float A = pdtData.fileInfo.tArea;
			// Eleven JC columns follow the label column, which is why the row is split into
			// width/12.
			for (int i = 0; i <= 10; i++)
			{
				grap.DrawLine(pen, r.X, r.Y, r.X, r.Y + 3 * r.Height);
				jc = 0.1f * i;
				ss = string.Format("JC={0:F1}", jc);
				grap.DrawString(ss, fontn, sb, r, sf);
				r.Y += cHeight;
				val = controller.getCaseRSP(jc, false);
				ss = string.Format("{0:F2}", val);
				grap.DrawString(ss, fontn, sb, r, sf);
				r.Y += cHeight;
				// Dividing by tArea gives the third row's per-area value.
				val = val / A;
				ss = string.Format("{0:F0}", val);
				grap.DrawString(ss, fontn, sb, r, sf);
				r.X += cWidth; r.Y = y;
			}
			y += 3 * cHeight+space;
			r.X = x; r.Y = y; r.Width = width; r.Height = 2 * cHeight;
			grap.DrawRectangle(pen, r);
			grap.DrawLine(pen, x, y + cHeight, x + width, y + cHeight);
			cWidth = width / 9;
			r.Width = cWidth; r.Height = cHeight;
			ss = string.Format("RAU(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRAU();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen,r.X,y,r.X,y+2*cHeight);
			ss = string.Format("RA2(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRA2();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("RMX(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRMX();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("RSP(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRSP(0);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("RSU(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRSU();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("RSW(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRSW();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("RMN(kN)");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseRMN();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("CFB");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseCFB();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			grap.DrawLine(pen, r.X, y, r.X, y + 2 * cHeight);
			ss = string.Format("SFT");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseSFT();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;
			y += 2*cHeight + space;
			r.X = x; r.Y = y; r.Width = width; r.Height = 5 * cHeight;
			grap.DrawRectangle(pen, r);
			for (int i = 1; i < 5; i++)
				grap.DrawLine(pen, x, y + i * cHeight, x + width, y + i * cHeight);
			cWidth = width/10;
			r.Width = cWidth; r.Height = cHeight;//1
			ss = string.Format("VMAX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("m/s");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseVMXVFN();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("ft/s");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// Feet per metre, for the ft/s row.
			val*=3.28084f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//2
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("VFIN");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("m/s");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseVMXVFN(true);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("ft/s");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val *= 3.28084f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//3
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("FMAX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kN");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseFMX();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kips");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// kN to kips, for the kips row.
			val *= 0.2248f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//4
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("DMAX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("mm");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseDMXDFN(0);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("inch");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// 1 mm ≈ 0.03937 inch.
			val *= 0.03937f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//5
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("DMIN");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("mm");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseDMXDFN(1);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("inch");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val *= 0.03937f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//6
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("EMAX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kJ");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseEMXEMN();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kipft");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// kJ to kip·ft, for the kipft row.
			val *= 0.7375f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//7
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("EMIN");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kJ");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseEMXEMN(true);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kipft");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val *= 0.7375f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//8
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("CSX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("MPa");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// Recomputes the TS-CS curves to read the largest value of eData1. This overwrites
			// eData1 and eData2 and zeroes the move fields, so the chart curves change until
			// setChannelData runs again.
			getTSCSData();
			int pos;
			val = alogrithm.getMaxVal(this.eData1, out pos);
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kip/ft^2");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// 1 MPa ≈ 20.885 kip/ft^2 (0.145 ksi times 144 in^2 per ft^2).
			val *= 20.885f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//9
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("TSX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("MPa");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseTSX();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("kip/ft^2");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val *= 20.885f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y = y; r.X += cWidth;//10
			grap.DrawLine(pen, r.X, y, r.X, y + 5 * cHeight);
			ss = string.Format("AMAX");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("m/s^2");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			val = controller.getCaseAMX();
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			ss = string.Format("ft/s^2");
			grap.DrawString(ss, fontn, sb, r, sf);
			r.Y += cHeight;
			// The same feet per metre factor, for ft/s^2.
			val *= 3.28084f;
			ss = string.Format("{0:F2}", val);
			grap.DrawString(ss, fontn, sb, r, sf);
			pen.Dispose(); fontn.Dispose(); sb.Dispose(); sf.Dispose();
		}
		#endregion
	}
}
