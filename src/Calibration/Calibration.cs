/*
 * Collects calibration points, each pairing a raw AD reading with the value the device reported
 * (ValueCalib) and the reference value (ValueTrue), and fits a least-squares line ValueTrue = K·AD
 * + Q over them. ItemAdd appends a point, re-sorts by AD, refits and raises Event_DataUpdate,
 * while Clear empties the list and resets the fit to NaN. Each point gets two errors in percent of
 * Range, one for the reported value and one for the fitted value, and their largest magnitudes are
 * compared with ErrorMax. Log text goes out through Event_ColorLog, filtered by LogLevel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiscLib.FileLogs;

namespace MiscLib.Calibration
{
	public class CalibrationData : IColorLog
	{

		//-------------------------------------------

		public Color ColorOK { get; set; }

		public Color ColorERR { get; set; }

		public Color ColorDataSnd { get; set; }

		public Color ColorDataRcv { get; set; }

		public FileLog_Levels LogLevel { get; set; }

		//-------------------------------------------

		public double RangeMin { get; set; }

		public double RangeMax { get; set; }

		/// <summary>
		/// Limit in percent of Range for both maxima; the constructor sets 0.5, so with the default
		/// 0..20 range a point may be off by 0.1.
		/// </summary>
		public double ErrorMax { get; internal set; }

		public double Range => RangeMax - RangeMin;

		public List<CalibrationItem> ListCalItem { get; set; }

		//-------------------------------------------

		public double CalibK { get; internal set; }

		public double CalibQ { get; internal set; }

		public double ErrorCalibMax { get; internal set; }

		/// <summary>
		/// A NaN ErrorCalibMax compares false here, so an empty or unfitted set does not read as
		/// over the limit.
		/// </summary>
		public bool ErrorCalibOverMax => ErrorCalibMax > ErrorMax;

		public double ErrorCompMax { get; internal set; }

		// A fit made from equal AD values has NaN errors, which count as over the maximum.
		public bool ErrorCompOverMax => ListCalItem.Count > 1 && !(ErrorCompMax <= ErrorMax);

		//-------------------------------------------

		public event Delegate_FLog_ColorLog Event_ColorLog;

		/// <summary>
		/// Raises the event only when LL compares at or below LogLevel; Error and Warning take
		/// ColorERR, every other level takes ColorOK.
		/// </summary>
		public void OnLog(FileLog_Levels LL, string TT)
		{
			if (LL <= LogLevel)
			{
				Event_ColorLog?.Invoke((LL switch
				{
					FileLog_Levels.Error => ColorERR,
					FileLog_Levels.Warning => ColorERR,
					FileLog_Levels.Information => ColorOK,
					FileLog_Levels.Debug => ColorOK,
					_ => ColorOK
				}), TT);
			}
		}

		//-------------------------------------------

		public event Delegate_Calibration_DataUpdate Event_DataUpdate;

		protected virtual void OnDataUpdate() => Event_DataUpdate?.Invoke();

		//-------------------------------------------

		private void Compute()
		{
			// A line needs at least two points; with fewer, K, Q and the maxima keep their
			// previous values, which after Clear are NaN.
			if (ListCalItem.Count < 2) return;

			int N = ListCalItem.Count;
			double SumXY = 0;
			for (int i = 0; i < N; i++)
			{
				SumXY += ListCalItem[i].AD * ListCalItem[i].ValueTrue;
			}
			// Scaled by N so that the slope below reads (NΣxy − ΣxΣy) / (NΣx² − (Σx)²).
			SumXY *= N;

			double SumX = 0;
			double SumY = 0;
			for (int i = 0; i < N; i++)
			{
				SumX += ListCalItem[i].AD;
				SumY += ListCalItem[i].ValueTrue;
			}
			double SumXX = 0;
			for (int i = 0; i < N; i++)
			{
				SumXX += (ListCalItem[i].AD * ListCalItem[i].AD);
			}
			SumXX *= N;

			// For points (0,0) and (10,5): SumXY 100, SumX 10, SumY 5, SumXX 200, giving K 0.5 and
			// Q 0. If all AD values are equal, the denominator is zero and the errors are NaN.
			CalibK = (SumXY - (SumX * SumY)) / (SumXX - (SumX * SumX));
			CalibQ = (SumY - (CalibK * SumX)) / N;


			// Reset here because both maxima are built up as running absolute values in the loop.
			ErrorCalibMax = 0;
			ErrorCompMax = 0;

			for (int i = 0; i < N; i++)
			{
				double Difference = ListCalItem[i].ValueTrue - ListCalItem[i].ValueCalib;
				// Percent of full range: with Range 20, ValueTrue 10 and ValueCalib 9.9, the error
				// is 0.1 / 20 · 100 = 0.5.
				ListCalItem[i].ErrorCalib = (Difference / Range) * 100;
				if (Math.Abs(ListCalItem[i].ErrorCalib) > ErrorCalibMax) ErrorCalibMax = Math.Abs(ListCalItem[i].ErrorCalib);
				// The fitted value for this point's AD, stored on the item so it can be shown
				// beside the reported value.
				ListCalItem[i].ValueComp = (ListCalItem[i].AD * CalibK) + CalibQ;
				Difference = ListCalItem[i].ValueTrue - ListCalItem[i].ValueComp;
				ListCalItem[i].ErrorComp = (Difference / Range) * 100;
				ErrorCompMax = Math.Max(ErrorCompMax, Math.Abs(ListCalItem[i].ErrorComp));
			}
			OnLog(FileLog_Levels.Debug, $"[Calibration] SumXY={SumXY} SumX={SumX} SumY={SumY} SumXX={SumXX} K={CalibK} Q={CalibQ}\n");
		}

		//-------------------------------------------

		public void Clear()
		{
			OnLog(FileLog_Levels.Information, $"[Calibraion] Clear ...\n");
			ListCalItem.Clear();
			CalibK = double.NaN;
			CalibQ = double.NaN;
			ErrorCalibMax = double.NaN;
			ErrorCompMax = double.NaN;
			OnDataUpdate();
		}

		//-------------------------------------------

		public void ItemAdd(int ADRAW, double ValueCalib, double ValueTrue)
		{
			OnLog(FileLog_Levels.Information, $"[Calibraion] ItemAdd AD={ADRAW} VC={ValueCalib} VT={ValueTrue}\n");
			// add item
			CalibrationItem CI = new CalibrationItem { AD = ADRAW, ValueCalib = ValueCalib, ValueTrue = ValueTrue };
			// The list is re-sorted after every add, so items stay in ascending AD order; repeated
			// AD values are kept as separate points.
			ListCalItem.Add(CI);
			// sort
			ListCalItem.Sort((X, Y) => X.AD.CompareTo(Y.AD));
			// compute
			Compute();
			OnDataUpdate();
		}

		//-------------------------------------------

		public CalibrationData()
		{
			ColorOK = Color.DarkMagenta;
			LogLevel = FileLog_Levels.Debug;
			RangeMin = 0;
			RangeMax = 20;
			ErrorMax = 0.5;
			ListCalItem = new List<CalibrationItem>();
			// Clear sets the fit values to NaN and raises Event_DataUpdate, so a new instance
			// starts with no points and no fit.
			Clear();
		}

		//-------------------------------------------

	}

	public class CalibrationItem
	{

		//-------------------------------------------

		public double AD { get; set; }

		public double ValueCalib { get; set; }

		public double ValueComp { get; set; }

		public double ValueTrue { get; set; }

		public double ErrorCalib { get; set; }

		public double ErrorComp { get; set; }

		//-------------------------------------------

	}
}
