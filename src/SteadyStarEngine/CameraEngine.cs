/*
 * Defines plain records with public fields and public parameterless constructors, the shape XML
 * serialization needs. They hold a hot pixel with its position and factor, a guide log entry with
 * a time and per-axis correction and error values, and a calibration step point.
 */
using System;
using System.Xml.Serialization;

using AO.Rotator;
using AO.Utils;

namespace SteadyStarEngine
{
	[Serializable]
	public class HotPixelSer
	{
		public HotPixelSer(int x, int y, float factor)
		{
			this.Factor = factor;
			this.X = x;
			this.Y = y;
		}
		public HotPixelSer()
		{

		}
		public int X;
		public int Y;
		public float Factor;
	}

	[Serializable]
	public class GuideLogSer
	{
		/// <summary>
		/// Argument mapping: time goes to T, corrX and corrY go to CX and CY, and errorX and errorY
		/// go to EX and EY.
		/// </summary>
		public GuideLogSer(int time, float corrX, float corrY, float errorX, float errorY)
		{
			this.T= time;
			this.CX = corrX;
			this.CY = corrY;
			this.EX = errorX;
			this.EY = errorY;
		}
		public GuideLogSer()
		{
		}
		public int T;
		public float CX;
		public float CY;
		public float EX;
		public float EY;
	}

    [Serializable]
    public class CalibrationStep {
        public float x;
        public float y;
        public float date;
        public CalibrationStep()
        {
        }
    }
}
