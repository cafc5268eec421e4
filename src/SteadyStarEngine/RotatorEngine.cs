/*
 * Wraps the native rotator connection held in pAOCom behind managed methods that forward to
 * Module1 functions. Move and MoveAbsolut read the step back after the command and report it
 * through RotatorMoved, and Halt reports through RotatorHalt. The Set* flags pair with value
 * fields (Rev, Zero, MaxAngle, MotorSpeed). An optional AORotatorServer in rotServer is
 * unsubscribed, stopped and disposed by Stop, and is stopped and disposed by Dispose.
 */
using System;
using System.Runtime.InteropServices;

using AO.Rotator;
using AO.Utils;

namespace SteadyStarEngine
{
	public partial class RotatorEngine : System.IDisposable
	{
		/// <summary>
		/// Comes from the constructor and is passed to every Module1 call. Nothing in this class
		/// frees it.
		/// </summary>
		public unsafe LSIAOCom * pAOCom;
		public AORotatorServer rotServer;

        /// <summary>
        /// Has the same signature as the server's message handler, so Processing can run through
        /// this delegate type as well as directly.
        /// </summary>
        private delegate void NewProcessingAssyncDelegate(
				PipeSecureServer.Client client, AORotatorMessage message);

		public int LastHomeStep ;
		public bool UseLastHomeStep;

		public bool SetReverse;
		public bool Rev;

		public bool SetZero;
		public float Zero;

		public bool SetMaxAngle;
		public float MaxAngle;

		public bool SetMotorSpeed;
		public int MotorSpeed;

		public msclr.@lock l;

		public unsafe RotatorEngine(LSIAOCom *pCom)
		{
			this.pAOCom = pCom;
			// While this is null, Stop, Dispose and ReleaseRotatorServer skip all server teardown.
			rotServer = null;
			this.UseLastHomeStep = false;
			this.SetReverse = false;
			this.SetZero = false;
			this.SetMaxAngle = false;

			this.NewProcessingAssync = new NewProcessingAssyncDelegate(this.Processing);
			l = new msclr.@lock(this, msclr.lock_when.lck_allow_multiple_block);
		}

		/// <summary>
		/// Does the same teardown as Stop but leaves the MessageReceived handler attached.
		/// </summary>
		private void ReleaseRotatorServer()
		{
			if (rotServer != null)
			{
				rotServer.Stop();
				IDisposable rotServerDisp = rotServer as IDisposable;
				if (rotServerDisp != null)
				{
					rotServerDisp.Dispose();
				}
			}
		}

		public delegate void RotatorPositionChangedDelegate(int step);
		public event RotatorPositionChangedDelegate RotatorMoved;

		public event RotatorPositionChangedDelegate RotatorHalt;

		public delegate void RotatorReverseChangedDelegate([MarshalAs(UnmanagedType.U1)] bool isReversed);
		public event RotatorReverseChangedDelegate RotatorReverse;

		public delegate void RotatorZeroChangedDelegate(int step);
		public event RotatorZeroChangedDelegate RotatorZero;
    
    public delegate void RotatorMaxAngleChangedDelegate(float angle);
    public event RotatorMaxAngleChangedDelegate RotatorMaxAngle;
    
    public delegate void RotatorSpeedChangedDelegate(int speed);
    public event RotatorSpeedChangedDelegate RotatorSpeedChange;

		public void Stop()
		{
			if (rotServer != null)
			{
				// Removing the handler with a new delegate instance works because removal matches
				// on target and method.
				rotServer.MessageReceived -= 
					new AORotatorServer.MessageReceivedDelegate(
						this.p_MessageReceived);
				rotServer.Stop();
				IDisposable rotServerDisp = rotServer as IDisposable;
				if (rotServerDisp != null)
				{
					rotServerDisp.Dispose();
				}
			}
		}

		/// <summary>
		/// Completes a call started on NewProcessingAssync. EndInvoke also rethrows any exception
		/// that Processing raised.
		/// </summary>
		void CalcCallback(IAsyncResult ar)
		{
			this.NewProcessingAssync.EndInvoke(ar);
		}
		private void p_MessageReceived(PipeSecureServer.Client client, AORotatorMessage message)
		{
			// Handles the message synchronously on the caller's thread instead of going through
			// NewProcessingAssync.
			this.Processing(client, message);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsMoving()
        {
            return Module1.brj(pAOCom);
        }
		
		public unsafe void Move(float value)
        {
            Module1.LSIAOCom_Rotate(pAOCom, value);

            // The step is read after the rotate call returns, and RotatorMoved runs only if at
            // least one handler is attached.
            int step = Module1.LSIAOCom_GetPosition(pAOCom);
            if (null != RotatorMoved)
                RotatorMoved(step);
        }

		/// <summary>
		/// The halt step comes from bro, not LSIAOCom_GetPosition, and is reported through RotatorHalt
		/// instead of RotatorMoved.
		/// </summary>
		public unsafe void Halt()
        {
            Module1.brl(pAOCom);

            int step = Module1.bro(pAOCom);
            if (null != RotatorHalt)
                RotatorHalt(step);
        }

		public unsafe void MoveAbsolut(float value)
        {
            Module1.brr(pAOCom, value);

            int step = Module1.LSIAOCom_GetPosition(pAOCom);
            if (null != RotatorMoved)
                RotatorMoved(step);
        }

		/// <summary>
		/// Returns a float from Module1.brm, while the movement events carry integer steps.
		/// </summary>
		public unsafe float GetPosition()
        {
            return Module1.brm(pAOCom);
        }

		public unsafe float GetTargetPosition()
        {
            return Module1.brn(pAOCom);
        }

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Home()
        {
            return Module1.bru(pAOCom);
        }

		public unsafe int FindHomeStatus()
        {
            return Module1.brv(pAOCom);
        }

		public unsafe void Reverse([MarshalAs(UnmanagedType.U1)] bool reverse)
        {
            Module1.LSIAOCom_SetReverse(pAOCom, reverse);
        }

		public unsafe void RotSetZero(float angle)
        {
            Module1.LSIAOCom_SetHome(pAOCom, angle);
        }

		/// <summary>
		/// With disposing false nothing is released, and the native pointer is never touched here.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// free other managed objects that implement
				// IDisposable only
				if (rotServer != null)
				{
					rotServer.Stop();
					IDisposable rotServerDisp = rotServer as IDisposable;
					if (rotServerDisp != null)
					{
						rotServerDisp.Dispose();
					}
				}
			}
		}
		public void Dispose()
		{
			// Runs the managed teardown and then removes the object from finalization.
			Dispose(true);
			// tell the GC that the Finalize process no longer needs
			// to be run for this object.
			GC.SuppressFinalize(this);
		}
	}
}
