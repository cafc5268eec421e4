using AO.Rotator;
using AO.Utils;

namespace SteadyStarEngine
{
	public partial class RotatorEngine
	{
		private NewProcessingAssyncDelegate NewProcessingAssync;

		/// <summary>
		/// Serves the rotator's pipe; Processing runs each message that a client sends.
		/// </summary>
		public void Start(string pipeName)
		{
			rotServer = new AORotatorServer(pipeName);
			rotServer.MessageReceived +=
				new AORotatorServer.MessageReceivedDelegate(
					this.p_MessageReceived);
		}

		/// <summary>
		/// Runs one client message on this engine, under l. An unknown name does nothing.
		/// </summary>
		private unsafe void Processing(PipeSecureServer.Client client, AORotatorMessage message)
		{
			l.acquire();
			try
			{
				switch (message.Name)
				{
					case "Move":
						Move(message.Value);
						break;
					case "MoveAbsolut":
						MoveAbsolut(message.Value);
						break;
					case "Halt":
						Halt();
						break;
					case "Home":
						Home();
						break;
					case "Reverse":
						SetReverse = true;
						Rev = message.Value != 0;
						Reverse(Rev);
						if (null != RotatorReverse)
							RotatorReverse(Rev);
						break;
					case "Zero":
						SetZero = true;
						Zero = message.Value;
						RotSetZero(Zero);
						if (null != RotatorZero)
							RotatorZero(Module1.LSIAOCom_AngleToSteps(pAOCom, Zero));
						break;
					case "MaxAngle":
						SetMaxAngle = true;
						MaxAngle = message.Value;
						Module1.LSIAOCom_SetMaxAmplitude(pAOCom, MaxAngle);
						if (null != RotatorMaxAngle)
							RotatorMaxAngle(MaxAngle);
						break;
					case "MotorSpeed":
						// No LSIAOCom function sets a speed: the owner applies it.
						SetMotorSpeed = true;
						MotorSpeed = (int)message.Value;
						if (null != RotatorSpeedChange)
							RotatorSpeedChange(MotorSpeed);
						break;
				}
			}
			finally
			{
				l.release();
			}
		}
	}
}
