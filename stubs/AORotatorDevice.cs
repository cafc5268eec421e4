// Stand-in for the AO unit's rotator motor, which the real LSIAOCom reaches through the unit's
// driver library. It turns a step counter toward the last commanded step at a fixed rate.
using System;
using System.Diagnostics;

namespace AO.Device
{
	public static class AORotatorDevice
	{
		private const double StepsPerSecond = 5000;

		private static readonly object sync = new object();
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private static int from;
		private static int target;
		private static double commandTime;
		private static int homeStatus;

		/// <summary>
		/// Where the motor is now.
		/// </summary>
		public static int Step
		{
			get
			{
				lock (sync)
				{
					return Now();
				}
			}
		}

		public static bool IsMoving
		{
			get
			{
				lock (sync)
				{
					return Now() != target;
				}
			}
		}

		private static int Now()
		{
			double turned = (clock.Elapsed.TotalSeconds - commandTime) * StepsPerSecond;
			if (turned >= Math.Abs(target - from))
			{
				return target;
			}
			return from + Math.Sign(target - from) * (int)turned;
		}

		public static void MoveTo(int step)
		{
			lock (sync)
			{
				from = Now();
				target = step;
				commandTime = clock.Elapsed.TotalSeconds;
			}
		}

		/// <summary>
		/// Stops where the motor is now.
		/// </summary>
		public static void Halt()
		{
			lock (sync)
			{
				from = target = Now();
			}
		}

		/// <summary>
		/// Turns to the home sensor, which sits at step 0.
		/// </summary>
		public static void FindHome()
		{
			lock (sync)
			{
				MoveTo(0);
				homeStatus = 1;
			}
		}

		/// <summary>
		/// 0 no search yet, 1 searching, 2 home found.
		/// </summary>
		public static int HomeStatus
		{
			get
			{
				lock (sync)
				{
					if (homeStatus == 1 && Now() == 0)
					{
						homeStatus = 2;
					}
					return homeStatus;
				}
			}
		}
	}
}
